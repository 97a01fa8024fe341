/*
 * Wraps one ToolItems set and delegates every operation on it to
 * EquipModelFormatter.ToolItemsTypeInfo. Reading, writing, cloning, comparing and exchanging
 * therefore follow whatever that formatter does for ToolItems. Reading always builds a new wrapper
 * and fills it from the node named ToolItems.
 */
namespace ZalreRen.Models.EquipModels
{
    public class UnloadToolEquipmentResult
    {

        /// <summary>
        /// May be null; the routines below hand it to the formatter without checking it first.
        /// </summary>
        public ZalreRen.Models.EquipModels.ToolItems ToolItems;





        public static object ReadUnloadToolEquipmentResult(Melvitor.IDataReader reader)
        {
            UnloadToolEquipmentResult obj = new UnloadToolEquipmentResult();

            obj.ToolItems = (ZalreRen.Models.EquipModels.ToolItems)ZalreRen.Models.EquipModels.EquipModelFormatter.ToolItemsTypeInfo.Read(reader.Node("ToolItems"));

            return obj;
        }

        public static void WriteUnloadToolEquipmentResult(Melvitor.IDataWriter writer, object value)
        {
            UnloadToolEquipmentResult obj = (UnloadToolEquipmentResult)value;

                

            // A null wrapper writes nothing, not even an empty ToolItems node.
            if (obj == null)
                return;

            ZalreRen.Models.EquipModels.EquipModelFormatter.ToolItemsTypeInfo.Write(writer.Node("ToolItems"), obj.ToolItems);
        }

        public static object CloneUnloadToolEquipmentResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new UnloadToolEquipmentResult();
                else
                    return null;
            }

            var obj = (UnloadToolEquipmentResult)source;
            var targetObj = target != null ? (UnloadToolEquipmentResult)target : new UnloadToolEquipmentResult();





            // The nested set is cloned with a null target, so a reused targetObj receives whatever
            // ToolItems object the formatter returns instead of having its old one updated.
            // autoNew is passed through unchanged.
            targetObj.ToolItems = (ZalreRen.Models.EquipModels.ToolItems)ZalreRen.Models.EquipModels.EquipModelFormatter.ToolItemsTypeInfo.Clone(obj.ToolItems, null, autoNew);

            return targetObj;
        }

        public static bool ObjectEqualsUnloadToolEquipmentResult(object obj1, object obj2)
        {
            UnloadToolEquipmentResult val1 = (UnloadToolEquipmentResult)obj1;
            UnloadToolEquipmentResult val2 = (UnloadToolEquipmentResult)obj2;

            if (val1 == null && val2 == null)
                return true;
            if (val1 == null || val2 == null)
                return false;

            

            // Once both wrappers are non-null, equality depends only on the formatter's comparison
            // of the two ToolItems sets.
            if (!ZalreRen.Models.EquipModels.EquipModelFormatter.ToolItemsTypeInfo.ObjectEquals(val1.ToolItems, val2.ToolItems)) return false;

            return true;
        }

        public static void ExchangeUnloadToolEquipmentResult(object obj, Melvitor.IExchange ex)
        {
            UnloadToolEquipmentResult val = (UnloadToolEquipmentResult)obj;
            if (val == null)
                return;


            // The whole set is exchanged as one object under the name ToolItems and cast back, not
            // slot by slot.
            val.ToolItems = (ZalreRen.Models.EquipModels.ToolItems)ex.Exchange(nameof(ToolItems), val.ToolItems);
        }
    }
}
