/*
 * Declares an empty abstract base for property-effect extension data, whose protected constructor
 * lets only derived classes create instances. It also declares a separate test class holding a
 * single integer Value, with its own static read, write, copy, compare and exchange routines. The
 * test class does not derive from the abstract base, so it cannot be stored where a
 * PropertyEffectExInfo is expected, such as PropertyEffectInfo.ExInfo.
 */
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.InventoryModels
{
    /// <summary>
    /// Has no fields or routines of its own; PropertyEffectInfo holds a reference of this type and
    /// hands it to the generic Melvitor ReadObject, WriteObject, Clone and ObjectEquals calls.
    /// </summary>
    public abstract class PropertyEffectExInfo
    {
        protected PropertyEffectExInfo()
        {
        }


    }
    public class PropertyEffectExInfoTest
    {
        public int Value;

        public static object ReadPropertyEffectExInfoTest(global::Melvitor.IDataReader reader)
        {
            global::ZalreRen.Models.InventoryModels.PropertyEffectExInfoTest retVal = new global::ZalreRen.Models.InventoryModels.PropertyEffectExInfoTest();
            retVal.Value = global::Melvitor.ObjectType.ReadInt32(reader.Node("Value"));
            return retVal;
        }
        public static void WritePropertyEffectExInfoTest(global::Melvitor.IDataWriter writer, object value)
        {
            global::ZalreRen.Models.InventoryModels.PropertyEffectExInfoTest _value =(global::ZalreRen.Models.InventoryModels.PropertyEffectExInfoTest) value;
            
            if (_value == null) return;
            global::Melvitor.ObjectType.WriteInt32(writer.Node("Value"), _value.Value);
        }
        /// <summary>
        /// Copies Value into the given target or a new instance; with source {Value=7} and no
        /// target, the result is a new object whose Value is 7. A null source gives a default
        /// instance only if autoNew is set.
        /// </summary>
        public static object ClonePropertyEffectExInfoTest(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new global::ZalreRen.Models.InventoryModels.PropertyEffectExInfoTest();
                else
                    return null;
            }
            
            global::ZalreRen.Models.InventoryModels.PropertyEffectExInfoTest _source = (global::ZalreRen.Models.InventoryModels.PropertyEffectExInfoTest)source;
            global::ZalreRen.Models.InventoryModels.PropertyEffectExInfoTest _target = target != null ? (global::ZalreRen.Models.InventoryModels.PropertyEffectExInfoTest)target : new global::ZalreRen.Models.InventoryModels.PropertyEffectExInfoTest();
            
            _target.Value = _source.Value;
            return _target;
        }
        /// <summary>
        /// Once the null cases are settled, equality rests on Value alone.
        /// </summary>
        public static bool ObjectEqualsPropertyEffectExInfoTest(object obj1, object obj2)
        {
            global::ZalreRen.Models.InventoryModels.PropertyEffectExInfoTest o1 = (global::ZalreRen.Models.InventoryModels.PropertyEffectExInfoTest)obj1;
            global::ZalreRen.Models.InventoryModels.PropertyEffectExInfoTest o2 = (global::ZalreRen.Models.InventoryModels.PropertyEffectExInfoTest)obj2;
            
            if (o1 == null && o2 == null)
                return true;
            if (o1 == null || o2 == null)
                return false;
 
            if (o1.Value != o2.Value)
                return false;
            return true;
        }
        public static void ExchangePropertyEffectExInfoTest(object obj, global::Melvitor.IExchange ex)
        {
            global::ZalreRen.Models.InventoryModels.PropertyEffectExInfoTest _value = (global::ZalreRen.Models.InventoryModels.PropertyEffectExInfoTest)obj;
 
            if (_value == null)
                return;
 
            _value.Value = (int)ex.Exchange("Value", _value.Value);
        }
    }


}
