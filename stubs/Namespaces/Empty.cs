// The namespaces that the game's scripts name only in using lines; nothing of theirs is used.
// A namespace with no type is not kept in the assembly, so each holds one internal marker.
namespace KGFUtils { class Marker { } }
namespace KGFUtils.Settings { class Marker { } }
namespace Settings { class Marker { } }
namespace MiniJSON { class Marker { } }
