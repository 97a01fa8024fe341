// Stand-in for Unity's UnityEngine.Random: one generator seeded 0, so runs repeat.
using System;

namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random(0);
        static double Next() => rng.NextDouble();

        /// <summary>Float in [min, max] (both inclusive, as Unity).</summary>
        public static float Range(float min, float max) => min + (float)Next() * (max - min);
        /// <summary>Int in [min, max) ; returns min when max &lt;= min.</summary>
        public static int Range(int min, int max) => max <= min ? min : min + (int)Math.Floor(Next() * (max - min));
    }
}
