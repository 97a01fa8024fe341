/*
 * Wraps a list of inventory items as a quest precondition and supplies static read, write, clone,
 * equality and exchange routines. Each routine delegates single items to
 * InventoryModelFormatter.PlayerInventoryItemTypeInfo and deals with the list's order, length and
 * null case itself.
 */
using Melvitor;
using Melvitor.Rex;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// 物品属性以及任务进度前置条件
    /// </summary>
    public class PreConditionItems : QuestPreCondition
    {
        /// <summary>
        /// 玩家需要已经达到的物品属性
        /// </summary>
        public List<PlayerInventoryItem> PreItems = new List<PlayerInventoryItem>();

        public static object ReadPreConditionItems(IDataReader reader)
        {
            var condition = new PreConditionItems();
            // Decoded items are appended in stored order to the list made by the field
            // initializer.
            foreach (IDataReader itemReader in reader.Nodes("PreItems"))
            {
                condition.PreItems.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(itemReader));
            }
            return condition;
        }

        public static void WritePreConditionItems(IDataWriter writer, object value)
        {
            var condition = (PreConditionItems)value;
            if (condition == null)
                return;

            // A null list is written as an empty array, so it reads back as an empty list rather
            // than null.
            if (condition.PreItems != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("PreItems", condition.PreItems.Count);
                foreach (PlayerInventoryItem item in condition.PreItems)
                {
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("PreItems", 0).Finish();
            }
        }

        public static object ClonePreConditionItems(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new PreConditionItems() : null;

            var src = (PreConditionItems)source;
            var dest = (PreConditionItems)target ?? new PreConditionItems();
            // The target's old items are cleared. Each source item is then cloned with a null
            // target and the caller's autoNew, so the target never shares list entries with its
            // old contents.
            dest.PreItems.Clear();
            foreach (PlayerInventoryItem item in src.PreItems)
            {
                dest.PreItems.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
            }
            return dest;
        }

        public static bool ObjectEqualsPreConditionItems(object obj1, object obj2)
        {
            var left = (PreConditionItems)obj1;
            var right = (PreConditionItems)obj2;
            if (left == null || right == null)
                return left == null && right == null;

            // Equality requires the same length and pairwise-equal items at each position;
            // reordered lists compare unequal.
            if (left.PreItems.Count != right.PreItems.Count)
                return false;

            for (int i = 0; i < left.PreItems.Count; i++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(left.PreItems[i], right.PreItems[i]))
                    return false;
            }

            return true;
        }

        public static void ExchangePreConditionItems(object obj, IExchange ex)
        {
            var condition = (PreConditionItems)obj;
            if (condition == null)
                return;

            // The exchanger may hand back a different list, which replaces the reference.
            condition.PreItems = (List<PlayerInventoryItem>)ex.Exchange("PreItems", condition.PreItems);
        }
    }
}
