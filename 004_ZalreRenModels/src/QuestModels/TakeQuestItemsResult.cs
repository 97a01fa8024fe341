/*
 * Carries no data: Read returns a fresh instance, Write and Exchange do nothing, Clone returns the
 * given target or a new instance, and equality only checks that both sides are null or both are
 * non-null.
 */
using Melvitor;

namespace ZalreRen.Models.QuestModels
{
    public class TakeQuestItemsResult
    {
        public static object ReadTakeQuestItemsResult(IDataReader reader)
        {
            return new TakeQuestItemsResult();
        }

        public static void WriteTakeQuestItemsResult(IDataWriter writer, object value)
        {
        }

        public static object CloneTakeQuestItemsResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new TakeQuestItemsResult() : null;
            }
            // When a source is present, a given target is returned unchanged, since there are no
            // fields to copy.
            return target != null ? (TakeQuestItemsResult)target : new TakeQuestItemsResult();
        }

        public static bool ObjectEqualsTakeQuestItemsResult(object obj1, object obj2)
        {
            TakeQuestItemsResult left = (TakeQuestItemsResult)obj1;
            TakeQuestItemsResult right = (TakeQuestItemsResult)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            return left != null && right != null;
        }

        public static void ExchangeTakeQuestItemsResult(object obj, IExchange ex)
        {
        }
    }
}
