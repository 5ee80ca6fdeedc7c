// Stand-in for the RAIN AI plug-in: the two namespaces that Main.cs names. Nothing of them is used.
namespace RAIN.Core { }

namespace RAIN.BehaviorTrees { }
