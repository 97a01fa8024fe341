/*
 * Holds one player's bounty quest record: quest and city asset keys, a start time, a claim flag
 * and a stored end tick. Static read, write, clone, equality and exchange routines each visit the
 * same five fields under the same node names. EndTime is not stored. Instead it is derived on
 * demand by resolving the Quest key through DataStorage and reading the bounty time limit.
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.CityModel;

namespace ZalreRen.Models.QuestModels
{
    public class PlayerBountyQuest
    {
        [AssetName(typeof(QuestInfo))]
        public string Quest;
        public int StartTime;
        [AssetName(typeof(CityInfo))]
        public string City;
        public bool IsGet;
        public long RealEndTime;//Tick

        /// <summary>
        /// Only a quest whose ExInfo is a BountyQuestExInfo adds its time limit. An unresolved
        /// quest or any other ExInfo yields StartTime itself. Example: StartTime 100 with
        /// TimeLimit.Time 30 gives 130.
        /// </summary>
        public int EndTime => GetQuestObject()?.ExInfo is BountyQuestExInfo bounty ? StartTime + bounty.TimeLimit.Time : StartTime;

        /// <summary>
        /// The lookup runs on every call. The as cast yields null when the stored object is not a
        /// QuestInfo.
        /// </summary>
        public QuestInfo GetQuestObject()
        {
            return Melvitor.DataStorage.GetObject(Quest, typeof(QuestInfo)) as QuestInfo;
        }
        public CityInfo GetCityObject()
        {
            return Melvitor.DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo;
        }

        /// <summary>
        /// Each field comes from the child node of the same name. These names must stay in step
        /// with WritePlayerBountyQuest, or saved data will not read back into the same fields.
        /// </summary>
        public static object ReadPlayerBountyQuest(IDataReader reader)
        {
            var quest = new PlayerBountyQuest();
            quest.Quest = ObjectType.ReadString(reader.Node("Quest"));
            quest.StartTime = ObjectType.ReadInt32(reader.Node("StartTime"));
            quest.City = ObjectType.ReadString(reader.Node("City"));
            quest.IsGet = ObjectType.ReadBoolean(reader.Node("IsGet"));
            quest.RealEndTime = ObjectType.ReadInt64(reader.Node("RealEndTime"));
            return quest;
        }

        public static void WritePlayerBountyQuest(IDataWriter writer, object value)
        {
            var quest = (PlayerBountyQuest)value;
            // A null value writes no nodes at all.
            if (quest == null)
                return;

            ObjectType.WriteString(writer.Node("Quest"), quest.Quest);
            ObjectType.WriteInt32(writer.Node("StartTime"), quest.StartTime);
            ObjectType.WriteString(writer.Node("City"), quest.City);
            ObjectType.WriteBoolean(writer.Node("IsGet"), quest.IsGet);
            ObjectType.WriteInt64(writer.Node("RealEndTime"), quest.RealEndTime);
        }

        public static object ClonePlayerBountyQuest(object source, object target, bool autoNew)
        {
            // With no source, autoNew decides between a fresh default instance and null, and
            // target is ignored.
            if (source == null)
                return autoNew ? new PlayerBountyQuest() : null;

            var src = (PlayerBountyQuest)source;
            // A given target is overwritten field by field in place. Every field is a value type
            // or a string, so no nested copy is needed.
            var dest = (PlayerBountyQuest)target ?? new PlayerBountyQuest();
            dest.Quest = src.Quest;
            dest.StartTime = src.StartTime;
            dest.City = src.City;
            dest.IsGet = src.IsGet;
            dest.RealEndTime = src.RealEndTime;
            return dest;
        }

        public static bool ObjectEqualsPlayerBountyQuest(object obj1, object obj2)
        {
            var left = (PlayerBountyQuest)obj1;
            var right = (PlayerBountyQuest)obj2;
            // Two nulls compare equal, while exactly one null compares unequal.
            if (left == null || right == null)
                return left == null && right == null;

            return left.Quest == right.Quest
                && left.StartTime == right.StartTime
                && left.City == right.City
                && left.IsGet == right.IsGet
                && left.RealEndTime == right.RealEndTime;
        }

        public static void ExchangePlayerBountyQuest(object obj, IExchange ex)
        {
            var quest = (PlayerBountyQuest)obj;
            if (quest == null)
                return;

            // Each field is handed to the exchanger with its name and current value, and the
            // result is cast back. The exchanger must therefore return the field's own type, or
            // the cast throws.
            quest.Quest = (string)ex.Exchange("Quest", quest.Quest);
            quest.StartTime = (int)ex.Exchange("StartTime", quest.StartTime);
            quest.City = (string)ex.Exchange("City", quest.City);
            quest.IsGet = (bool)ex.Exchange("IsGet", quest.IsGet);
            quest.RealEndTime = (long)ex.Exchange("RealEndTime", quest.RealEndTime);
        }
    }
}
