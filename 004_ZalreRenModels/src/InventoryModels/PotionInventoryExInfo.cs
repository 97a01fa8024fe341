/*
 * Extends InventoryExInfo with three potion fields, Type, Value and IsAll, and gives the class
 * static routines to read and write them as named Melvitor nodes, copy them, compare them and pass
 * them through an IExchange. Each routine handles only the three fields declared in this class,
 * always in the order Type, Value, IsAll. PotionItem has the same field set and node keys but is a
 * separate class without this base.
 */
using System;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.InventoryModels
{
    /// <summary>
    /// 药水扩展
    /// </summary>
    public class PotionInventoryExInfo : ZalreRen.Models.InventoryModels.InventoryExInfo
    {
        /// <summary>
        /// 药水类型
        /// </summary>
        public global::ZalreRen.Models.InventoryModels.ItemPotionTypes Type;
        /// <summary>
        /// 药水效果值（比如300则会恢复血量300点）
        /// </summary>
        public int Value;
        /// <summary>
        /// 是否全部生效
        /// </summary>
        public bool IsAll;

        /// <summary>
        /// ReadEnum is handed typeof(ItemPotionTypes), and its object result is cast to that enum;
        /// Value and IsAll use the plain Int32 and Boolean readers.
        /// </summary>
        public static object ReadPotionInventoryExInfo(global::Melvitor.IDataReader reader)
        {
            global::ZalreRen.Models.InventoryModels.PotionInventoryExInfo retVal = new global::ZalreRen.Models.InventoryModels.PotionInventoryExInfo();
            retVal.Type = (global::ZalreRen.Models.InventoryModels.ItemPotionTypes)global::Melvitor.ObjectType.ReadEnum(reader.Node("Type"), typeof(global::ZalreRen.Models.InventoryModels.ItemPotionTypes));
            retVal.Value = global::Melvitor.ObjectType.ReadInt32(reader.Node("Value"));
            retVal.IsAll = global::Melvitor.ObjectType.ReadBoolean(reader.Node("IsAll"));
            return retVal;
        }
        public static void WritePotionInventoryExInfo(global::Melvitor.IDataWriter writer, object value)
        {
            global::ZalreRen.Models.InventoryModels.PotionInventoryExInfo _value =(global::ZalreRen.Models.InventoryModels.PotionInventoryExInfo) value;
            
            if (_value == null) return;
            global::Melvitor.ObjectType.WriteEnum(writer.Node("Type"), _value.Type);
            global::Melvitor.ObjectType.WriteInt32(writer.Node("Value"), _value.Value);
            global::Melvitor.ObjectType.WriteBoolean(writer.Node("IsAll"), _value.IsAll);
        }
        /// <summary>
        /// Copies into the given target or a new instance and returns it, so an existing object
        /// passed as target is overwritten in place. For example, source {Value=300, IsAll=true}
        /// over target {Value=50, IsAll=false} turns that target into {300, true}. A null source
        /// yields a fresh default instance only when autoNew is true.
        /// </summary>
        public static object ClonePotionInventoryExInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new global::ZalreRen.Models.InventoryModels.PotionInventoryExInfo();
                else
                    return null;
            }
            
            global::ZalreRen.Models.InventoryModels.PotionInventoryExInfo _source = (global::ZalreRen.Models.InventoryModels.PotionInventoryExInfo)source;
            global::ZalreRen.Models.InventoryModels.PotionInventoryExInfo _target = target != null ? (global::ZalreRen.Models.InventoryModels.PotionInventoryExInfo)target : new global::ZalreRen.Models.InventoryModels.PotionInventoryExInfo();
            
            _target.Type = _source.Type;
            _target.Value = _source.Value;
            _target.IsAll = _source.IsAll;
            return _target;
        }
        /// <summary>
        /// Comparison stops at the first differing field, in the order Type, Value, IsAll; the enum
        /// is compared by value with !=.
        /// </summary>
        public static bool ObjectEqualsPotionInventoryExInfo(object obj1, object obj2)
        {
            global::ZalreRen.Models.InventoryModels.PotionInventoryExInfo o1 = (global::ZalreRen.Models.InventoryModels.PotionInventoryExInfo)obj1;
            global::ZalreRen.Models.InventoryModels.PotionInventoryExInfo o2 = (global::ZalreRen.Models.InventoryModels.PotionInventoryExInfo)obj2;
            
            if (o1 == null && o2 == null)
                return true;
            if (o1 == null || o2 == null)
                return false;
 
            if (o1.Type != o2.Type)
                return false;
            if (o1.Value != o2.Value)
                return false;
            if (o1.IsAll != o2.IsAll)
                return false;
            return true;
        }
        /// <summary>
        /// Exchange results are cast back one field at a time, so a returned value of the wrong
        /// boxed type throws InvalidCastException.
        /// </summary>
        public static void ExchangePotionInventoryExInfo(object obj, global::Melvitor.IExchange ex)
        {
            global::ZalreRen.Models.InventoryModels.PotionInventoryExInfo _value = (global::ZalreRen.Models.InventoryModels.PotionInventoryExInfo)obj;
 
            if (_value == null)
                return;
 
            _value.Type = (global::ZalreRen.Models.InventoryModels.ItemPotionTypes)ex.Exchange("Type", _value.Type);
            _value.Value = (int)ex.Exchange("Value", _value.Value);
            _value.IsAll = (bool)ex.Exchange("IsAll", _value.IsAll);
        }
    }
}
