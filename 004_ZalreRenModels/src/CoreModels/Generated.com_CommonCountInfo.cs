/*
 * Carries a count and a weight on a RewardStrategy subtype. Static helpers read, write, copy,
 * compare and exchange the two ints under the node and key names "Count" and "Weight". Only these
 * two fields are handled here; nothing inherited from RewardStrategy is read, written, copied or
 * compared by these methods.
 */
using System;
using EnumsNET;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Helpers;
using Melvitor.Rex;
using Melvitor.Synchonizing;
using System.Collections.Immutable;
using System.Drawing.Design;
using System.Runtime.CompilerServices;

namespace ZalreRen.Models.CoreModels
{
    public class CommonCountInfo : RewardStrategy
    {
        public int Count; // 数量
        public int Weight; // 权重

        public static object ReadCommonCountInfo(IDataReader reader)
        {
            CommonCountInfo obj = new CommonCountInfo();
            obj.Count = ObjectType.ReadInt32(reader.Node("Count"));
            obj.Weight = ObjectType.ReadInt32(reader.Node("Weight"));
            return obj;
        }
        public static void WriteCommonCountInfo(IDataWriter writer, object value)
        {
            CommonCountInfo obj = (CommonCountInfo)value;
            if(obj == null)
                return;

            ObjectType.WriteInt32(writer.Node("Count"), obj.Count);
            ObjectType.WriteInt32(writer.Node("Weight"), obj.Weight);
        }
        /// <summary>
        /// With a null source, autoNew picks a fresh instance (Count and Weight 0) or null.
        /// Otherwise both values are copied into target, or into a new instance when target is
        /// null.
        /// </summary>
        public static object CloneCommonCountInfo(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                if(autoNew)
                    return new CommonCountInfo();
                else
                    return null;
            }

            CommonCountInfo obj = (CommonCountInfo)source;
            CommonCountInfo newObj = target != null ? ((CommonCountInfo)target) : new CommonCountInfo();
            newObj.Count = obj.Count;
            newObj.Weight = obj.Weight;
            return newObj;
        }
        public static bool ObjectEqualsCommonCountInfo(object obj1, object obj2)
        {
            CommonCountInfo o1 = (CommonCountInfo)obj1;
            CommonCountInfo o2 = (CommonCountInfo)obj2;
            if(o1 == null && o2 == null)
                return true;
            if(o1 == null || o2 == null)
                return false;

            // Two instances compare equal when both ints match, whatever state they hold from
            // RewardStrategy.
            if(!(o1.Count == o2.Count)) return false;
            if(!(o1.Weight == o2.Weight)) return false;
            return true;
        }
        public static void ExchangeCommonCountInfo(object obj, IExchange ex)
        {
            CommonCountInfo o = (CommonCountInfo)obj;
            if(o == null)
                return;

            // The unboxing cast needs the exchange to return a boxed int for each key; null or any
            // other type throws.
            o.Count = (int)ex.Exchange("Count", o.Count);
            o.Weight = (int)ex.Exchange("Weight", o.Weight);
        }
    }
}
