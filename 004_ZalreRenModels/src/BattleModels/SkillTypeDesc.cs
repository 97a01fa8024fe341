/*
 * Holds a skill type description as an Id, a Name and a Desc string. Static helpers read it from
 * named nodes, write it under the same names, copy it into a given or new instance, compare it
 * field by field and pass each field through an IExchange.
 */
using Melvitor;
using System.Xml.Serialization;


namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// SkillTypeDesc
    /// </summary>
    public class SkillTypeDesc
    {
        public string Id;
        public string Name;
        public string Desc;

        public static object ReadSkillTypeDesc(IDataReader reader)
        {
            SkillTypeDesc obj = new SkillTypeDesc();
            obj.Id = ObjectType.ReadString(reader.Node("Id"));
            obj.Name = ObjectType.ReadString(reader.Node("Name"));
            obj.Desc = ObjectType.ReadString(reader.Node("Desc"));
            return obj;
        }

        public static void WriteSkillTypeDesc(IDataWriter writer, object value)
        {
            SkillTypeDesc obj = (SkillTypeDesc)value;
            if (obj == null)
            {
                // Returns before any node is written, so a null description leaves nothing in the
                // output.
                return;
            }
            ObjectType.WriteString(writer.Node("Id"), obj.Id);
            ObjectType.WriteString(writer.Node("Name"), obj.Name);
            ObjectType.WriteString(writer.Node("Desc"), obj.Desc);
        }

        public static object CloneSkillTypeDesc(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new SkillTypeDesc() : null;
            }
            SkillTypeDesc src = (SkillTypeDesc)source;
            // An existing target is reused and overwritten, so its previous values are lost.
            SkillTypeDesc dest = target != null ? (SkillTypeDesc)target : new SkillTypeDesc();
            dest.Id = src.Id;
            dest.Name = src.Name;
            dest.Desc = src.Desc;
            return dest;
        }

        public static bool ObjectEqualsSkillTypeDesc(object obj1, object obj2)
        {
            SkillTypeDesc left = (SkillTypeDesc)obj1;
            SkillTypeDesc right = (SkillTypeDesc)obj2;
            if (left == null || right == null)
            {
                return left == null && right == null;
            }
            // String == compares text, so two separately read records with the same Id, Name and
            // Desc are equal.
            return left.Id == right.Id
                && left.Name == right.Name
                && left.Desc == right.Desc;
        }

        public static void ExchangeSkillTypeDesc(object obj, IExchange ex)
        {
            SkillTypeDesc item = (SkillTypeDesc)obj;
            if (item == null)
            {
                return;
            }
            // Each field takes the value Exchange returns for its name; a non-string result throws
            // on the cast.
            item.Id = (string)ex.Exchange("Id", item.Id);
            item.Name = (string)ex.Exchange("Name", item.Name);
            item.Desc = (string)ex.Exchange("Desc", item.Desc);
        }
    }
}
