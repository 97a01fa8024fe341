// Stand-in for Unity's UnityEngine.Time: advanced by the stand-in player loop (Engine) with a fixed frame step.
namespace UnityEngine
{
    public static class Time
    {
        public static float time => (float)timeAsDouble;
        public static double timeAsDouble { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float unscaledTime => (float)unscaledTimeAsDouble;
        public static double unscaledTimeAsDouble { get; internal set; }
        internal static double levelLoadTime;
        public static int frameCount { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        static float scale = 1f;
        public static float timeScale { get => scale; set => scale = value < 0 ? 0 : value; }
    }
}
