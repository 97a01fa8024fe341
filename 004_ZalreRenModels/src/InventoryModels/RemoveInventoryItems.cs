/*
 * Defines a batch request whose Items list holds ItemOperatorAgr entries, plus an empty result
 * class, with static read, write, copy, compare and exchange routines for each. Work on each entry
 * is delegated to CoreModelFormatter.ItemOperatorAgrTypeInfo, while this code handles the list
 * itself: its node array, count, order and null case. A new request starts with an empty list
 * rather than null.
 */
using System;
using System.Collections.Generic;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.InventoryModels
{
    public class RemoveInventoryItems
    {
        /// <summary>
        /// 使用道具包裹
        /// </summary>
        public List<ZalreRen.Models.CoreModels.ItemOperatorAgr> Items = new List<ZalreRen.Models.CoreModels.ItemOperatorAgr>();

 
        public static object ReadRemoveInventoryItems(global::Melvitor.IDataReader reader)
        {
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItems retVal = new global::ZalreRen.Models.InventoryModels.RemoveInventoryItems();
            // Each child reader under the Items array becomes one entry, appended in array order
            // to the list created with the instance; an array with no children leaves Items empty.
            foreach (global::Melvitor.IDataReader childReader in reader.Nodes("Items"))
            {
            	retVal.Items.Add((global::ZalreRen.Models.CoreModels.ItemOperatorAgr)global::ZalreRen.Models.CoreModels.CoreModelFormatter.ItemOperatorAgrTypeInfo.Read(childReader));
            }
            return retVal;
        }
        public static void WriteRemoveInventoryItems(global::Melvitor.IDataWriter writer, object value)
        {
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItems _value =(global::ZalreRen.Models.InventoryModels.RemoveInventoryItems) value;
            
            if (_value == null) return;
            // A null list is written as a zero-length Items array rather than skipped; a list of
            // three entries writes a three-slot array, one item per slot.
            if (_value.Items != null)
            {
                global::Melvitor.IDataArrayWriter listWriter = writer.Nodes("Items", _value.Items.Count);
                foreach (global::ZalreRen.Models.CoreModels.ItemOperatorAgr item in _value.Items)
                {
                    global::ZalreRen.Models.CoreModels.CoreModelFormatter.ItemOperatorAgrTypeInfo.Write(listWriter.Item(), item);
                }
                // Finish runs after all items are written, and the null branch calls it too.
                listWriter.Finish();
            }
            else writer.Nodes("Items", 0).Finish();
        }
        public static object CloneRemoveInventoryItems(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new global::ZalreRen.Models.InventoryModels.RemoveInventoryItems();
                else
                    return null;
            }
            
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItems _source = (global::ZalreRen.Models.InventoryModels.RemoveInventoryItems)source;
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItems _target = target != null ? (global::ZalreRen.Models.InventoryModels.RemoveInventoryItems)target : new global::ZalreRen.Models.InventoryModels.RemoveInventoryItems();
            
            // Clearing first makes the copy replace, not extend, what the target list held; a
            // target holding [x, y] and a source holding [a] end as [copy of a].
            _target.Items.Clear();
            foreach (global::ZalreRen.Models.CoreModels.ItemOperatorAgr childObj in _source.Items)
            {
                // Each entry is cloned with a null target, so every entry gets a new copy, and
                // autoNew passes through; what a null entry becomes is up to
                // ItemOperatorAgrTypeInfo.Clone.
                _target.Items.Add((global::ZalreRen.Models.CoreModels.ItemOperatorAgr)global::ZalreRen.Models.CoreModels.CoreModelFormatter.ItemOperatorAgrTypeInfo.Clone(childObj, null, autoNew));
            }
            return _target;
        }
        public static bool ObjectEqualsRemoveInventoryItems(object obj1, object obj2)
        {
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItems o1 = (global::ZalreRen.Models.InventoryModels.RemoveInventoryItems)obj1;
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItems o2 = (global::ZalreRen.Models.InventoryModels.RemoveInventoryItems)obj2;
            
            if (o1 == null && o2 == null)
                return true;
            if (o1 == null || o2 == null)
                return false;
 
            // Lists of different length differ at once; otherwise entries are compared pairwise by
            // index, so [a, b] against [b, a] is unequal even though the members are the same.
            if (o1.Items.Count != o2.Items.Count)
                return false;
            for (int i = 0; i < o1.Items.Count; i++)
            {
                if (!global::ZalreRen.Models.CoreModels.CoreModelFormatter.ItemOperatorAgrTypeInfo.ObjectEquals(o1.Items[i], o2.Items[i]))
                    return false;
            }
            return true;
        }
        public static void ExchangeRemoveInventoryItems(object obj, global::Melvitor.IExchange ex)
        {
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItems _value = (global::ZalreRen.Models.InventoryModels.RemoveInventoryItems)obj;
 
            if (_value == null)
                return;
 
            // The whole list reference is exchanged in one call, so entries do not pass through ex
            // one by one, and the cast throws unless ex returns a List<ItemOperatorAgr> or null.
            _value.Items = (List<ZalreRen.Models.CoreModels.ItemOperatorAgr>)ex.Exchange("Items", _value.Items);
        }
    }
 

    /// <summary>
    /// Carries no data; every routine below only creates, returns or null-checks instances.
    /// </summary>
    public class RemoveInventoryItemsResult
    {

        public static object ReadRemoveInventoryItemsResult(global::Melvitor.IDataReader reader)
        {
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItemsResult retVal = new global::ZalreRen.Models.InventoryModels.RemoveInventoryItemsResult();
            return retVal;
        }
        public static void WriteRemoveInventoryItemsResult(global::Melvitor.IDataWriter writer, object value)
        {
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItemsResult _value =(global::ZalreRen.Models.InventoryModels.RemoveInventoryItemsResult) value;
            
            if (_value == null) return;
        }
        /// <summary>
        /// Hands back the given target untouched or a new instance; a null source defers to
        /// autoNew.
        /// </summary>
        public static object CloneRemoveInventoryItemsResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new global::ZalreRen.Models.InventoryModels.RemoveInventoryItemsResult();
                else
                    return null;
            }
            
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItemsResult _source = (global::ZalreRen.Models.InventoryModels.RemoveInventoryItemsResult)source;
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItemsResult _target = target != null ? (global::ZalreRen.Models.InventoryModels.RemoveInventoryItemsResult)target : new global::ZalreRen.Models.InventoryModels.RemoveInventoryItemsResult();
            
            return _target;
        }
        /// <summary>
        /// True for two nulls and for any two non-null instances.
        /// </summary>
        public static bool ObjectEqualsRemoveInventoryItemsResult(object obj1, object obj2)
        {
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItemsResult o1 = (global::ZalreRen.Models.InventoryModels.RemoveInventoryItemsResult)obj1;
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItemsResult o2 = (global::ZalreRen.Models.InventoryModels.RemoveInventoryItemsResult)obj2;
            
            if (o1 == null && o2 == null)
                return true;
            if (o1 == null || o2 == null)
                return false;
 
            return true;
        }
        public static void ExchangeRemoveInventoryItemsResult(object obj, global::Melvitor.IExchange ex)
        {
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItemsResult _value = (global::ZalreRen.Models.InventoryModels.RemoveInventoryItemsResult)obj;
 
            if (_value == null)
                return;
 
        }
    }


}
