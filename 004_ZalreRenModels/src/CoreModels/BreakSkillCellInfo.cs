/*
 * Pairs a skill key with an integer weight as one weighted entry. GetSkillObject resolves the key
 * through DataStorage. The static routines read, write, copy, compare and exchange both fields
 * under the node names "Skill" and "Weight".
 */
using Melvitor;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ZalreRen.Models;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 破解技能
    /// </summary>
    public class BreakSkillCellInfo
    {
        #region Model

	    /// <summary>
	    /// 技能
	    /// </summary>
		public string Skill;
	    /// <summary>
	    /// 权重
	    /// </summary>
		public int Weight;

        public SkillInfo GetSkillObject()
        {
            // Repeats the lookup on every call and returns null when the stored object is missing
            // or is not a SkillInfo.
            return DataStorage.GetObject(Skill, typeof(SkillInfo)) as SkillInfo;
        }

        #endregion

        #region DataFormatter

        /// <summary>
        /// Read from reader
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadBreakSkillCellInfo(IDataReader reader)
        {
		    BreakSkillCellInfo result = new BreakSkillCellInfo();

		    result.Skill = ObjectType.ReadString(reader.Node("Skill"));
		    result.Weight = ObjectType.ReadInt32(reader.Node("Weight"));

            return result;
        }

        public static void WriteBreakSkillCellInfo(IDataWriter writer, object value)
        {
            var target = (BreakSkillCellInfo)value;
            if(target == null) return;    

		    ObjectType.WriteString(writer.Node("Skill"), target.Skill);
		    ObjectType.WriteInt32(writer.Node("Weight"), target.Weight);
        }

        public static object CloneBreakSkillCellInfo(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                // BreakSkillEventInfo's clone calls this with a null target for every list
                // element. A null element therefore becomes a fresh entry (Skill null, Weight 0)
                // when autoNew is true, and stays null otherwise.
                if(autoNew) return new BreakSkillCellInfo();
                else return null;
            }

            var _source = (BreakSkillCellInfo)source;
            var _target = target != null ? (BreakSkillCellInfo)target : new BreakSkillCellInfo();

		    _target.Skill = _source.Skill;
		    _target.Weight = _source.Weight;

            return _target;
        }

        public static bool ObjectEqualsBreakSkillCellInfo(object obj1, object obj2)
        {
            var value1 = (BreakSkillCellInfo)obj1;
            var value2 = (BreakSkillCellInfo)obj2;

            if(value1 == null && value2 == null) return true;
            else if(value1 == null || value2 == null) return false;

		    // Both fields must match exactly. The same skill with weight 1 and weight 2 counts as
		    // two different entries.
		    if(value1.Skill != value2.Skill) return false;
    		if(value1.Weight != value2.Weight) return false;

            return true;
        }

        public static void ExchangeBreakSkillCellInfo(object obj, IExchange ex)
        {
            var target = (BreakSkillCellInfo)obj;
            if(target == null) return;

		    target.Skill = (string)ex.Exchange("Skill", target.Skill);
		    // The Exchange result is unboxed to int, so it has to come back as a boxed int.
		    target.Weight = (int)ex.Exchange("Weight", target.Weight);
        }

        #endregion
    }
}
