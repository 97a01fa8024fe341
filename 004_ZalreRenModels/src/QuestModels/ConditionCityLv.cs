/*
 * A quest condition that is met when the player owns the city named by TargetCity and that city's
 * level has reached TargetLv. On each check it searches the player's city list in the cache,
 * reacts to the CityLvUp event, and reports its result as an actual value. The static helpers
 * read, write, copy, compare and exchange the three configured fields TargetCity, TargetLv and
 * Desc, using the same node names for all of them.
 */
using System;
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Collections;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MapModels;
using System.Collections.Generic;

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// 城镇升级
    /// </summary>
    public class ConditionCityLv : QuestCondition
    {
        /// <summary>
        /// 城镇对象
        /// </summary>
        public string TargetCity;
        /// <summary>
        /// 目标等级
        /// </summary>
        public int TargetLv;
        /// <summary>
        /// 描述
        /// </summary>
        public string Desc;


        /// <summary>
        /// 是否数值判断
        /// </summary>
        public override bool ActualValueMode => true;

        /// <summary>
        /// 关联的事件Key
        /// </summary>
        public override IEnumerable<string> EventKeys
            => new List<string> { CoreFunction.CityLvUp };

        /// <summary>
        /// 检查条件
        /// </summary>
        public override int CheckCondition(PlayerDataCache playerDataCache, FunctionContext context, string questKey)
        {
            // Takes the first owned city whose Info equals TargetCity. Find returns null when no
            // city matches.
            var city = playerDataCache.Data.Citys.Find(o => o.Info.Equals(TargetCity));
            if(city == null)
            {
                // A city the player does not own yet counts as not reached, whatever TargetLv is.
                return 0;
            }

            // With TargetLv 3, a city at level 2 gives 0, and a city at level 3 or 5 gives 1.
            return TargetLv > city.Lv ? 0 : 1;
        }

        /// <summary>
        /// 读取目标城镇
        /// </summary>
        public CityInfo GetTargetCityObject()
        {
            // Resolves the TargetCity key in DataStorage. The result is null when the stored
            // object is not a CityInfo.
            return DataStorage.GetObject(TargetCity, typeof(CityInfo)) as CityInfo;
        }

        #region IData实现

        /// <summary>
        /// 读取数据
        /// </summary>
        public static object ReadConditionCityLv(IDataReader reader)
        {
            // Each field comes from the node with the same name as the field.
            var value = new ConditionCityLv();
            value.TargetCity = ObjectType.ReadString(reader.Node("TargetCity"));
            value.TargetLv = ObjectType.ReadInt32(reader.Node("TargetLv"));
            value.Desc = ObjectType.ReadString(reader.Node("Desc"));
            return value;
        }
        
        /// <summary>
        /// 写入数据
        /// </summary>
        public static void WriteConditionCityLv(IDataWriter writer, object value)
        {
            // The cast throws on a foreign type. A null value returns without writing any node.
            var v = (ConditionCityLv)value;


            if (v == null)
                return;

            ObjectType.WriteString(writer.Node("TargetCity"), v.TargetCity);
            ObjectType.WriteInt32(writer.Node("TargetLv"), v.TargetLv);
            ObjectType.WriteString(writer.Node("Desc"), v.Desc);

        }

        /// <summary>
        /// 对象拷贝
        /// </summary>
        public static object CloneConditionCityLv(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                return autoNew ? new ConditionCityLv() : null;
            }

            var src = (ConditionCityLv)source;
            // Writes into the supplied target when there is one; otherwise it creates a new
            // instance. The fields are copied as plain references.
            var v = (ConditionCityLv)target ?? new ConditionCityLv();


            v.TargetCity = src.TargetCity;
            v.TargetLv = src.TargetLv;
            v.Desc = src.Desc;

            return v;
        }

        /// <summary>
        /// 对象相等性检查
        /// </summary>
        public static bool ObjectEqualsConditionCityLv(object obj1, object obj2)
        {
            var l = (ConditionCityLv)obj1;
            var r = (ConditionCityLv)obj2;

            // Two nulls are equal and a single null is unequal. After that, all three fields must
            // match, and the strings are compared by value.
            if(l == null && r == null)
            {
                return true;
            }
            else if(l == null || r == null)
            {
                return false;
            }

            if (l.TargetCity != r.TargetCity) return false;
            if (l.TargetLv != r.TargetLv) return false;
            if (l.Desc != r.Desc) return false;

            return true;
        }

        /// <summary>
        /// 成员交换
        /// </summary>
        public static void ExchangeConditionCityLv(object obj, IExchange ex)
        {
            var v = (ConditionCityLv)obj;

            if(v == null)
                return;

            // Each exchanged result must cast back to the field's type, or the cast throws.
            v.TargetCity = (string)ex.Exchange("TargetCity", v.TargetCity);
            v.TargetLv = (int)ex.Exchange("TargetLv", v.TargetLv);
            v.Desc = (string)ex.Exchange("Desc", v.Desc);
        }

        #endregion


    }
}
