/*
 * Holds a skill's next-level description. LvDesc is a key that GetLvDescObject resolves through
 * DataStorage into a SkillLvDesc, and Desc is plain text. The static Read, Write, Clone,
 * ObjectEquals and Exchange helpers mirror those of SkillLvDesc over these two string fields.
 */
using Melvitor;
using System.Xml.Serialization;


namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// SkillNextDesc
    /// </summary>
    public class SkillNextDesc
    {
        public string LvDesc;
        public string Desc;

        public SkillLvDesc GetLvDescObject()
        {
            // The as cast yields null instead of throwing when GetObject returns null or an object
            // of another type, so callers must check the result.
            return DataStorage.GetObject(LvDesc, typeof(SkillLvDesc)) as SkillLvDesc;
        }

        public static object ReadSkillNextDesc(IDataReader reader)
        {
            SkillNextDesc obj = new SkillNextDesc();
            obj.LvDesc = ObjectType.ReadString(reader.Node("LvDesc"));
            obj.Desc = ObjectType.ReadString(reader.Node("Desc"));
            return obj;
        }

        public static void WriteSkillNextDesc(IDataWriter writer, object value)
        {
            SkillNextDesc obj = (SkillNextDesc)value;
            if (obj == null)
            {
                return;
            }
            ObjectType.WriteString(writer.Node("LvDesc"), obj.LvDesc);
            ObjectType.WriteString(writer.Node("Desc"), obj.Desc);
        }

        public static object CloneSkillNextDesc(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new SkillNextDesc() : null;
            }
            SkillNextDesc src = (SkillNextDesc)source;
            SkillNextDesc dest = target != null ? (SkillNextDesc)target : new SkillNextDesc();
            dest.LvDesc = src.LvDesc;
            dest.Desc = src.Desc;
            return dest;
        }

        public static bool ObjectEqualsSkillNextDesc(object obj1, object obj2)
        {
            SkillNextDesc left = (SkillNextDesc)obj1;
            SkillNextDesc right = (SkillNextDesc)obj2;
            if (left == null || right == null)
            {
                // Two nulls count as equal; exactly one null counts as unequal.
                return left == null && right == null;
            }
            // String == compares contents ordinally, not references.
            return left.LvDesc == right.LvDesc
                && left.Desc == right.Desc;
        }

        public static void ExchangeSkillNextDesc(object obj, IExchange ex)
        {
            SkillNextDesc item = (SkillNextDesc)obj;
            if (item == null)
            {
                return;
            }
            // Each field takes the value Exchange returns for its name; a non-string result throws
            // on the cast.
            item.LvDesc = (string)ex.Exchange("LvDesc", item.LvDesc);
            item.Desc = (string)ex.Exchange("Desc", item.Desc);
        }
    }
}
