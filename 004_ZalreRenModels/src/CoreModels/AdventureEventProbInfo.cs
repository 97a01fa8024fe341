/*
 * Stores four int settings, MinCount, MaxCount, StaminaUnit and Pro, with static routines that
 * read, write, clone, compare and exchange them by node or key names equal to the field names. The
 * class only carries the numbers; nothing here draws a count or checks that MinCount stays at or
 * below MaxCount.
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models;


namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 冒险事件刷取几率表
    /// </summary>
    public class AdventureEventProbInfo
    {
        /// <summary>
        /// 随机刷新数量
        /// </summary>
        public int MinCount;

        /// <summary>
        /// 最大随机刷新数量
        /// </summary>
        public int MaxCount;

        /// <summary>
        /// 气力多少刷新几个
        /// </summary>
        public int StaminaUnit;

        /// <summary>
        /// Pro travels through every routine below like the other three ints, and nothing in this
        /// class interprets it.
        /// </summary>
        public int Pro;

        #region 静态支持
        public static object ReadAdventureEventProbInfo(IDataReader reader)
        {
            AdventureEventProbInfo value = new AdventureEventProbInfo();
            // Fields are read in declaration order from nodes named exactly as the fields, the
            // same names Write and Exchange use.
            value.MinCount = ObjectType.ReadInt32(reader.Node("MinCount"));
            value.MaxCount = ObjectType.ReadInt32(reader.Node("MaxCount"));
            value.StaminaUnit = ObjectType.ReadInt32(reader.Node("StaminaUnit"));
            value.Pro = ObjectType.ReadInt32(reader.Node("Pro"));
            return value;
        }

        public static void WriteAdventureEventProbInfo(IDataWriter writer, object value)
        {
            AdventureEventProbInfo obj = (AdventureEventProbInfo)value;

            // A null value leaves the writer untouched.
            if (obj == null)
            {
                return;
            }

            ObjectType.WriteInt32(writer.Node("MinCount"), obj.MinCount);
            ObjectType.WriteInt32(writer.Node("MaxCount"), obj.MaxCount);
            ObjectType.WriteInt32(writer.Node("StaminaUnit"), obj.StaminaUnit);
            ObjectType.WriteInt32(writer.Node("Pro"), obj.Pro);
        }

        public static object CloneAdventureEventProbInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new AdventureEventProbInfo();
                }
                else
                {
                    return null;
                }
            }

            AdventureEventProbInfo s = (AdventureEventProbInfo)source;
            // A supplied target is overwritten in place; all four fields are ints, so the copy
            // shares nothing with the source.
            AdventureEventProbInfo t = target != null ? (AdventureEventProbInfo)target : new AdventureEventProbInfo();


            t.MinCount = s.MinCount;
            t.MaxCount = s.MaxCount;
            t.StaminaUnit = s.StaminaUnit;
            t.Pro = s.Pro;
            return t;
        }

        public static bool ObjectEqualsAdventureEventProbInfo(object obj1, object obj2)
        {
            AdventureEventProbInfo value1 = (AdventureEventProbInfo)obj1;
            AdventureEventProbInfo value2 = (AdventureEventProbInfo)obj2;

            if (value1 == null && value2 == null)
            {
                return true;
            }
            if (value1 == null || value2 == null)
            {
                return false;
            }

            // Equality needs all four ints to match; for example, MinCount 1 and MaxCount 3
            // against MinCount 1 and MaxCount 4 fails at MaxCount.
            if (value1.MinCount != value2.MinCount) return false;
            if (value1.MaxCount != value2.MaxCount) return false;
            if (value1.StaminaUnit != value2.StaminaUnit) return false;
            if (value1.Pro != value2.Pro) return false;
            return true;
        }


        public static void ExchangeAdventureEventProbInfo(object obj, IExchange ex)
        {
            AdventureEventProbInfo value = (AdventureEventProbInfo)obj;

            if (value == null)
            {
                return;
            }

            // Each returned object is unboxed with an (int) cast, so the exchange has to hand back
            // a boxed int for each key.
            value.MinCount = (int)ex.Exchange("MinCount", value.MinCount);
            value.MaxCount = (int)ex.Exchange("MaxCount", value.MaxCount);
            value.StaminaUnit = (int)ex.Exchange("StaminaUnit", value.StaminaUnit);
            value.Pro = (int)ex.Exchange("Pro", value.Pro);
        }

        #endregion
    }
}
