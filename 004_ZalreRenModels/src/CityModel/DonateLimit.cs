/*
 * Holds two integers, Day and Count, with the static hooks that read, write, clone, compare and
 * exchange them through Melvitor. Read builds a fresh object from the "Day" and "Count" nodes, and
 * Write emits the same two node names, so a written object reads back with the same values.
 */
using Melvitor;
using System;

namespace ZalreRen.Models.CityModel
{
    public class DonateLimit
    {
        /// <summary>
        /// 天数
        /// </summary>
        public int Day = 0;

        /// <summary>
        /// 次数
        /// </summary>
        public int Count = 0;

        public static object ReadDonateLimit(Melvitor.IDataReader reader)
		{
			DonateLimit ins = new DonateLimit();
			ins.Day = Melvitor.ObjectType.ReadInt32(reader.Node("Day"));
			ins.Count = Melvitor.ObjectType.ReadInt32(reader.Node("Count"));
			return ins;
		}
        /// <summary>
        /// A null value writes nothing, so no "Day" or "Count" node appears. A non-null object of
        /// another type fails the cast.
        /// </summary>
        public static void WriteDonateLimit(Melvitor.IDataWriter writer, object value)
		{
			DonateLimit data = (DonateLimit)value;
            if (data == null) return;
			
			Melvitor.ObjectType.WriteInt32(writer.Node("Day"), data.Day);
			Melvitor.ObjectType.WriteInt32(writer.Node("Count"), data.Count);
		}
        /// <summary>
        /// With a null source, autoNew chooses between a fresh object with both fields at 0 and
        /// null. Otherwise the given target is overwritten in place and returned, or a new object
        /// is made when no target is given.
        /// </summary>
        public static object CloneDonateLimit(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return (autoNew ? new DonateLimit() : null);
            }
            DonateLimit src = (DonateLimit)source;
			DonateLimit tar = target != null ? (DonateLimit)target : new DonateLimit();
            tar.Day = src.Day;
            tar.Count = src.Count;
            return tar;
        }
        public static bool ObjectEqualsDonateLimit(object obj1, object obj2)
        {
            DonateLimit a = (DonateLimit)obj1;
            DonateLimit b = (DonateLimit)obj2;
            if (a == null && b == null)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }

            if (a.Day != b.Day) return false;
            if (a.Count != b.Count) return false;

            return true;
        }
        public static void ExchangeDonateLimit(object obj, IExchange ex)
		{
			DonateLimit data = (DonateLimit)obj;
            if (data == null) return;
			
			data.Day = (int)ex.Exchange(nameof(data.Day), data.Day);
			data.Count = (int)ex.Exchange(nameof(data.Count), data.Count);
		}
	}
}
