namespace Tests { internal static class AssemblyMarker { } }
