/*
 * Gives SkillComboViewConfig its read, write, copy, compare and exchange routines for Melvitor
 * data. Each routine handles the three int fields directly. Read, Write, Clone and ObjectEquals
 * pass the four SkillComboFrameConfig fields to CoreModelFormatter.SkillComboFrameConfigTypeInfo.
 * The routines take and return object and cast to SkillComboViewConfig first. Read, Write and
 * Exchange key fields by the same node names, so those strings must stay in step.
 */
using System.Data;
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.CoreModels
{
    public partial class SkillComboViewConfig
    {
		/// <summary>
		/// Plain int values, each stored under a node whose name is the field name, spelled exactly
		/// as here.
		/// </summary>
		public int RearEndCount;
		public int RearEndIntervalm;
		public int RearEndAlpha;
		/// <summary>
		/// All four share one type and one helper, so only the node name tells them apart in stored
		/// data.
		/// </summary>
		public SkillComboFrameConfig PerfectComboFrameConfig;
		public SkillComboFrameConfig SuccComboFrameConfig1;
		public SkillComboFrameConfig FailComboFrameConfig2;
		public SkillComboFrameConfig TimeoutComboFrameConfig3;

        /// <summary>
        /// Always builds a new instance and fills every field, in the same order that Write emits
        /// them.
        /// </summary>
        public static object ReadSkillComboViewConfig(Melvitor.IDataReader reader)
        {
            SkillComboViewConfig obj = new SkillComboViewConfig();
			obj.RearEndCount = reader.Node("RearEndCount").ReadInt32();
			obj.RearEndIntervalm = reader.Node("RearEndIntervalm").ReadInt32();
			obj.RearEndAlpha = reader.Node("RearEndAlpha").ReadInt32();
			// The shared helper returns the nested value as object, and it is cast back to the
			// frame type.
			obj.PerfectComboFrameConfig = (ZalreRen.Models.CoreModels.SkillComboFrameConfig)ZalreRen.Models.CoreModels.CoreModelFormatter.SkillComboFrameConfigTypeInfo.Read(reader.Node("PerfectComboFrameConfig"));
			obj.SuccComboFrameConfig1 = (ZalreRen.Models.CoreModels.SkillComboFrameConfig)ZalreRen.Models.CoreModels.CoreModelFormatter.SkillComboFrameConfigTypeInfo.Read(reader.Node("SuccComboFrameConfig1"));
			obj.FailComboFrameConfig2 = (ZalreRen.Models.CoreModels.SkillComboFrameConfig)ZalreRen.Models.CoreModels.CoreModelFormatter.SkillComboFrameConfigTypeInfo.Read(reader.Node("FailComboFrameConfig2"));
			obj.TimeoutComboFrameConfig3 = (ZalreRen.Models.CoreModels.SkillComboFrameConfig)ZalreRen.Models.CoreModels.CoreModelFormatter.SkillComboFrameConfigTypeInfo.Read(reader.Node("TimeoutComboFrameConfig3"));

            return obj;
        }

        /// <summary>
        /// A null value writes no nodes at all, so nothing marks it as null in the output. A
        /// non-null value of another type fails at the cast with InvalidCastException.
        /// </summary>
        public static void WriteSkillComboViewConfig(Melvitor.IDataWriter writer, object value)
        {
            SkillComboViewConfig obj = (SkillComboViewConfig)value;
            if (obj == null)
            return;

			writer.Node("RearEndCount").WriteInt32(obj.RearEndCount);
			writer.Node("RearEndIntervalm").WriteInt32(obj.RearEndIntervalm);
			writer.Node("RearEndAlpha").WriteInt32(obj.RearEndAlpha);
			ZalreRen.Models.CoreModels.CoreModelFormatter.SkillComboFrameConfigTypeInfo.Write(writer.Node("PerfectComboFrameConfig"), obj.PerfectComboFrameConfig);
			ZalreRen.Models.CoreModels.CoreModelFormatter.SkillComboFrameConfigTypeInfo.Write(writer.Node("SuccComboFrameConfig1"), obj.SuccComboFrameConfig1);
			ZalreRen.Models.CoreModels.CoreModelFormatter.SkillComboFrameConfigTypeInfo.Write(writer.Node("FailComboFrameConfig2"), obj.FailComboFrameConfig2);
			ZalreRen.Models.CoreModels.CoreModelFormatter.SkillComboFrameConfigTypeInfo.Write(writer.Node("TimeoutComboFrameConfig3"), obj.TimeoutComboFrameConfig3);

        }

        /// <summary>
        /// With a null source, autoNew decides between a fresh empty object and null. Otherwise the
        /// given target is filled in place, or a new object is made when target is null, and that
        /// object is returned.
        /// </summary>
        public static object CloneSkillComboViewConfig(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new SkillComboViewConfig() : null;

            SkillComboViewConfig srcItem = (SkillComboViewConfig)source;
            SkillComboViewConfig newObj = target != null ? (SkillComboViewConfig)target : new SkillComboViewConfig();

			newObj.RearEndCount = srcItem.RearEndCount;
			newObj.RearEndIntervalm = srcItem.RearEndIntervalm;
			newObj.RearEndAlpha = srcItem.RearEndAlpha;
			// The nested target is null, so a frame config the target already holds is replaced by
			// a new copy rather than updated. autoNew is passed on unchanged.
			newObj.PerfectComboFrameConfig = (ZalreRen.Models.CoreModels.SkillComboFrameConfig)ZalreRen.Models.CoreModels.CoreModelFormatter.SkillComboFrameConfigTypeInfo.Clone(srcItem.PerfectComboFrameConfig, null, autoNew);
			newObj.SuccComboFrameConfig1 = (ZalreRen.Models.CoreModels.SkillComboFrameConfig)ZalreRen.Models.CoreModels.CoreModelFormatter.SkillComboFrameConfigTypeInfo.Clone(srcItem.SuccComboFrameConfig1, null, autoNew);
			newObj.FailComboFrameConfig2 = (ZalreRen.Models.CoreModels.SkillComboFrameConfig)ZalreRen.Models.CoreModels.CoreModelFormatter.SkillComboFrameConfigTypeInfo.Clone(srcItem.FailComboFrameConfig2, null, autoNew);
			newObj.TimeoutComboFrameConfig3 = (ZalreRen.Models.CoreModels.SkillComboFrameConfig)ZalreRen.Models.CoreModels.CoreModelFormatter.SkillComboFrameConfigTypeInfo.Clone(srcItem.TimeoutComboFrameConfig3, null, autoNew);

            return newObj;
        }

        /// <summary>
        /// Two nulls count as equal and one null as unequal. Otherwise fields are compared in
        /// declaration order, and the first difference returns false.
        /// </summary>
        public static bool ObjectEqualsSkillComboViewConfig(object obj1, object obj2)
        {
            SkillComboViewConfig item1 = (SkillComboViewConfig)obj1;
            SkillComboViewConfig item2 = (SkillComboViewConfig)obj2;

            if (item1 == null && item2 == null)
                return true;

            if (item1 == null || item2 == null)
                return false;

			if (item1.RearEndCount != item2.RearEndCount) return false;
			if (item1.RearEndIntervalm != item2.RearEndIntervalm) return false;
			if (item1.RearEndAlpha != item2.RearEndAlpha) return false;
			// Frame configs are compared through the helper's ObjectEquals rather than with !=.
			if (!ZalreRen.Models.CoreModels.CoreModelFormatter.SkillComboFrameConfigTypeInfo.ObjectEquals(item1.PerfectComboFrameConfig, item2.PerfectComboFrameConfig)) return false;
			if (!ZalreRen.Models.CoreModels.CoreModelFormatter.SkillComboFrameConfigTypeInfo.ObjectEquals(item1.SuccComboFrameConfig1, item2.SuccComboFrameConfig1)) return false;
			if (!ZalreRen.Models.CoreModels.CoreModelFormatter.SkillComboFrameConfigTypeInfo.ObjectEquals(item1.FailComboFrameConfig2, item2.FailComboFrameConfig2)) return false;
			if (!ZalreRen.Models.CoreModels.CoreModelFormatter.SkillComboFrameConfigTypeInfo.ObjectEquals(item1.TimeoutComboFrameConfig3, item2.TimeoutComboFrameConfig3)) return false;

            return true;
        }

		/// <summary>
		/// Each field is handed to the exchange with its current value and overwritten by what
		/// comes back, so the exchange can both read and replace it. A null item is skipped.
		/// </summary>
		public static void ExchangeSkillComboViewConfig(object obj, Melvitor.IExchange ex)
		{
            SkillComboViewConfig item = (SkillComboViewConfig)obj;
			if (item == null)
				return;

			// Unboxing the result to int throws if the exchange returns null or a value that is
			// not a boxed int.
			item.RearEndCount = (int)ex.Exchange("RearEndCount", item.RearEndCount);
			item.RearEndIntervalm = (int)ex.Exchange("RearEndIntervalm", item.RearEndIntervalm);
			item.RearEndAlpha = (int)ex.Exchange("RearEndAlpha", item.RearEndAlpha);
			item.PerfectComboFrameConfig = (ZalreRen.Models.CoreModels.SkillComboFrameConfig)ex.Exchange("PerfectComboFrameConfig", item.PerfectComboFrameConfig);
			item.SuccComboFrameConfig1 = (ZalreRen.Models.CoreModels.SkillComboFrameConfig)ex.Exchange("SuccComboFrameConfig1", item.SuccComboFrameConfig1);
			item.FailComboFrameConfig2 = (ZalreRen.Models.CoreModels.SkillComboFrameConfig)ex.Exchange("FailComboFrameConfig2", item.FailComboFrameConfig2);
			item.TimeoutComboFrameConfig3 = (ZalreRen.Models.CoreModels.SkillComboFrameConfig)ex.Exchange("TimeoutComboFrameConfig3", item.TimeoutComboFrameConfig3);


		}
	}
}
