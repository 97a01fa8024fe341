/*
 * Holds one integer Value for a restore effect and gives it static routines to read and write a
 * Value node, copy into a new or existing instance, compare and exchange. Every routine first
 * casts its object argument to RestoreInfo, and Write and Exchange do nothing for a null object.
 */
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;

namespace ZalreRen.Models.InventoryModels
{
    //Restore Hp Sp Mp item effect
    //血量、气力、法力恢复值
    /// <summary>
    /// 道具效果恢复属性
    /// </summary>
    public class RestoreInfo
    {
        public int Value;

        /// <summary>
        /// No bounds are applied to what ReadInt32 returns, so zero or negative amounts pass
        /// through.
        /// </summary>
        public static object ReadRestoreInfo(global::Melvitor.IDataReader reader)
        {
            global::ZalreRen.Models.InventoryModels.RestoreInfo retVal = new global::ZalreRen.Models.InventoryModels.RestoreInfo();
            retVal.Value = global::Melvitor.ObjectType.ReadInt32(reader.Node("Value"));
            return retVal;
        }
        public static void WriteRestoreInfo(global::Melvitor.IDataWriter writer, object value)
        {
            global::ZalreRen.Models.InventoryModels.RestoreInfo _value =(global::ZalreRen.Models.InventoryModels.RestoreInfo) value;
            
            if (_value == null) return;
            global::Melvitor.ObjectType.WriteInt32(writer.Node("Value"), _value.Value);
        }
        /// <summary>
        /// Source {Value=300} copied onto an existing target sets that target's Value to 300 and
        /// returns the same object; a null source gives a new default instance, with Value 0, only
        /// when autoNew is true.
        /// </summary>
        public static object CloneRestoreInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new global::ZalreRen.Models.InventoryModels.RestoreInfo();
                else
                    return null;
            }
            
            global::ZalreRen.Models.InventoryModels.RestoreInfo _source = (global::ZalreRen.Models.InventoryModels.RestoreInfo)source;
            global::ZalreRen.Models.InventoryModels.RestoreInfo _target = target != null ? (global::ZalreRen.Models.InventoryModels.RestoreInfo)target : new global::ZalreRen.Models.InventoryModels.RestoreInfo();
            
            _target.Value = _source.Value;
            return _target;
        }
        /// <summary>
        /// Two nulls match and one null does not; otherwise Value decides.
        /// </summary>
        public static bool ObjectEqualsRestoreInfo(object obj1, object obj2)
        {
            global::ZalreRen.Models.InventoryModels.RestoreInfo o1 = (global::ZalreRen.Models.InventoryModels.RestoreInfo)obj1;
            global::ZalreRen.Models.InventoryModels.RestoreInfo o2 = (global::ZalreRen.Models.InventoryModels.RestoreInfo)obj2;
            
            if (o1 == null && o2 == null)
                return true;
            if (o1 == null || o2 == null)
                return false;
 
            if (o1.Value != o2.Value)
                return false;
            return true;
        }
        /// <summary>
        /// Value becomes the boxed int that ex returns for the key Value.
        /// </summary>
        public static void ExchangeRestoreInfo(object obj, global::Melvitor.IExchange ex)
        {
            global::ZalreRen.Models.InventoryModels.RestoreInfo _value = (global::ZalreRen.Models.InventoryModels.RestoreInfo)obj;
 
            if (_value == null)
                return;
 
            _value.Value = (int)ex.Exchange("Value", _value.Value);
        }
    }


}
