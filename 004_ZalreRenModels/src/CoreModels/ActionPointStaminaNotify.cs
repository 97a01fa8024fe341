/*
 * Carries two integer counters, Stamina and TodayStamina, with static read, write, clone, equality
 * and exchange routines that take untyped objects and cast them to this class. Every routine
 * handles Stamina first and TodayStamina second, each under a node or exchange name equal to its
 * field name. Clone copies both counters into a supplied or new target, and equality compares them
 * one at a time.
 */
namespace ZalreRen.Models.CoreModels
{
    public class ActionPointStaminaNotify
    {

        public int Stamina;
        public int TodayStamina;





        public static object ReadActionPointStaminaNotify(Melvitor.IDataReader reader)
        {
            ActionPointStaminaNotify obj = new ActionPointStaminaNotify();

            obj.Stamina = (int)Melvitor.ObjectType.ReadInt32(reader.Node("Stamina"));
            obj.TodayStamina = (int)Melvitor.ObjectType.ReadInt32(reader.Node("TodayStamina"));

            return obj;
        }

        public static void WriteActionPointStaminaNotify(Melvitor.IDataWriter writer, object value)
        {
            ActionPointStaminaNotify obj = (ActionPointStaminaNotify)value;

                

            // A null value writes neither node.
            if (obj == null)
                return;

            Melvitor.ObjectType.WriteInt32(writer.Node("Stamina"), obj.Stamina);
            Melvitor.ObjectType.WriteInt32(writer.Node("TodayStamina"), obj.TodayStamina);
        }

        public static object CloneActionPointStaminaNotify(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With no source, autoNew yields a fresh instance with both counters at 0;
                // otherwise the result is null.
                if (autoNew)
                    return new ActionPointStaminaNotify();
                else
                    return null;
            }

            var obj = (ActionPointStaminaNotify)source;
            // When a target is passed in, its previous counters are overwritten rather than
            // merged.
            var targetObj = target != null ? (ActionPointStaminaNotify)target : new ActionPointStaminaNotify();







            targetObj.Stamina = (int)obj.Stamina;
            targetObj.TodayStamina = (int)obj.TodayStamina;

            return targetObj;
        }

        public static bool ObjectEqualsActionPointStaminaNotify(object obj1, object obj2)
        {
            ActionPointStaminaNotify val1 = (ActionPointStaminaNotify)obj1;
            ActionPointStaminaNotify val2 = (ActionPointStaminaNotify)obj2;

            if (val1 == null && val2 == null)
                return true;
            if (val1 == null || val2 == null)
                return false;

            
            
            // Comparison stops at the first differing counter: for example, Stamina 5 and
            // TodayStamina 2 against 5 and 3 passes the first check and fails the second.
            if (val1.Stamina != val2.Stamina) return false;
            if (val1.TodayStamina != val2.TodayStamina) return false;

            return true;
        }

        public static void ExchangeActionPointStaminaNotify(object obj, Melvitor.IExchange ex)
        {
            ActionPointStaminaNotify val = (ActionPointStaminaNotify)obj;
            if (val == null)
                return;


            
            // Each counter goes through the exchange under its own field name and takes back
            // whatever value the exchange returns.
            val.Stamina = (int)ex.Exchange(nameof(Stamina), val.Stamina);
            val.TodayStamina = (int)ex.Exchange(nameof(TodayStamina), val.TodayStamina);
        }
    }
}
