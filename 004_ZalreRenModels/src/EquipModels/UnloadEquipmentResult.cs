/*
 * Defines a class with no fields, along with the same static read, write, clone, equality and
 * exchange routines the other models here carry. Every routine only creates, casts or null-checks
 * an instance: reading always yields a new empty object and writing emits no nodes.
 */
namespace ZalreRen.Models.EquipModels
{
    public class UnloadEquipmentResult
    {








        public static object ReadUnloadEquipmentResult(Melvitor.IDataReader reader)
        {
            UnloadEquipmentResult obj = new UnloadEquipmentResult();

            return obj;
        }

        public static void WriteUnloadEquipmentResult(Melvitor.IDataWriter writer, object value)
        {
            UnloadEquipmentResult obj = (UnloadEquipmentResult)value;

                

            // Nothing follows the null check because there is no field to write, but the cast
            // above still rejects a value of another type.
            if (obj == null)
                return;
        }

        public static object CloneUnloadEquipmentResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new UnloadEquipmentResult();
                else
                    return null;
            }

            var obj = (UnloadEquipmentResult)source;
            // With no fields to copy, a non-null source returns the given target unchanged, or a
            // new instance when none is given.
            var targetObj = target != null ? (UnloadEquipmentResult)target : new UnloadEquipmentResult();

            

            return targetObj;
        }

        public static bool ObjectEqualsUnloadEquipmentResult(object obj1, object obj2)
        {
            UnloadEquipmentResult val1 = (UnloadEquipmentResult)obj1;
            UnloadEquipmentResult val2 = (UnloadEquipmentResult)obj2;

            // Any two non-null instances are equal, since no field can differ.
            if (val1 == null && val2 == null)
                return true;
            if (val1 == null || val2 == null)
                return false;

            

            return true;
        }

        public static void ExchangeUnloadEquipmentResult(object obj, Melvitor.IExchange ex)
        {
            UnloadEquipmentResult val = (UnloadEquipmentResult)obj;
            // Only the cast and null check run, so the exchange is never called.
            if (val == null)
                return;


            
        }
    }
}
