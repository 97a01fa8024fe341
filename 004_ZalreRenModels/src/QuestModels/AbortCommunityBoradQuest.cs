/*
 * Holds one quest key with static read, write, clone, equality and exchange routines that take and
 * return plain object, so they can be called through a shared type-info table. Each routine
 * handles only the single Quest string, and GetQuestObject turns that key into a QuestInfo through
 * DataStorage.
 */
using Melvitor;

namespace ZalreRen.Models.QuestModels
{
    public class AbortCommunityBoradQuest
    {
        public string Quest;

        /// <summary>
        /// Resolves the stored key at call time; the as-cast yields null when the returned object
        /// is not a QuestInfo, so callers must check for null.
        /// </summary>
        public QuestInfo GetQuestObject() { return DataStorage.GetObject(Quest, typeof(QuestInfo)) as QuestInfo; }

        public static object ReadAbortCommunityBoradQuest(IDataReader reader)
        {
            var __obj = new AbortCommunityBoradQuest();
            __obj.Quest=ObjectType.ReadString(reader.Node("Quest"));
            return __obj;
        }

        public static void WriteAbortCommunityBoradQuest(IDataWriter writer, object value)
        {
            AbortCommunityBoradQuest __obj = (AbortCommunityBoradQuest)value;
			if(__obj==null) return;
            ObjectType.WriteString(writer.Node("Quest"), __obj.Quest);
        }

        /// <summary>
        /// With a null source, autoNew decides between a fresh empty instance and null; otherwise
        /// the given target is filled in place, or a new one is made when target is null.
        /// </summary>
        public static object CloneAbortCommunityBoradQuest(object source,object target,bool autoNew)
        {
            if(source==null)
            {
                if(autoNew) return new AbortCommunityBoradQuest();
                else return null;
            }

            AbortCommunityBoradQuest __obj = (AbortCommunityBoradQuest)source;
            var __newTarget = target != null ? (AbortCommunityBoradQuest)target : new AbortCommunityBoradQuest();
			__newTarget.Quest=__obj.Quest;
            return __newTarget;
        }

        public static bool ObjectEqualsAbortCommunityBoradQuest(object obj1,object obj2)
        {
            AbortCommunityBoradQuest __obj1=(AbortCommunityBoradQuest)obj1;
            AbortCommunityBoradQuest __obj2=(AbortCommunityBoradQuest)obj2;
            if(__obj1 == null && __obj2 == null)
                return true;
            else if(__obj1 == null || __obj2 == null)
                return false;

            if (__obj1.Quest != __obj2.Quest)  return false;
            return true;
        }

        public static void ExchangeAbortCommunityBoradQuest(object obj,IExchange ex)
        {
            AbortCommunityBoradQuest __obj = (AbortCommunityBoradQuest)obj;
            if(__obj==null) return;
			__obj.Quest=(string)ex.Exchange("Quest",__obj.Quest);
        }

    }
}
