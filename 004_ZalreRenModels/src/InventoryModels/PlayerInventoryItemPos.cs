/*
 * Holds an integer coordinate pair U and V, with static routines that read it from and write it to
 * Melvitor nodes named after the fields, copy it into a new or existing instance, compare it field
 * by field and pass each field through an IExchange. Every routine takes object and first casts it
 * to this class, so passing any other type throws InvalidCastException.
 */
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.InventoryModels
{
    public class PlayerInventoryItemPos
    {
        public int U;
        public int V;
 
        public void FixData()
        {
        }
 
        public static object ReadPlayerInventoryItemPos(global::Melvitor.IDataReader reader)
        {
            global::ZalreRen.Models.InventoryModels.PlayerInventoryItemPos retVal = new global::ZalreRen.Models.InventoryModels.PlayerInventoryItemPos();
            retVal.U = global::Melvitor.ObjectType.ReadInt32(reader.Node("U"));
            retVal.V = global::Melvitor.ObjectType.ReadInt32(reader.Node("V"));
            return retVal;
        }
        public static void WritePlayerInventoryItemPos(global::Melvitor.IDataWriter writer, object value)
        {
            global::ZalreRen.Models.InventoryModels.PlayerInventoryItemPos _value =(global::ZalreRen.Models.InventoryModels.PlayerInventoryItemPos) value;
            
            if (_value == null) return;
            global::Melvitor.ObjectType.WriteInt32(writer.Node("U"), _value.U);
            global::Melvitor.ObjectType.WriteInt32(writer.Node("V"), _value.V);
        }
        /// <summary>
        /// A non-null source is copied into target when one is given, otherwise into a new
        /// instance; source {U=3, V=5} with target {U=1, V=1} leaves that same target at {3, 5} and
        /// returns it. With a null source, target is ignored, and autoNew chooses between a new
        /// default {0, 0} and null.
        /// </summary>
        public static object ClonePlayerInventoryItemPos(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new global::ZalreRen.Models.InventoryModels.PlayerInventoryItemPos();
                else
                    return null;
            }
            
            global::ZalreRen.Models.InventoryModels.PlayerInventoryItemPos _source = (global::ZalreRen.Models.InventoryModels.PlayerInventoryItemPos)source;
            global::ZalreRen.Models.InventoryModels.PlayerInventoryItemPos _target = target != null ? (global::ZalreRen.Models.InventoryModels.PlayerInventoryItemPos)target : new global::ZalreRen.Models.InventoryModels.PlayerInventoryItemPos();
            
            _target.U = _source.U;
            _target.V = _source.V;
            return _target;
        }
        /// <summary>
        /// Two nulls are equal and one null is not; after that U is checked before V, so {3, 5}
        /// against {3, 6} fails on V.
        /// </summary>
        public static bool ObjectEqualsPlayerInventoryItemPos(object obj1, object obj2)
        {
            global::ZalreRen.Models.InventoryModels.PlayerInventoryItemPos o1 = (global::ZalreRen.Models.InventoryModels.PlayerInventoryItemPos)obj1;
            global::ZalreRen.Models.InventoryModels.PlayerInventoryItemPos o2 = (global::ZalreRen.Models.InventoryModels.PlayerInventoryItemPos)obj2;
            
            if (o1 == null && o2 == null)
                return true;
            if (o1 == null || o2 == null)
                return false;
 
            if (o1.U != o2.U)
                return false;
            if (o1.V != o2.V)
                return false;
            return true;
        }
        /// <summary>
        /// Each field takes the value ex.Exchange returns for its key; the (int) unbox throws if
        /// that value is not a boxed int.
        /// </summary>
        public static void ExchangePlayerInventoryItemPos(object obj, global::Melvitor.IExchange ex)
        {
            global::ZalreRen.Models.InventoryModels.PlayerInventoryItemPos _value = (global::ZalreRen.Models.InventoryModels.PlayerInventoryItemPos)obj;
 
            if (_value == null)
                return;
 
            _value.U = (int)ex.Exchange("U", _value.U);
            _value.V = (int)ex.Exchange("V", _value.V);
        }
    }
}
