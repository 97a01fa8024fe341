/*
 * Wraps one QuestExInfo so that a quest's type-specific settings, such as a daily quest's Count,
 * are stored through the base type. The wrapper is carried by the same Read, Write, Clone,
 * ObjectEquals and Exchange functions as the other models.
 */
using Melvitor;
using ZalreRen.Models.QuestModels;

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// 我的任务
    /// </summary>
    public class GenQuests
    {
        public QuestExInfo QuestType;

        public static object ReadGenQuests(IDataReader reader)
        {
            GenQuests quests = new GenQuests();
            // Uses the generic object reader rather than a fixed type info. Its result is cast to
            // QuestExInfo, so whatever it returns must derive from that type or the cast throws.
            quests.QuestType = (QuestExInfo)ObjectType.ReadObject(reader.Node("QuestType"), null);
            return quests;
        }

        public static void WriteGenQuests(IDataWriter writer, object value)
        {
            GenQuests quests = (GenQuests)value;
            if (quests == null)
            {
                return;
            }

            // Writes QuestType through the generic object writer, which pairs with the generic
            // read above.
            ObjectType.WriteObject(writer.Node("QuestType"), quests.QuestType, false);
        }

        public static object CloneGenQuests(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new GenQuests() : null;
            }

            GenQuests from = (GenQuests)source;
            GenQuests to = target != null ? (GenQuests)target : new GenQuests();
            // Clones with a null target, so the target's existing QuestType object is replaced
            // rather than filled in place.
            to.QuestType = ObjectType.Clone<QuestExInfo>(from.QuestType, null, autoNew);
            return to;
        }

        public static bool ObjectEqualsGenQuests(object obj1, object obj2)
        {
            GenQuests left = (GenQuests)obj1;
            GenQuests right = (GenQuests)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }

            // Comparison goes through ObjectType because QuestType's runtime type is not fixed by
            // this class.
            return ObjectType.ObjectEquals(left.QuestType, right.QuestType);
        }

        public static void ExchangeGenQuests(object obj, IExchange ex)
        {
            GenQuests quests = (GenQuests)obj;
            if (quests == null)
            {
                return;
            }

            // The exchanger's result must be a QuestExInfo or null, or the cast throws.
            quests.QuestType = (QuestExInfo)ex.Exchange("QuestType", quests.QuestType);
        }
    }
}
