/*
 * Carries the same three potion fields as PotionInventoryExInfo, Type, Value and IsAll, as a
 * standalone class with no base, along with static routines to read, write, copy, compare and
 * exchange them. The routines use the same node keys and Melvitor helpers in the same order as
 * PotionInventoryExInfo, so both classes write matching node layouts. Every routine casts its
 * object argument to this class.
 */
using System;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.InventoryModels
{
    //Store potion info
    //药水属性
    public class PotionItem
    {
        public ItemPotionTypes Type;
        public int Value;
        public bool IsAll;


        /// <summary>
        /// A new instance is always returned; absent nodes fall back to whatever the Melvitor read
        /// helpers produce.
        /// </summary>
        public static object ReadPotionItem(global::Melvitor.IDataReader reader)
        {
            global::ZalreRen.Models.InventoryModels.PotionItem retVal = new global::ZalreRen.Models.InventoryModels.PotionItem();
            retVal.Type = (global::ZalreRen.Models.InventoryModels.ItemPotionTypes)global::Melvitor.ObjectType.ReadEnum(reader.Node("Type"), typeof(global::ZalreRen.Models.InventoryModels.ItemPotionTypes));
            retVal.Value = global::Melvitor.ObjectType.ReadInt32(reader.Node("Value"));
            retVal.IsAll = global::Melvitor.ObjectType.ReadBoolean(reader.Node("IsAll"));
            return retVal;
        }
        /// <summary>
        /// A null value returns before any node is requested; otherwise the enum goes through
        /// WriteEnum and the other two fields through their typed writers.
        /// </summary>
        public static void WritePotionItem(global::Melvitor.IDataWriter writer, object value)
        {
            global::ZalreRen.Models.InventoryModels.PotionItem _value =(global::ZalreRen.Models.InventoryModels.PotionItem) value;
            
            if (_value == null) return;
            global::Melvitor.ObjectType.WriteEnum(writer.Node("Type"), _value.Type);
            global::Melvitor.ObjectType.WriteInt32(writer.Node("Value"), _value.Value);
            global::Melvitor.ObjectType.WriteBoolean(writer.Node("IsAll"), _value.IsAll);
        }
        /// <summary>
        /// A supplied target is reused and overwritten, so its previous Type, Value and IsAll are
        /// lost. When source is null the target argument is never touched, and autoNew alone
        /// decides between a new default instance and null.
        /// </summary>
        public static object ClonePotionItem(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new global::ZalreRen.Models.InventoryModels.PotionItem();
                else
                    return null;
            }
            
            global::ZalreRen.Models.InventoryModels.PotionItem _source = (global::ZalreRen.Models.InventoryModels.PotionItem)source;
            global::ZalreRen.Models.InventoryModels.PotionItem _target = target != null ? (global::ZalreRen.Models.InventoryModels.PotionItem)target : new global::ZalreRen.Models.InventoryModels.PotionItem();
            
            _target.Type = _source.Type;
            _target.Value = _source.Value;
            _target.IsAll = _source.IsAll;
            return _target;
        }
        /// <summary>
        /// Two items with equal Type and with Value 300 and 250 differ at Value and return false
        /// before IsAll is looked at.
        /// </summary>
        public static bool ObjectEqualsPotionItem(object obj1, object obj2)
        {
            global::ZalreRen.Models.InventoryModels.PotionItem o1 = (global::ZalreRen.Models.InventoryModels.PotionItem)obj1;
            global::ZalreRen.Models.InventoryModels.PotionItem o2 = (global::ZalreRen.Models.InventoryModels.PotionItem)obj2;
            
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
        /// A null object is skipped; otherwise each field is replaced by the exchanged value for
        /// its key, in declaration order.
        /// </summary>
        public static void ExchangePotionItem(object obj, global::Melvitor.IExchange ex)
        {
            global::ZalreRen.Models.InventoryModels.PotionItem _value = (global::ZalreRen.Models.InventoryModels.PotionItem)obj;
 
            if (_value == null)
                return;
 
            _value.Type = (global::ZalreRen.Models.InventoryModels.ItemPotionTypes)ex.Exchange("Type", _value.Type);
            _value.Value = (int)ex.Exchange("Value", _value.Value);
            _value.IsAll = (bool)ex.Exchange("IsAll", _value.IsAll);
        }
    }


}
