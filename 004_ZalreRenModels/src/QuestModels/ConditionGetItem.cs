/*
 * A quest condition that is fed by ItemGot events. It returns the received count when the event's
 * ExId matches the ExId of the inventory item resolved from TargetItem. The item is resolved again
 * on every check, so the comparison uses the item's ExId and not the TargetItem key itself. IsCost
 * is stored, copied, compared and exchanged, but CheckCondition does not read it.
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
    public class ConditionGetItem : QuestCondition
    {
        /// <summary>
        /// 目标
        /// </summary>
        public string TargetItem;
        /// <summary>
        /// 是否消耗
        /// </summary>
        public bool IsCost;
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
            // Both event arguments are read before any test. Count is unboxed, so it must be a
            // boxed int.
            var exId = context.GetArgument("ExId").ToString();
            var count = (int)context.GetArgument("Count");

            // When TargetItem does not resolve to an InventoryItemInfo, this gives null and the
            // check returns 0.
            var item = GetTargetItemObject();
            // A zero count, a missing item or a different ExId contributes nothing.
            if(item == null || exId == null || count == 0
                || !exId.Equals(item.ExId))
            {
                return 0;
            }

            // Any nonzero count is passed through unchanged. For example, an event with the
            // matching ExId and Count 3 returns 3.
            return count;
        }

        /// <summary>
        /// 读取目标物品
        /// </summary>
        public InventoryItemInfo GetTargetItemObject()
        {
            // Looks up TargetItem in DataStorage. An object of another type yields null.
            return DataStorage.GetObject(TargetItem, typeof(InventoryItemInfo)) as InventoryItemInfo;
        }

        #region IData实现

        /// <summary>
        /// 读取数据
        /// </summary>
        public static object ReadConditionGetItem(IDataReader reader)
        {
            // IsCost is read as a boolean node between the two string nodes.
            var value = new ConditionGetItem();
            value.TargetItem = ObjectType.ReadString(reader.Node("TargetItem"));
            value.IsCost = ObjectType.ReadBoolean(reader.Node("IsCost"));
            value.Desc = ObjectType.ReadString(reader.Node("Desc"));
            return value;
        }
        
        /// <summary>
        /// 写入数据
        /// </summary>
        public static void WriteConditionGetItem(IDataWriter writer, object value)
        {
            var v = (ConditionGetItem)value;


            // A null value writes no nodes.
            if (v == null)
                return;

            ObjectType.WriteString(writer.Node("TargetItem"), v.TargetItem);
            ObjectType.WriteBoolean(writer.Node("IsCost"), v.IsCost);
            ObjectType.WriteString(writer.Node("Desc"), v.Desc);

        }

        /// <summary>
        /// 对象拷贝
        /// </summary>
        public static object CloneConditionGetItem(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                return autoNew ? new ConditionGetItem() : null;
            }

            var src = (ConditionGetItem)source;
            // Copies into the given target when there is one; otherwise it allocates a new
            // instance.
            var v = (ConditionGetItem)target ?? new ConditionGetItem();


            v.TargetItem = src.TargetItem;
            v.IsCost = src.IsCost;
            v.Desc = src.Desc;

            return v;
        }

        /// <summary>
        /// 对象相等性检查
        /// </summary>
        public static bool ObjectEqualsConditionGetItem(object obj1, object obj2)
        {
            var l = (ConditionGetItem)obj1;
            var r = (ConditionGetItem)obj2;

            // Nulls are handled first. After that, TargetItem, IsCost and Desc must all match.
            if(l == null && r == null)
            {
                return true;
            }
            else if(l == null || r == null)
            {
                return false;
            }

            if (l.TargetItem != r.TargetItem) return false;
            if (l.IsCost != r.IsCost) return false;
            if (l.Desc != r.Desc) return false;

            return true;
        }

        /// <summary>
        /// 成员交换
        /// </summary>
        public static void ExchangeConditionGetItem(object obj, IExchange ex)
        {
            var v = (ConditionGetItem)obj;

            if(v == null)
                return;

            // Each exchanged result is cast back, so the exchanger must return the field's type.
            v.TargetItem = (string)ex.Exchange("TargetItem", v.TargetItem);
            v.IsCost = (bool)ex.Exchange("IsCost", v.IsCost);
            v.Desc = (string)ex.Exchange("Desc", v.Desc);
        }

        #endregion


    }
}
