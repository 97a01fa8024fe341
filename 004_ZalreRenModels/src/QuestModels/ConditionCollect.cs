/*
 * A quest condition that counts collection events for one material. Each MaterialCollected event
 * that carries a RewardInfo and names TargetCollect as its material counts once. TargetMap and
 * IsNeedEffect are stored and carried through the helpers, but CheckCondition does not read them;
 * they serve only as configuration that can be resolved with GetTargetMapObject. The static
 * helpers persist, copy, compare and exchange all four fields under their own names.
 */
using System;
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Collections;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.ZoneModel;
using System.Collections.Generic;

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// 收集物品
    /// </summary>
    public class ConditionCollect : QuestCondition
    {
        /// <summary>
        /// 目标地图
        /// </summary>
        public string TargetMap;
        /// <summary>
        /// 目标物品
        /// </summary>
        public string TargetCollect;
        /// <summary>
        /// 描述
        /// </summary>
        public string Desc;
        /// <summary>
        /// 需要特效
        /// </summary>
        public bool IsNeedEffect;


        /// <summary>
        /// 关联的事件Key
        /// </summary>
        public override IEnumerable<string> EventKeys
            => new List<string> { CoreFunction.MaterialCollected };

        /// <summary>
        /// 检查条件
        /// </summary>
        public override int CheckCondition(PlayerDataCache playerDataCache, FunctionContext context, string questKey)
        {
            // The as cast gives null when the argument is not a RewardInfo, and that case is
            // rejected below.
            var reward = context.GetArgument("CollectReward") as RewardInfo;
            // The material argument is turned into a string so it can be compared with the
            // TargetCollect key.
            var material = context.GetArgument("Material").ToString();

            // The event must carry a reward, and its material must equal TargetCollect exactly.
            // The current map is not compared with TargetMap here.
            if(reward == null || material == null
                || !material.Equals(TargetCollect))
            {
                return 0;
            }

            // Each matching event adds exactly 1, however much was collected. For example, three
            // matching events count 3 in total.
            return 1;
        }

        /// <summary>
        /// 读取目标地图
        /// </summary>
        public MapConfigInfo GetTargetMapObject()
        {
            // Resolves TargetMap as a MapConfigInfo, which gives null for an object of another
            // type.
            return DataStorage.GetObject(TargetMap, typeof(MapConfigInfo)) as MapConfigInfo;
        }

        /// <summary>
        /// 读取目标采集
        /// </summary>
        public MaterialInfo GetTargetCollectObject()
        {
            // Resolves TargetCollect as a MaterialInfo. This is the same key that CheckCondition
            // compares against the event's material.
            return DataStorage.GetObject(TargetCollect, typeof(MaterialInfo)) as MaterialInfo;
        }

        #region IData实现

        /// <summary>
        /// 读取数据
        /// </summary>
        public static object ReadConditionCollect(IDataReader reader)
        {
            // The fields are read in declaration order, and IsNeedEffect is read as a boolean
            // node.
            var value = new ConditionCollect();
            value.TargetMap = ObjectType.ReadString(reader.Node("TargetMap"));
            value.TargetCollect = ObjectType.ReadString(reader.Node("TargetCollect"));
            value.Desc = ObjectType.ReadString(reader.Node("Desc"));
            value.IsNeedEffect = ObjectType.ReadBoolean(reader.Node("IsNeedEffect"));
            return value;
        }
        
        /// <summary>
        /// 写入数据
        /// </summary>
        public static void WriteConditionCollect(IDataWriter writer, object value)
        {
            // A null value writes nothing, and a value of another type makes the cast throw.
            var v = (ConditionCollect)value;


            if (v == null)
                return;

            ObjectType.WriteString(writer.Node("TargetMap"), v.TargetMap);
            ObjectType.WriteString(writer.Node("TargetCollect"), v.TargetCollect);
            ObjectType.WriteString(writer.Node("Desc"), v.Desc);
            ObjectType.WriteBoolean(writer.Node("IsNeedEffect"), v.IsNeedEffect);

        }

        /// <summary>
        /// 对象拷贝
        /// </summary>
        public static object CloneConditionCollect(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                return autoNew ? new ConditionCollect() : null;
            }

            var src = (ConditionCollect)source;
            // Uses the caller's target when one is given; otherwise it creates a new instance. All
            // four fields are overwritten.
            var v = (ConditionCollect)target ?? new ConditionCollect();


            v.TargetMap = src.TargetMap;
            v.TargetCollect = src.TargetCollect;
            v.Desc = src.Desc;
            v.IsNeedEffect = src.IsNeedEffect;

            return v;
        }

        /// <summary>
        /// 对象相等性检查
        /// </summary>
        public static bool ObjectEqualsConditionCollect(object obj1, object obj2)
        {
            var l = (ConditionCollect)obj1;
            var r = (ConditionCollect)obj2;

            // Nulls are handled first. After that, every field including IsNeedEffect must match
            // for the two objects to be equal.
            if(l == null && r == null)
            {
                return true;
            }
            else if(l == null || r == null)
            {
                return false;
            }

            if (l.TargetMap != r.TargetMap) return false;
            if (l.TargetCollect != r.TargetCollect) return false;
            if (l.Desc != r.Desc) return false;
            if (l.IsNeedEffect != r.IsNeedEffect) return false;

            return true;
        }

        /// <summary>
        /// 成员交换
        /// </summary>
        public static void ExchangeConditionCollect(object obj, IExchange ex)
        {
            var v = (ConditionCollect)obj;

            if(v == null)
                return;

            // The fields are exchanged in the same order they are written, and each result is cast
            // back to the field's type.
            v.TargetMap = (string)ex.Exchange("TargetMap", v.TargetMap);
            v.TargetCollect = (string)ex.Exchange("TargetCollect", v.TargetCollect);
            v.Desc = (string)ex.Exchange("Desc", v.Desc);
            v.IsNeedEffect = (bool)ex.Exchange("IsNeedEffect", v.IsNeedEffect);
        }

        #endregion


    }
}
