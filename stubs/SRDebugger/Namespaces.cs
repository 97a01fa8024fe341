// Stand-in for SRDebugger/SRF namespaces the game names in using lines but takes no type from: internal markers only.
namespace SRF { internal static class NamespaceMarker { } }
namespace SRF.UI { internal static class NamespaceMarker { } }
namespace SRF.UI.Layout { internal static class NamespaceMarker { } }
namespace SRF.Service { internal static class NamespaceMarker { } }
namespace SRF.Components { internal static class NamespaceMarker { } }
namespace SRDebugger.UI.Controls { internal static class NamespaceMarker { } }
namespace SRDebugger.UI.Controls.Data { internal static class NamespaceMarker { } }
