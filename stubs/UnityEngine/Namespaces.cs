// Stand-in for engine namespaces that the scripts name in `using` lines only; nothing in them is used.
namespace UnityEngine.Rendering { internal static class Namespace { } }
namespace UnityEngine.Playables { internal static class Namespace { } }
namespace UnityEngine.Audio { internal static class Namespace { } }
namespace UnityEngine.ParticleSystemJobs { internal static class Namespace { } }
namespace UnityEngine.UIElements { internal static class Namespace { } }
namespace UnityEngine.Animations { internal static class Namespace { } }
namespace UnityEngine.InputSystem.LowLevel { internal static class Namespace { } }
