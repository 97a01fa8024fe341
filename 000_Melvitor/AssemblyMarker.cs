namespace Melvitor { internal static class AssemblyMarker { } }
