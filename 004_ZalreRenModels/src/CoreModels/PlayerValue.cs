/*
 * Pairs a current Value with a MaxValue as two ints and provides static routines to read, write,
 * copy, compare and exchange them by node name. Nothing in the class keeps Value at or below
 * MaxValue; the routines store whatever numbers they receive.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    public class PlayerValue
    {
        /// <summary>
        /// 活力数值
        /// </summary>
        public int Value;

        /// <summary>
        /// 最大数值
        /// </summary>
        public int MaxValue;

        public void FixData()
        {

        }

        /// <summary>
        /// Both ints are read from their named nodes into a new instance.
        /// </summary>
        public static object ReadPlayerValue(IDataReader reader)
        {
            PlayerValue playerValue = new PlayerValue();
            playerValue.Value = ObjectType.ReadInt32(reader.Node("Value"));
            playerValue.MaxValue = ObjectType.ReadInt32(reader.Node("MaxValue"));
            return playerValue;
        }

        public static void WritePlayerValue(IDataWriter writer, object value)
        {
            PlayerValue playerValue = (PlayerValue)value;
            if (playerValue == null)
            {
                return;
            }

            ObjectType.WriteInt32(writer.Node("Value"), playerValue.Value);
            ObjectType.WriteInt32(writer.Node("MaxValue"), playerValue.MaxValue);
        }

        /// <summary>
        /// A null source returns a new zeroed instance when autoNew is set, else null; otherwise
        /// both ints are copied into target or into a new instance.
        /// </summary>
        public static object ClonePlayerValue(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new PlayerValue() : null;
            }

            PlayerValue src = (PlayerValue)source;
            PlayerValue dest = target != null ? (PlayerValue)target : new PlayerValue();
            dest.Value = src.Value;
            dest.MaxValue = src.MaxValue;
            return dest;
        }

        /// <summary>
        /// Equal when both are null or both ints match; e.g. 5/10 and 5/12 differ.
        /// </summary>
        public static bool ObjectEqualsPlayerValue(object obj1, object obj2)
        {
            PlayerValue left = (PlayerValue)obj1;
            PlayerValue right = (PlayerValue)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            if (left.Value != right.Value) return false;
            return left.MaxValue == right.MaxValue;
        }

        /// <summary>
        /// ex must return boxed ints, or the unboxing casts throw.
        /// </summary>
        public static void ExchangePlayerValue(object obj, IExchange ex)
        {
            PlayerValue playerValue = (PlayerValue)obj;
            if (playerValue == null)
            {
                return;
            }

            playerValue.Value = (int)ex.Exchange("Value", playerValue.Value);
            playerValue.MaxValue = (int)ex.Exchange("MaxValue", playerValue.MaxValue);
        }
    }
}
