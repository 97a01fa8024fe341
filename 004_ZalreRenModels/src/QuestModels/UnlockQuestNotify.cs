/*
 * Holds a list of quest keys and one separate quest key, with static routines that read, write,
 * clone, compare and exchange them. Read and Write both handle the Quests array first and the
 * single Quest second, and the array is written with its count declared before its items. Only the
 * single Quest key has a lookup helper, which resolves it through DataStorage as a QuestInfo.
 */
using System.Collections.Generic;
using System.Linq;
using Melvitor;

namespace ZalreRen.Models.QuestModels
{
    public class UnlockQuestNotify
    {
        public List<string> Quests = new List<string>();
        public string Quest;
        /// <summary>
        /// The as cast yields null when the stored object is not a QuestInfo; the keys in Quests
        /// are not resolved here.
        /// </summary>
        public QuestInfo GetQuestObject() => DataStorage.GetObject(this.Quest, typeof(QuestInfo)) as QuestInfo;

        public static object ReadUnlockQuestNotify(IDataReader reader)
        {
            UnlockQuestNotify item = new UnlockQuestNotify();
            // Strings are appended in reader order onto the list the field initializer created.
            foreach (IDataReader node in reader.Nodes("Quests"))
            {
                item.Quests.Add(ObjectType.ReadString(node));
            }
            item.Quest = ObjectType.ReadString(reader.Node("Quest"));
            return item;
        }

        public static void WriteUnlockQuestNotify(IDataWriter writer, object value)
        {
            UnlockQuestNotify item = (UnlockQuestNotify)value;
            if (item == null)
            {
                return;
            }
            // A null list is written as an empty array, so the Quests node is always present.
            if (item.Quests != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("Quests", item.Quests.Count);
                foreach (string quest in item.Quests)
                {
                    ObjectType.WriteString(arrayWriter.Item(), quest);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("Quests", 0).Finish();
            }
            ObjectType.WriteString(writer.Node("Quest"), item.Quest);
        }

        public static object CloneUnlockQuestNotify(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new UnlockQuestNotify() : null;
            }
            UnlockQuestNotify from = (UnlockQuestNotify)source;
            UnlockQuestNotify to = target != null ? (UnlockQuestNotify)target : new UnlockQuestNotify();
            // The target's list is cleared and refilled; copying the string references is enough
            // because strings are immutable.
            to.Quests.Clear();
            foreach (string quest in from.Quests)
            {
                to.Quests.Add(quest);
            }
            to.Quest = from.Quest;
            return to;
        }

        public static bool ObjectEqualsUnlockQuestNotify(object obj1, object obj2)
        {
            UnlockQuestNotify left = (UnlockQuestNotify)obj1;
            UnlockQuestNotify right = (UnlockQuestNotify)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Lists must match in length and, by value, at each position; for example, [a, b]
            // against [b, a] fails at index 0.
            if (left.Quests.Count != right.Quests.Count)
            {
                return false;
            }
            for (int index = 0; index < left.Quests.Count; index++)
            {
                if (left.Quests[index] != right.Quests[index])
                {
                    return false;
                }
            }
            return left.Quest == right.Quest;
        }

        public static void ExchangeUnlockQuestNotify(object obj, IExchange ex)
        {
            UnlockQuestNotify item = (UnlockQuestNotify)obj;
            if (item == null)
            {
                return;
            }
            // The list is exchanged as a single object, and the reference that comes back replaces
            // it.
            item.Quests = (List<string>)ex.Exchange("Quests", (object)item.Quests);
            item.Quest = (string)ex.Exchange("Quest", (object)item.Quest);
        }
    }
}
