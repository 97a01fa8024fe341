// Stand-in for Unity's Mathematics package (Unity.Mathematics.math): the functions the game calls.
#pragma warning disable CS8981 // the real package's lower-case name
namespace Unity.Mathematics
{
    public static class math
    {
        public static float floor(float x) => System.MathF.Floor(x);
    }
}
