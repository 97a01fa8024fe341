/*
 * Serialization handlers for UnlockAnimaWineSlot, a message with no fields that
 * AnimaWineModelFormatter registers, so every handler works on the bare instance alone.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.AnimaWineModels
{
    /// <summary>
    /// 解锁精华酒增幅技能栏位
    /// </summary>
    public partial class UnlockAnimaWineSlot
    {
        /// <summary>
        /// Nothing is taken from the reader; an empty instance is returned.
        /// </summary>
        public static object ReadUnlockAnimaWineSlot(IDataReader reader)
        {
            UnlockAnimaWineSlot value = new UnlockAnimaWineSlot();

            return value;
        }

        /// <summary>
        /// Writes nothing for a null value or for an instance, since there are no fields.
        /// </summary>
        public static void WriteUnlockAnimaWineSlot(IDataWriter writer, object value)
        {
            UnlockAnimaWineSlot realValue = (UnlockAnimaWineSlot)value;
            if (realValue == null)
            {
                return;
            }

        }
  
        /// <summary>
        /// For a null source, autoNew chooses between a new instance and null; otherwise the target
        /// is returned if given, else a new instance, with nothing copied.
        /// </summary>
        public static object CloneUnlockAnimaWineSlot(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new UnlockAnimaWineSlot();
                }
                else
                {
                    return null;
                }
            }

            var sourceValue = (UnlockAnimaWineSlot)source;
            var result = target != null ? (UnlockAnimaWineSlot)target : new UnlockAnimaWineSlot();
            
            return result;
        }

        /// <summary>
        /// Two instances are equal whenever both are null or both exist; only one null makes them
        /// differ.
        /// </summary>
        public static bool ObjectEqualsUnlockAnimaWineSlot(object obj1, object obj2)
        {
            
            var value1 = (UnlockAnimaWineSlot)obj1;
            var value2 = (UnlockAnimaWineSlot)obj2;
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
        /// No fields to exchange, so a non-null value is left as it is.
        /// </summary>
        public static void ExchangeUnlockAnimaWineSlot(object obj, IExchange ex)
        {
            var value = (UnlockAnimaWineSlot)obj;
            if (value == null)
            {
                return;
            }
        }

    }
}
