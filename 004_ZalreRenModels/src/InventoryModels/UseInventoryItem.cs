/*
 * Defines a use-item request holding an integer NumRid, an integer Count and a string RoleId, and
 * a result holding one PlayerInventoryItem, each with static read, write, copy, compare and
 * exchange routines. The request's routines work field by field with Melvitor helpers, while the
 * result hands every operation on its item to InventoryModelFormatter.PlayerInventoryItemTypeInfo.
 * Each routine first casts its object argument to its own class.
 */
using System;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.InventoryModels
{
    public class UseInventoryItem
    {
        public int NumRid;
        public int Count;
        public string RoleId;

 
        /// <summary>
        /// Fills NumRid, Count and RoleId, in that order, from nodes of the same names; Count is
        /// taken as read, with no check for zero or negative values.
        /// </summary>
        public static object ReadUseInventoryItem(global::Melvitor.IDataReader reader)
        {
            global::ZalreRen.Models.InventoryModels.UseInventoryItem retVal = new global::ZalreRen.Models.InventoryModels.UseInventoryItem();
            retVal.NumRid = global::Melvitor.ObjectType.ReadInt32(reader.Node("NumRid"));
            retVal.Count = global::Melvitor.ObjectType.ReadInt32(reader.Node("Count"));
            retVal.RoleId = global::Melvitor.ObjectType.ReadString(reader.Node("RoleId"));
            return retVal;
        }
        public static void WriteUseInventoryItem(global::Melvitor.IDataWriter writer, object value)
        {
            global::ZalreRen.Models.InventoryModels.UseInventoryItem _value =(global::ZalreRen.Models.InventoryModels.UseInventoryItem) value;
            
            if (_value == null) return;
            global::Melvitor.ObjectType.WriteInt32(writer.Node("NumRid"), _value.NumRid);
            global::Melvitor.ObjectType.WriteInt32(writer.Node("Count"), _value.Count);
            // RoleId is written as it is, so a null or empty string reaches WriteString unchanged.
            global::Melvitor.ObjectType.WriteString(writer.Node("RoleId"), _value.RoleId);
        }
        /// <summary>
        /// Overwrites a supplied target or fills a new instance; with source {NumRid=8, Count=2,
        /// RoleId="r1"} the result holds those three values. A null source returns a new instance,
        /// with RoleId null, only when autoNew is true.
        /// </summary>
        public static object CloneUseInventoryItem(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new global::ZalreRen.Models.InventoryModels.UseInventoryItem();
                else
                    return null;
            }
            
            global::ZalreRen.Models.InventoryModels.UseInventoryItem _source = (global::ZalreRen.Models.InventoryModels.UseInventoryItem)source;
            global::ZalreRen.Models.InventoryModels.UseInventoryItem _target = target != null ? (global::ZalreRen.Models.InventoryModels.UseInventoryItem)target : new global::ZalreRen.Models.InventoryModels.UseInventoryItem();
            
            _target.NumRid = _source.NumRid;
            _target.Count = _source.Count;
            // RoleId is copied by reference; .NET strings are immutable, so the target cannot
            // change the source's value through it.
            _target.RoleId = _source.RoleId;
            return _target;
        }
        public static bool ObjectEqualsUseInventoryItem(object obj1, object obj2)
        {
            global::ZalreRen.Models.InventoryModels.UseInventoryItem o1 = (global::ZalreRen.Models.InventoryModels.UseInventoryItem)obj1;
            global::ZalreRen.Models.InventoryModels.UseInventoryItem o2 = (global::ZalreRen.Models.InventoryModels.UseInventoryItem)obj2;
            
            if (o1 == null && o2 == null)
                return true;
            if (o1 == null || o2 == null)
                return false;
 
            if (o1.NumRid != o2.NumRid)
                return false;
            if (o1.Count != o2.Count)
                return false;
            // String != compares contents ordinally rather than references, so two equal RoleId
            // strings from different reads match, and null equals only null.
            if (o1.RoleId != o2.RoleId)
                return false;
            return true;
        }
        public static void ExchangeUseInventoryItem(object obj, global::Melvitor.IExchange ex)
        {
            global::ZalreRen.Models.InventoryModels.UseInventoryItem _value = (global::ZalreRen.Models.InventoryModels.UseInventoryItem)obj;
 
            if (_value == null)
                return;
 
            _value.NumRid = (int)ex.Exchange("NumRid", _value.NumRid);
            _value.Count = (int)ex.Exchange("Count", _value.Count);
            // RoleId is cast with (string), which accepts null from ex, while the int unboxes
            // above it throw on null.
            _value.RoleId = (string)ex.Exchange("RoleId", _value.RoleId);
        }
    }
 

    /// <summary>
    /// Wraps a single PlayerInventoryItem, and all of its routines hand the item to
    /// PlayerInventoryItemTypeInfo.
    /// </summary>
    public class UseInventoryItemResult
    {
        public ZalreRen.Models.InventoryModels.PlayerInventoryItem Item;

 
        public static object ReadUseInventoryItemResult(global::Melvitor.IDataReader reader)
        {
            global::ZalreRen.Models.InventoryModels.UseInventoryItemResult retVal = new global::ZalreRen.Models.InventoryModels.UseInventoryItemResult();
            // The Item node is read through PlayerInventoryItemTypeInfo.Read, and the result is
            // cast from object to PlayerInventoryItem.
            retVal.Item = (global::ZalreRen.Models.InventoryModels.PlayerInventoryItem)global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("Item"));
            return retVal;
        }
        public static void WriteUseInventoryItemResult(global::Melvitor.IDataWriter writer, object value)
        {
            global::ZalreRen.Models.InventoryModels.UseInventoryItemResult _value =(global::ZalreRen.Models.InventoryModels.UseInventoryItemResult) value;
            
            if (_value == null) return;
            // Item is passed on even when it is null, leaving that case to
            // PlayerInventoryItemTypeInfo.Write.
            global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("Item"), _value.Item);
        }
        public static object CloneUseInventoryItemResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new global::ZalreRen.Models.InventoryModels.UseInventoryItemResult();
                else
                    return null;
            }
            
            global::ZalreRen.Models.InventoryModels.UseInventoryItemResult _source = (global::ZalreRen.Models.InventoryModels.UseInventoryItemResult)source;
            global::ZalreRen.Models.InventoryModels.UseInventoryItemResult _target = target != null ? (global::ZalreRen.Models.InventoryModels.UseInventoryItemResult)target : new global::ZalreRen.Models.InventoryModels.UseInventoryItemResult();
            
            // The item is cloned with a null target, so target.Item is replaced by a new copy
            // instead of being overwritten in place, and autoNew is passed through.
            _target.Item = (global::ZalreRen.Models.InventoryModels.PlayerInventoryItem)global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(_source.Item, null, autoNew);
            return _target;
        }
        public static bool ObjectEqualsUseInventoryItemResult(object obj1, object obj2)
        {
            global::ZalreRen.Models.InventoryModels.UseInventoryItemResult o1 = (global::ZalreRen.Models.InventoryModels.UseInventoryItemResult)obj1;
            global::ZalreRen.Models.InventoryModels.UseInventoryItemResult o2 = (global::ZalreRen.Models.InventoryModels.UseInventoryItemResult)obj2;
            
            if (o1 == null && o2 == null)
                return true;
            if (o1 == null || o2 == null)
                return false;
 
            // Item equality is whatever PlayerInventoryItemTypeInfo.ObjectEquals reports for the
            // two items.
            if (!global::ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(o1.Item, o2.Item))
                return false;
            return true;
        }
        public static void ExchangeUseInventoryItemResult(object obj, global::Melvitor.IExchange ex)
        {
            global::ZalreRen.Models.InventoryModels.UseInventoryItemResult _value = (global::ZalreRen.Models.InventoryModels.UseInventoryItemResult)obj;
 
            if (_value == null)
                return;
 
            // The item reference is exchanged whole and cast back to PlayerInventoryItem.
            _value.Item = (global::ZalreRen.Models.InventoryModels.PlayerInventoryItem)ex.Exchange("Item", _value.Item);
        }
    }


}
