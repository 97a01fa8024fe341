/*
 * Pairs a material loop key with an ordered list of inventory items, and serializes both through
 * static routines. The key is a plain string node. The items form an array node whose entries are
 * each read, written, cloned and compared by PlayerInventoryItemTypeInfo. GetLoopObject turns the
 * key into a MaterialLoop through DataStorage.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.RecipeModel
{
    [DataObject("精炼配方",
    Label2 = "XY",
    Description = "精炼配方",
    GroupName = "MiniGames")]
    public class RefineRecipe
    {
        /// <summary>
        /// 环
        /// </summary>
        public string Loop;
        /// <summary>
        /// The as-cast returns null when the stored object is not a MaterialLoop.
        /// </summary>
        public MaterialLoop GetLoopObject()
        {
            return DataStorage.GetObject(Loop, typeof(MaterialLoop)) as MaterialLoop;
        }

        /// <summary>
        /// 物品
        /// </summary>
        [Element(ArrayElement = false)]
        public List<PlayerInventoryItem> ItemList = new List<PlayerInventoryItem>();

        public static object ReadRefineRecipe(IDataReader reader)
        {
            RefineRecipe obj = new RefineRecipe();
            obj.Loop = ObjectType.ReadString(reader.Node("Loop"));
            // Each array entry is decoded by the inventory formatter and appended to the
            // initializer's list, keeping the stored order.
            foreach (IDataReader node in reader.Nodes("ItemList"))
            {
                obj.ItemList.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(node));
            }
            return obj;
        }

        public static void WriteRefineRecipe(IDataWriter writer, object value)
        {
            RefineRecipe obj = (RefineRecipe)value;
            if (obj == null)
            {
                return;
            }
            ObjectType.WriteString(writer.Node("Loop"), obj.Loop);
            // A null list still writes an empty "ItemList" array, so a later read yields an empty
            // list.
            if (obj.ItemList != null)
            {
                IDataArrayWriter array = writer.Nodes("ItemList", obj.ItemList.Count);
                foreach (PlayerInventoryItem item in obj.ItemList)
                {
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("ItemList", 0).Finish();
            }
        }

        public static object CloneRefineRecipe(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RefineRecipe() : null;
            }
            RefineRecipe sourceObj = (RefineRecipe)source;
            RefineRecipe targetObj = target != null ? (RefineRecipe)target : new RefineRecipe();
            targetObj.Loop = sourceObj.Loop;
            // The target list is cleared and then refilled. Each item is cloned on its own with a
            // null target instead of being added by reference.
            targetObj.ItemList.Clear();
            foreach (PlayerInventoryItem item in sourceObj.ItemList)
            {
                targetObj.ItemList.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
            }
            return targetObj;
        }

        public static bool ObjectEqualsRefineRecipe(object obj1, object obj2)
        {
            RefineRecipe left = (RefineRecipe)obj1;
            RefineRecipe right = (RefineRecipe)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Loop is checked first. The items are then compared pairwise in order, so the same
            // items in a different order do not match.
            if (left.Loop != right.Loop)
            {
                return false;
            }
            if (left.ItemList.Count != right.ItemList.Count)
            {
                return false;
            }
            for (int i = 0; i < left.ItemList.Count; i++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(left.ItemList[i], right.ItemList[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public static void ExchangeRefineRecipe(object obj, IExchange ex)
        {
            RefineRecipe target = (RefineRecipe)obj;
            if (target == null)
            {
                return;
            }
            target.Loop = (string)ex.Exchange("Loop", target.Loop);
            // The exchanger's result replaces the whole list, and that result must be a
            // List<PlayerInventoryItem>.
            target.ItemList = (List<PlayerInventoryItem>)ex.Exchange("ItemList", target.ItemList);
        }
    }
}
