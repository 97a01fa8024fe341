/*
 * Holds two SkillComboTimeInfo values, Succ and Perfect, and passes every per-field read, write,
 * clone and compare step to BattleModelFormatter.SkillComboTimeInfoTypeInfo. This type handles
 * only its own null checks and the order of the two fields.
 */
using Melvitor;
using Melvitor.Collections;
using System.Reflection;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 连击判定时间
    ///  	/// </summary>
    public class ComboTimeInfo
    {
        public SkillComboTimeInfo Succ;
        public SkillComboTimeInfo Perfect;

        #region TypeInfo
		public static object ReadComboTimeInfo(IDataReader reader)
		{
			ComboTimeInfo tmp_Value = new ComboTimeInfo();
			// Each field is read from its own named child node, Succ before Perfect, in the same
			// order WriteComboTimeInfo writes them.
			tmp_Value.Succ = (SkillComboTimeInfo)BattleModelFormatter.SkillComboTimeInfoTypeInfo.Read(reader.Node("Succ"));
			tmp_Value.Perfect = (SkillComboTimeInfo)BattleModelFormatter.SkillComboTimeInfoTypeInfo.Read(reader.Node("Perfect"));
			return tmp_Value;
		}
		public static void WriteComboTimeInfo(IDataWriter writer, object value)
		{
			var tmp_Value = (ComboTimeInfo)value;
			if (tmp_Value == null) return;
			BattleModelFormatter.SkillComboTimeInfoTypeInfo.Write(writer.Node("Succ"), tmp_Value.Succ);
			BattleModelFormatter.SkillComboTimeInfoTypeInfo.Write(writer.Node("Perfect"), tmp_Value.Perfect);
		}
        /// <summary>
        /// Both fields are cloned through the nested type info with a null target. An existing
        /// target's Succ and Perfect are therefore replaced by new objects, not updated in place.
        /// How a null field is handled is left to that type info, which gets the same autoNew flag.
        /// </summary>
        public static object CloneComboTimeInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new ComboTimeInfo() : null;
			}

			ComboTimeInfo sourceValue = (ComboTimeInfo)source;
			ComboTimeInfo targetValue = target != null ? (ComboTimeInfo)target : new ComboTimeInfo();
			targetValue.Succ = (SkillComboTimeInfo)BattleModelFormatter.SkillComboTimeInfoTypeInfo.Clone(sourceValue.Succ, null, autoNew);
			targetValue.Perfect = (SkillComboTimeInfo)BattleModelFormatter.SkillComboTimeInfoTypeInfo.Clone(sourceValue.Perfect, null, autoNew);
			return targetValue;		}

		public static bool ObjectEqualsComboTimeInfo(object obj1, object obj2)
		{
			ComboTimeInfo tmpObj1 = (ComboTimeInfo)obj1;
			ComboTimeInfo tmpObj2 = (ComboTimeInfo)obj2;
			if (tmpObj1 == null && tmpObj2 == null)
			{
				return true;
			}
			if (tmpObj1 == null || tmpObj2 == null)
			{
				return false;
			}
			// Equality of each field is decided by the nested type info, not by reference.
			if (!BattleModelFormatter.SkillComboTimeInfoTypeInfo.ObjectEquals( tmpObj1.Succ,tmpObj2.Succ)) return false;
			if (!BattleModelFormatter.SkillComboTimeInfoTypeInfo.ObjectEquals( tmpObj1.Perfect,tmpObj2.Perfect)) return false;
			return true;
		}
        public static void ExchangeComboTimeInfo(object obj, IExchange ex)
		{
			ComboTimeInfo tmp_Value = (ComboTimeInfo)obj;
			if (tmp_Value == null) return;
			tmp_Value.Succ = (SkillComboTimeInfo)ex.Exchange("Succ", tmp_Value.Succ);
			tmp_Value.Perfect = (SkillComboTimeInfo)ex.Exchange("Perfect", tmp_Value.Perfect);
		}
		#endregion TypeInfo
	}



}
