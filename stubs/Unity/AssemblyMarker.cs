namespace UnityEngine { internal static class AssemblyMarker { } }
