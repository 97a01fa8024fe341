/*
 * Carries which map location a reward is being claimed for, named by a location type and an index.
 * Its static read, write, clone, equality and exchange functions move those two fields between the
 * object and a reader, a writer, another instance or an IExchange.
 */
using Melvitor;
using Melvitor.Rex;
using Melvitor.Helpers;

namespace ZalreRen.Models.MapModels
{
    /// <summary>
    /// 领取地块奖励的传输数据
    /// </summary>
    /// <remarks>
    ///  领取地块奖励指将战斗战利品转换成玩家物品存储在背包中的操作，需要客户端的战斗服务器提供两种类型战利品对象信息。
    ///  1.碑盟物品
    ///  2.战灵
    /// </remarks>
    public class PickMapReward
    {
        /// <summary>
        /// 地块类型
        /// </summary>
        public MapLocationType LocationType;

        /// <summary>
        /// 地块索引
        /// </summary>
        public int LocationIndex;



        /// <summary>
        /// Builds a new instance and fills both fields from the LocationType and LocationIndex
        /// nodes; the enum comes back as object and is cast to MapLocationType.
        /// </summary>
        public static object ReadPickMapReward(IDataReader reader)
        {
            var obj = new PickMapReward();


            obj.LocationType = (MapLocationType)ObjectType.ReadEnum(reader.Node(@"LocationType"), typeof(MapLocationType));
            obj.LocationIndex = ObjectType.ReadInt32(reader.Node(@"LocationIndex"));

            return obj;
        }

        public static void WritePickMapReward(IDataWriter writer, object value)
        {
            var obj = (PickMapReward)value;
            // A null value returns before any node is written.
            if (obj == null)
                return;

            ObjectType.WriteEnum(writer.Node(@"LocationType"), obj.LocationType);
            ObjectType.WriteInt32(writer.Node(@"LocationIndex"), obj.LocationIndex);
        }

        public static object ClonePickMapReward(object source, object target, bool autoNew)
        {
            // With no source, the target is ignored, and autoNew decides between a fresh default
            // instance and null.
            if (source == null)
            {
                if (autoNew)
                    return new PickMapReward();
                else
                    return null;
            }

            var sourceObj = (PickMapReward)source;
            // An existing target is overwritten in place; otherwise a new one is made.
            var targetObj = target != null ? (PickMapReward)target : new PickMapReward();


            targetObj.LocationType = sourceObj.LocationType;
            targetObj.LocationIndex = sourceObj.LocationIndex;

            return targetObj;
        }

        public static bool ObjectEqualsPickMapReward(object obj1, object obj2)
        {
            PickMapReward sourceObj = (PickMapReward)obj1;
            PickMapReward checkObj = (PickMapReward)obj2;

            // Two nulls count as equal and one null as unequal; otherwise both fields must match.
            if(sourceObj == null && checkObj == null)
                return true;
            if(sourceObj == null || checkObj == null)
                return false;

            if(sourceObj.LocationType != checkObj.LocationType) return false;
            if(sourceObj.LocationIndex != checkObj.LocationIndex) return false;

            return true;
        }

        /// <summary>
        /// Each field is replaced by what the exchange returns under its name, cast back to the
        /// field's type.
        /// </summary>
        public static void ExchangePickMapReward(object obj, IExchange ex)
        {
            PickMapReward strObj = (PickMapReward)obj;
            if (strObj == null)
                return;


            strObj.LocationType = (MapLocationType)ex.Exchange(@"LocationType", strObj.LocationType);
            strObj.LocationIndex = (int)ex.Exchange(@"LocationIndex", strObj.LocationIndex);
        }


    }
}
