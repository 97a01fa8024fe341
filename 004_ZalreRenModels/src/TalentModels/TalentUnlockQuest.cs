/*
 * Extends TalentExInfo with a quest key string and supplies the read, write, clone, equality and
 * exchange routines the data layer calls for it. Read fills Quest from the "Quest" node and Write
 * emits that node, so a round trip keeps the key. The routines cover Quest only and leave members
 * inherited from TalentExInfo alone.
 */
using Melvitor;

namespace ZalreRen.Models.TalentModels
{
    public class TalentUnlockQuest : TalentExInfo
    {
        public string Quest;

        public static object ReadTalentUnlockQuest(IDataReader reader)
        {
            TalentUnlockQuest obj = new TalentUnlockQuest();
            obj.Quest = ObjectType.ReadString(reader.Node("Quest"));
            return obj;
        }

        public static void WriteTalentUnlockQuest(IDataWriter writer, object value)
        {
            TalentUnlockQuest obj = (TalentUnlockQuest)value;
            // No node is written for a null value.
            if (obj != null)
            {
                ObjectType.WriteString(writer.Node("Quest"), obj.Quest);
            }
        }

        public static object CloneTalentUnlockQuest(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With autoNew false, a null source yields null instead of an empty instance.
                return autoNew ? new TalentUnlockQuest() : null;
            }

            TalentUnlockQuest from = (TalentUnlockQuest)source;
            TalentUnlockQuest to = target != null ? (TalentUnlockQuest)target : new TalentUnlockQuest();
            to.Quest = from.Quest;
            return to;
        }

        public static bool ObjectEqualsTalentUnlockQuest(object obj1, object obj2)
        {
            TalentUnlockQuest left = (TalentUnlockQuest)obj1;
            TalentUnlockQuest right = (TalentUnlockQuest)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Strings are compared by value, so two null keys match.
            return left.Quest == right.Quest;
        }

        public static void ExchangeTalentUnlockQuest(object obj, IExchange ex)
        {
            TalentUnlockQuest item = (TalentUnlockQuest)obj;
            if (item != null)
            {
                item.Quest = (string)ex.Exchange("Quest", (object)item.Quest);
            }
        }
    }
}
