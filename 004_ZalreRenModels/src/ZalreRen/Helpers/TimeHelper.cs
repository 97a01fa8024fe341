/*
 * Converts between DateTime and Unix timestamps in seconds or milliseconds, all measured from the
 * Unix epoch in UTC. It also formats second counts as text with 天, 时, 分 and 秒 units. Month and
 * year lengths are fixed at 30 and 365 days.
 */
using System;
using Melvitor;

namespace ZalreRen.Helpers
{
    public static class TimeHelper
    {
        /// <summary>
        /// 时间戳Unix时间戳格式
        /// </summary>
        private static DateTime timeStampStartTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// 获取1分钟的时间戳
        /// </summary>
        public static int MinForSec => 60;

        /// <summary>
        /// 获取1小时的时间戳
        /// </summary>
        public static int HourForSec => 3600;

        /// <summary>
        /// 获取1天的时间戳
        /// </summary>
        public static int DayForSec => 86400;

        /// <summary>
        /// 获取30天的时间戳
        /// </summary>
        public static int MonthForSec => 2592000;

        /// <summary>
        /// 获取1年的时间戳
        /// </summary>
        public static int YearForSec => 31536000;

        /// <summary>
        /// 将c# DateTime时间格式转换为Unix时间戳格式
        /// </summary>
        /// <param name="dateTime">时间</param>
        /// <returns>long</returns>
        public static long DateTimeToTimeStamp(DateTime dateTime)
        {
            // Unix时间戳单位为秒
            return (long)(dateTime.ToUniversalTime() - timeStampStartTime).TotalSeconds;
        }

        public static long DateTimeToLongTimeStamp(DateTime dateTime)
        {
            // Works like DateTimeToTimeStamp but in milliseconds, and the cast drops any fraction
            // of a millisecond. ToUniversalTime treats a DateTime of unspecified kind as local
            // time.
            return (long)(dateTime.ToUniversalTime() - timeStampStartTime).TotalMilliseconds;
        }

        public static long DateTimeToLongTimeStamp()
        {
			// The current local time goes through RemoteDateTime.GetRemoteTime before conversion,
			// so the result follows whatever time that call returns.
			return (long)(new RemoteDateTime().GetRemoteTime(DateTime.Now).ToUniversalTime() - timeStampStartTime).TotalMilliseconds;
        }

        /// <summary>
        /// 将Unix时间戳格式转换为c# DateTime时间格式
        /// </summary>
        /// <param name="timeStamp">Unix时间</param>
        /// <returns>DateTime</returns>
        public static DateTime TimeStampToDateTime(long timeStamp)
        {
            // AddSeconds on the UTC epoch already yields a UTC value, so ToUniversalTime leaves it
            // unchanged, and 0 maps back to the epoch.
            return timeStampStartTime.AddSeconds(timeStamp).ToUniversalTime();
        }

        public static DateTime LongTimeStampToDateTime(long longTimeStamp)
        {
            return timeStampStartTime.AddMilliseconds(longTimeStamp).ToUniversalTime();
        }

        /// <summary>
        /// Units appear once the total reaches them, so exactly 3600 gives "1时0分0秒".
        /// </summary>
        public static string TimeStampToStr(long timeStamp)
        {
            string result = "";

            // Only the day count is not reduced by a remainder: 90061 gives "1天1时1分1秒" and 59
            // gives "59秒". Lower units always follow once a larger one appears, so 86400 gives
            // "1天0时0分0秒".
            if (timeStamp >= DayForSec)
            {
                result += $"{timeStamp / DayForSec}天";
            }
            if (timeStamp >= HourForSec)
            {
                result += $"{timeStamp % DayForSec / HourForSec}时";
            }
            if (timeStamp >= MinForSec)
            {
                result += $"{timeStamp % HourForSec / MinForSec}分";
            }

            result += $"{timeStamp % MinForSec}秒";

            return result;

        }

        /// <summary>
        /// Drops some zero units and prints an exact whole hour or minute in the next smaller unit.
        /// For example, 3600 gives "60分", 60 gives "60秒", 3660 gives "1时1分", 7200 gives "2时0分" and
        /// 0 gives an empty string.
        /// </summary>
        public static string OnhookTimeStampToStr(this long timeStamp)
        {
            string result = "";

            if (timeStamp >= DayForSec)
            {
                result += $"{timeStamp / DayForSec}天";
            }
            if (timeStamp > HourForSec)
            {
                result += $"{timeStamp % DayForSec / HourForSec}时";
            }
            else if (timeStamp == HourForSec)
            {
                result += $"{60}分";
            }

            if (timeStamp > MinForSec && timeStamp != HourForSec)
            {
                result += $"{timeStamp % HourForSec / MinForSec}分";
            }
            else if (timeStamp == MinForSec)
            {
                result += $"{60}秒";
            }
            // Seconds are left out when they are zero, so 120 gives just "2分".
            if (timeStamp % MinForSec != 0)
                result += $"{timeStamp % MinForSec}秒";

            return result;
        }
    }
}
