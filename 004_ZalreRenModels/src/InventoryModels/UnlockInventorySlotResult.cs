/*
 * Holds two integers for a slot-unlock result, Coin and UnlockInventory, with static routines that
 * read and write them as nodes of the same names, copy, compare and exchange them. Each routine
 * handles Coin before UnlockInventory, and nothing here relates the two values or checks their
 * ranges.
 */
namespace ZalreRen.Models.InventoryModels
{
    /// <summary>
    /// 解锁背包某格结果
    /// </summary>
    public class UnlockInventorySlotResult
    {
        public int Coin;
        public int UnlockInventory;


        /// <summary>
        /// Reads Coin, then UnlockInventory, into a fresh instance; no value is validated.
        /// </summary>
        public static object ReadUnlockInventorySlotResult(global::Melvitor.IDataReader reader)
        {
            global::ZalreRen.Models.InventoryModels.UnlockInventorySlotResult retVal = new global::ZalreRen.Models.InventoryModels.UnlockInventorySlotResult();
            retVal.Coin = global::Melvitor.ObjectType.ReadInt32(reader.Node("Coin"));
            retVal.UnlockInventory = global::Melvitor.ObjectType.ReadInt32(reader.Node("UnlockInventory"));
            return retVal;
        }
        /// <summary>
        /// A null value writes no nodes; otherwise both integers are written in field order.
        /// </summary>
        public static void WriteUnlockInventorySlotResult(global::Melvitor.IDataWriter writer, object value)
        {
            global::ZalreRen.Models.InventoryModels.UnlockInventorySlotResult _value =(global::ZalreRen.Models.InventoryModels.UnlockInventorySlotResult) value;
            
            if (_value == null) return;
            global::Melvitor.ObjectType.WriteInt32(writer.Node("Coin"), _value.Coin);
            global::Melvitor.ObjectType.WriteInt32(writer.Node("UnlockInventory"), _value.UnlockInventory);
        }
        /// <summary>
        /// Given source {Coin=500, UnlockInventory=2} and target {Coin=800, UnlockInventory=1}, the
        /// target becomes {500, 2} and is returned as the same object. Without a target a new one
        /// is made; with a null source, autoNew alone decides between a default instance and null.
        /// </summary>
        public static object CloneUnlockInventorySlotResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new global::ZalreRen.Models.InventoryModels.UnlockInventorySlotResult();
                else
                    return null;
            }
            
            global::ZalreRen.Models.InventoryModels.UnlockInventorySlotResult _source = (global::ZalreRen.Models.InventoryModels.UnlockInventorySlotResult)source;
            global::ZalreRen.Models.InventoryModels.UnlockInventorySlotResult _target = target != null ? (global::ZalreRen.Models.InventoryModels.UnlockInventorySlotResult)target : new global::ZalreRen.Models.InventoryModels.UnlockInventorySlotResult();
            
            _target.Coin = _source.Coin;
            _target.UnlockInventory = _source.UnlockInventory;
            return _target;
        }
        /// <summary>
        /// Stops at the first mismatch, checking Coin and then UnlockInventory; {500, 2} against
        /// {500, 3} returns false at the second check.
        /// </summary>
        public static bool ObjectEqualsUnlockInventorySlotResult(object obj1, object obj2)
        {
            global::ZalreRen.Models.InventoryModels.UnlockInventorySlotResult o1 = (global::ZalreRen.Models.InventoryModels.UnlockInventorySlotResult)obj1;
            global::ZalreRen.Models.InventoryModels.UnlockInventorySlotResult o2 = (global::ZalreRen.Models.InventoryModels.UnlockInventorySlotResult)obj2;
            
            if (o1 == null && o2 == null)
                return true;
            if (o1 == null || o2 == null)
                return false;
 
            if (o1.Coin != o2.Coin)
                return false;
            if (o1.UnlockInventory != o2.UnlockInventory)
                return false;
            return true;
        }
        /// <summary>
        /// Both fields are replaced from ex in order, each unboxed as int.
        /// </summary>
        public static void ExchangeUnlockInventorySlotResult(object obj, global::Melvitor.IExchange ex)
        {
            global::ZalreRen.Models.InventoryModels.UnlockInventorySlotResult _value = (global::ZalreRen.Models.InventoryModels.UnlockInventorySlotResult)obj;
 
            if (_value == null)
                return;
 
            _value.Coin = (int)ex.Exchange("Coin", _value.Coin);
            _value.UnlockInventory = (int)ex.Exchange("UnlockInventory", _value.UnlockInventory);
        }
    }
}
