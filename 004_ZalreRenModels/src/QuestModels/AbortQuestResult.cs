/*
 * Defines a result type with no fields, so its static routines only deal with type and null: Read
 * returns a new empty instance, Write writes nothing, Clone returns the target or a new instance,
 * and any two non-null instances compare equal.
 */
using Melvitor;

namespace ZalreRen.Models.QuestModels
{
    public class AbortQuestResult
    {

        public static object ReadAbortQuestResult(IDataReader reader)
        {
            var __obj = new AbortQuestResult();
            return __obj;
        }

        public static void WriteAbortQuestResult(IDataWriter writer, object value)
        {
            AbortQuestResult __obj = (AbortQuestResult)value;
			if(__obj==null) return;
        }

        /// <summary>
        /// Nothing is copied because there are no fields; a null source with autoNew false is the
        /// only case that returns null.
        /// </summary>
        public static object CloneAbortQuestResult(object source,object target,bool autoNew)
        {
            if(source==null)
            {
                if(autoNew) return new AbortQuestResult();
                else return null;
            }

            AbortQuestResult __obj = (AbortQuestResult)source;
            var __newTarget = target != null ? (AbortQuestResult)target : new AbortQuestResult();
            return __newTarget;
        }

        public static bool ObjectEqualsAbortQuestResult(object obj1,object obj2)
        {
            AbortQuestResult __obj1=(AbortQuestResult)obj1;
            AbortQuestResult __obj2=(AbortQuestResult)obj2;
            if(__obj1 == null && __obj2 == null)
                return true;
            else if(__obj1 == null || __obj2 == null)
                return false;

            return true;
        }

        public static void ExchangeAbortQuestResult(object obj,IExchange ex)
        {
            AbortQuestResult __obj = (AbortQuestResult)obj;
            if(__obj==null) return;
        }

    }
}
