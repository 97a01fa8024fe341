/*
 * Defines a reply with no fields, together with its data-layer routines, which deal only with
 * whether an instance exists. Read ignores its reader and returns a new instance, Write emits
 * nothing, and Clone returns the given target or a fresh one.
 */
using Melvitor;

namespace ZalreRen.Models.TalentModels
{
    public class UnlockTalentResult
    {
        public static object ReadUnlockTalentResult(IDataReader reader)
        {
            return new UnlockTalentResult();
        }

        public static void WriteUnlockTalentResult(IDataWriter writer, object value)
        {
            UnlockTalentResult obj = (UnlockTalentResult)value;
        }

        public static object CloneUnlockTalentResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new UnlockTalentResult() : null;
            }

            // There is nothing to copy; the casts only reject objects of another type.
            UnlockTalentResult from = (UnlockTalentResult)source;
            UnlockTalentResult to = target != null ? (UnlockTalentResult)target : new UnlockTalentResult();
            return to;
        }

        public static bool ObjectEqualsUnlockTalentResult(object obj1, object obj2)
        {
            UnlockTalentResult left = (UnlockTalentResult)obj1;
            UnlockTalentResult right = (UnlockTalentResult)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            // Any two non-null instances are equal, while exactly one null gives false.
            return left != null && right != null;
        }

        public static void ExchangeUnlockTalentResult(object obj, IExchange ex)
        {
            UnlockTalentResult item = (UnlockTalentResult)obj;
        }
    }
}
