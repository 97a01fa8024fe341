/*
 * Holds a skill level description made of four strings and gives it five static helpers. Read
 * builds a new instance from named nodes. Write uses the same node names as Read. Clone copies
 * into a given or new instance. ObjectEquals compares field by field. Exchange passes each field
 * through an IExchange and stores what it returns. Write, Clone, ObjectEquals and Exchange cast
 * their object arguments, so a non-null object of another type throws InvalidCastException.
 */
using Melvitor;

namespace ZalreRen.Models.BattleModels
{
    public class SkillLvDesc
    {
        public string Id;
        public string Name;
        public string Desc;
        public string BgImg;

        public static object ReadSkillLvDesc(IDataReader reader)
        {
            SkillLvDesc obj = new SkillLvDesc();
            obj.Id = ObjectType.ReadString(reader.Node("Id"));
            obj.Name = ObjectType.ReadString(reader.Node("Name"));
            obj.Desc = ObjectType.ReadString(reader.Node("Desc"));
            obj.BgImg = ObjectType.ReadString(reader.Node("BgImg"));
            return obj;
        }

        public static void WriteSkillLvDesc(IDataWriter writer, object value)
        {
            SkillLvDesc obj = (SkillLvDesc)value;
            // A null value writes no nodes at all.
            if (obj == null)
            {
                return;
            }
            ObjectType.WriteString(writer.Node("Id"), obj.Id);
            ObjectType.WriteString(writer.Node("Name"), obj.Name);
            ObjectType.WriteString(writer.Node("Desc"), obj.Desc);
            ObjectType.WriteString(writer.Node("BgImg"), obj.BgImg);
        }

        public static object CloneSkillLvDesc(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With no source, autoNew decides between a fresh default instance and null;
                // target is ignored either way.
                return autoNew ? new SkillLvDesc() : null;
            }
            SkillLvDesc src = (SkillLvDesc)source;
            // A supplied target is overwritten in place and returned, so callers holding it see
            // the copied values.
            SkillLvDesc dest = target != null ? (SkillLvDesc)target : new SkillLvDesc();
            dest.Id = src.Id;
            dest.Name = src.Name;
            dest.Desc = src.Desc;
            dest.BgImg = src.BgImg;
            return dest;
        }

        public static bool ObjectEqualsSkillLvDesc(object obj1, object obj2)
        {
            SkillLvDesc left = (SkillLvDesc)obj1;
            SkillLvDesc right = (SkillLvDesc)obj2;
            if (left == null || right == null)
            {
                return left == null && right == null;
            }
            return left.Id == right.Id
                && left.Name == right.Name
                && left.Desc == right.Desc
                && left.BgImg == right.BgImg;
        }

        public static void ExchangeSkillLvDesc(object obj, IExchange ex)
        {
            SkillLvDesc item = (SkillLvDesc)obj;
            if (item == null)
            {
                return;
            }
            item.Id = (string)ex.Exchange("Id", item.Id);
            item.Name = (string)ex.Exchange("Name", item.Name);
            item.Desc = (string)ex.Exchange("Desc", item.Desc);
            item.BgImg = (string)ex.Exchange("BgImg", item.BgImg);
        }
    }
}
