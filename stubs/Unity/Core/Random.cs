// Stand-in for Unity's UnityEngine.Random: a seedable generator (seed 0 by default, so runs repeat).
using System;

namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random(0);
        static int seedValue, calls;
        static double Next() { calls++; return rng.NextDouble(); }

        /// <summary>Float in [min, max] (both inclusive, as Unity).</summary>
        public static float Range(float min, float max) => min + (float)Next() * (max - min);
        /// <summary>Int in [min, max) ; returns min when max &lt;= min.</summary>
        public static int Range(int min, int max) => max <= min ? min : min + (int)Math.Floor(Next() * (max - min));
    }
}
