// The namespaces that the game's scripts name only in using lines; nothing of theirs is used.
namespace KGFUtils { }
namespace KGFUtils.Settings { }
namespace Settings { }
namespace MiniJSON { }
