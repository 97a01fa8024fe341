/*
 * Serialization handlers for UpdateAnimaWineData, a message with no fields that
 * AnimaWineModelFormatter registers, so its handlers never touch the reader, writer or exchange.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.AnimaWineModels
{
    /// <summary>
    /// 查询精华酒数据
    /// </summary>
    public partial class UpdateAnimaWineData
    {
        /// <summary>
        /// Reads no nodes; a new empty instance is the whole result.
        /// </summary>
        public static object ReadUpdateAnimaWineData(IDataReader reader)
        {
            UpdateAnimaWineData value = new UpdateAnimaWineData();

            return value;
        }

        /// <summary>
        /// Has no fields, so a non-null value writes no nodes at all.
        /// </summary>
        public static void WriteUpdateAnimaWineData(IDataWriter writer, object value)
        {
            UpdateAnimaWineData realValue = (UpdateAnimaWineData)value;
            if (realValue == null)
            {
                return;
            }

        }
  
        /// <summary>
        /// A null source gives a new instance or null depending on autoNew; a non-null source gives
        /// back the target, or a new instance when the target is null.
        /// </summary>
        public static object CloneUpdateAnimaWineData(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new UpdateAnimaWineData();
                }
                else
                {
                    return null;
                }
            }

            var sourceValue = (UpdateAnimaWineData)source;
            var result = target != null ? (UpdateAnimaWineData)target : new UpdateAnimaWineData();
            
            return result;
        }

        /// <summary>
        /// Equality depends only on nullness: two instances, or two nulls, are equal, while a null
        /// and an instance are not.
        /// </summary>
        public static bool ObjectEqualsUpdateAnimaWineData(object obj1, object obj2)
        {
            
            var value1 = (UpdateAnimaWineData)obj1;
            var value2 = (UpdateAnimaWineData)obj2;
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
        /// Only the null check runs, since there is no field to exchange.
        /// </summary>
        public static void ExchangeUpdateAnimaWineData(object obj, IExchange ex)
        {
            var value = (UpdateAnimaWineData)obj;
            if (value == null)
            {
                return;
            }
        }

    }
}
