/*
 * Carries a single quest key with static read, write, clone, equality and exchange routines over
 * that one string, plus GetQuestObject to resolve the key into a QuestInfo through DataStorage.
 */
using Melvitor;

namespace ZalreRen.Models.QuestModels
{
    public class AbortQuest
    {
        public string Quest;

        /// <summary>
        /// The as-cast returns null when the looked-up object is not a QuestInfo.
        /// </summary>
        public QuestInfo GetQuestObject() { return DataStorage.GetObject(Quest, typeof(QuestInfo)) as QuestInfo; }

        public static object ReadAbortQuest(IDataReader reader)
        {
            var __obj = new AbortQuest();
            __obj.Quest=ObjectType.ReadString(reader.Node("Quest"));
            return __obj;
        }

        public static void WriteAbortQuest(IDataWriter writer, object value)
        {
            AbortQuest __obj = (AbortQuest)value;
			if(__obj==null) return;
            ObjectType.WriteString(writer.Node("Quest"), __obj.Quest);
        }

        public static object CloneAbortQuest(object source,object target,bool autoNew)
        {
            if(source==null)
            {
                if(autoNew) return new AbortQuest();
                else return null;
            }

            AbortQuest __obj = (AbortQuest)source;
            var __newTarget = target != null ? (AbortQuest)target : new AbortQuest();
			__newTarget.Quest=__obj.Quest;
            return __newTarget;
        }

        /// <summary>
        /// Two nulls count as equal and one null as unequal; otherwise only the Quest strings are
        /// compared, by value.
        /// </summary>
        public static bool ObjectEqualsAbortQuest(object obj1,object obj2)
        {
            AbortQuest __obj1=(AbortQuest)obj1;
            AbortQuest __obj2=(AbortQuest)obj2;
            if(__obj1 == null && __obj2 == null)
                return true;
            else if(__obj1 == null || __obj2 == null)
                return false;

            if (__obj1.Quest != __obj2.Quest)  return false;
            return true;
        }

        public static void ExchangeAbortQuest(object obj,IExchange ex)
        {
            AbortQuest __obj = (AbortQuest)obj;
            if(__obj==null) return;
			// The value returned by Exchange under the name Quest replaces the field, so an
			// exchange can both read and change it.
			__obj.Quest=(string)ex.Exchange("Quest",__obj.Quest);
        }

    }
}
