/*
 * Reads, writes, copies, compares and exchanges SkillDamageParam, a flat record of six int fields
 * with no nested objects. Every routine walks the fields in declaration order. Read, Write and
 * Exchange key each field by a node name equal to the field name.
 */
using System.Data;
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.CoreModels
{
    public partial class SkillDamageParam
    {
		/// <summary>
		/// All six fields are plain ints, so copying them only assigns values and needs no helper.
		/// </summary>
		public int ParamA;
		public int ParamB;
		public int ParamF1;
		public int ParamF2;
		public int ShieldMin;
		public int ShieldMax;

        /// <summary>
        /// Returns a new instance every time, so nothing is shared with earlier reads.
        /// </summary>
        public static object ReadSkillDamageParam(Melvitor.IDataReader reader)
        {
            SkillDamageParam obj = new SkillDamageParam();
			obj.ParamA = reader.Node("ParamA").ReadInt32();
			obj.ParamB = reader.Node("ParamB").ReadInt32();
			obj.ParamF1 = reader.Node("ParamF1").ReadInt32();
			obj.ParamF2 = reader.Node("ParamF2").ReadInt32();
			obj.ShieldMin = reader.Node("ShieldMin").ReadInt32();
			obj.ShieldMax = reader.Node("ShieldMax").ReadInt32();

            return obj;
        }

        /// <summary>
        /// A null value writes nothing. Otherwise six Int32 nodes are written in declaration order.
        /// </summary>
        public static void WriteSkillDamageParam(Melvitor.IDataWriter writer, object value)
        {
            SkillDamageParam obj = (SkillDamageParam)value;
            if (obj == null)
            return;

			writer.Node("ParamA").WriteInt32(obj.ParamA);
			writer.Node("ParamB").WriteInt32(obj.ParamB);
			writer.Node("ParamF1").WriteInt32(obj.ParamF1);
			writer.Node("ParamF2").WriteInt32(obj.ParamF2);
			writer.Node("ShieldMin").WriteInt32(obj.ShieldMin);
			writer.Node("ShieldMax").WriteInt32(obj.ShieldMax);

        }

        /// <summary>
        /// Every field is a value type, so the result shares no state with the source. For example,
        /// changing ShieldMax on the copy leaves the source's ShieldMax unchanged.
        /// </summary>
        public static object CloneSkillDamageParam(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new SkillDamageParam() : null;

            SkillDamageParam srcItem = (SkillDamageParam)source;
            SkillDamageParam newObj = target != null ? (SkillDamageParam)target : new SkillDamageParam();

			newObj.ParamA = srcItem.ParamA;
			newObj.ParamB = srcItem.ParamB;
			newObj.ParamF1 = srcItem.ParamF1;
			newObj.ParamF2 = srcItem.ParamF2;
			newObj.ShieldMin = srcItem.ShieldMin;
			newObj.ShieldMax = srcItem.ShieldMax;

            return newObj;
        }

        /// <summary>
        /// Two nulls are equal and one null is not. Six int comparisons follow, stopping at the
        /// first mismatch.
        /// </summary>
        public static bool ObjectEqualsSkillDamageParam(object obj1, object obj2)
        {
            SkillDamageParam item1 = (SkillDamageParam)obj1;
            SkillDamageParam item2 = (SkillDamageParam)obj2;

            if (item1 == null && item2 == null)
                return true;

            if (item1 == null || item2 == null)
                return false;

			if (item1.ParamA != item2.ParamA) return false;
			if (item1.ParamB != item2.ParamB) return false;
			if (item1.ParamF1 != item2.ParamF1) return false;
			if (item1.ParamF2 != item2.ParamF2) return false;
			if (item1.ShieldMin != item2.ShieldMin) return false;
			if (item1.ShieldMax != item2.ShieldMax) return false;

            return true;
        }

		/// <summary>
		/// Each int goes out boxed and comes back unboxed, and a null or non-int return throws at
		/// the cast.
		/// </summary>
		public static void ExchangeSkillDamageParam(object obj, Melvitor.IExchange ex)
		{
            SkillDamageParam item = (SkillDamageParam)obj;
			if (item == null)
				return;

			item.ParamA = (int)ex.Exchange("ParamA", item.ParamA);
			item.ParamB = (int)ex.Exchange("ParamB", item.ParamB);
			item.ParamF1 = (int)ex.Exchange("ParamF1", item.ParamF1);
			item.ParamF2 = (int)ex.Exchange("ParamF2", item.ParamF2);
			item.ShieldMin = (int)ex.Exchange("ShieldMin", item.ShieldMin);
			item.ShieldMax = (int)ex.Exchange("ShieldMax", item.ShieldMax);


		}
	}
}
