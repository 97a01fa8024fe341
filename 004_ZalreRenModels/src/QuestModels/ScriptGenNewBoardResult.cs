/*
 * Declares request and result payload pairs for quest-related steps: moving to a position, talking
 * to an NPC, and generating the community board's bounty quests. The step numbers in the type
 * comments mark the order of each pair. Every type has static Read, Write, Clone, ObjectEquals and
 * Exchange functions keyed by field name. The field-less types reduce these functions to creating
 * an instance, doing nothing, or checking for null. GenCommunityBoardQuestsResult is the only type
 * with collections, so its functions also keep list length and element order consistent.
 */
using Melvitor;
using Melvitor.Rex;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.ViewModels;


namespace ZalreRen.Models.QuestModels
{
    //第1步(QuestFinishCondition.QuestFinishScript)
    public class FinishQuestMove
    {
        /// <summary>
        /// The position for the move step; the code in this type only copies, compares and
        /// serializes it.
        /// </summary>
        public string Pos;

        /// <summary>
        /// Reads the single Pos node into a new move request.
        /// </summary>
        public static object ReadFinishQuestMove(IDataReader reader)
        {
            FinishQuestMove move = new FinishQuestMove();
            move.Pos = ObjectType.ReadString(reader.Node("Pos"));
            return move;
        }

        /// <summary>
        /// A null request writes nothing; otherwise Pos goes under the same node name that Read
        /// uses.
        /// </summary>
        public static void WriteFinishQuestMove(IDataWriter writer, object value)
        {
            FinishQuestMove move = (FinishQuestMove)value;
            if (move == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node("Pos"), move.Pos);
        }

        /// <summary>
        /// The target is reused when given. For a null source, autoNew decides between a default
        /// instance and null.
        /// </summary>
        public static object CloneFinishQuestMove(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new FinishQuestMove() : null;
            }

            FinishQuestMove from = (FinishQuestMove)source;
            FinishQuestMove to = target != null ? (FinishQuestMove)target : new FinishQuestMove();
            to.Pos = from.Pos;
            return to;
        }

        /// <summary>
        /// Non-null requests are equal when their Pos strings match by value.
        /// </summary>
        public static bool ObjectEqualsFinishQuestMove(object obj1, object obj2)
        {
            FinishQuestMove left = (FinishQuestMove)obj1;
            FinishQuestMove right = (FinishQuestMove)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }

