/*
 * A quest condition that counts won battles that pass up to three optional filters, evaluated on
 * each BattelFinish event. The filters are the player's current map against TargetMap, the event's
 * FbId against TargetMonster, and the event's MonsterId against TargetMonster2. A filter applies
 * only when its field is non-empty. A won battle that passes every filter in use adds 1, and any
 * other battle adds 0. IsNeedEffect is carried through the helpers but is not read by the check.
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
    /// 狩猎
    /// </summary>
    public class ConditionHuting : QuestCondition
    {
        /// <summary>
        /// 目标地图
        /// </summary>
        public string TargetMap;
        /// <summary>
        /// 目标怪物
        /// </summary>
        public string TargetMonster;
        /// <summary>
        /// 目标怪物2
        /// </summary>
        public string TargetMonster2;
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
            => new List<string> { CoreFunction.BattelFinish };

        /// <summary>
        /// 检查条件
        /// </summary>
        public override int CheckCondition(PlayerDataCache playerDataCache, FunctionContext context, string questKey)
        {
            // All three event arguments are read up front. IsWin is unboxed, so it must be a boxed
            // bool.
            var fbId = context.GetArgument("FbId").ToString();
            var monsterId = context.GetArgument("MonsterId").ToString();
            var isWin = (bool)context.GetArgument("IsWin");

            // A lost battle never counts, whatever the filters say.
            if(!isWin)
            {
                return 0;
            }

            // A null or empty TargetMap accepts any map. Otherwise the map in the player's current
            // map data must equal it exactly.
            if(TargetMap != null
                && TargetMap.Length > 0
                && !TargetMap.Equals(playerDataCache.CurrentMapData.Map))
            {
                return 0;
            }

            // TargetMonster is matched against the event's FbId. When it is configured, an empty
            // FbId fails.
            if(!string.IsNullOrEmpty(TargetMonster))
            {
                if(string.IsNullOrEmpty(fbId)
                    ||!fbId.Equals(TargetMonster))
                {
                    return 0;
                }
            }

            // TargetMonster2 is matched against the event's MonsterId in the same way, so setting
            // both fields requires both to match.
            if (!string.IsNullOrEmpty(TargetMonster2))
            {
                if (string.IsNullOrEmpty(monsterId)
                    || !monsterId.Equals(TargetMonster2))
                {
                    return 0;
                }
            }

            // For example, with TargetMap empty, TargetMonster "A" and TargetMonster2 empty, a win
            // with FbId "A" on any map returns 1, while a win with FbId "B" or a loss returns 0.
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
        /// 读取目标怪物
        /// </summary>
        public ZoneInfo GetTargetMonsterObject()
        {
            // Resolves TargetMonster as a ZoneInfo. This is the same key that the check compares
            // with FbId.
            return DataStorage.GetObject(TargetMonster, typeof(ZoneInfo)) as ZoneInfo;
        }

        /// <summary>
        /// 读取目标怪物2
        /// </summary>
        public MapMonsterZoneInfo GetTargetMonster2Object()
        {
            // Resolves TargetMonster2 as a MapMonsterZoneInfo. This is the key that the check
            // compares with MonsterId.
            return DataStorage.GetObject(TargetMonster2, typeof(MapMonsterZoneInfo)) as MapMonsterZoneInfo;
        }

        #region IData实现

        /// <summary>
        /// 读取数据
        /// </summary>
        public static object ReadConditionHuting(IDataReader reader)
        {
            // Reads all five fields from nodes with the same names. IsNeedEffect is the only
            // boolean.
            var value = new ConditionHuting();
            value.TargetMap = ObjectType.ReadString(reader.Node("TargetMap"));
            value.TargetMonster = ObjectType.ReadString(reader.Node("TargetMonster"));
            value.TargetMonster2 = ObjectType.ReadString(reader.Node("TargetMonster2"));
            value.Desc = ObjectType.ReadString(reader.Node("Desc"));
            value.IsNeedEffect = ObjectType.ReadBoolean(reader.Node("IsNeedEffect"));
            return value;
        }
        
        /// <summary>
        /// 写入数据
        /// </summary>
        public static void WriteConditionHuting(IDataWriter writer, object value)
        {
            var v = (ConditionHuting)value;


            // A null value writes no nodes. A value of another type makes the cast throw.
            if (v == null)
                return;

            ObjectType.WriteString(writer.Node("TargetMap"), v.TargetMap);
            ObjectType.WriteString(writer.Node("TargetMonster"), v.TargetMonster);
            ObjectType.WriteString(writer.Node("TargetMonster2"), v.TargetMonster2);
            ObjectType.WriteString(writer.Node("Desc"), v.Desc);
            ObjectType.WriteBoolean(writer.Node("IsNeedEffect"), v.IsNeedEffect);

        }

        /// <summary>
        /// 对象拷贝
        /// </summary>
        public static object CloneConditionHuting(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                return autoNew ? new ConditionHuting() : null;
            }

            var src = (ConditionHuting)source;
            // Copies into the given target when there is one; otherwise it allocates a new
            // instance. All five fields are overwritten.
            var v = (ConditionHuting)target ?? new ConditionHuting();


            v.TargetMap = src.TargetMap;
            v.TargetMonster = src.TargetMonster;
            v.TargetMonster2 = src.TargetMonster2;
            v.Desc = src.Desc;
            v.IsNeedEffect = src.IsNeedEffect;

            return v;
        }

        /// <summary>
        /// 对象相等性检查
        /// </summary>
        public static bool ObjectEqualsConditionHuting(object obj1, object obj2)
        {
            var l = (ConditionHuting)obj1;
            var r = (ConditionHuting)obj2;

            // Two nulls are equal and a single null is unequal. Otherwise all five fields must
            // match.
            if(l == null && r == null)
            {
                return true;
            }
            else if(l == null || r == null)
            {
                return false;
            }

            if (l.TargetMap != r.TargetMap) return false;
            if (l.TargetMonster != r.TargetMonster) return false;
            if (l.TargetMonster2 != r.TargetMonster2) return false;
            if (l.Desc != r.Desc) return false;
            if (l.IsNeedEffect != r.IsNeedEffect) return false;

            return true;
        }

        /// <summary>
        /// 成员交换
        /// </summary>
        public static void ExchangeConditionHuting(object obj, IExchange ex)
        {
            var v = (ConditionHuting)obj;

            if(v == null)
                return;

            // Exchanges the fields in the same order they are written. Each result is cast back to
            // the field's type.
            v.TargetMap = (string)ex.Exchange("TargetMap", v.TargetMap);
            v.TargetMonster = (string)ex.Exchange("TargetMonster", v.TargetMonster);
            v.TargetMonster2 = (string)ex.Exchange("TargetMonster2", v.TargetMonster2);
            v.Desc = (string)ex.Exchange("Desc", v.Desc);
            v.IsNeedEffect = (bool)ex.Exchange("IsNeedEffect", v.IsNeedEffect);
        }

        #endregion


    }
}
