/*
 * Shows one sect quest, keyed by the string given to SetData: title, description, one progress
 * toggle per condition entry, rewards, time limit and difficulty, plus a single button whose
 * action depends on the player's record for that quest. The quest definition comes from
 * DataStorage. The player's record comes from the task data and is null when there is none, and
 * most display branches and the button action switch on that null. Condition toggles are borrowed
 * from a shared object pool and returned at the start of each refresh, so repeated refreshes reuse
 * rows rather than pile them up.
 */
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.QuestModels;

public class SectQuestInfoView : ViewBehaviour<string>
{
    public Text TitleTxt;
    public Text DescTxt;
    public Text LvTxt;
    public Text TimeTxt;
    public Transform QuestConditionList;
    public GameObject QuestConditionToggle;
    public RewardListView QuestRewardList;
    public Button PlayButton;

    /// <summary>
    /// Toggles currently borrowed from the pool and shown in QuestConditionList;
    /// ClearQuestTypeItemList empties this list before each rebuild.
    /// </summary>
    private List<Toggle> QuestConditionToggles= new List<Toggle>();

    /// <summary>
    /// Each access re-reads the definition from DataStorage; a null result hides the whole view in
    /// UpdateDisplay.
    /// </summary>
    QuestInfo Info
    {
        get { return DataStorage.GetObject<QuestInfo>(DisplayedData); }
    }

    /// <summary>
    /// Player's record for this quest. When it is null, the view shows the full time limit and zero
    /// progress, and a click requests the quest.
    /// </summary>
    PlayerQuest QuestData
    {
        get { return taskData.GetQuestData(DisplayedData); }
    }

