/*
 * Handles SleepDescPoolCell, which pairs a nested SleepDescInfo with an int Weight, for read,
 * write, clone, equality and exchange. Info goes through CoreModelFormatter.SleepDescInfoTypeInfo
 * in every routine except the exchange. Info is handled before Weight throughout, matching the
 * field order.
 */
using System.Data;
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.CoreModels
{
    public partial class SleepDescPoolCell
    {
		public SleepDescInfo Info;
		public int Weight;

        public static object ReadSleepDescPoolCell(Melvitor.IDataReader reader)
        {
            SleepDescPoolCell obj = new SleepDescPoolCell();
			// Info is read first from its own node through the SleepDescInfo helper, then Weight
			// as an Int32.
			obj.Info = (ZalreRen.Models.CoreModels.SleepDescInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.SleepDescInfoTypeInfo.Read(reader.Node("Info"));
			obj.Weight = reader.Node("Weight").ReadInt32();

            return obj;
        }

        public static void WriteSleepDescPoolCell(Melvitor.IDataWriter writer, object value)
        {
            SleepDescPoolCell obj = (SleepDescPoolCell)value;
            if (obj == null)
            return;

			ZalreRen.Models.CoreModels.CoreModelFormatter.SleepDescInfoTypeInfo.Write(writer.Node("Info"), obj.Info);
			writer.Node("Weight").WriteInt32(obj.Weight);

        }

        public static object CloneSleepDescPoolCell(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new SleepDescPoolCell() : null;

            SleepDescPoolCell srcItem = (SleepDescPoolCell)source;
            SleepDescPoolCell newObj = target != null ? (SleepDescPoolCell)target : new SleepDescPoolCell();

			// The helper copies Info with a null target, so the result does not reuse an Info the
			// target already holds. autoNew is passed on to that call.
			newObj.Info = (ZalreRen.Models.CoreModels.SleepDescInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.SleepDescInfoTypeInfo.Clone(srcItem.Info, null, autoNew);
			newObj.Weight = srcItem.Weight;

            return newObj;
        }

        public static bool ObjectEqualsSleepDescPoolCell(object obj1, object obj2)
        {
            SleepDescPoolCell item1 = (SleepDescPoolCell)obj1;
            SleepDescPoolCell item2 = (SleepDescPoolCell)obj2;

            if (item1 == null && item2 == null)
                return true;

            if (item1 == null || item2 == null)
                return false;

			// Info is checked before Weight, so a mismatch in Info returns false without comparing
			// the weights.
			if (!ZalreRen.Models.CoreModels.CoreModelFormatter.SleepDescInfoTypeInfo.ObjectEquals(item1.Info, item2.Info)) return false;
			if (item1.Weight != item2.Weight) return false;

            return true;
        }

		public static void ExchangeSleepDescPoolCell(object obj, Melvitor.IExchange ex)
		{
            SleepDescPoolCell item = (SleepDescPoolCell)obj;
			if (item == null)
				return;

			// Info is passed to the exchange as the object itself, not through the helper.
			item.Info = (ZalreRen.Models.CoreModels.SleepDescInfo)ex.Exchange("Info", item.Info);
			item.Weight = (int)ex.Exchange("Weight", item.Weight);

		}
	}
}
