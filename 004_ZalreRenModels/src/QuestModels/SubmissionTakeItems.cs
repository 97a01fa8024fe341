/*
 * Holds a quest submission that names a target NPC, an inventory item, an integer quality and a
 * description, with static routines that read, write, clone, compare and exchange them. Every
 * routine walks the fields as TargetNpc, TargetItem, TargetQuality, Desc. The two object fields go
 * through the TargetNpcInfo and PlayerInventoryItem type infos of their formatters, while the int
 * and the string are handled directly.
 */
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.QuestModels
{
    public class SubmissionTakeItems : QuestSubmissionMethod
    {
        public TargetNpcInfo TargetNpc;
        public PlayerInventoryItem TargetItem;
        public int TargetQuality;
        public string Desc;

        /// <summary>
        /// Fills a new instance from child nodes named after the fields, with TargetNpc and
        /// TargetItem read as nested objects by their own type infos.
        /// </summary>
        public static object ReadSubmissionTakeItems(IDataReader reader)
        {
            SubmissionTakeItems item = new SubmissionTakeItems();
            item.TargetNpc = (TargetNpcInfo)CoreModelFormatter.TargetNpcInfoTypeInfo.Read(reader.Node("TargetNpc"));
            item.TargetItem = (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("TargetItem"));
            item.TargetQuality = ObjectType.ReadInt32(reader.Node("TargetQuality"));
            item.Desc = ObjectType.ReadString(reader.Node("Desc"));
            return item;
        }

        public static void WriteSubmissionTakeItems(IDataWriter writer, object value)
        {
            SubmissionTakeItems item = (SubmissionTakeItems)value;
            // A null value writes nothing at all, not even empty nodes.
            if (item == null)
            {
                return;
            }
            CoreModelFormatter.TargetNpcInfoTypeInfo.Write(writer.Node("TargetNpc"), (object)item.TargetNpc);
            InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("TargetItem"), (object)item.TargetItem);
            ObjectType.WriteInt32(writer.Node("TargetQuality"), item.TargetQuality);
            ObjectType.WriteString(writer.Node("Desc"), item.Desc);
        }

        public static object CloneSubmissionTakeItems(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // Without a source, autoNew picks between a blank instance and null, whatever
                // target was passed.
                return autoNew ? new SubmissionTakeItems() : null;
            }
            SubmissionTakeItems from = (SubmissionTakeItems)source;
            // A supplied target is overwritten in place and returned, so the caller keeps the same
            // reference.
            SubmissionTakeItems to = target != null ? (SubmissionTakeItems)target : new SubmissionTakeItems();
            // Nested objects go through their type infos with a null target and the caller's
            // autoNew flag, while TargetQuality and Desc are assigned directly.
            to.TargetNpc = (TargetNpcInfo)CoreModelFormatter.TargetNpcInfoTypeInfo.Clone((object)from.TargetNpc, null, autoNew);
            to.TargetItem = (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone((object)from.TargetItem, null, autoNew);
            to.TargetQuality = from.TargetQuality;
            to.Desc = from.Desc;
            return to;
        }

        public static bool ObjectEqualsSubmissionTakeItems(object obj1, object obj2)
        {
            SubmissionTakeItems left = (SubmissionTakeItems)obj1;
            SubmissionTakeItems right = (SubmissionTakeItems)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Comparison stops at the first differing field, checking the nested objects through
            // their type infos before the quality and the description.
            if (!CoreModelFormatter.TargetNpcInfoTypeInfo.ObjectEquals((object)left.TargetNpc, (object)right.TargetNpc))
            {
                return false;
            }
            if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals((object)left.TargetItem, (object)right.TargetItem))
            {
                return false;
            }
            // Quality is compared as a plain integer: 3 against 3 moves on to the Desc check, and
            // 3 against 4 returns false.
            if (left.TargetQuality != right.TargetQuality)
            {
                return false;
            }
            return left.Desc == right.Desc;
        }

        public static void ExchangeSubmissionTakeItems(object obj, IExchange ex)
        {
            SubmissionTakeItems item = (SubmissionTakeItems)obj;
            if (item == null)
            {
                return;
            }
            // Each field is passed out by name and the returned value is stored back; the int is
            // boxed going out and unboxed coming back.
            item.TargetNpc = (TargetNpcInfo)ex.Exchange("TargetNpc", (object)item.TargetNpc);
            item.TargetItem = (PlayerInventoryItem)ex.Exchange("TargetItem", (object)item.TargetItem);
            item.TargetQuality = (int)ex.Exchange("TargetQuality", (object)item.TargetQuality);
            item.Desc = (string)ex.Exchange("Desc", (object)item.Desc);
        }
    }
}
