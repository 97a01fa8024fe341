/*
 * Stores one integer, CurrentAP, and provides static routines that read, write, clone, compare and
 * exchange it for callers that pass untyped objects. Each routine casts its object argument to
 * ActionPointNotify, so an argument of another type throws InvalidCastException.
 */
namespace ZalreRen.Models.CoreModels
{
    public class ActionPointNotify
    {

        public int CurrentAP;






        public static object ReadActionPointNotify(Melvitor.IDataReader reader)
        {
            ActionPointNotify obj = new ActionPointNotify();

            obj.CurrentAP = (int)Melvitor.ObjectType.ReadInt32(reader.Node("CurrentAP"));

            return obj;
        }

        public static void WriteActionPointNotify(Melvitor.IDataWriter writer, object value)
        {
            ActionPointNotify obj = (ActionPointNotify)value;

                

            // A null value returns before anything is written, so no CurrentAP node is emitted for
            // it.
            if (obj == null)
                return;

            Melvitor.ObjectType.WriteInt32(writer.Node("CurrentAP"), obj.CurrentAP);
        }

        public static object CloneActionPointNotify(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // Without a source, autoNew decides between a fresh instance with CurrentAP 0 and
                // a null result.
                if (autoNew)
                    return new ActionPointNotify();
                else
                    return null;
            }

            var obj = (ActionPointNotify)source;
            // A supplied target is overwritten in place and returned, so a caller can reuse an
            // object instead of allocating one.
            var targetObj = target != null ? (ActionPointNotify)target : new ActionPointNotify();




            targetObj.CurrentAP = (int)obj.CurrentAP;

            return targetObj;
        }

        public static bool ObjectEqualsActionPointNotify(object obj1, object obj2)
        {
            ActionPointNotify val1 = (ActionPointNotify)obj1;
            ActionPointNotify val2 = (ActionPointNotify)obj2;

            // Two nulls count as equal, but one null against an instance does not.
            if (val1 == null && val2 == null)
                return true;
            if (val1 == null || val2 == null)
                return false;

            
            if (val1.CurrentAP != val2.CurrentAP) return false;

            return true;
        }

        public static void ExchangeActionPointNotify(object obj, Melvitor.IExchange ex)
        {
            ActionPointNotify val = (ActionPointNotify)obj;
            if (val == null)
                return;


            
            // The value the exchange returns replaces the field, so the IExchange can both read
            // and change CurrentAP.
            val.CurrentAP = (int)ex.Exchange(nameof(CurrentAP), val.CurrentAP);
        }
    }
}
