/*
 * Carries a single 64-bit value named ClearRedPointType, stored under the node of the same name.
 * It also has the static read, write, clone, equality and exchange routines that a serializer uses
 * with plain object parameters.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 清除红点
    /// </summary>
    public class ClearRedPoint
    {
        /// <summary>
        /// A long, so it is read and written with the Int64 routines.
        /// </summary>
        public long ClearRedPointType;

        /// <summary>
        /// Always allocates a new instance and fills its one field from the node.
        /// </summary>
        public static object ReadClearRedPoint(IDataReader reader)
        {
            ClearRedPoint value = new ClearRedPoint();
            value.ClearRedPointType = Melvitor.ObjectType.ReadInt64(reader.Node("ClearRedPointType"));
            return value;
        }

        public static void WriteClearRedPoint(IDataWriter writer, object value)
        {
            ClearRedPoint source = (ClearRedPoint)value;
            if (source == null)
            {
                return;
            }
            Melvitor.ObjectType.WriteInt64(writer.Node("ClearRedPointType"), source.ClearRedPointType);
        }

        /// <summary>
        /// Copies the single value into target, or into a new instance when target is null; a null
        /// source returns null unless autoNew is set.
        /// </summary>
        public static object CloneClearRedPoint(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new ClearRedPoint() : null;
            }
            ClearRedPoint srcObj = (ClearRedPoint)source;
            ClearRedPoint desObj = target != null ? (ClearRedPoint)target : new ClearRedPoint();
            desObj.ClearRedPointType = srcObj.ClearRedPointType;
            return desObj;
        }

        /// <summary>
        /// Equal when both are null or when both hold the same number.
        /// </summary>
        public static bool ObjectEqualsClearRedPoint(object obj1, object obj2)
        {
            ClearRedPoint aVal = (ClearRedPoint)obj1;
            ClearRedPoint bVal = (ClearRedPoint)obj2;
            if (aVal == null && bVal == null)
            {
                return true;
            }
            if (aVal == null || bVal == null)
            {
                return false;
            }
            if (aVal.ClearRedPointType != bVal.ClearRedPointType) return false;
            return true;
        }

        /// <summary>
        /// Unboxes the exchanged value with a long cast, so the exchanger must hand back a boxed
        /// long.
        /// </summary>
        public static void ExchangeClearRedPoint(object obj, IExchange ex)
        {
            ClearRedPoint val = (ClearRedPoint)obj;
            if (val == null)
            {
                return;
            }
            val.ClearRedPointType = (long)ex.Exchange("ClearRedPointType", val.ClearRedPointType);
        }
    }
}