    TaskData taskData
    {
        get { return Get<DataManager>().Task; }
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        // A missing definition hides the view and skips every other update, so the hidden object
        // keeps its previous texts.
        if (Info == null)
        {
            gameObject.SetActive(false);
            return;
        }
        else
        {
            gameObject.SetActive(true);
        }

        // Old subscriptions are disposed before the click handler is added again below, so
        // refreshing does not stack several handlers on the button.
        Listeners?.Dispose();

        TitleTxt.text = StringHelper.GetRyanTextLine(Info.Title);
        DescTxt.text = StringHelper.GetRyanTextLine(Info.Desc);

        // 更新任务条件
        UpdateQuestCondition();

        // 奖励
        var rewardInfo = new RewardInfo();
        // Rewards are merged from four sources: the two reward records, then one new
        // PlayerInventoryItem per entry of RewardItems and of RewardPreview1, copying only Item
        // and Count.
        rewardInfo.Add(Info.Reward);
        rewardInfo.Add(Info.RewardPreview);
        for (int i = 0; i < Info.RewardItems.Count; i++)
        {
            rewardInfo.AddInventoryItem(new RewardInfoItem { InventoryItem = new PlayerInventoryItem {Item = Info.RewardItems[i].Item , Count = Info.RewardItems[i].Count }});
        }
        for (int i = 0; i < Info.RewardPreview1.Count; i++)
        {
            rewardInfo.AddInventoryItem(new RewardInfoItem { InventoryItem = new PlayerInventoryItem { Item = Info.RewardPreview1[i].Item, Count = Info.RewardPreview1[i].Count } });
        }
        QuestRewardList.SetData(rewardInfo);

        //时限
        var exInfo = Info.ExInfo as SectQuestExInfo;
        int StartTime = 0;
        // Without a player record the full limit is shown, listing every positive unit in order;
        // for example Month 1, Day 15 and Hour 0 give 1月15日.
        if (QuestData == null && exInfo != null)
        {
            string timeLimit = "";
            if (exInfo.TimeLimit.Year > 0)
            {
                timeLimit += exInfo.TimeLimit.Year + "年";
            }
            if (exInfo.TimeLimit.Month > 0)
            {
                timeLimit += exInfo.TimeLimit.Month + "月";
            }
            if (exInfo.TimeLimit.Day > 0)
            {
                timeLimit += exInfo.TimeLimit.Day + "日";
            }
            if (exInfo.TimeLimit.Hour > 0)
            {
                timeLimit += exInfo.TimeLimit.Hour + "小时";
            }
            TimeTxt.text = "任务时间 : " + timeLimit;
        }
        else if (QuestData != null && exInfo != null)
        {
            string timeLimit = "";
            int CurActionPoint = Get<DataManager>().dataCache.Data.CurrentAP;
            // StartTime holds start + limit - current action points; for example start 100, limit
            // 50 and current 120 leave 30. Zero or less shows the expired text. When the
            // definition has no SectQuestExInfo, neither branch runs, TimeTxt keeps its previous
            // text and StartTime stays 0.
            StartTime = QuestData.StartTime + exInfo.TimeLimit.Time - CurActionPoint;
            if (StartTime > 0)
            {
                // The else-if chain shows only the first of year, month, day and hour whose helper
                // value is positive; if none is positive, only the label prefix appears.
                if (ActionPointHelper.GetYear(StartTime) > 0)
                {
                    timeLimit += ActionPointHelper.GetYear(StartTime) + "年";
                }
                else if (ActionPointHelper.GetMonth(StartTime) > 0)
                {
                    timeLimit += ActionPointHelper.GetMonth(StartTime) + "月";
                }
                else if(ActionPointHelper.GetDate(StartTime) > 0)
                {
                    timeLimit += ActionPointHelper.GetDate(StartTime) + "日";
                }
                else if (ActionPointHelper.GetHour(StartTime) > 0)
                {
                    timeLimit += ActionPointHelper.GetHour(StartTime) + "小时";
                }
                TimeTxt.text = "任务时间 : " + timeLimit;
            }
            else
            {
                TimeTxt.text = "任务已超出期限"; 
            }
            
        }

        //等级
        if (exInfo != null)
        {
            int MyLv = Get<DataManager>().dataCache.Data.Charater.Lv;
            // Difficulty is looked up from the quest level and the character's level. If the
            // lookup returns null, ?. yields null and only the label prefix is shown.
            LvTxt.text = "任务难度 : " + GameConfigInfo.Default.CommonGameDifficulty.GetInfo(exInfo.Lv, MyLv)?.Desc;
        }
        else
        {
            LvTxt.text = "";
        }
        // 按钮
        PlayButton.interactable = (QuestData == null || QuestData.GetIsCompleted() || StartTime <= 0);
        Listeners += PlayButton.AsRexListener().Subscribe(_ => OnClickPlayButton());
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Builds one pooled toggle per entry of Info.Items. Each toggle is ticked when the player's
    /// progress at that index has reached the entry's ValueMax, and its label is assembled from all
    /// of the entry's conditions.
    /// </summary>
    void UpdateQuestCondition()
    {
        ClearQuestTypeItemList();
        for (int i = 0; i < Info.Items.Count; i++)
        {
            var condition = Info.Items[i];

            var item = ObjectPool.GetInstance().GetObj("QuestConditionToggle", QuestConditionToggle);
            item.transform.SetParent(QuestConditionList, false);
            var itemToggle = item.GetComponent<Toggle>();
            QuestConditionToggles.Add(itemToggle);
            // Progress is read by the entry index i, so every condition inside one entry shares
            // the same counter; with no player record the toggle is off.
            itemToggle.isOn = (QuestData != null && QuestData.GetProgress(i) >= condition.ValueMax);


            string strDesc = "";
            foreach (var con in condition.Conditions)
            {
                // Descriptions of several conditions within one entry are joined with commas.
                if(strDesc.Length > 0)
                {
                    strDesc += ",";
                }
                // Each case appends the condition's Desc, then replaces placeholders with names
                // from the referenced objects. Replace acts on the whole accumulated string, so it
                // also fills matching placeholders left by earlier conditions in the same entry.
                // Counted cases add progress as p/max: 3 of 10 gives 3/10, and no record gives
                // 0/10.
                switch (con)
                {
                    case ConditionMoveTo moveTo:
                        {
                            strDesc += moveTo.Desc;
                            break;
                        }
                    case ConditionTalkToNpc talkToNpc:
                        {
                            strDesc += talkToNpc.Desc;
                            // Talk conditions show no count, only the map and NPC names.
                            strDesc = strDesc.Replace("{TargetMap}", talkToNpc.TargetNpc.GetTargetMapObject().Name);
                            strDesc = strDesc.Replace("{TargetNpc}", talkToNpc.TargetNpc.GetNpcObject().BaseInfo.Name);
                            break;
                        }
                    case ConditionUseItem useItem:
                        {
                            strDesc += useItem.Desc + ": " + (QuestData == null ? 0 : QuestData.GetProgress(i)) + "/" + condition.ValueMax;
                            strDesc = strDesc.Replace("{TargetItem}", useItem.GetTargetItemObject().Name);
                            break;
                        }
                    case ConditionUnlockTalent unlockTalent:
                        {
                            strDesc += unlockTalent.Desc + ": " + (QuestData == null ? 0 : QuestData.GetProgress(i)) + "/" + condition.ValueMax;
                            strDesc = strDesc.Replace("{TargetTalent}", unlockTalent.GetTargetTalentObject().Name);
                            break;
                        }
                    case ConditionCollect Collect:
                        {
                            strDesc += Collect.Desc + ": " + (QuestData == null ? 0 : QuestData.GetProgress(i)) + "/" + condition.ValueMax;
                            strDesc = strDesc.Replace("{TargetMap}", Collect.GetTargetMapObject().Name);
                            strDesc = strDesc.Replace("{TargetCollect}", Collect.GetTargetCollectObject().Name);
                            break;
                        }
                    case ConditionHuting Huting:
                        {
                            strDesc += Huting.Desc;
                            strDesc = strDesc.Replace("{TargetMap}", Huting.GetTargetMapObject().Name);
                            // The monster name comes from the first target if it resolves,
                            // otherwise from the second; if neither resolves, {TargetMonster}
                            // stays in the text.
                            if (Huting.GetTargetMonsterObject() != null)
                            {
                                strDesc = strDesc.Replace("{TargetMonster}", Huting.GetTargetMonsterObject().Name);
                            }
                            else if(Huting.GetTargetMonster2Object() != null)
                            {
                                strDesc = strDesc.Replace("{TargetMonster}", Huting.GetTargetMonster2Object().Name);
                            }
                            // Here the count is appended after the placeholders are filled, unlike
                            // the item-based cases.
                            strDesc += ": " + (QuestData == null ? 0 : QuestData.GetProgress(i)) + "/" + condition.ValueMax;
                            break;
                        }
                    case ConditionKillMonster KillMonster:
                        {
                            strDesc += KillMonster.Desc;
                            strDesc += " " + (QuestData == null ? 0 : QuestData.GetProgress(i)) + "/" + condition.ValueMax;
                            break;
                        }
                    case ConditionMonsterReward MonsterReward:
                        {
                            strDesc += MonsterReward.Desc;
                            strDesc += " " + (QuestData == null ? 0 : QuestData.GetProgress(i)) + "/" + condition.ValueMax;
                            break;
                        }
                    case ConditionCombo Combo:
                        {
                            strDesc += Combo.Desc;
                            strDesc += " " + (QuestData == null ? 0 : QuestData.GetProgress(i)) + "/" + condition.ValueMax;
                            break;
                        }
                    case ConditionBugItem BugItem:
                        {
                            strDesc += BugItem.Desc + ": " + (QuestData == null ? 0 : QuestData.GetProgress(i)) + "/" + condition.ValueMax;
                            strDesc = strDesc.Replace("{TargetItem}", BugItem.GetTargetItemObject().Name);
                            break;
                        }
                    case ConditionSoldItem SoldItem:
                        {
                            strDesc += SoldItem.Desc + ": " + (QuestData == null ? 0 : QuestData.GetProgress(i)) + "/" + condition.ValueMax;
                            strDesc = strDesc.Replace("{TargetItem}", SoldItem.GetTargetItemObject().Name);
                            break;
                        }
                    case ConditionGetItem GetItem:
                        {
                            strDesc += GetItem.Desc + ": " + (QuestData == null ? 0 : QuestData.GetProgress(i)) + "/" + condition.ValueMax;
                            strDesc = strDesc.Replace("{TargetItem}", GetItem.GetTargetItemObject().Name);
                            break;
                        }
                    case ConditionGetItemType GetItemType:
                        {
                            strDesc += GetItemType.Desc + ": " + (QuestData == null ? 0 : QuestData.GetProgress(i)) + "/" + condition.ValueMax;
                            // Item-type conditions name no single item, so the placeholder is
                            // removed instead of filled.
                            strDesc = strDesc.Replace("{TargetItem}", "");
                            break;
                        }
                    case ConditionKeyValue KeyValue:
                        {
                            // This case and the next insert no separator between Desc and the
                            // count, so Desc must carry its own.
                            strDesc += KeyValue.Desc + (QuestData == null ? 0 : QuestData.GetProgress(i)) + "/" + condition.ValueMax;
                            break;
                        }
                    case ConditionCharacterLv CharacterLv:
                        {
                            strDesc += CharacterLv.Desc + (QuestData == null ? 0 : QuestData.GetProgress(i)) + "/" + condition.ValueMax;
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
                
            }

            Text text = itemToggle . GetComponentInChildren<Text>();
            text.text = strDesc;

            // Descriptions store line breaks as a backslash followed by n; these become real
            // newlines only after the whole label is built.
            text.text = text.text.Replace("\\n", "\n");
        }    
    }

    /// <summary>
    /// Walks backwards because each pass removes the current toggle from the list. Each toggle goes
    /// back to the pool under the same key GetObj used. If it is still under QuestConditionList, it
    /// is moved under this view so the list shows only the new rows.
    /// </summary>
    void ClearQuestTypeItemList()
    {
        for (int i = QuestConditionToggles.Count - 1; i >= 0; i--)
        {
            var item = QuestConditionToggles[i];
            ObjectPool.GetInstance().RecycleObj(item.gameObject, "QuestConditionToggle");
            QuestConditionToggles.Remove(item);
            if (item.transform.IsChildOf(QuestConditionList))
            {
                item.transform.SetParent(transform, false);
            }
        }
    }


    /// <summary>
    /// Sends one of three requests based on the player's record, each followed by a server state
    /// log. No record takes the quest, an unfinished quest is aborted, and a finished quest with
    /// its reward uncollected claims the reward. A finished, rewarded quest does nothing, and so
    /// does a missing sender.
    /// </summary>
    void OnClickPlayButton()
    {
        var sender = Get<QuestModelSender>();
        if (sender == null)
        {
            return;
        }

        if (QuestData == null)
        {
            // 领取任务
            sender.SendGetQuest(new GetQuest { Quest = DisplayedData });
            SendMsgHelper.SendServerStateLog(ServerStateLogType.TASK_GET_SECT_TASK, DisplayedData);
        }
        else if (!QuestData.GetIsCompleted())
        {
            // 放弃任务
            sender.SendAbortQuest(new AbortQuest { Quest = DisplayedData });
            SendMsgHelper.SendServerStateLog(ServerStateLogType.TASK_ABORT_SECT_TASK, DisplayedData);
        }
        else if (!QuestData.IsGetReward)
        {
            // 领取奖励
            Get<DataManager>().SendGetQuestReward(DisplayedData);
            SendMsgHelper.SendServerStateLog(ServerStateLogType.TASK_GET_SECT_TASK_REWARD, DisplayedData);
        }
    }
}
