// Stand-in for DOTween namespaces named in using lines only (plug-ins, path core, core enums): internal markers.
namespace DG.Tweening.Plugins { internal static class NamespaceMarker { } }
namespace DG.Tweening.Plugins.Core.PathCore { internal static class NamespaceMarker { } }
namespace DG.Tweening.Core.Enums { internal static class NamespaceMarker { } }
