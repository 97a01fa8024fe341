/*
 * Defines a request that pairs an integer NumRid with a Count, and an empty result class, each
 * with static routines to read and write named Melvitor nodes, copy into a new or existing
 * instance, compare and exchange. The request routines handle NumRid before Count throughout. The
 * result class has no fields, so its routines only create, return or null-check instances and
 * never use the reader, writer or exchange.
 */
using System;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.InventoryModels
{
    public class RemoveInventoryItem
    {
        public int NumRid;
        public int Count;

 
        /// <summary>
        /// Builds a new request and reads NumRid, then Count, from nodes of the same names; no
        /// range check is made, so a zero or negative Count is stored as read.
        /// </summary>
        public static object ReadRemoveInventoryItem(global::Melvitor.IDataReader reader)
        {
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItem retVal = new global::ZalreRen.Models.InventoryModels.RemoveInventoryItem();
            retVal.NumRid = global::Melvitor.ObjectType.ReadInt32(reader.Node("NumRid"));
            retVal.Count = global::Melvitor.ObjectType.ReadInt32(reader.Node("Count"));
            return retVal;
        }
        public static void WriteRemoveInventoryItem(global::Melvitor.IDataWriter writer, object value)
        {
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItem _value =(global::ZalreRen.Models.InventoryModels.RemoveInventoryItem) value;
            
            if (_value == null) return;
            global::Melvitor.ObjectType.WriteInt32(writer.Node("NumRid"), _value.NumRid);
            global::Melvitor.ObjectType.WriteInt32(writer.Node("Count"), _value.Count);
        }
        /// <summary>
        /// With source {NumRid=12, Count=3} and an existing target, that target becomes {12, 3} and
        /// is returned; without a target a new one is created. A null source returns a new empty
        /// request when autoNew is true and null otherwise.
        /// </summary>
        public static object CloneRemoveInventoryItem(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new global::ZalreRen.Models.InventoryModels.RemoveInventoryItem();
                else
                    return null;
            }
            
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItem _source = (global::ZalreRen.Models.InventoryModels.RemoveInventoryItem)source;
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItem _target = target != null ? (global::ZalreRen.Models.InventoryModels.RemoveInventoryItem)target : new global::ZalreRen.Models.InventoryModels.RemoveInventoryItem();
            
            _target.NumRid = _source.NumRid;
            _target.Count = _source.Count;
            return _target;
        }
        /// <summary>
        /// Equal only when both are null or when both NumRid and Count match; NumRid is checked
        /// first.
        /// </summary>
        public static bool ObjectEqualsRemoveInventoryItem(object obj1, object obj2)
        {
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItem o1 = (global::ZalreRen.Models.InventoryModels.RemoveInventoryItem)obj1;
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItem o2 = (global::ZalreRen.Models.InventoryModels.RemoveInventoryItem)obj2;
            
            if (o1 == null && o2 == null)
                return true;
            if (o1 == null || o2 == null)
                return false;
 
            if (o1.NumRid != o2.NumRid)
                return false;
            if (o1.Count != o2.Count)
                return false;
            return true;
        }
        /// <summary>
        /// Each field takes back the boxed int that ex.Exchange returns for its key.
        /// </summary>
        public static void ExchangeRemoveInventoryItem(object obj, global::Melvitor.IExchange ex)
        {
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItem _value = (global::ZalreRen.Models.InventoryModels.RemoveInventoryItem)obj;
 
            if (_value == null)
                return;
 
            _value.NumRid = (int)ex.Exchange("NumRid", _value.NumRid);
            _value.Count = (int)ex.Exchange("Count", _value.Count);
        }
    }
 

    /// <summary>
    /// Has no fields, so any two non-null instances behave the same in every routine below.
    /// </summary>
    public class RemoveInventoryItemResult
    {

        /// <summary>
        /// Returns a new empty instance without reading any node from reader.
        /// </summary>
        public static object ReadRemoveInventoryItemResult(global::Melvitor.IDataReader reader)
        {
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItemResult retVal = new global::ZalreRen.Models.InventoryModels.RemoveInventoryItemResult();
            return retVal;
        }
        /// <summary>
        /// Apart from casting value, which throws on another type, this writes nothing whether
        /// value is null or not.
        /// </summary>
        public static void WriteRemoveInventoryItemResult(global::Melvitor.IDataWriter writer, object value)
        {
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItemResult _value =(global::ZalreRen.Models.InventoryModels.RemoveInventoryItemResult) value;
            
            if (_value == null) return;
        }
        /// <summary>
        /// Returns target itself when one is given, with nothing copied, or else a new instance; a
        /// null source falls back to autoNew.
        /// </summary>
        public static object CloneRemoveInventoryItemResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new global::ZalreRen.Models.InventoryModels.RemoveInventoryItemResult();
                else
                    return null;
            }
            
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItemResult _source = (global::ZalreRen.Models.InventoryModels.RemoveInventoryItemResult)source;
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItemResult _target = target != null ? (global::ZalreRen.Models.InventoryModels.RemoveInventoryItemResult)target : new global::ZalreRen.Models.InventoryModels.RemoveInventoryItemResult();
            
            return _target;
        }
        /// <summary>
        /// Any two non-null results compare equal; only a single null makes this false.
        /// </summary>
        public static bool ObjectEqualsRemoveInventoryItemResult(object obj1, object obj2)
        {
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItemResult o1 = (global::ZalreRen.Models.InventoryModels.RemoveInventoryItemResult)obj1;
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItemResult o2 = (global::ZalreRen.Models.InventoryModels.RemoveInventoryItemResult)obj2;
            
            if (o1 == null && o2 == null)
                return true;
            if (o1 == null || o2 == null)
                return false;
 
            return true;
        }
        /// <summary>
        /// Only casts and null-checks obj; ex is never called.
        /// </summary>
        public static void ExchangeRemoveInventoryItemResult(object obj, global::Melvitor.IExchange ex)
        {
            global::ZalreRen.Models.InventoryModels.RemoveInventoryItemResult _value = (global::ZalreRen.Models.InventoryModels.RemoveInventoryItemResult)obj;
 
            if (_value == null)
                return;
 
        }
    }


}
