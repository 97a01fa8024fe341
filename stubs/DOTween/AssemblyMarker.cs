namespace DG.Tweening { internal static class AssemblyMarker { } }
