using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace ZalreRen.Helpers
{
    public static  class MathfHelper
    {
        /// <summary>
        /// Takes a seed from the cryptographic generator, so Random instances made in quick
        /// succession don't repeat sequences.
        /// </summary>
        private static int GetRandomSeed()
        {
            byte[] bytes = new byte[4];
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
            rng.GetBytes(bytes);
            return BitConverter.ToInt32(bytes, 0);
        }

        /// <summary>
        /// 获取随机数[min,max)
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public static int GetRandInt(int min, int max)
        {
            Random rd = new Random(GetRandomSeed());
            return rd.Next(min, max);
        }
        /// <summary>
        /// 获取下一个随机整数（float参数）
        /// </summary>
        /// <param name="min">最小值</param>
        /// <param name="max">最大值</param>
        /// <returns>[min,max)间的数</returns>
        public static int GetRandInt(float min, float max)
        {
            // Both bounds are floored first; for example, (1.7, 4.2) picks from 1 to 3.
            int iMin = (int)Math.Floor(min);
            int iMax = (int)Math.Floor(max);
            Random rd = new Random(GetRandomSeed());
            return rd.Next(iMin, iMax);
        }

        private static int GetRandomSeedbyGuid()
        {
            Guid g = new Guid();
            return g.GetHashCode();
        }


      /// <summary>
      /// Picks up to count different indices without repeats, each chosen with a chance
      /// proportional to its weight. The caller's weights list is changed: picked entries are
      /// removed from it. Without count one index is picked.
      /// </summary>
      public static List<int> WeightRandom(this List<int> weights, int count = 1)
      {
        List<int> ls = new List<int>();
        List<int> list = new List<int>();
        for (int i = 0; i < weights.Count; i++) list.Add(i);

        for (int i_0 = 0; i_0 < count; i_0++)
        {
          int sum = weights.Sum(o => o);
          Random rd = new Random(GetRandomSeed());
          // If the weights sum to zero, num is 0 and no slot matches, so n2 stays 0.
          int num = rd.Next(0, sum);

          int n = 0;
          int n2 = 0;
          for (int j = 0; j < weights.Count; j++)
          {
            if (num >= n && num < n + weights[j])
            {
              n2 = j;
              break;
            }

            n += weights[j];
          }

          // Stops early once every index has been taken.
          if(list.Count > 0)
          {
            ls.Add(list[n2]);
            // The index list and the weights list are shortened together so their positions stay
            // lined up.
            list.RemoveAt(n2);
            weights.RemoveAt(n2);
          }
          else
          {
            break;
          }
        }
        return ls;
      }

      /// <summary>
      /// 以1权重,排列的随机
      /// </summary>
      /// <param name="lenght"></param>
      /// <returns></returns>
      public static List<int> ListRandom(int lenght)
      {
        var ls = new List<int>();
        for (int i = 0; i < lenght; i++)
        {
          ls.Add(1);
        }
        return WeightRandom(ls,lenght);
      }
    }
}
