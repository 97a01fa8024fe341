/*
 * Defines a request message with no fields, together with its data-layer routines, which deal only
 * with whether an instance exists. Read ignores the reader and returns a new instance, Write emits
 * nothing, and Clone returns the given target or a new instance.
 */
using Melvitor;

namespace ZalreRen.Models.SectModels
{
    public class GetMeditationUseLog
    {
        public static object ReadGetMeditationUseLog(IDataReader reader)
        {
            return new GetMeditationUseLog();
        }

        public static void WriteGetMeditationUseLog(IDataWriter writer, object value)
        {
            // Nothing is written; the cast only rejects a value of another type with an
            // InvalidCastException.
            GetMeditationUseLog obj = (GetMeditationUseLog)value;
        }

        public static object CloneGetMeditationUseLog(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new GetMeditationUseLog() : null;
            }

            GetMeditationUseLog from = (GetMeditationUseLog)source;
            GetMeditationUseLog to = target != null ? (GetMeditationUseLog)target : new GetMeditationUseLog();
            return to;
        }

        public static bool ObjectEqualsGetMeditationUseLog(object obj1, object obj2)
        {
            GetMeditationUseLog left = (GetMeditationUseLog)obj1;
            GetMeditationUseLog right = (GetMeditationUseLog)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            // With no fields, any two non-null instances are equal, while one null and one
            // non-null gives false.
            return left != null && right != null;
        }

        public static void ExchangeGetMeditationUseLog(object obj, IExchange ex)
        {
            GetMeditationUseLog item = (GetMeditationUseLog)obj;
        }
    }
}
