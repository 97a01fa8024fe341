/*
 * Records a collect action type with an integer level and experience value. The static routines
 * read, write, clone, compare and exchange it through the named nodes "CollectAction", "Level" and
 * "Exp".
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    public class CollectActInfo
    {
        public CollectActionType CollectAction;

        public int Level;

        public int Exp;

        public static object ReadCollectActInfo(IDataReader reader)
        {
            CollectActInfo value = new CollectActInfo();
            // The enum is read by ReadEnum with its target type and then cast, which maps the
            // stored value back to CollectActionType.
            value.CollectAction = (CollectActionType)Melvitor.ObjectType.ReadEnum(reader.Node("CollectAction"), typeof(CollectActionType));
            value.Level = Melvitor.ObjectType.ReadInt32(reader.Node("Level"));
            value.Exp = Melvitor.ObjectType.ReadInt32(reader.Node("Exp"));
            return value;
        }

        public static void WriteCollectActInfo(IDataWriter writer, object value)
        {
            CollectActInfo source = (CollectActInfo)value;
            if (source == null)
            {
                return;
            }
            // Writes the enum with WriteEnum, the counterpart of the ReadEnum call in the reader.
            Melvitor.ObjectType.WriteEnum(writer.Node("CollectAction"), source.CollectAction);
            Melvitor.ObjectType.WriteInt32(writer.Node("Level"), source.Level);
            Melvitor.ObjectType.WriteInt32(writer.Node("Exp"), source.Exp);
        }

        /// <summary>
        /// All three fields are value types, so plain assignment gives an independent copy.
        /// </summary>
        public static object CloneCollectActInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new CollectActInfo() : null;
            }
            CollectActInfo srcObj = (CollectActInfo)source;
            CollectActInfo desObj = target != null ? (CollectActInfo)target : new CollectActInfo();
            desObj.CollectAction = srcObj.CollectAction;
            desObj.Level = srcObj.Level;
            desObj.Exp = srcObj.Exp;
            return desObj;
        }

        /// <summary>
        /// Two nulls are equal, a single null is not, and otherwise all three fields must match.
        /// </summary>
        public static bool ObjectEqualsCollectActInfo(object obj1, object obj2)
        {
            CollectActInfo aVal = (CollectActInfo)obj1;
            CollectActInfo bVal = (CollectActInfo)obj2;
            if (aVal == null && bVal == null)
            {
                return true;
            }
            if (aVal == null || bVal == null)
            {
                return false;
            }
            if (aVal.CollectAction != bVal.CollectAction) return false;
            if (aVal.Level != bVal.Level) return false;
            if (aVal.Exp != bVal.Exp) return false;
            return true;
        }

        public static void ExchangeCollectActInfo(object obj, IExchange ex)
        {
            CollectActInfo val = (CollectActInfo)obj;
            if (val == null)
            {
                return;
            }
            // The results are unboxed by cast, so a returned value of an unrelated type throws
            // InvalidCastException.
            val.CollectAction = (CollectActionType)ex.Exchange("CollectAction", val.CollectAction);
            val.Level = (int)ex.Exchange("Level", val.Level);
            val.Exp = (int)ex.Exchange("Exp", val.Exp);
        }
    }
}
