/*
 * Carries a single integer Index for a slot-unlock request, with static routines that read and
 * write an Index node, copy, compare and exchange it. None of the routines checks Index against a
 * range, so any int, negative ones included, round-trips unchanged.
 */
using System;

namespace ZalreRen.Models.InventoryModels
{/// <summary>
    /// 解锁背包某格
    /// </summary>
    public class UnlockInventorySlot
    {
        public int Index;

        /// <summary>
        /// Always returns a new instance filled from the Index child node.
        /// </summary>
        public static object ReadUnlockInventorySlot(global::Melvitor.IDataReader reader)
        {
            global::ZalreRen.Models.InventoryModels.UnlockInventorySlot retVal = new global::ZalreRen.Models.InventoryModels.UnlockInventorySlot();
            retVal.Index = global::Melvitor.ObjectType.ReadInt32(reader.Node("Index"));
            return retVal;
        }
        public static void WriteUnlockInventorySlot(global::Melvitor.IDataWriter writer, object value)
        {
            global::ZalreRen.Models.InventoryModels.UnlockInventorySlot _value =(global::ZalreRen.Models.InventoryModels.UnlockInventorySlot) value;
            
            if (_value == null) return;
            global::Melvitor.ObjectType.WriteInt32(writer.Node("Index"), _value.Index);
        }
        /// <summary>
        /// Copies Index into the supplied target, overwriting it in place, or into a new instance
        /// when target is null; a null source returns a new instance with Index 0 under autoNew and
        /// null otherwise.
        /// </summary>
        public static object CloneUnlockInventorySlot(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new global::ZalreRen.Models.InventoryModels.UnlockInventorySlot();
                else
                    return null;
            }
            
            global::ZalreRen.Models.InventoryModels.UnlockInventorySlot _source = (global::ZalreRen.Models.InventoryModels.UnlockInventorySlot)source;
            global::ZalreRen.Models.InventoryModels.UnlockInventorySlot _target = target != null ? (global::ZalreRen.Models.InventoryModels.UnlockInventorySlot)target : new global::ZalreRen.Models.InventoryModels.UnlockInventorySlot();
            
            _target.Index = _source.Index;
            return _target;
        }
        /// <summary>
        /// Two nulls are equal; once both arguments are non-null, Index alone decides.
        /// </summary>
        public static bool ObjectEqualsUnlockInventorySlot(object obj1, object obj2)
        {
            global::ZalreRen.Models.InventoryModels.UnlockInventorySlot o1 = (global::ZalreRen.Models.InventoryModels.UnlockInventorySlot)obj1;
            global::ZalreRen.Models.InventoryModels.UnlockInventorySlot o2 = (global::ZalreRen.Models.InventoryModels.UnlockInventorySlot)obj2;
            
            if (o1 == null && o2 == null)
                return true;
            if (o1 == null || o2 == null)
                return false;
 
            if (o1.Index != o2.Index)
                return false;
            return true;
        }
        /// <summary>
        /// Exchange can set Index to any int it returns; a result that is not an int makes the
        /// unbox throw.
        /// </summary>
        public static void ExchangeUnlockInventorySlot(object obj, global::Melvitor.IExchange ex)
        {
            global::ZalreRen.Models.InventoryModels.UnlockInventorySlot _value = (global::ZalreRen.Models.InventoryModels.UnlockInventorySlot)obj;
 
            if (_value == null)
                return;
 
            _value.Index = (int)ex.Exchange("Index", _value.Index);
        }
    }
}
