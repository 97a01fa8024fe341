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
        public static float realtimeSinceStartup => (float)realtimeSinceStartupAsDouble;
        public static double realtimeSinceStartupAsDouble => unscaledTimeAsDouble;
        public static float timeSinceLevelLoad => (float)(timeAsDouble - levelLoadTime);
        internal static double levelLoadTime;
        public static int frameCount { get; internal set; }
        public static float smoothDeltaTime => deltaTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime => time;
        public static float fixedUnscaledTime => unscaledTime;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        static float scale = 1f;
        public static float timeScale { get => scale; set => scale = value < 0 ? 0 : value; }
        public static bool inFixedTimeStep => false;
    }
}
