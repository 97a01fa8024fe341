// Stand-in for Cinemachine.Utility, named in using lines only: an internal marker.
namespace Cinemachine.Utility { internal static class NamespaceMarker { } }