            return left.Pos == right.Pos;
        }

        public static void ExchangeFinishQuestMove(object obj, IExchange ex)
        {
            FinishQuestMove move = (FinishQuestMove)obj;
            if (move == null)
            {
                return;
            }

            move.Pos = (string)ex.Exchange("Pos", move.Pos);
        }
    }

    //第2步
    public class FinishQuestMoveResult
    {
        /// <summary>
        /// The type has no fields, so reading only creates an instance and consumes nothing from
        /// the reader.
        /// </summary>
        public static object ReadFinishQuestMoveResult(IDataReader reader)
        {
            return new FinishQuestMoveResult();
        }

        public static void WriteFinishQuestMoveResult(IDataWriter writer, object value)
        {
        }

        /// <summary>
        /// With nothing to copy, cloning only decides which instance to return: the given target,
        /// or a new one.
        /// </summary>
        public static object CloneFinishQuestMoveResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new FinishQuestMoveResult() : null;
            }

            return target != null ? (FinishQuestMoveResult)target : new FinishQuestMoveResult();
        }

        /// <summary>
        /// A null equals only another null. Any two non-null instances are equal, since there are
        /// no fields to compare.
        /// </summary>
        public static bool ObjectEqualsFinishQuestMoveResult(object obj1, object obj2)
        {
            FinishQuestMoveResult left = (FinishQuestMoveResult)obj1;
            FinishQuestMoveResult right = (FinishQuestMoveResult)obj2;
            if (left == null && right == null)
            {
                return true;
            }

            return left != null && right != null;
        }

        public static void ExchangeFinishQuestMoveResult(object obj, IExchange ex)
        {
        }
    }

    //第2步(QuestFinishCondition.QuestFinishScript)
    public class FinishQuestTalkToNpc
    {
        /// <summary>
        /// 任务
        /// </summary>
        public string Quest;

        /// <summary>
        /// 对话的人名
        /// </summary>
        public string Npc;

        /// <summary>
        /// Resolves Quest through DataStorage on each call; the as cast gives null when the stored
        /// object is not a QuestInfo.
        /// </summary>
        public QuestInfo GetQuestObject()
        {
            return DataStorage.GetObject(Quest, typeof(QuestInfo)) as QuestInfo;
        }

        /// <summary>
        /// Resolves Npc the same way; the result is null when the stored object is not a
        /// CharacterInfo.
        /// </summary>
        public CharacterInfo GetNpcObject()
        {
            return DataStorage.GetObject(Npc, typeof(CharacterInfo)) as CharacterInfo;
        }

        /// <summary>
        /// Reads the quest and NPC keys by node name into a new request.
        /// </summary>
        public static object ReadFinishQuestTalkToNpc(IDataReader reader)
        {
            FinishQuestTalkToNpc talk = new FinishQuestTalkToNpc();
            talk.Quest = ObjectType.ReadString(reader.Node("Quest"));
            talk.Npc = ObjectType.ReadString(reader.Node("Npc"));
            return talk;
        }

        /// <summary>
        /// A null request writes nothing; otherwise both keys are written under their field names.
        /// </summary>
        public static void WriteFinishQuestTalkToNpc(IDataWriter writer, object value)
        {
            FinishQuestTalkToNpc talk = (FinishQuestTalkToNpc)value;
            if (talk == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node("Quest"), talk.Quest);
            ObjectType.WriteString(writer.Node("Npc"), talk.Npc);
        }

        /// <summary>
        /// Copies both key strings into the target, or into a new request when no target is given.
        /// </summary>
        public static object CloneFinishQuestTalkToNpc(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new FinishQuestTalkToNpc() : null;
            }

            FinishQuestTalkToNpc from = (FinishQuestTalkToNpc)source;
            FinishQuestTalkToNpc to = target != null ? (FinishQuestTalkToNpc)target : new FinishQuestTalkToNpc();
            to.Quest = from.Quest;
            to.Npc = from.Npc;
            return to;
        }

        /// <summary>
        /// Non-null requests are equal when both Quest and Npc match by value.
        /// </summary>
        public static bool ObjectEqualsFinishQuestTalkToNpc(object obj1, object obj2)
        {
            FinishQuestTalkToNpc left = (FinishQuestTalkToNpc)obj1;
            FinishQuestTalkToNpc right = (FinishQuestTalkToNpc)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }

            return left.Quest == right.Quest &&
                left.Npc == right.Npc;
        }

        /// <summary>
        /// Both keys pass through the exchanger and are cast back to string.
        /// </summary>
        public static void ExchangeFinishQuestTalkToNpc(object obj, IExchange ex)
        {
            FinishQuestTalkToNpc talk = (FinishQuestTalkToNpc)obj;
            if (talk == null)
            {
                return;
            }

            talk.Quest = (string)ex.Exchange("Quest", talk.Quest);
            talk.Npc = (string)ex.Exchange("Npc", talk.Npc);
        }
    }

    //第3步
    public class FinishQuestTalkToNpcResult
    {
        /// <summary>
        /// Like the move result, this result has no fields, so reading just yields a new instance.
        /// </summary>
        public static object ReadFinishQuestTalkToNpcResult(IDataReader reader)
        {
            return new FinishQuestTalkToNpcResult();
        }

        public static void WriteFinishQuestTalkToNpcResult(IDataWriter writer, object value)
        {
        }

        /// <summary>
        /// Nothing is copied; the given target is returned when there is one, otherwise a new
        /// instance.
        /// </summary>
        public static object CloneFinishQuestTalkToNpcResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new FinishQuestTalkToNpcResult() : null;
            }

            return target != null ? (FinishQuestTalkToNpcResult)target : new FinishQuestTalkToNpcResult();
        }

        /// <summary>
        /// Any two non-null results are equal, and a null equals only a null.
        /// </summary>
        public static bool ObjectEqualsFinishQuestTalkToNpcResult(object obj1, object obj2)
        {
            FinishQuestTalkToNpcResult left = (FinishQuestTalkToNpcResult)obj1;
            FinishQuestTalkToNpcResult right = (FinishQuestTalkToNpcResult)obj2;
            if (left == null && right == null)
            {
                return true;
            }

            return left != null && right != null;
        }

        public static void ExchangeFinishQuestTalkToNpcResult(object obj, IExchange ex)
        {
        }
    }


    //第1步
    public class GenCommunityBoardQuests
    {
        /// <summary>
        /// The board request has no parameters, so its reader creates an empty instance and its
        /// writer emits nothing.
        /// </summary>
        public static object ReadGenCommunityBoardQuests(IDataReader reader)
        {
            return new GenCommunityBoardQuests();
        }

        public static void WriteGenCommunityBoardQuests(IDataWriter writer, object value)
        {
        }

        /// <summary>
        /// Returns the target, or a new request; a null source with autoNew false gives null.
        /// </summary>
        public static object CloneGenCommunityBoardQuests(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new GenCommunityBoardQuests() : null;
            }

            return target != null ? (GenCommunityBoardQuests)target : new GenCommunityBoardQuests();
        }

        /// <summary>
        /// Equality reduces to both being null or both being non-null.
        /// </summary>
        public static bool ObjectEqualsGenCommunityBoardQuests(object obj1, object obj2)
        {
            GenCommunityBoardQuests left = (GenCommunityBoardQuests)obj1;
            GenCommunityBoardQuests right = (GenCommunityBoardQuests)obj2;
            if (left == null && right == null)
            {
                return true;
            }

            return left != null && right != null;
        }

        public static void ExchangeGenCommunityBoardQuests(object obj, IExchange ex)
        {
        }
    }

    //第2步
    public class GenCommunityBoardQuestsResult
    {
        //本周已经完成过的任务数量
        public int CommunityBoradWeekFinishCount;
        //通缉令奖励列表
        public List<string> CommunityBoradWeekFinishReward = new List<string>();
        //能够接取的任务数量
        public int CommunityBoradQuestNum;
        //社区通缉令的任务
        public List<PlayerBountyQuest> CommunityBoardQuest = new List<PlayerBountyQuest>();
        //通缉令刷新次数
        public int CommunityBoradQuestRefreshCount;

        /// <summary>
        /// Reads the three counters and both lists by node name. Each array element is appended to
        /// a list created by the field initializers, so an empty node array leaves an empty,
        /// non-null list.
        /// </summary>
        public static object ReadGenCommunityBoardQuestsResult(IDataReader reader)
        {
            GenCommunityBoardQuestsResult result = new GenCommunityBoardQuestsResult();
            result.CommunityBoradWeekFinishCount = ObjectType.ReadInt32(reader.Node("CommunityBoradWeekFinishCount"));
            foreach (IDataReader rewardReader in reader.Nodes("CommunityBoradWeekFinishReward"))
            {
                result.CommunityBoradWeekFinishReward.Add(ObjectType.ReadString(rewardReader));
            }
            result.CommunityBoradQuestNum = ObjectType.ReadInt32(reader.Node("CommunityBoradQuestNum"));
            foreach (IDataReader questReader in reader.Nodes("CommunityBoardQuest"))
            {
                // Each bounty quest goes through its own type info, because the element is a model
                // rather than a primitive.
                result.CommunityBoardQuest.Add((PlayerBountyQuest)QuestModelFormatter.PlayerBountyQuestTypeInfo.Read(questReader));
            }
            result.CommunityBoradQuestRefreshCount = ObjectType.ReadInt32(reader.Node("CommunityBoradQuestRefreshCount"));
            return result;
        }

        /// <summary>
        /// Writes the counters and lists in the same order, and under the same node names, that
        /// Read uses.
        /// </summary>
        public static void WriteGenCommunityBoardQuestsResult(IDataWriter writer, object value)
        {
            GenCommunityBoardQuestsResult result = (GenCommunityBoardQuestsResult)value;
            if (result == null)
            {
                return;
            }

            ObjectType.WriteInt32(writer.Node("CommunityBoradWeekFinishCount"), result.CommunityBoradWeekFinishCount);
            // A null list is written as an empty array rather than skipped. A reader therefore
            // still finds the node and rebuilds an empty list from it.
            if (result.CommunityBoradWeekFinishReward != null)
            {
                // The element count is declared up front, and the loop then fills one Item slot
                // per element before Finish closes the array.
                IDataArrayWriter rewardWriter = writer.Nodes("CommunityBoradWeekFinishReward", result.CommunityBoradWeekFinishReward.Count);
                foreach (string reward in result.CommunityBoradWeekFinishReward)
                {
                    ObjectType.WriteString(rewardWriter.Item(), reward);
                }
                rewardWriter.Finish();
            }
            else
            {
                writer.Nodes("CommunityBoradWeekFinishReward", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node("CommunityBoradQuestNum"), result.CommunityBoradQuestNum);
            if (result.CommunityBoardQuest != null)
            {
                IDataArrayWriter questWriter = writer.Nodes("CommunityBoardQuest", result.CommunityBoardQuest.Count);
                foreach (PlayerBountyQuest quest in result.CommunityBoardQuest)
                {
                    QuestModelFormatter.PlayerBountyQuestTypeInfo.Write(questWriter.Item(), quest);
                }
                questWriter.Finish();
            }
            else
            {
                writer.Nodes("CommunityBoardQuest", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node("CommunityBoradQuestRefreshCount"), result.CommunityBoradQuestRefreshCount);
        }

        /// <summary>
        /// Scalars are copied directly. The target's own lists are cleared and refilled rather than
        /// replaced, so list instances the target already holds are kept. Reward strings are
        /// shared, while each bounty quest is cloned through its type info with no target. Example:
        /// a target holding 5 quests, cloned from a source holding 2, ends with exactly those 2
        /// clones.
        /// </summary>
        public static object CloneGenCommunityBoardQuestsResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new GenCommunityBoardQuestsResult() : null;
            }

            GenCommunityBoardQuestsResult from = (GenCommunityBoardQuestsResult)source;
            GenCommunityBoardQuestsResult to = target != null ? (GenCommunityBoardQuestsResult)target : new GenCommunityBoardQuestsResult();
            to.CommunityBoradWeekFinishCount = from.CommunityBoradWeekFinishCount;
            to.CommunityBoradWeekFinishReward.Clear();
            foreach (string reward in from.CommunityBoradWeekFinishReward)
            {
                to.CommunityBoradWeekFinishReward.Add(reward);
            }
            to.CommunityBoradQuestNum = from.CommunityBoradQuestNum;
            to.CommunityBoardQuest.Clear();
            foreach (PlayerBountyQuest quest in from.CommunityBoardQuest)
            {
                to.CommunityBoardQuest.Add((PlayerBountyQuest)QuestModelFormatter.PlayerBountyQuestTypeInfo.Clone(quest, null, autoNew));
            }
            to.CommunityBoradQuestRefreshCount = from.CommunityBoradQuestRefreshCount;
            return to;
        }

        /// <summary>
        /// Compares field by field in declaration order and stops at the first difference. Each
        /// list must have the same length and match element by element at each index. Example:
        /// rewards ["a","b"] and ["b","a"] make two results unequal.
        /// </summary>
        public static bool ObjectEqualsGenCommunityBoardQuestsResult(object obj1, object obj2)
        {
            GenCommunityBoardQuestsResult left = (GenCommunityBoardQuestsResult)obj1;
            GenCommunityBoardQuestsResult right = (GenCommunityBoardQuestsResult)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }

            if (left.CommunityBoradWeekFinishCount != right.CommunityBoradWeekFinishCount)
            {
                return false;
            }
            // The length check comes first, so the indexed loop below never reads past the end of
            // the right-hand list.
            if (left.CommunityBoradWeekFinishReward.Count != right.CommunityBoradWeekFinishReward.Count)
            {
                return false;
            }
            for (int i = 0; i < left.CommunityBoradWeekFinishReward.Count; i++)
            {
                if (left.CommunityBoradWeekFinishReward[i] != right.CommunityBoradWeekFinishReward[i])
                {
                    return false;
                }
            }
            if (left.CommunityBoradQuestNum != right.CommunityBoradQuestNum)
            {
                return false;
            }
            if (left.CommunityBoardQuest.Count != right.CommunityBoardQuest.Count)
            {
                return false;
            }
            // Bounty quests are compared through their type info rather than by reference.
            for (int i = 0; i < left.CommunityBoardQuest.Count; i++)
            {
                if (!QuestModelFormatter.PlayerBountyQuestTypeInfo.ObjectEquals(left.CommunityBoardQuest[i], right.CommunityBoardQuest[i]))
                {
                    return false;
                }
            }

            return left.CommunityBoradQuestRefreshCount == right.CommunityBoradQuestRefreshCount;
        }

        /// <summary>
        /// Unlike Clone, the exchange can replace whole list references with whatever the exchanger
        /// returns, so outside holders of the old lists stop seeing updates.
        /// </summary>
        public static void ExchangeGenCommunityBoardQuestsResult(object obj, IExchange ex)
        {
            GenCommunityBoardQuestsResult result = (GenCommunityBoardQuestsResult)obj;
            if (result == null)
            {
                return;
            }

            result.CommunityBoradWeekFinishCount = (int)ex.Exchange("CommunityBoradWeekFinishCount", result.CommunityBoradWeekFinishCount);
            result.CommunityBoradWeekFinishReward = (List<string>)ex.Exchange("CommunityBoradWeekFinishReward", result.CommunityBoradWeekFinishReward);
            result.CommunityBoradQuestNum = (int)ex.Exchange("CommunityBoradQuestNum", result.CommunityBoradQuestNum);
            result.CommunityBoardQuest = (List<PlayerBountyQuest>)ex.Exchange("CommunityBoardQuest", result.CommunityBoardQuest);
            result.CommunityBoradQuestRefreshCount = (int)ex.Exchange("CommunityBoradQuestRefreshCount", result.CommunityBoradQuestRefreshCount);
        }
    }
}
