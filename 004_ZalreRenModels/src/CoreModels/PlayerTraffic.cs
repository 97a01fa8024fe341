/*
 * Holds X and Y coordinates and a TrafficType for one pigeon entry, with static routines to read,
 * write, copy, compare and exchange it by node name. All three fields are value types, so a clone
 * holds no references shared with its source.
 */
using System;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 飞鸽信息
    /// </summary>
    public class PlayerTraffic
    {
        /// <summary>
        /// X坐标
        /// </summary>
        public int X;

        /// <summary>
        /// Y坐标
        /// </summary>
        public int Y;

        /// <summary>
        /// 类型
        /// </summary>
        public TrafficType Type;

        public static object ReadPlayerTraffic(IDataReader reader)
        {
            PlayerTraffic traffic = new PlayerTraffic();
            traffic.X = ObjectType.ReadInt32(reader.Node("X"));
            traffic.Y = ObjectType.ReadInt32(reader.Node("Y"));
            // ReadEnum is given the enum type, and its boxed result is cast back to TrafficType.
            traffic.Type = (TrafficType)ObjectType.ReadEnum(reader.Node("Type"), typeof(TrafficType));
            return traffic;
        }

        public static void WritePlayerTraffic(IDataWriter writer, object value)
        {
            PlayerTraffic traffic = (PlayerTraffic)value;
            if (traffic == null)
            {
                return;
            }

            ObjectType.WriteInt32(writer.Node("X"), traffic.X);
            ObjectType.WriteInt32(writer.Node("Y"), traffic.Y);
            ObjectType.WriteEnum(writer.Node("Type"), traffic.Type);
        }

        /// <summary>
        /// A null source gives a default instance (X = 0, Y = 0, Type = default TrafficType) when
        /// autoNew is set, else null; otherwise target, or a new instance, receives the three
        /// values.
        /// </summary>
        public static object ClonePlayerTraffic(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new PlayerTraffic() : null;
            }

            PlayerTraffic src = (PlayerTraffic)source;
            PlayerTraffic dest = target != null ? (PlayerTraffic)target : new PlayerTraffic();
            dest.X = src.X;
            dest.Y = src.Y;
            dest.Type = src.Type;
            return dest;
        }

        /// <summary>
        /// Equal only when X, Y and Type all match; two nulls are equal and one null is not.
        /// </summary>
        public static bool ObjectEqualsPlayerTraffic(object obj1, object obj2)
        {
            PlayerTraffic left = (PlayerTraffic)obj1;
            PlayerTraffic right = (PlayerTraffic)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            if (left.X != right.X) return false;
            if (left.Y != right.Y) return false;
            return left.Type == right.Type;
        }

        /// <summary>
        /// Each returned object is unboxed to its field's type, so ex must return an int for X and
        /// Y.
        /// </summary>
        public static void ExchangePlayerTraffic(object obj, IExchange ex)
        {
            PlayerTraffic traffic = (PlayerTraffic)obj;
            if (traffic == null)
            {
                return;
            }

            traffic.X = (int)ex.Exchange("X", traffic.X);
            traffic.Y = (int)ex.Exchange("Y", traffic.Y);
            traffic.Type = (TrafficType)ex.Exchange("Type", traffic.Type);
        }
    }
}
