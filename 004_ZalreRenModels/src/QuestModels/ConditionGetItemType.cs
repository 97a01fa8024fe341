/*
 * A quest condition that is fed by ItemGot events. It returns the received count when the event's
 * ExId string equals the configured ExId. Unlike the condition keyed by an item, it needs no
 * DataStorage lookup and works with only the ExId value. The static helpers handle the ExId and
 * Desc fields.
 */
using System;
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Collections;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using System.Collections.Generic;

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// 获取物品
    /// </summary>
    public class ConditionGetItemType : QuestCondition
    {
        /// <summary>
        /// 目标
        /// </summary>
        public string ExId;
        /// <summary>
        /// 描述
        /// </summary>
        public string Desc;


        /// <summary>
        /// 关联的事件Key
        /// </summary>
        public override IEnumerable<string> EventKeys
            => new List<string> { CoreFunction.ItemGot };

        /// <summary>
        /// 检查条件
        /// </summary>
        public override int CheckCondition(PlayerDataCache playerDataCache, FunctionContext context, string questKey)
        {
            // Count is unboxed, so the argument must be a boxed int.
            var exId = context.GetArgument("ExId").ToString();
            var count = (int)context.GetArgument("Count");

            // The event's ExId is compared directly with the configured string, with an exact
            // match required. A zero count also contributes nothing.
            if(exId == null || count == 0
                || !exId.Equals(ExId))
            {
                return 0;
            }

            // The count passes through unchanged. With ExId matching, Count 4 returns 4, and Count
            // 0 returns 0 through the branch above.
            return count;
        }


        #region IData实现

        /// <summary>
        /// 读取数据
        /// </summary>
        public static object ReadConditionGetItemType(IDataReader reader)
        {
            // Reads the ExId and Desc nodes into a new instance.
            var value = new ConditionGetItemType();
            value.ExId = ObjectType.ReadString(reader.Node("ExId"));
            value.Desc = ObjectType.ReadString(reader.Node("Desc"));
            return value;
        }
        
        /// <summary>
        /// 写入数据
        /// </summary>
        public static void WriteConditionGetItemType(IDataWriter writer, object value)
        {
            var v = (ConditionGetItemType)value;


            // Given null, nothing is written. A value of another type makes the cast throw.
            if (v == null)
                return;

            ObjectType.WriteString(writer.Node("ExId"), v.ExId);
            ObjectType.WriteString(writer.Node("Desc"), v.Desc);

        }

        /// <summary>
        /// 对象拷贝
        /// </summary>
        public static object CloneConditionGetItemType(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                return autoNew ? new ConditionGetItemType() : null;
            }

            var src = (ConditionGetItemType)source;
            // Reuses the target when one is given; otherwise it creates a new instance. Both
            // fields are copied as references.
            var v = (ConditionGetItemType)target ?? new ConditionGetItemType();


            v.ExId = src.ExId;
            v.Desc = src.Desc;

            return v;
        }

        /// <summary>
        /// 对象相等性检查
        /// </summary>
        public static bool ObjectEqualsConditionGetItemType(object obj1, object obj2)
        {
            var l = (ConditionGetItemType)obj1;
            var r = (ConditionGetItemType)obj2;

            // Two nulls are equal and a single null is not. Otherwise ExId and Desc are compared
            // by value.
            if(l == null && r == null)
            {
                return true;
            }
            else if(l == null || r == null)
            {
                return false;
            }

            if (l.ExId != r.ExId) return false;
            if (l.Desc != r.Desc) return false;

            return true;
        }

        /// <summary>
        /// 成员交换
        /// </summary>
        public static void ExchangeConditionGetItemType(object obj, IExchange ex)
        {
            var v = (ConditionGetItemType)obj;

            if(v == null)
                return;

            // Each exchanged result must be a string, or the cast throws.
            v.ExId = (string)ex.Exchange("ExId", v.ExId);
            v.Desc = (string)ex.Exchange("Desc", v.Desc);
        }

        #endregion


    }
}
