/*
 * Stateless text helpers: they turn escaped newlines into real ones, split a string around regex
 * matches, spell an int in Chinese numerals, map quality and realm levels to configured names, and
 * read a JSON object into a dictionary. The level lookups read the shared GameConfigInfo.Default.
 * Convert2Chinese uses two local functions: one splits the digits into four-digit groups, and the
 * other spells each group and joins the groups with large units.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Melvitor.Collections;
using ZalreRen.Models.CoreModels;
using System.Text;
using Newtonsoft.Json;

namespace ZalreRen.ClientHelper
{
    public static class StringHelper
    {
        /// <summary>
        /// Replaces each two-character backslash-n sequence with a real newline; null or empty
        /// input returns an empty string, not null.
        /// </summary>
        public static string GetRyanTextLine(this string str)
        {
            if (string.IsNullOrEmpty(str))
                return "";

            return str.Replace("\\n", "\n");
        }
        /// <summary>
        /// Walks the matches left to right and keeps the text between the end of one match and the
        /// start of the next. With regex \d+ on "a1b22c" it returns "a","1","b","22","c"; with
        /// isIncludeMatch false it returns "a","b","c". A match at index 0 or two adjacent matches
        /// add no empty string.
        /// </summary>
        public static string[] SplitRegex(string target, Regex regex, bool isIncludeMatch = true)
        {
            List<string> list = new List<string>();
            MatchCollection matches = regex.Matches(target);

            int i = 0;
            foreach (Match match in matches)
            {
                if (match.Index != i)
                {
                    list.Add(target.Substring(i, match.Index - i));
                }

                // i marks where the text not yet taken starts after this match.
                i = match.Index + match.Length;

                if (isIncludeMatch)
                {
                    list.Add(match.Value);
                }
            }

            // Adds the text after the last match, or the whole string when nothing matched.
            if (target.Length > i)
            {
                list.Add(target.Substring(i));
            }

            return list.ToArray();
        }

        /// <summary>
        /// Spells the absolute value and prefixes "-" for negatives. Trace 12345: groups [1] and
        /// [2,3,4,5] spell 一 and 二千三百四十五, which join as 一万二千三百四十五.
        /// </summary>
        public static string Convert2Chinese(int input)
        {
            string result = null;
            int len = Math.Abs(input);

            string[] resource = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };

            // 个十百千 mark a digit's place inside a four-digit group; the units from 万 on label whole
            // groups.
            string unit = "个十百千万亿兆京垓秭穰沟涧正载极";
            //最大的单位，最左边的单位，单位只能扩展，左边只能占位

            if (input > Math.Pow(10, 4 * (unit.Length - unit.IndexOf('万'))))
                throw new Exception("the input is too big,input:" + input);

            // Takes digits from the right and opens a new group every fourth digit, inserting it
            // at the front, so groups and the digits inside them end up most significant first:
            // 12345 gives [[1],[2,3,4,5]] and 0 gives [[0]].
            Func<int, List<List<int>>> getEveryFourData = val =>
            {
                int value = 0;
                int temp;
                int i = val;

                List<List<int>> data = new List<List<int>>();
                do
                {
                    temp = i % 10;
                    i /= 10;//从右到左取每一位数
                    List<int> minTemp;
                    if (value % 4 == 0)
                    {
                        minTemp = new List<int>();
                        minTemp.Add(temp);
                        if (data.Count == 0)
                            data.Add(minTemp);
                        else
                            data.Insert(0, minTemp);
                    }
                    else
                    {
                        minTemp = data[0];
                        minTemp.Insert(0, temp);
                    }
                    value++;
                } while (i > 0);

                return data;
            };

            Func<List<List<int>>, string> everyFourConvert = data =>
            {
                List<StringBuilder> list = new List<StringBuilder>();
                for (int i = 0; i < data.Count; i++)
                {
                    List<int> nums = data[i];

                    StringBuilder sb = new StringBuilder();
                    int idx = 0;
                    while (idx < nums.Count)
                    {
                        // A run of zeros inside a group becomes a single 零, so [1,0,0,5] spells
                        // 一千零五.
                        if (nums[idx] == 0)
                        {
                            int zeroNextIdx = idx + 1;
                            for (; zeroNextIdx < nums.Count && nums[zeroNextIdx] == 0; ++zeroNextIdx) ;
                            sb.Append('零');
                            idx = zeroNextIdx;//连续的0只保留一个零
                        }
                        else
                        {
                            // The unit depends on the digit's distance from the group's end: in a
                            // four-digit group, index 0 takes 千 and index 3 takes 个.
                            sb.Append(resource[nums[idx]]).Append(unit[nums.Count - 1 - idx]);
                            idx++;
                        }
                    }

                    //去掉末尾的零或个位单位。
                    if (sb[sb.Length - 1] == '零' && sb.Length > 1)
                        sb.Remove(sb.Length - 1, 1);
                    else if (sb[sb.Length - 1] == '个')
                        sb.Remove(sb.Length - 1, 1);
                    // A trailing 零 or 个 was stripped just above, so [1,0,0,0] gives 一千 while a
                    // lone 零 is kept. Only the leading group drops 一 before 十, so 10 to 19 read 十,
                    // 十五 and so on.
                    if (i == 0 && sb.Length > 1 && sb[0] == '一' && sb[1] == '十')
                        sb.Remove(0, 1);

                    list.Add(sb);
                }

                // A non-final group is written with its group unit only when its text does not
                // start with 零, and the final group only when it does not end in 零. With two
                // groups the first unit is unit[3+1] = 万, so 10000 (一 and 零) gives 一万.
                StringBuilder sbTemp = new StringBuilder();
                for (int i = 0; i < list.Count; i++)
                {
                    // A single group is kept as it is, which is how 0 yields 零.
                    if (list.Count == 1)
                        sbTemp.Append(list[i]);
                    else if (i == list.Count - 1)
                    {//最后一个
                        if (list[i][list[i].Length - 1] != '零')
                        {
                            sbTemp.Append(list[i]);
                        }
                    }
                    else if (list[i][0] != '零')
                    {
                        sbTemp.Append(list[i]).Append(unit[unit.IndexOf('千') + list.Count - 1 - i]);
                    }
                }
                return sbTemp.ToString();
            };

            var list1 = getEveryFourData(len);
            result = everyFourConvert(list1);

            if (input < 0)
                result = "-" + result;
            return result;
        }

        /// <summary>
        /// Levels are 1-based: 0 gives an empty string, and level 1 reads entry 0 of the quality
        /// names.
        /// </summary>
        public static string GetQualityStr(int qLv)
        {
            if (qLv == 0)
                return "";

            var gconfig = GameConfigInfo.Default;
            int index = qLv - 1;
            return gconfig.QualityNameInfo.GetIListItemMinMax(index);
        }
        /// <summary>
        /// Same 1-based lookup against the main realm name list.
        /// </summary>
        public static string GetRealmStr(int realmLv)
        {
            if (realmLv == 0)
                return "";

            var gconfig = GameConfigInfo.Default;
            int index = realmLv - 1;
            return gconfig.LvNameInfo.Main.GetIListItemMinMax(index);
        }

        /// <summary>
        /// 字符串json转词典
        /// </summary>
        /// <typeparam name="TKey"></typeparam>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="jsonStr"></param>
        /// <returns></returns>
        public static Dictionary<TKey, TValue> DeserializeStringToDictionary<TKey, TValue>(string jsonStr)
        {
            // Null or empty JSON yields a new empty dictionary without calling the deserializer.
            if (string.IsNullOrEmpty(jsonStr))
            {
                return new Dictionary<TKey, TValue>();
            }

            return JsonConvert.DeserializeObject<Dictionary<TKey, TValue>>(jsonStr);
        }
    }
}
