// Stand-in for Unity namespaces the game names in using lines but takes no type from (URP, Playables, XR, UIElements,
// SocialPlatforms): an internal marker makes each namespace exist so those using lines compile.
namespace UnityEngine.Rendering { internal static class NamespaceMarker { } }
namespace UnityEngine.Rendering.Universal { internal static class NamespaceMarker { } }
namespace UnityEngine.Playables { internal static class NamespaceMarker { } }
namespace UnityEngine.XR { internal static class NamespaceMarker { } }
namespace UnityEngine.UIElements { internal static class NamespaceMarker { } }
namespace UnityEngine.SocialPlatforms { internal static class NamespaceMarker { } }
