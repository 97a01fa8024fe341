/*
 * Serialization handlers for GetAnimaWineExp, a message with no fields that
 * AnimaWineModelFormatter registers; each handler only creates, casts or null-checks an instance.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.AnimaWineModels
{
    /// <summary>
    /// 酿酒增加精华
    /// </summary>
    public partial class GetAnimaWineExp
    {
        /// <summary>
        /// Consumes nothing from the reader; the result is a fresh empty instance.
        /// </summary>
        public static object ReadGetAnimaWineExp(IDataReader reader)
        {
            GetAnimaWineExp value = new GetAnimaWineExp();

            return value;
        }

        public static void WriteGetAnimaWineExp(IDataWriter writer, object value)
        {
            GetAnimaWineExp realValue = (GetAnimaWineExp)value;
            if (realValue == null)
            {
                return;
            }

        }
  
        /// <summary>
        /// A null source yields a new instance when autoNew is set and null otherwise; a non-null
        /// target comes back unchanged, since there is nothing to copy.
        /// </summary>
        public static object CloneGetAnimaWineExp(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new GetAnimaWineExp();
                }
                else
                {
                    return null;
                }
            }

            var sourceValue = (GetAnimaWineExp)source;
            var result = target != null ? (GetAnimaWineExp)target : new GetAnimaWineExp();
            
            return result;
        }

        /// <summary>
        /// Both null or both non-null counts as equal; one null and one non-null differ. An
        /// argument of another type throws InvalidCastException at the cast.
        /// </summary>
        public static bool ObjectEqualsGetAnimaWineExp(object obj1, object obj2)
        {
            
            var value1 = (GetAnimaWineExp)obj1;
            var value2 = (GetAnimaWineExp)obj2;
            if (value1 == null && value2 == null)
            {
                return true;
            }
            else if (value1 == null || value2 == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// No fields, so nothing passes through the exchange.
        /// </summary>
        public static void ExchangeGetAnimaWineExp(object obj, IExchange ex)
        {
            var value = (GetAnimaWineExp)obj;
            if (value == null)
            {
                return;
            }
        }

    }
}
