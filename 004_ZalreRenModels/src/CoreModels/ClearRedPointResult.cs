/*
 * Defines a type with no fields whose static serializer routines only handle null and type checks.
 * Reading yields an empty instance, writing emits no nodes, and any two non-null instances compare
 * equal.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 清除红点返回
    /// </summary>
    public class ClearRedPointResult
    {
        /// <summary>
        /// The reader is not consulted; a new empty instance is returned every time.
        /// </summary>
        public static object ReadClearRedPointResult(IDataReader reader)
        {
            ClearRedPointResult value = new ClearRedPointResult();
            return value;
        }

        /// <summary>
        /// After the cast, nothing is written even for a non-null value, since there are no fields.
        /// </summary>
        public static void WriteClearRedPointResult(IDataWriter writer, object value)
        {
            ClearRedPointResult source = (ClearRedPointResult)value;
            if (source == null)
            {
                return;
            }
        }

        /// <summary>
        /// Returns target when one is given, else a new instance; a null source returns null unless
        /// autoNew is set.
        /// </summary>
        public static object CloneClearRedPointResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new ClearRedPointResult() : null;
            }
            ClearRedPointResult srcObj = (ClearRedPointResult)source;
            ClearRedPointResult desObj = target != null ? (ClearRedPointResult)target : new ClearRedPointResult();
            return desObj;
        }

        public static bool ObjectEqualsClearRedPointResult(object obj1, object obj2)
        {
            ClearRedPointResult aVal = (ClearRedPointResult)obj1;
            ClearRedPointResult bVal = (ClearRedPointResult)obj2;
            if (aVal == null && bVal == null)
            {
                return true;
            }
            if (aVal == null || bVal == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only the cast and the null check run; there is nothing to exchange.
        /// </summary>
        public static void ExchangeClearRedPointResult(object obj, IExchange ex)
        {
            ClearRedPointResult val = (ClearRedPointResult)obj;
            if (val == null)
            {
                return;
            }
        }
    }
}
