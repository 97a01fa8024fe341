/*
 * Models a player's copy of a quest: quest and city asset keys, claim, reward and tracking flags,
 * and a progress list aligned by index with QuestInfo.Items. Most query methods resolve the
 * QuestInfo through DataStorage on each call and pair each condition with the progress entry at
 * the same index. EnsureProgressValid pads and normalizes that list so the index-based reads line
 * up with the definition. GetState folds the flags and GetIsCompleted into one status. The static
 * routines serialize, copy, compare and exchange all seven fields, delegating each progress entry
 * to QuestModelFormatter.PlayerQuestProgressTypeInfo.
 */
using Melvitor;
using Melvitor.Collections;
using Melvitor.Rex;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CityModel;

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// 玩家任务
    /// </summary>
    public class PlayerQuest
    {
        /// <summary>
        /// 任务
        /// </summary>
        [AssetName(typeof(QuestInfo))]
        public string Quest;

        /// <summary>
        /// 开始时间
        /// </summary>
        public int StartTime;

        /// <summary>
        /// 任务条件进度
        /// </summary>
        public List<PlayerQuestProgress> Progress = new List<PlayerQuestProgress>();

        /// <summary>
        /// 任务奖励领取状态
        /// </summary>
        public bool IsGetReward;

        /// <summary>
        /// 是否已经领取
        /// </summary>
        public bool IsGet;

        /// <summary>
        /// 关联城市
        /// </summary>
        [AssetName(typeof(CityInfo))]
        public string City;

        public bool IsTrace;

        /// <summary>
        /// Pads Progress with fresh entries up to Items.Count, replaces null entries, and
        /// normalizes each one against its condition. Entries beyond Items.Count are left
        /// untouched. The method does nothing if the quest or its Items cannot be resolved.
        /// </summary>
        public void EnsureProgressValid()
        {
            QuestInfo qinfo = GetQuestObject();
            if (qinfo == null)
                return;

            if (qinfo.Items == null)
                return;

            if (Progress == null)
                Progress = new List<PlayerQuestProgress>();

            // Padding first guarantees that Progress[i] exists for every index the loop below
            // visits.
            while (Progress.Count < qinfo.Items.Count)
                Progress.Add(new PlayerQuestProgress());

            for (int i = 0; i < qinfo.Items.Count; i++)
            {
                QuestConditionItem item = qinfo.Items[i];
                // A null condition leaves its progress entry unnormalized.
                if (item == null)
                    continue;

                PlayerQuestProgress p = Progress[i];
                if (p == null)
                {
                    p = new PlayerQuestProgress();
                    Progress[i] = p;
                }

                // The Completed flag wins: a completed entry below the maximum is raised to it, so
                // Progress 3 with ValueMax 5 becomes 5.
                if (p.Completed)
                {
                    if (p.Progress < item.ValueMax)
                    {
                        p.Progress = item.ValueMax;
                    }
                }

                // Negative counts are clamped to 0 before the completion test.
                if (p.Progress < 0)
                    p.Progress = 0;

                // Reaching the maximum marks the entry complete without lowering the count, so
                // Progress 7 with ValueMax 5 stays 7. With a ValueMax of 0 or less, the clamp
                // above makes every entry complete.
                if (p.Progress >= item.ValueMax)
                {
                    p.Completed = true;
                }
            }
        }

        /// <summary>
        /// 是否全部条件达成
        /// </summary>
        /// <returns></returns>
        public bool GetIsCompleted()
        {
            QuestInfo qInfo = GetQuestObject();
            if (qInfo == null)
                return false;

            if (qInfo.Items == null)
                return false;

            // Every condition index needs a non-null condition and a Completed progress entry. An
            // empty Items list runs the loop zero times and counts as complete.
            for (int i = 0; i < qInfo.Items.Count; i++)
            {
                // A null condition fails the whole check rather than being skipped, unlike in
                // EnsureProgressValid.
                QuestConditionItem item = qInfo.Items.GetListItemSafe(i);
                if (item == null)
                    return false;

                PlayerQuestProgress progress = Progress.GetListItemSafe(i);
                if (progress == null || !progress.Completed)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// 是否超时
        /// </summary>
        /// <returns></returns>
        public bool GetIsOutOfTime(DateTime utcNow)
        {
            return false;
        }

        /// <summary>
        /// 是否超行动力时间
        /// </summary>
        /// <returns></returns>
        public bool GetIsOutOfGameApTime(int CurrAp)
        {
            // The check becomes true once CurrAp reaches StartTime plus the time limit. Example:
            // StartTime 10 and limit 5 give true at CurrAp 15 and false at 14. Only sect and
            // bounty extra info carry a limit here; any other ExInfo, or an unresolved quest,
            // gives false.
            var obj = GetQuestObject();
            if (obj != null)
            {
                switch (obj.ExInfo)
                {
                    case SectQuestExInfo sect:
                        return StartTime + sect.TimeLimit.Time - CurrAp <= 0;
                    case BountyQuestExInfo bounty:
                        return StartTime + bounty.TimeLimit.Time - CurrAp <= 0;
                }
            }

            return false;
        }


        /// <summary>
        /// 获取进度
        /// </summary>
        /// <param name="index"></param>
        /// <returns>进度值</returns>
        public float GetProgress(int index)
        {
            // Returns a raw count, not a fraction. A completed entry reports ValueMax, and an
            // incomplete one reports its stored Progress (ValueMax 10 and Progress 4 give 4). A
            // ValueMax of 0 or less, or a missing quest, condition or entry, gives 0.
            QuestInfo qInfo = GetQuestObject();
            if (qInfo == null || qInfo.Items == null)
                return 0f;

            QuestConditionItem item = qInfo.Items.GetListItemSafe(index);
            if (item == null)
                return 0f;

            PlayerQuestProgress progress = Progress.GetListItemSafe(index);
            if (progress == null)
                return 0f;

            if (progress.Completed)
            {
                return item.ValueMax;
            }
            else if (item.ValueMax > 0)
            {
                float progressValue = progress.Progress;
                return progressValue;
            }
            else
            {
                return 0f;
            }
        }

        /// <summary>
        /// 获取进度
        /// </summary>
        /// <returns>0.0 - 1.0</returns>
        public float GetTotalProgress()
        {
            // Averages a fraction per condition: 1 when completed, Progress/ValueMax when
            // incomplete with a positive maximum, otherwise 0. Example: one completed condition
            // and one at 3 of 6 give (1 + 0.5) / 2 = 0.75.
            QuestInfo qInfo = GetQuestObject();
            if (qInfo == null || qInfo.Items == null)
                return 0f;

            List<float> itemList = new List<float>();
            for (int i = 0; i < qInfo.Items.Count; i++)
            {
                QuestConditionItem item = qInfo.Items.GetListItemSafe(i);
                if (item == null)
                {
                    itemList.Add(0f);
                    continue;
                }

                PlayerQuestProgress progress = Progress.GetListItemSafe(i);
                if (progress == null)
                {
                    itemList.Add(0f);
                }
                else if (progress.Completed)
                {
                    itemList.Add(1f);
                }
                else if (item.ValueMax > 0)
                {
                    // The float cast avoids integer division, which would truncate 3/6 to 0. After
                    // EnsureProgressValid, any entry at or over ValueMax is Completed, so this
                    // ratio stays below 1.
                    var val = (float)progress.Progress / item.ValueMax;
                    itemList.Add(val);
                }
                else
                {
                    itemList.Add(0f);
                }
            }

            // An empty Items list yields 0 here, because Average throws on an empty sequence.
            if (itemList.Count > 0)
            {
                return itemList.Average();
            }
            else
            {
                return 0f;
            }
        }

        /// <summary>
        /// The checks run in order, so an unclaimed quest is UnGet even if its conditions are met.
        /// A claimed, fully met quest stays Completed until IsGetReward is set, and then becomes
        /// Submitted.
        /// </summary>
        public QuestStateType GetState()
        {
            if (!IsGet)
                return QuestStateType.UnGet;
            else if (!GetIsCompleted())
                return QuestStateType.Ing;
            else if (!IsGetReward)
                return QuestStateType.Completed;
            else
                return QuestStateType.Submitted;
        }

        public QuestInfo GetQuestObject()
        {
            return Melvitor.DataStorage.GetObject(Quest, typeof(QuestInfo)) as QuestInfo;
        }
        
        public CityInfo GetCityObject()
        {
            return Melvitor.DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo;
        }

        public static object ReadPlayerQuest(IDataReader reader)
        {
            var quest = new PlayerQuest();
            quest.Quest = ObjectType.ReadString(reader.Node("Quest"));
            quest.StartTime = ObjectType.ReadInt32(reader.Node("StartTime"));
            // Progress already holds an empty list from the field initializer, so decoded entries
            // are appended in stored array order.
            foreach (IDataReader itemReader in reader.Nodes("Progress"))
            {
                quest.Progress.Add((PlayerQuestProgress)QuestModelFormatter.PlayerQuestProgressTypeInfo.Read(itemReader));
            }
            quest.IsGetReward = ObjectType.ReadBoolean(reader.Node("IsGetReward"));
            quest.IsGet = ObjectType.ReadBoolean(reader.Node("IsGet"));
            quest.City = ObjectType.ReadString(reader.Node("City"));
            quest.IsTrace = ObjectType.ReadBoolean(reader.Node("IsTrace"));
            return quest;
        }

        public static void WritePlayerQuest(IDataWriter writer, object value)
        {
            var quest = (PlayerQuest)value;
            if (quest == null)
                return;

            ObjectType.WriteString(writer.Node("Quest"), quest.Quest);
            ObjectType.WriteInt32(writer.Node("StartTime"), quest.StartTime);
            // A null list is written as an empty Progress array, so the node is present with zero
            // entries either way.
            if (quest.Progress != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("Progress", quest.Progress.Count);
                foreach (PlayerQuestProgress progress in quest.Progress)
                {
                    QuestModelFormatter.PlayerQuestProgressTypeInfo.Write(arrayWriter.Item(), progress);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("Progress", 0).Finish();
            }
            ObjectType.WriteBoolean(writer.Node("IsGetReward"), quest.IsGetReward);
            ObjectType.WriteBoolean(writer.Node("IsGet"), quest.IsGet);
            ObjectType.WriteString(writer.Node("City"), quest.City);
            ObjectType.WriteBoolean(writer.Node("IsTrace"), quest.IsTrace);
        }

        public static object ClonePlayerQuest(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new PlayerQuest() : null;

            var src = (PlayerQuest)source;
            var dest = (PlayerQuest)target ?? new PlayerQuest();
            dest.Quest = src.Quest;
            dest.StartTime = src.StartTime;
            // The target's old entries are dropped. Each source entry is then cloned with a null
            // target and the caller's autoNew.
            dest.Progress.Clear();
            foreach (PlayerQuestProgress progress in src.Progress)
            {
                dest.Progress.Add((PlayerQuestProgress)QuestModelFormatter.PlayerQuestProgressTypeInfo.Clone(progress, null, autoNew));
            }
            dest.IsGetReward = src.IsGetReward;
            dest.IsGet = src.IsGet;
            dest.City = src.City;
            dest.IsTrace = src.IsTrace;
            return dest;
        }

        public static bool ObjectEqualsPlayerQuest(object obj1, object obj2)
        {
            var left = (PlayerQuest)obj1;
            var right = (PlayerQuest)obj2;
            if (left == null || right == null)
                return left == null && right == null;

            if (left.Quest != right.Quest || left.StartTime != right.StartTime)
                return false;

            // The Progress lists must match in length and element by element in order. The
            // remaining flags and City are compared only after that.
            if (left.Progress.Count != right.Progress.Count)
                return false;

            for (int i = 0; i < left.Progress.Count; i++)
            {
                if (!QuestModelFormatter.PlayerQuestProgressTypeInfo.ObjectEquals(left.Progress[i], right.Progress[i]))
                    return false;
            }

            return left.IsGetReward == right.IsGetReward
                && left.IsGet == right.IsGet
                && left.City == right.City
                && left.IsTrace == right.IsTrace;
        }

        public static void ExchangePlayerQuest(object obj, IExchange ex)
        {
            var quest = (PlayerQuest)obj;
            if (quest == null)
                return;

            quest.Quest = (string)ex.Exchange("Quest", quest.Quest);
            quest.StartTime = (int)ex.Exchange("StartTime", quest.StartTime);
            // The exchanger can replace the whole list reference, not just its contents.
            quest.Progress = (List<PlayerQuestProgress>)ex.Exchange("Progress", quest.Progress);
            quest.IsGetReward = (bool)ex.Exchange("IsGetReward", quest.IsGetReward);
            quest.IsGet = (bool)ex.Exchange("IsGet", quest.IsGet);
            quest.City = (string)ex.Exchange("City", quest.City);
            quest.IsTrace = (bool)ex.Exchange("IsTrace", quest.IsTrace);
        }
    }
}
