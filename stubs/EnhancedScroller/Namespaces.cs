// Stand-in for EnhancedUI.EnhancedScroller.Internal, named in a using line only: an internal marker.
namespace EnhancedUI.EnhancedScroller.Internal { internal static class NamespaceMarker { } }
