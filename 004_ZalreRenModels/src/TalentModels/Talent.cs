/*
 * Maps a talent entry to a string Id and a reference key, and supplies the five static hooks
 * (read, write, clone, compare, exchange) that TalentModelFormatter registers for this type. The
 * key is resolved through DataStorage only when asked, so reading, writing and cloning move just
 * the two strings.
 */
using System.Linq;
using Melvitor;

namespace ZalreRen.Models.TalentModels
{
    /// <summary>
    /// 角色天赋配置表
    /// </summary>
    public class Talent
    {
        public string talent;

        public string Id;

        /// <summary>
        /// Looks up the referenced TalentInfo by the talent key on every call. The as cast yields
        /// null when storage returns nothing or returns an object of another type.
        /// </summary>
        public TalentInfo GettalentObject()
        {
            return DataStorage.GetObject(talent, typeof(TalentInfo)) as TalentInfo;
        }

        public static object ReadTalent(IDataReader reader)
        {
            Talent item = new Talent();
            item.talent = ObjectType.ReadString(reader.Node("talent"));
            item.Id = ObjectType.ReadString(reader.Node("Id"));
            return item;
        }

        public static void WriteTalent(IDataWriter writer, object value)
        {
            Talent item = (Talent)value;
            if (item == null)
                return;

            ObjectType.WriteString(writer.Node("talent"), item.talent);
            ObjectType.WriteString(writer.Node("Id"), item.Id);
        }

        /// <summary>
        /// With autoNew set, a null source still yields a fresh empty Talent rather than null. A
        /// target that is given is overwritten in place.
        /// </summary>
        public static object CloneTalent(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new Talent() : null;
            }

            Talent from = (Talent)source;
            Talent to = target != null ? (Talent)target : new Talent();
            to.talent = from.talent;
            to.Id = from.Id;
            return to;
        }

        public static bool ObjectEqualsTalent(object obj1, object obj2)
        {
            Talent left = (Talent)obj1;
            Talent right = (Talent)obj2;

            if (left == null && right == null)
                return true;
            if (left == null || right == null)
                return false;
            if (left.talent != right.talent)
                return false;
            if (left.Id != right.Id)
                return false;

            return true;
        }

        public static void ExchangeTalent(object obj, IExchange ex)
        {
            Talent item = (Talent)obj;
            if (item == null)
                return;

            item.talent = (string)ex.Exchange("talent", item.talent);
            item.Id = (string)ex.Exchange("Id", item.Id);
        }
    }
}
