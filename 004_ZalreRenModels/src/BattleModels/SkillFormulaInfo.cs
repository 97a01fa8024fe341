/*
 * Holds the parameters of a skill damage formula: a damage type, an attribute type and two
 * integers. Static helpers read, write, clone, compare and exchange all four fields by node name.
 * Every field is an enum or an int, so a clone copies values and shares nothing with its source.
 */
using System;
using EnumsNET;
using Melvitor;
using ZalreRen.Models.AttributeModel;
namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 技能伤害公式
    /// </summary>
    public partial class SkillFormulaInfo
    {
        public SkillDamageType Type;//伤害类型
        public AttrTypes AttrType;//技能属性
        public int SkillRate;//技能倍率
        public int ExValue;//额外伤害
    }
}
namespace ZalreRen.Models.BattleModels
{
    public partial class SkillFormulaInfo
    {
        /// <summary>
        /// Enum fields are read with ReadEnum, which is given the target enum type, and the result
        /// is then cast; integer fields use ReadInt32.
        /// </summary>
        public static object ReadSkillFormulaInfo(IDataReader reader)
        {
            SkillFormulaInfo ret = new SkillFormulaInfo();

			ret.Type = (SkillDamageType)ObjectType.ReadEnum(reader.Node("Type"), typeof(SkillDamageType)); //	SkillDamageType
			ret.AttrType = (AttributeModel.AttrTypes)ObjectType.ReadEnum(reader.Node("AttrType"), typeof(AttributeModel.AttrTypes)); //	AttrTypes
			ret.SkillRate = ObjectType.ReadInt32(reader.Node("SkillRate")); //	int
			ret.ExValue = ObjectType.ReadInt32(reader.Node("ExValue")); //	int
            return ret;
        }

        /// <summary>
        /// A null value writes nothing. Otherwise enums go through WriteEnum and integers through
        /// WriteInt32, under the same node names Read expects.
        /// </summary>
        public static void WriteSkillFormulaInfo(IDataWriter writer, object value)
        {
            SkillFormulaInfo obj = (SkillFormulaInfo)value;
            if (obj == null)
                return;

			ObjectType.WriteEnum(writer.Node("Type"), obj.Type); //	SkillDamageType
			ObjectType.WriteEnum(writer.Node("AttrType"), obj.AttrType); //	AttrTypes
			ObjectType.WriteInt32(writer.Node("SkillRate"), obj.SkillRate); //	int
			ObjectType.WriteInt32(writer.Node("ExValue"), obj.ExValue); //	int
        }
        /// <summary>
        /// With a null source it returns a default instance when autoNew is set, else null.
        /// Otherwise it overwrites all four fields of target, or of a new instance when target is
        /// null.
        /// </summary>
        public static object CloneSkillFormulaInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new SkillFormulaInfo() : null;
            }

            SkillFormulaInfo s = (SkillFormulaInfo)source;
            SkillFormulaInfo r = target != null ? (SkillFormulaInfo)target : new SkillFormulaInfo();

			r.Type = s.Type;
			r.AttrType = s.AttrType;
			r.SkillRate = s.SkillRate;
			r.ExValue = s.ExValue;
            return r;
        }

        /// <summary>
        /// Two nulls count as equal and a single null as unequal; otherwise all four fields must
        /// match.
        /// </summary>
        public static bool ObjectEqualsSkillFormulaInfo(object obj1, object obj2)
        {
            SkillFormulaInfo o1 = (SkillFormulaInfo)obj1;
            SkillFormulaInfo o2 = (SkillFormulaInfo)obj2;

            if (o1 == null && o2 == null)
                return true;

            if (o1 == null || o2 == null)
                return false;

		
			if(o1.Type != o2.Type) //	SkillDamageType
				 return false;
		
			if(o1.AttrType != o2.AttrType) //	AttrTypes
				 return false;
		
			if(o1.SkillRate != o2.SkillRate) //	int
				 return false;
		
			if(o1.ExValue != o2.ExValue) //	int
				 return false;
            return true;
        }

        /// <summary>
        /// Each field is replaced by what ex.Exchange returns for its name and current value; the
        /// result must unbox to the field's type or the cast throws.
        /// </summary>
        public static void ExchangeSkillFormulaInfo(object obj, IExchange ex)
        {
            SkillFormulaInfo o = (SkillFormulaInfo)obj;
            if (o == null)
                return;

			o.Type = (SkillDamageType)ex.Exchange("Type", o.Type);
			o.AttrType = (AttributeModel.AttrTypes)ex.Exchange("AttrType", o.AttrType);
			o.SkillRate = (int)ex.Exchange("SkillRate", o.SkillRate);
			o.ExValue = (int)ex.Exchange("ExValue", o.ExValue);
        }
    }


}
