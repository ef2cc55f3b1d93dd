// The namespaces that the game's scripts name only in using lines; nothing of theirs is used.
// A namespace exists for another assembly only when it holds a type, hence one internal marker each.
namespace KGFUtils { class Marker { } }
namespace KGFUtils.Settings { class Marker { } }
namespace Settings { class Marker { } }
namespace MiniJSON { class Marker { } }
