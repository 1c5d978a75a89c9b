// Stand-in for the MalbersAnimations, A* Pathfinding (Pathfinding, Pathfinding.RVO) packages:
// the scripts name these namespaces in `using` lines only and use nothing from them.
namespace MalbersAnimations { internal static class Namespace { } }
namespace Pathfinding { internal static class Namespace { } }
namespace Pathfinding.RVO { internal static class Namespace { } }
