/*
 * Serializes, copies, compares and exchanges SkillExpChanged, which pairs a string skillId with an
 * int skillExp. It uses a Melvitor reader, writer or exchange keyed by those field names.
 */
using System.Data;
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.CoreModels
{
    public partial class SkillExpChanged
    {
		public string skillId;
		public int skillExp;

        public static object ReadSkillExpChanged(Melvitor.IDataReader reader)
        {
            SkillExpChanged obj = new SkillExpChanged();
			obj.skillId = reader.Node("skillId").ReadString();
			obj.skillExp = reader.Node("skillExp").ReadInt32();

            return obj;
        }

        public static void WriteSkillExpChanged(Melvitor.IDataWriter writer, object value)
        {
            SkillExpChanged obj = (SkillExpChanged)value;
            if (obj == null)
            return;

			writer.Node("skillId").WriteString(obj.skillId);
			writer.Node("skillExp").WriteInt32(obj.skillExp);

        }

        /// <summary>
        /// The string is copied by reference, which is harmless because .NET strings are immutable.
        /// With a null source and autoNew false, the result is null.
        /// </summary>
        public static object CloneSkillExpChanged(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new SkillExpChanged() : null;

            SkillExpChanged srcItem = (SkillExpChanged)source;
            SkillExpChanged newObj = target != null ? (SkillExpChanged)target : new SkillExpChanged();

			newObj.skillId = srcItem.skillId;
			newObj.skillExp = srcItem.skillExp;

            return newObj;
        }

        /// <summary>
        /// String != in C# compares contents ordinally, so two separate strings with the same
        /// characters match, and two null ids also match.
        /// </summary>
        public static bool ObjectEqualsSkillExpChanged(object obj1, object obj2)
        {
            SkillExpChanged item1 = (SkillExpChanged)obj1;
            SkillExpChanged item2 = (SkillExpChanged)obj2;

            if (item1 == null && item2 == null)
                return true;

            if (item1 == null || item2 == null)
                return false;

			if (item1.skillId != item2.skillId) return false;
			if (item1.skillExp != item2.skillExp) return false;

            return true;
        }

		/// <summary>
		/// skillId may come back null from the exchange without error, but a null for skillExp
		/// throws when unboxed.
		/// </summary>
		public static void ExchangeSkillExpChanged(object obj, Melvitor.IExchange ex)
		{
            SkillExpChanged item = (SkillExpChanged)obj;
			if (item == null)
				return;

			item.skillId = (string)ex.Exchange("skillId", item.skillId);
			item.skillExp = (int)ex.Exchange("skillExp", item.skillExp);


		}
	}
}
