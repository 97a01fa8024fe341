/*
 * Holds a skill tip's ID, title and description text and gives it static Read, Write, Clone,
 * ObjectEquals and Exchange helpers over untyped objects. Read and Write use node names equal to
 * the field names, and Clone fills either the given target or a new instance.
 */
using Melvitor;
using System.Xml.Serialization;


namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 技能提示信息
    /// </summary>
    public class SkillTipsDesInfo
    {
        public string ID;
        public string Title;
        public string Des;

        public static object ReadSkillTipsDesInfo(IDataReader reader)
        {
            SkillTipsDesInfo obj = new SkillTipsDesInfo();
            obj.ID = ObjectType.ReadString(reader.Node("ID"));
            obj.Title = ObjectType.ReadString(reader.Node("Title"));
            obj.Des = ObjectType.ReadString(reader.Node("Des"));
            return obj;
        }

        public static void WriteSkillTipsDesInfo(IDataWriter writer, object value)
        {
            SkillTipsDesInfo obj = (SkillTipsDesInfo)value;
            if (obj == null)
            {
                // A null value writes no nodes.
                return;
            }
            ObjectType.WriteString(writer.Node("ID"), obj.ID);
            ObjectType.WriteString(writer.Node("Title"), obj.Title);
            ObjectType.WriteString(writer.Node("Des"), obj.Des);
        }

        public static object CloneSkillTipsDesInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // No source with autoNew false gives null; with autoNew true it gives an instance
                // whose three strings are null.
                return autoNew ? new SkillTipsDesInfo() : null;
            }
            SkillTipsDesInfo src = (SkillTipsDesInfo)source;
            SkillTipsDesInfo dest = target != null ? (SkillTipsDesInfo)target : new SkillTipsDesInfo();
            dest.ID = src.ID;
            dest.Title = src.Title;
            dest.Des = src.Des;
            return dest;
        }

        public static bool ObjectEqualsSkillTipsDesInfo(object obj1, object obj2)
        {
            SkillTipsDesInfo left = (SkillTipsDesInfo)obj1;
            SkillTipsDesInfo right = (SkillTipsDesInfo)obj2;
            if (left == null || right == null)
            {
                // Two nulls are equal; exactly one null is unequal, so ObjectEquals(null, x) is
                // false for any instance x.
                return left == null && right == null;
            }
            return left.ID == right.ID
                && left.Title == right.Title
                && left.Des == right.Des;
        }

        public static void ExchangeSkillTipsDesInfo(object obj, IExchange ex)
        {
            // The cast throws if obj is some other type; a null obj is skipped.
            SkillTipsDesInfo item = (SkillTipsDesInfo)obj;
            if (item == null)
            {
                return;
            }
            item.ID = (string)ex.Exchange("ID", item.ID);
            item.Title = (string)ex.Exchange("Title", item.Title);
            item.Des = (string)ex.Exchange("Des", item.Des);
        }
    }
}
