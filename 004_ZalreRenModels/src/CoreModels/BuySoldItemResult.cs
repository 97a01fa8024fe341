/*
 * Wraps the list of inventory entries produced by a sale and gives it read, write, clone, equality
 * and exchange routines. Every routine handles the list element by element and passes each
 * PlayerInventoryItem to InventoryModelFormatter.PlayerInventoryItemTypeInfo, so the element
 * format and element equality are settled there.
 */
using Melvitor;
using Melvitor.Collections;
using System;
using Melvitor.Rex;
using System.Collections.Generic;
using System.Linq;

namespace ZalreRen.Models.CoreModels
{
    public class BuySoldItemResult
    {
    /// <summary>
    /// Starts as an empty list, which Read and Clone append to directly.
    /// </summary>
    public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> SoldList = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();


        public static object ReadBuySoldItemResult(Melvitor.IDataReader reader)
        {
            BuySoldItemResult obj = new BuySoldItemResult();
            // Appends one element per SoldList child node, in the order the reader yields them, to
            // the list created by the field initializer.
            foreach (Melvitor.IDataReader item in reader.Nodes("SoldList"))
            {
                obj.SoldList.Add(ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(item) as ZalreRen.Models.InventoryModels.PlayerInventoryItem);
            }
            return obj;
        }

        public static void WriteBuySoldItemResult(Melvitor.IDataWriter writer, object value)
        {
            BuySoldItemResult obj = value as BuySoldItemResult;
            if (obj == null)
            {
                return;
            }
            if (obj.SoldList != null)
            {
                // The array is opened with its element count up front. Each element is then
                // written into its own slot from Item(), and Finish closes the array.
                Melvitor.IDataArrayWriter item = writer.Nodes("SoldList", obj.SoldList.Count);
                foreach (ZalreRen.Models.InventoryModels.PlayerInventoryItem item2 in obj.SoldList)
                {
                    ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(item.Item(), item2);
                }
                item.Finish();
            }
            else
            {
                // A null list still produces a SoldList node with zero entries, so a null list and
                // an empty list are written alike.
                writer.Nodes("SoldList", 0).Finish();
            }
        }

        public static object CloneBuySoldItemResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new BuySoldItemResult();
                }
                else
                {
                    return null;
                }
            }

            BuySoldItemResult obj1 = source as BuySoldItemResult;
            BuySoldItemResult obj2 = (target != null) ? target as BuySoldItemResult : new BuySoldItemResult();

            // Clears and refills the target's own list instead of replacing it, so earlier entries
            // on a reused target are dropped.
            obj2.SoldList.Clear();
            foreach (ZalreRen.Models.InventoryModels.PlayerInventoryItem item in obj1.SoldList)
            {
                // Each element is cloned separately, with a null target and the caller's autoNew
                // flag.
                obj2.SoldList.Add(ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew) as ZalreRen.Models.InventoryModels.PlayerInventoryItem);
            }
            return obj2;
        }

        public static bool ObjectEqualsBuySoldItemResult(object obj1, object obj2)
        {
            BuySoldItemResult left = obj1 as BuySoldItemResult;
            BuySoldItemResult right = obj2 as BuySoldItemResult;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // The lists must match in length and element by element in order. For example, lists
            // holding A, B and B, A differ at index 0 and are unequal.
            if (left.SoldList.Count != right.SoldList.Count) return false;
            for (int i = 0; i < left.SoldList.Count; i++)
            {
                if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(left.SoldList[i], right.SoldList[i])) return false;
            }
            return true;
        }

        public static void ExchangeBuySoldItemResult(object obj, Melvitor.IExchange ex)
        {
            BuySoldItemResult opj = obj as BuySoldItemResult;
            if (opj == null)
            {
                return;
            }

            // The whole list reference is replaced by the exchanger's result; it is not exchanged
            // element by element.
            opj.SoldList = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("SoldList", opj.SoldList);
        }
    }
}
