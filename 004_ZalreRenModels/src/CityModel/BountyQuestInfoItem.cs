/*
 * Pairs a player's bounty quest with the key of the city it belongs to, and looks the city up in
 * DataStorage only when asked. The static Read, Write, Clone, ObjectEquals and Exchange functions
 * make up the type's formatter. They handle Quest through the bounty-quest formatter and City as a
 * plain string under the node name City.
 */
using Melvitor;
using ZalreRen.Models.QuestModels;

namespace ZalreRen.Models.CityModel
{
    public class BountyQuestInfoItem
    {
        public PlayerBountyQuest Quest;
        public string City;

        public CityInfo GetCityObject()
        {
            return DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo;
        }

        public static object ReadBountyQuestInfoItem(IDataReader reader)
        {
            BountyQuestInfoItem item = new BountyQuestInfoItem();
            item.Quest = (PlayerBountyQuest)QuestModelFormatter.PlayerBountyQuestTypeInfo.Read(reader.Node("Quest"));
            item.City = ObjectType.ReadString(reader.Node("City"));
            return item;
        }

        public static void WriteBountyQuestInfoItem(IDataWriter writer, object value)
        {
            BountyQuestInfoItem item = (BountyQuestInfoItem)value;
            if (item == null)
            {
                return;
            }

            QuestModelFormatter.PlayerBountyQuestTypeInfo.Write(writer.Node("Quest"), item.Quest);
            ObjectType.WriteString(writer.Node("City"), item.City);
        }

        /// <summary>
        /// With a null source, a new empty item is returned only when autoNew is set. Otherwise the
        /// quest goes through its formatter's Clone with no target, and City is assigned as the
        /// same string.
        /// </summary>
        public static object CloneBountyQuestInfoItem(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new BountyQuestInfoItem() : null;
            }

            BountyQuestInfoItem from = (BountyQuestInfoItem)source;
            BountyQuestInfoItem to = target != null ? (BountyQuestInfoItem)target : new BountyQuestInfoItem();
            to.Quest = (PlayerBountyQuest)QuestModelFormatter.PlayerBountyQuestTypeInfo.Clone(from.Quest, null, autoNew);
            to.City = from.City;
            return to;
        }

        /// <summary>
        /// Both null counts as equal and one null as unequal. The quest is compared first, so City
        /// is checked only when the quests match.
        /// </summary>
        public static bool ObjectEqualsBountyQuestInfoItem(object obj1, object obj2)
        {
            BountyQuestInfoItem left = (BountyQuestInfoItem)obj1;
            BountyQuestInfoItem right = (BountyQuestInfoItem)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            if (!QuestModelFormatter.PlayerBountyQuestTypeInfo.ObjectEquals(left.Quest, right.Quest))
            {
                return false;
            }
            return left.City == right.City;
        }

        /// <summary>
        /// A null object is skipped. Each field is replaced by what the exchange returns for its
        /// name.
        /// </summary>
        public static void ExchangeBountyQuestInfoItem(object obj, IExchange ex)
        {
            BountyQuestInfoItem item = (BountyQuestInfoItem)obj;
            if (item == null)
            {
                return;
            }

            item.Quest = (PlayerBountyQuest)ex.Exchange("Quest", item.Quest);
            item.City = (string)ex.Exchange("City", item.City);
        }
    }
}
