/*
 * A quest precondition carrying a list of inventory items. Its static routines read, write, clone,
 * compare and exchange that list, delegating every element to
 * InventoryModelFormatter.PlayerInventoryItemTypeInfo while handling order, count and the null
 * case themselves. Its field and routines match PreConditionItems, so only the type itself tells
 * the two apart.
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
    /// 胜者为王前置条件
    /// </summary>
    public class PreConditionExclusiveItems : QuestPreCondition
    {
        /// <summary>
        /// 胜者为王列表
        /// </summary>
        public List<PlayerInventoryItem> PreItems = new List<PlayerInventoryItem>();

        public static object ReadPreConditionExclusiveItems(IDataReader reader)
        {
            var condition = new PreConditionExclusiveItems();
            // Items are appended in stored order to the list created by the field initializer.
            foreach (IDataReader itemReader in reader.Nodes("PreItems"))
            {
                condition.PreItems.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(itemReader));
            }
            return condition;
        }

        public static void WritePreConditionExclusiveItems(IDataWriter writer, object value)
        {
            var condition = (PreConditionExclusiveItems)value;
            if (condition == null)
                return;

            // A null list is still written as an empty PreItems array, so reading it back yields
            // an empty list rather than null.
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

        public static object ClonePreConditionExclusiveItems(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new PreConditionExclusiveItems() : null;

            var src = (PreConditionExclusiveItems)source;
            var dest = (PreConditionExclusiveItems)target ?? new PreConditionExclusiveItems();
            // The target's existing items are discarded. Each source item is then cloned with a
            // null target and the caller's autoNew.
            dest.PreItems.Clear();
            foreach (PlayerInventoryItem item in src.PreItems)
            {
                dest.PreItems.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
            }
            return dest;
        }

        public static bool ObjectEqualsPreConditionExclusiveItems(object obj1, object obj2)
        {
            var left = (PreConditionExclusiveItems)obj1;
            var right = (PreConditionExclusiveItems)obj2;
            if (left == null || right == null)
                return left == null && right == null;

            // The lists are equal only if they have the same length and pairwise-equal items in
            // the same order. The same items in another order compare unequal.
            if (left.PreItems.Count != right.PreItems.Count)
                return false;

            for (int i = 0; i < left.PreItems.Count; i++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(left.PreItems[i], right.PreItems[i]))
                    return false;
            }

            return true;
        }

        public static void ExchangePreConditionExclusiveItems(object obj, IExchange ex)
        {
            var condition = (PreConditionExclusiveItems)obj;
            if (condition == null)
                return;

            // Whatever list the exchanger returns replaces the field reference.
            condition.PreItems = (List<PlayerInventoryItem>)ex.Exchange("PreItems", condition.PreItems);
        }
    }
}
