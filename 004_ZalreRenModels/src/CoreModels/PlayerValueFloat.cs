/*
 * Stores a current Value and a MaxValue as floats and provides static routines to read, write,
 * copy, compare and exchange them by node name, using the Single read and write calls. Nothing
 * here bounds Value by MaxValue.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    public class PlayerValueFloat
    {
        /// <summary>
        /// 当前数值
        /// </summary>
        public float Value;

        /// <summary>
        /// 最大数值
        /// </summary>
        public float MaxValue;

        /// <summary>
        /// 修正数据
        /// </summary>
        public void FixData()
        {
        }

        /// <summary>
        /// Both floats are read from their named nodes into a new instance.
        /// </summary>
        public static object ReadPlayerValueFloat(IDataReader reader)
        {
            PlayerValueFloat playerValue = new PlayerValueFloat();
            playerValue.Value = ObjectType.ReadSingle(reader.Node("Value"));
            playerValue.MaxValue = ObjectType.ReadSingle(reader.Node("MaxValue"));
            return playerValue;
        }

        public static void WritePlayerValueFloat(IDataWriter writer, object value)
        {
            PlayerValueFloat playerValue = (PlayerValueFloat)value;
            if (playerValue == null)
            {
                return;
            }

            ObjectType.WriteSingle(writer.Node("Value"), playerValue.Value);
            ObjectType.WriteSingle(writer.Node("MaxValue"), playerValue.MaxValue);
        }

        /// <summary>
        /// A null source gives a zeroed instance when autoNew is set, else null; otherwise both
        /// floats are copied into target or into a new instance.
        /// </summary>
        public static object ClonePlayerValueFloat(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new PlayerValueFloat() : null;
            }

            PlayerValueFloat src = (PlayerValueFloat)source;
            PlayerValueFloat dest = target != null ? (PlayerValueFloat)target : new PlayerValueFloat();
            dest.Value = src.Value;
            dest.MaxValue = src.MaxValue;
            return dest;
        }

        /// <summary>
        /// Floats compare exactly, so 0.1f + 0.2f against 0.3f can differ, and a NaN Value makes an
        /// instance unequal even to itself.
        /// </summary>
        public static bool ObjectEqualsPlayerValueFloat(object obj1, object obj2)
        {
            PlayerValueFloat left = (PlayerValueFloat)obj1;
            PlayerValueFloat right = (PlayerValueFloat)obj2;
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
        /// ex must return boxed floats; a boxed double would fail the (float) unboxing cast.
        /// </summary>
        public static void ExchangePlayerValueFloat(object obj, IExchange ex)
        {
            PlayerValueFloat playerValue = (PlayerValueFloat)obj;
            if (playerValue == null)
            {
                return;
            }

            playerValue.Value = (float)ex.Exchange("Value", playerValue.Value);
            playerValue.MaxValue = (float)ex.Exchange("MaxValue", playerValue.MaxValue);
        }
    }
}
