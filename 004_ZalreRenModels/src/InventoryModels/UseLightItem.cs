/*
 * Carries an integer NumRid and an integer Count, with static routines to read and write them as
 * named nodes, copy, compare and exchange them. The field set, node keys and order match
 * RemoveInventoryItem, but the two classes are separate types and share no routines.
 */
using System;

namespace ZalreRen.Models.InventoryModels
{
    /// <summary>
    /// 使用火把
    /// </summary>
    public class UseLightItem
    {
        public int NumRid;
        public int Count;

        /// <summary>
        /// Reads NumRid, then Count, into a new instance without any range check, so a Count of 0
        /// or below is kept as read.
        /// </summary>
        public static object ReadUseLightItem(global::Melvitor.IDataReader reader)
        {
            global::ZalreRen.Models.InventoryModels.UseLightItem retVal = new global::ZalreRen.Models.InventoryModels.UseLightItem();
            retVal.NumRid = global::Melvitor.ObjectType.ReadInt32(reader.Node("NumRid"));
            retVal.Count = global::Melvitor.ObjectType.ReadInt32(reader.Node("Count"));
            return retVal;
        }
        public static void WriteUseLightItem(global::Melvitor.IDataWriter writer, object value)
        {
            global::ZalreRen.Models.InventoryModels.UseLightItem _value =(global::ZalreRen.Models.InventoryModels.UseLightItem) value;
            
            if (_value == null) return;
            global::Melvitor.ObjectType.WriteInt32(writer.Node("NumRid"), _value.NumRid);
            global::Melvitor.ObjectType.WriteInt32(writer.Node("Count"), _value.Count);
        }
        /// <summary>
        /// Source {NumRid=4, Count=1} copied over an existing target leaves that same target at {4,
        /// 1}; a null source yields a new default instance under autoNew, or null otherwise.
        /// </summary>
        public static object CloneUseLightItem(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new global::ZalreRen.Models.InventoryModels.UseLightItem();
                else
                    return null;
            }
            
            global::ZalreRen.Models.InventoryModels.UseLightItem _source = (global::ZalreRen.Models.InventoryModels.UseLightItem)source;
            global::ZalreRen.Models.InventoryModels.UseLightItem _target = target != null ? (global::ZalreRen.Models.InventoryModels.UseLightItem)target : new global::ZalreRen.Models.InventoryModels.UseLightItem();
            
            _target.NumRid = _source.NumRid;
            _target.Count = _source.Count;
            return _target;
        }
        /// <summary>
        /// NumRid is compared first, then Count; both must match for true.
        /// </summary>
        public static bool ObjectEqualsUseLightItem(object obj1, object obj2)
        {
            global::ZalreRen.Models.InventoryModels.UseLightItem o1 = (global::ZalreRen.Models.InventoryModels.UseLightItem)obj1;
            global::ZalreRen.Models.InventoryModels.UseLightItem o2 = (global::ZalreRen.Models.InventoryModels.UseLightItem)obj2;
            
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
        /// A null obj is skipped; otherwise both ints come back from ex under their field names.
        /// </summary>
        public static void ExchangeUseLightItem(object obj, global::Melvitor.IExchange ex)
        {
            global::ZalreRen.Models.InventoryModels.UseLightItem _value = (global::ZalreRen.Models.InventoryModels.UseLightItem)obj;
 
            if (_value == null)
                return;
 
            _value.NumRid = (int)ex.Exchange("NumRid", _value.NumRid);
            _value.Count = (int)ex.Exchange("Count", _value.Count);
        }
    }
}
