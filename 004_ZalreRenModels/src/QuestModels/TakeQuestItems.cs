/*
 * Holds a quest key and an ordered list of item operator entries, with static routines that read,
 * write, clone, compare and exchange them. The quest key is a string resolved on demand through
 * DataStorage, and each list entry is handled by the core formatter's ItemOperatorAgr type info.
 * Write emits the list as an array node with its count declared first, and Read walks that node,
 * appending entries one by one.
 */
using System.Collections.Generic;
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.QuestModels
{
    public class TakeQuestItems
    {
        public string Quest;
        /// <summary>
        /// Starts as an empty list so Read and Clone can append without creating it first.
        /// </summary>
        public List<ItemOperatorAgr> Items = new List<ItemOperatorAgr>();
        public QuestInfo GetQuestObject()
        {
            // Looks up Quest as a QuestInfo; the as cast gives null when the stored object has
            // another type.
            return DataStorage.GetObject(Quest, typeof(QuestInfo)) as QuestInfo;
        }

        public static object ReadTakeQuestItems(IDataReader reader)
        {
            TakeQuestItems item = new TakeQuestItems();
            item.Quest = ObjectType.ReadString(reader.Node("Quest"));
            // Entries are appended in the order the reader yields them, onto the list the field
            // initializer created.
            foreach (IDataReader node in reader.Nodes("Items"))
            {
                item.Items.Add((ItemOperatorAgr)CoreModelFormatter.ItemOperatorAgrTypeInfo.Read(node));
            }
            return item;
        }

        public static void WriteTakeQuestItems(IDataWriter writer, object value)
        {
            TakeQuestItems item = (TakeQuestItems)value;
            if (item == null)
            {
                return;
            }
            ObjectType.WriteString(writer.Node("Quest"), item.Quest);
            // When Items is null an array node with zero entries is still written, so the Items
            // node is present either way.
            if (item.Items != null)
            {
                // The count is declared up front, then one Item slot is taken per entry and Finish
                // closes the array; two entries mean Nodes with count 2, two Item calls, then
                // Finish.
                IDataArrayWriter arrayWriter = writer.Nodes("Items", item.Items.Count);
                foreach (ItemOperatorAgr entry in item.Items)
                {
                    CoreModelFormatter.ItemOperatorAgrTypeInfo.Write(arrayWriter.Item(), (object)entry);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("Items", 0).Finish();
            }
        }

        public static object CloneTakeQuestItems(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new TakeQuestItems() : null;
            }
            TakeQuestItems from = (TakeQuestItems)source;
            TakeQuestItems to = target != null ? (TakeQuestItems)target : new TakeQuestItems();
            to.Quest = from.Quest;
            // The target's list is emptied and refilled with clones of each source entry, so a
            // reused target ends up with exactly the source's entries.
            to.Items.Clear();
            foreach (ItemOperatorAgr entry in from.Items)
            {
                to.Items.Add((ItemOperatorAgr)CoreModelFormatter.ItemOperatorAgrTypeInfo.Clone((object)entry, null, autoNew));
            }
            return to;
        }

        public static bool ObjectEqualsTakeQuestItems(object obj1, object obj2)
        {
            TakeQuestItems left = (TakeQuestItems)obj1;
            TakeQuestItems right = (TakeQuestItems)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            if (left.Quest != right.Quest)
            {
                return false;
            }
            // Lists must have the same length and pairwise equal entries at every index, so the
            // same entries in a different order compare unequal.
            if (left.Items.Count != right.Items.Count)
            {
                return false;
            }
            for (int index = 0; index < left.Items.Count; index++)
            {
                if (!CoreModelFormatter.ItemOperatorAgrTypeInfo.ObjectEquals((object)left.Items[index], (object)right.Items[index]))
                {
                    return false;
                }
            }
            return true;
        }

        public static void ExchangeTakeQuestItems(object obj, IExchange ex)
        {
            TakeQuestItems item = (TakeQuestItems)obj;
            if (item == null)
            {
                return;
            }
            item.Quest = (string)ex.Exchange("Quest", (object)item.Quest);
            // The whole list is exchanged as one object, not entry by entry.
            item.Items = (List<ItemOperatorAgr>)ex.Exchange("Items", (object)item.Items);
        }
    }

}
