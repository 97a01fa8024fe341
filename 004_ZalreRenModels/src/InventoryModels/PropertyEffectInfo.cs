/*
 * Wraps a single reference to abstract PropertyEffectExInfo extension data and routes every
 * operation on it through Melvitor's generic object helpers instead of per-field code, because the
 * field's declared type is abstract. Read, write, clone and equality all delegate to ObjectType,
 * and exchange passes the reference through IExchange as one value.
 */
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.InventoryModels
{
    /// <summary>
    /// 属性修改值
    /// </summary>
    public class PropertyEffectInfo
    {
        /// <summary>
        /// 扩展数据
        /// </summary>
        public ZalreRen.Models.InventoryModels.PropertyEffectExInfo ExInfo;

        public static object ReadPropertyEffectInfo(global::Melvitor.IDataReader reader)
        {
            global::ZalreRen.Models.InventoryModels.PropertyEffectInfo retVal = new global::ZalreRen.Models.InventoryModels.PropertyEffectInfo();
            // ReadObject is given null rather than a type, and its result is cast to
            // PropertyEffectExInfo, so anything it returns outside that type family throws
            // InvalidCastException.
            retVal.ExInfo = (global::ZalreRen.Models.InventoryModels.PropertyEffectExInfo)global::Melvitor.ObjectType.ReadObject(reader.Node("ExInfo"), null);
            return retVal;
        }
        public static void WritePropertyEffectInfo(global::Melvitor.IDataWriter writer, object value)
        {
            global::ZalreRen.Models.InventoryModels.PropertyEffectInfo _value =(global::ZalreRen.Models.InventoryModels.PropertyEffectInfo) value;
            
            if (_value == null) return;
            // ExInfo is passed to WriteObject as it is, null included; only a null
            // PropertyEffectInfo skips writing.
            global::Melvitor.ObjectType.WriteObject(writer.Node("ExInfo"), _value.ExInfo, false);
        }
        public static object ClonePropertyEffectInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new global::ZalreRen.Models.InventoryModels.PropertyEffectInfo();
                else
                    return null;
            }
            
            global::ZalreRen.Models.InventoryModels.PropertyEffectInfo _source = (global::ZalreRen.Models.InventoryModels.PropertyEffectInfo)source;
            global::ZalreRen.Models.InventoryModels.PropertyEffectInfo _target = target != null ? (global::ZalreRen.Models.InventoryModels.PropertyEffectInfo)target : new global::ZalreRen.Models.InventoryModels.PropertyEffectInfo();
            
            // The nested object is cloned with a null target, so the existing target.ExInfo is
            // replaced by a new copy rather than written into, and autoNew is passed down
            // unchanged.
            _target.ExInfo = global::Melvitor.ObjectType.Clone<global::ZalreRen.Models.InventoryModels.PropertyEffectExInfo>(_source.ExInfo, null, autoNew);
            return _target;
        }
        public static bool ObjectEqualsPropertyEffectInfo(object obj1, object obj2)
        {
            global::ZalreRen.Models.InventoryModels.PropertyEffectInfo o1 = (global::ZalreRen.Models.InventoryModels.PropertyEffectInfo)obj1;
            global::ZalreRen.Models.InventoryModels.PropertyEffectInfo o2 = (global::ZalreRen.Models.InventoryModels.PropertyEffectInfo)obj2;
            
            if (o1 == null && o2 == null)
                return true;
            if (o1 == null || o2 == null)
                return false;
 
            // Nested equality is left to ObjectType.ObjectEquals, so two wrappers are equal
            // exactly when that call says their ExInfo values match.
            if (!global::Melvitor.ObjectType.ObjectEquals(o1.ExInfo, o2.ExInfo))
                return false;
            return true;
        }
        public static void ExchangePropertyEffectInfo(object obj, global::Melvitor.IExchange ex)
        {
            global::ZalreRen.Models.InventoryModels.PropertyEffectInfo _value = (global::ZalreRen.Models.InventoryModels.PropertyEffectInfo)obj;
 
            if (_value == null)
                return;
 
            _value.ExInfo = (global::ZalreRen.Models.InventoryModels.PropertyEffectExInfo)ex.Exchange("ExInfo", _value.ExInfo);
        }
    }
}
