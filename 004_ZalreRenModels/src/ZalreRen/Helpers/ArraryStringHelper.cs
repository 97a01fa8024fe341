/*
 * Parses text such as "1_2;3_4" into int arrays, with semicolons splitting rows and underscores
 * splitting numbers, giving [[1,2],[3,4]].
 */
using System;

namespace ZalreRen.Helpers
{
    public static class ArraryStringHelper
    {

        public static int[][] GetInt2Array(string arrayString)
        {
            var arr = arrayString.Split(';');
            int[][] ret = new int[arr.Length][];

            for (int i = 0; i < arr.Length; i++)
            {
                ret[i] = GetIntArray(arr[i]);
            }

            return ret;
        }

        public static int[] GetIntArray(string arrayString)
        {
            var arr = arrayString.Split('_');
            int[] ret = new int[arr.Length];

            for (int i = 0; i < arr.Length; i++)
            {
                // Any empty or non-numeric piece, such as one from "1__2" or an empty string,
                // makes Convert.ToInt32 throw FormatException.
                ret[i] = Convert.ToInt32(arr[i]);
            }

            return ret;
        }
    }
}
