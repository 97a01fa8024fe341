// Stand-in for Unity's UnityEngine.Random: a seedable generator (seed 0 by default, so runs repeat).
using System;

namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random(0);
        [Serializable] public struct State { internal int seed; internal int calls; }
        static int seedValue, calls;

        public static void InitState(int seed) { seedValue = seed; calls = 0; rng = new System.Random(seed); }
        public static int seed { get => seedValue; set => InitState(value); }
        public static State state
        {
            get => new State { seed = seedValue, calls = calls };
            set { InitState(value.seed); for (int i = 0; i < value.calls; i++) Next(); }
        }
        static double Next() { calls++; return rng.NextDouble(); }

        /// <summary>Float in [min, max] (both inclusive, as Unity).</summary>
        public static float Range(float min, float max) => min + (float)Next() * (max - min);
        /// <summary>Int in [min, max) ; returns min when max &lt;= min.</summary>
        public static int Range(int min, int max) => max <= min ? min : min + (int)Math.Floor(Next() * (max - min));
        public static float value => (float)Next();
        public static Vector2 insideUnitCircle { get { var a = Range(0f, 2 * Mathf.PI); var r = Mathf.Sqrt(value); return new Vector2(Mathf.Cos(a) * r, Mathf.Sin(a) * r); } }
        public static Vector3 insideUnitSphere => onUnitSphere * Mathf.Pow(value, 1f / 3f);
        public static Vector3 onUnitSphere { get { var z = Range(-1f, 1f); var a = Range(0f, 2 * Mathf.PI); var r = Mathf.Sqrt(1 - z * z); return new Vector3(r * Mathf.Cos(a), r * Mathf.Sin(a), z); } }
        public static Quaternion rotation => Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f));
        public static Color ColorHSV() => Color.HSVToRGB(value, value, value);
    }
}
