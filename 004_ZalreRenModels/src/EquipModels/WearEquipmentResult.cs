/*
 * Defines a fieldless class whose static read, write, clone, equality and exchange routines only
 * create, cast or null-check an instance. Reading returns a new empty object, and writing never
 * emits a node.
 */
namespace ZalreRen.Models.EquipModels
{
    public class WearEquipmentResult
    {








        public static object ReadWearEquipmentResult(Melvitor.IDataReader reader)
        {
            WearEquipmentResult obj = new WearEquipmentResult();

            return obj;
        }

        public static void WriteWearEquipmentResult(Melvitor.IDataWriter writer, object value)
        {
            WearEquipmentResult obj = (WearEquipmentResult)value;

                

            // There is no field to write after the null check, but the cast above still throws for
            // an object of another type.
            if (obj == null)
                return;
        }

        public static object CloneWearEquipmentResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new WearEquipmentResult();
                else
                    return null;
            }

            var obj = (WearEquipmentResult)source;
            // Nothing is copied, so a non-null source gives back the passed target as it is, or a
            // new instance when the target is null.
            var targetObj = target != null ? (WearEquipmentResult)target : new WearEquipmentResult();

            

            return targetObj;
        }

        public static bool ObjectEqualsWearEquipmentResult(object obj1, object obj2)
        {
            WearEquipmentResult val1 = (WearEquipmentResult)obj1;
            WearEquipmentResult val2 = (WearEquipmentResult)obj2;

            if (val1 == null && val2 == null)
                return true;
            // Past the null checks, any two instances compare equal because there are no fields to
            // differ.
            if (val1 == null || val2 == null)
                return false;

            

            return true;
        }

        public static void ExchangeWearEquipmentResult(object obj, Melvitor.IExchange ex)
        {
            WearEquipmentResult val = (WearEquipmentResult)obj;
            // The exchange is never consulted; only the cast and the null check run.
            if (val == null)
                return;


            
        }
    }
}
