// Stand-in for ILRuntime's interpreter op-code namespace, named in a using line only: an internal marker.
namespace ILRuntime.Runtime.Intepreter.OpCodes { internal static class NamespaceMarker { } }
