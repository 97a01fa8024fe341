/*
 * Records how many times a player has finished a given quest, keyed by the quest asset name. It
 * has the same static read, write, clone, equality and exchange routines as the other player quest
 * records, each handling Quest and then Count.
 */
using Melvitor;
using Melvitor.Rex;
using System;
using System.Linq;

namespace ZalreRen.Models.QuestModels
{
    public class PlayerFinishQuest
    {
        [AssetName(typeof(QuestInfo))]
        public string Quest;
        public int Count;

        public QuestInfo GetQuestObject()
        {
            return Melvitor.DataStorage.GetObject(Quest, typeof(QuestInfo)) as QuestInfo;
        }

        /// <summary>
        /// Builds a fresh instance from the Quest and Count nodes. Those names must match the ones
        /// WritePlayerFinishQuest uses.
        /// </summary>
        public static object ReadPlayerFinishQuest(IDataReader reader)
        {
            var finish = new PlayerFinishQuest();
            finish.Quest = ObjectType.ReadString(reader.Node("Quest"));
            finish.Count = ObjectType.ReadInt32(reader.Node("Count"));
            return finish;
        }

        public static void WritePlayerFinishQuest(IDataWriter writer, object value)
        {
            var finish = (PlayerFinishQuest)value;
            // Nothing is written for a null record.
            if (finish == null)
                return;

            ObjectType.WriteString(writer.Node("Quest"), finish.Quest);
            ObjectType.WriteInt32(writer.Node("Count"), finish.Count);
        }

        public static object ClonePlayerFinishQuest(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new PlayerFinishQuest() : null;

            var src = (PlayerFinishQuest)source;
            // An existing target is overwritten in place; otherwise a new instance is made.
            var dest = (PlayerFinishQuest)target ?? new PlayerFinishQuest();
            dest.Quest = src.Quest;
            dest.Count = src.Count;
            return dest;
        }

        public static bool ObjectEqualsPlayerFinishQuest(object obj1, object obj2)
        {
            var left = (PlayerFinishQuest)obj1;
            var right = (PlayerFinishQuest)obj2;
            // The records are equal only when both are null or when both fields match.
            if (left == null || right == null)
                return left == null && right == null;

            return left.Quest == right.Quest
                && left.Count == right.Count;
        }

        public static void ExchangePlayerFinishQuest(object obj, IExchange ex)
        {
            var finish = (PlayerFinishQuest)obj;
            if (finish == null)
                return;

            finish.Quest = (string)ex.Exchange("Quest", finish.Quest);
            // The exchanger must return an int, since the result is unboxed straight back into
            // Count.
            finish.Count = (int)ex.Exchange("Count", finish.Count);
        }
    }
}
