/*
 * A quest condition that measures how many of one item the player currently holds. It is
 * re-evaluated on ItemGot events, but it ignores the event's arguments. Instead it sums the stack
 * counts of every bag entry whose ExId matches the item resolved from TargetItem, and reports the
 * total as an actual value. The static helpers persist, copy, compare and exchange TargetItem and
 * Desc.
 */
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Collections;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using System.Collections.Generic;

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// 拥有物品
    /// </summary>
    public class ConditionHaveItem : QuestCondition
    {
        /// <summary>
        /// 目标物品
        /// </summary>
        public string TargetItem;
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
            // Looks up the bag entries by the ExId of the resolved item. If TargetItem does not
            // resolve, the null-conditional passes null as the ExId.
            var list = playerDataCache.GetBag().GetInventoryItemsByExId(GetTargetItemObject()?.ExId);

            // Adds up the counts across all matching stacks. For example, stacks of 5 and 3 give
            // 8, and an empty list gives 0.
            int count = 0;
            for (int i = 0; i < list.Count; i++)
            {
                count += list[i].Count;
            }

            // The result is the total currently held, not the amount the event delivered.
            return count;
        }

        /// <summary>
        /// 是否数值判断
        /// </summary>
        public override bool ActualValueMode => true;

        /// <summary>
        /// 读取目标物品
        /// </summary>
        public InventoryItemInfo GetTargetItemObject()
        {
            // Resolves TargetItem as an InventoryItemInfo. An object of another type yields null.
            return DataStorage.GetObject(TargetItem, typeof(InventoryItemInfo)) as InventoryItemInfo;
        }

        #region IData实现

        /// <summary>
        /// 读取数据
        /// </summary>
        public static object ReadConditionHaveItem(IDataReader reader)
        {
            // Builds a new instance from the two nodes, each named after its field.
            var value = new ConditionHaveItem();
            value.TargetItem = ObjectType.ReadString(reader.Node("TargetItem"));
            value.Desc = ObjectType.ReadString(reader.Node("Desc"));
            return value;
        }
        
        /// <summary>
        /// 写入数据
        /// </summary>
        public static void WriteConditionHaveItem(IDataWriter writer, object value)
        {
            var v = (ConditionHaveItem)value;


            // A null value writes nothing.
            if (v == null)
                return;

            ObjectType.WriteString(writer.Node("TargetItem"), v.TargetItem);
            ObjectType.WriteString(writer.Node("Desc"), v.Desc);

        }

        /// <summary>
        /// 对象拷贝
        /// </summary>
        public static object CloneConditionHaveItem(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                return autoNew ? new ConditionHaveItem() : null;
            }

            var src = (ConditionHaveItem)source;
            // Uses the caller's target when one is given; otherwise it allocates a new instance.
            var v = (ConditionHaveItem)target ?? new ConditionHaveItem();


            v.TargetItem = src.TargetItem;
            v.Desc = src.Desc;

            return v;
        }

        /// <summary>
        /// 对象相等性检查
        /// </summary>
        public static bool ObjectEqualsConditionHaveItem(object obj1, object obj2)
        {
            var l = (ConditionHaveItem)obj1;
            var r = (ConditionHaveItem)obj2;

            // Nulls are handled first. After that, TargetItem and Desc must both match by value.
            if(l == null && r == null)
            {
                return true;
            }
            else if(l == null || r == null)
            {
                return false;
            }

            if (l.TargetItem != r.TargetItem) return false;
            if (l.Desc != r.Desc) return false;

            return true;
        }

        /// <summary>
        /// 成员交换
        /// </summary>
        public static void ExchangeConditionHaveItem(object obj, IExchange ex)
        {
            var v = (ConditionHaveItem)obj;

            if(v == null)
                return;

            // Each result is cast back to string, so the exchanger must return a string.
            v.TargetItem = (string)ex.Exchange("TargetItem", v.TargetItem);
            v.Desc = (string)ex.Exchange("Desc", v.Desc);
        }

        #endregion


    }
}
