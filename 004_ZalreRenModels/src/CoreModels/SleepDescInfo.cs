/*
 * Handles SleepDescInfo, a pair of strings Icon and Desc, for Melvitor reading and writing,
 * copying, equality and exchange. SleepDescPoolCell holds one of these as its Info field.
 */
using System.Data;
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.CoreModels
{
    public partial class SleepDescInfo
    {
		public string Icon;
		public string Desc;

        public static object ReadSleepDescInfo(Melvitor.IDataReader reader)
        {
            SleepDescInfo obj = new SleepDescInfo();
			obj.Icon = reader.Node("Icon").ReadString();
			obj.Desc = reader.Node("Desc").ReadString();

            return obj;
        }

        public static void WriteSleepDescInfo(Melvitor.IDataWriter writer, object value)
        {
            SleepDescInfo obj = (SleepDescInfo)value;
            if (obj == null)
            return;

			writer.Node("Icon").WriteString(obj.Icon);
			writer.Node("Desc").WriteString(obj.Desc);

        }

        /// <summary>
        /// Both strings are copied by reference, which shares nothing changeable because strings
        /// are immutable, so the copy is independent of the source.
        /// </summary>
        public static object CloneSleepDescInfo(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new SleepDescInfo() : null;

            SleepDescInfo srcItem = (SleepDescInfo)source;
            SleepDescInfo newObj = target != null ? (SleepDescInfo)target : new SleepDescInfo();

			newObj.Icon = srcItem.Icon;
			newObj.Desc = srcItem.Desc;

            return newObj;
        }

        /// <summary>
        /// Strings compare by content with !=, and a null Icon on both sides counts as a match.
        /// </summary>
        public static bool ObjectEqualsSleepDescInfo(object obj1, object obj2)
        {
            SleepDescInfo item1 = (SleepDescInfo)obj1;
            SleepDescInfo item2 = (SleepDescInfo)obj2;

            if (item1 == null && item2 == null)
                return true;

            if (item1 == null || item2 == null)
                return false;

			if (item1.Icon != item2.Icon) return false;
			if (item1.Desc != item2.Desc) return false;

            return true;
        }

		/// <summary>
		/// Strings returned by the exchange are cast back with no unboxing, so a null result is
		/// simply stored as null.
		/// </summary>
		public static void ExchangeSleepDescInfo(object obj, Melvitor.IExchange ex)
		{
            SleepDescInfo item = (SleepDescInfo)obj;
			if (item == null)
				return;

			item.Icon = (string)ex.Exchange("Icon", item.Icon);
			item.Desc = (string)ex.Exchange("Desc", item.Desc);


		}
	}
}
