/*
 * Wraps a single ToolItems set and passes every read, write, clone, comparison and exchange of it
 * to EquipModelFormatter.ToolItemsTypeInfo. The wrapper's own routines add only the casts and the
 * null checks around that formatter.
 */
namespace ZalreRen.Models.EquipModels
{
    public class WornToolEquipmentResult
    {

        /// <summary>
        /// Can be null; it is passed to the formatter without a check.
        /// </summary>
        public ZalreRen.Models.EquipModels.ToolItems ToolItems;





        public static object ReadWornToolEquipmentResult(Melvitor.IDataReader reader)
        {
            WornToolEquipmentResult obj = new WornToolEquipmentResult();

            obj.ToolItems = (ZalreRen.Models.EquipModels.ToolItems)ZalreRen.Models.EquipModels.EquipModelFormatter.ToolItemsTypeInfo.Read(reader.Node("ToolItems"));

            return obj;
        }

        public static void WriteWornToolEquipmentResult(Melvitor.IDataWriter writer, object value)
        {
            WornToolEquipmentResult obj = (WornToolEquipmentResult)value;

                

            // A null wrapper emits no ToolItems node.
            if (obj == null)
                return;

            ZalreRen.Models.EquipModels.EquipModelFormatter.ToolItemsTypeInfo.Write(writer.Node("ToolItems"), obj.ToolItems);
        }

        public static object CloneWornToolEquipmentResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With no source, autoNew gives a new wrapper whose ToolItems is null; otherwise
                // the result is null.
                if (autoNew)
                    return new WornToolEquipmentResult();
                else
                    return null;
            }

            var obj = (WornToolEquipmentResult)source;
            var targetObj = target != null ? (WornToolEquipmentResult)target : new WornToolEquipmentResult();





            // The formatter's Clone is called with a null target, so any ToolItems already in a
            // reused targetObj is replaced rather than updated, and autoNew is forwarded.
            targetObj.ToolItems = (ZalreRen.Models.EquipModels.ToolItems)ZalreRen.Models.EquipModels.EquipModelFormatter.ToolItemsTypeInfo.Clone(obj.ToolItems, null, autoNew);

            return targetObj;
        }

        public static bool ObjectEqualsWornToolEquipmentResult(object obj1, object obj2)
        {
            WornToolEquipmentResult val1 = (WornToolEquipmentResult)obj1;
            WornToolEquipmentResult val2 = (WornToolEquipmentResult)obj2;

            if (val1 == null && val2 == null)
                return true;
            if (val1 == null || val2 == null)
                return false;

            

            // When both wrappers are non-null, the result is exactly the formatter's verdict on
            // the two ToolItems sets.
            if (!ZalreRen.Models.EquipModels.EquipModelFormatter.ToolItemsTypeInfo.ObjectEquals(val1.ToolItems, val2.ToolItems)) return false;

            return true;
        }

        public static void ExchangeWornToolEquipmentResult(object obj, Melvitor.IExchange ex)
        {
            WornToolEquipmentResult val = (WornToolEquipmentResult)obj;
            if (val == null)
                return;


            // The set is exchanged whole under the name ToolItems, and the returned object is cast
            // back to ToolItems.
            val.ToolItems = (ZalreRen.Models.EquipModels.ToolItems)ex.Exchange(nameof(ToolItems), val.ToolItems);
        }
    }
}
