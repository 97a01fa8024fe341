/*
 * Shows one player quest: its title and descriptions, one pooled toggle per condition group with
 * coloured progress text, a merged reward list, a trace toggle and a play button. UpdateDisplay
 * hides the panel when there is no quest object. Otherwise it disposes the subscriptions kept in
 * Listeners from the previous refresh, fills every widget, and subscribes again.
 * UpdateQuestCondition recycles the toggles made last time before building new ones from
 * DisplayedData. Trace state is held by DataManager, and the toggle only mirrors it and requests
 * changes. OnClickPlayButton either abandons an unfinished quest or claims the reward of a
 * finished one, and logs the action to the server state log.
 */
using Melvitor.Rex;
using Melvitor.UnityRex;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.QuestModels;

public class QuestInfoPanel : ViewBehaviour<PlayerQuest>
{
    /// <summary>
    /// Holds the condition toggles taken from the pool on the last refresh, so that
    /// ClearQuestTypeItemList can hand them back before new ones are built.
    /// </summary>
    private List<Toggle> QuestConditionToggles = new List<Toggle>();

    public Text TitleTxt;
    public Text DescTxt;
    public Text DescTxt1;
    public Transform QuestConditionList;
    public GameObject QuestConditionToggle;

    public RewardListView QuestRewardList;
    public Toggle TraceToggle;
    public Button PlayButton;

    /// <summary>
    /// These are rich-text wrappers used by AddTextColor. color2 marks a group whose progress is
    /// still below its maximum, and color1 marks one that has reached it.
    /// </summary>
    string color1 = "<color=#b5a996>{0}</color>";
    string color2 = "<color=#5f5225>{0}</color>";
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        // Both a null DisplayedData and a quest with no quest object end up in the hidden branch.
        QuestInfo questInfo = DisplayedData?.GetQuestObject();
        if (questInfo == null)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);
        // The old subscriptions are dropped before the toggle and button handlers below are added
        // again.
        Listeners?.Dispose();
        
        TitleTxt.text = StringHelper.GetRyanTextLine(questInfo.Title);
        DescTxt.text = StringHelper.GetRyanTextLine(questInfo.Desc);
        // DescTxt1 is shown only for a non-empty OtherDesc. An empty string hides it, but its text
        // is still written below.
        DescTxt1.gameObject.SetActive(questInfo.OtherDesc != null && questInfo.OtherDesc.Length > 0);
        if (questInfo.OtherDesc != null)
        {
            DescTxt1.text = StringHelper.GetRyanTextLine(questInfo.OtherDesc);
        }
        UpdateQuestCondition();

        // All rewards go into one RewardInfo. Reward and RewardPreview are added first, then each
        // RewardItems entry, then each RewardPreview1 entry, each wrapped as a PlayerInventoryItem
        // with its Item and Count.
        RewardInfo rewardInfo = new RewardInfo();
        rewardInfo.Add(questInfo.Reward);
        rewardInfo.Add(questInfo.RewardPreview);
        for (int i = 0; i < questInfo.RewardItems.Count; i++)
        {
            rewardInfo.AddInventoryItem(new RewardInfoItem() { 
                InventoryItem = new PlayerInventoryItem()
                {
                    Item = questInfo.RewardItems[i].Item,
                    Count = questInfo.RewardItems[i].Count
                }
            });
        }
        for (int i = 0; i < questInfo.RewardPreview1.Count; i++)
        {
            rewardInfo.AddInventoryItem(new RewardInfoItem() { 
                InventoryItem = new PlayerInventoryItem()
                {
                    Item = questInfo.RewardPreview1[i].Item,
                    Count = questInfo.RewardPreview1[i].Count
                }
            });
        }
        QuestRewardList.SetData(rewardInfo);

        // The toggle is set before the subscription below exists, so this assignment does not
        // reach that handler.
        TraceToggle.isOn = Get<DataManager>().IsQuestTrace(DisplayedData);
        Listeners += TraceToggle.AsRexListener().Subscribe((isOn) =>
        {
            var dataManager = Get<DataManager>();
            if (isOn)
            {
                // When DataManager refuses to trace the quest, the toggle is turned back off so it
                // matches DataManager's state.
                if (!dataManager.SetQuestTrace(DisplayedData))
                {
                    TraceToggle.isOn = false;
                    return;
                }
            }
            else
            {
                // Removal is requested only for a quest that DataManager reports as traced.
                if (dataManager.IsQuestTrace(DisplayedData))
                {
                    dataManager.RemoveQuestTrace(DisplayedData);
                }
            }
        });
        
        // The play button is hidden on every refresh, yet its click handler is still subscribed.
        PlayButton.gameObject.SetActive(false);
        Listeners += PlayButton.AsRexListener().Subscribe((_) =>
        {
            OnClickPlayButton();
        });
    }

    /// <summary>
    /// Hides the panel and empties the reward list. The condition toggles stay in place until the
    /// next UpdateQuestCondition recycles them.
    /// </summary>
    public override void ClearDisplay()
    {
        base.ClearDisplay();
        gameObject.SetActive(false);
        QuestRewardList.ClearDisplay();
    }

    /// <summary>
    /// Builds one toggle per entry in the quest's Items. Index i links the entry to its progress
    /// through GetProgress(i). The label joins the text of every condition in the entry, separated
    /// by commas.
    /// </summary>
    private void UpdateQuestCondition()
    {
        ClearQuestTypeItemList();

        QuestInfo data = DisplayedData.GetQuestObject();

        // The quest object is not null-checked here. UpdateDisplay calls this only after
        // confirming that the quest object exists.
        for(int i=0;i<data.Items.Count;i++)
        {
            QuestConditionItem con = data.Items[i];
            // Toggles come from the pool under the key "QuestConditionToggle". Passing false to
            // SetParent keeps their local layout values.
            var o = ObjectPool.GetInstance().GetObj("QuestConditionToggle", QuestConditionToggle);
            o.transform.SetParent(QuestConditionList, false);
            Toggle itemQuestType = o.GetComponent<Toggle>();
            QuestConditionToggles.Add(itemQuestType);
            
            // The toggle shows whether the group is done. For example, progress 3 with ValueMax 5
            // leaves it off, while progress 5 or more turns it on.
            itemQuestType.isOn = DisplayedData.GetProgress(i) >= con.ValueMax;
            string des = "";
            for (int j = 0; j < con.Conditions.Count; j++)
            {
                QuestCondition condition = con.Conditions[j];
                // A comma goes before every condition after the first one that produced text. A
                // condition of a type not handled below adds nothing except that comma.
                if (des.Length > 0)
                {
                    des += ",";
                }
                if(condition is ConditionMoveTo)
                {
                    des += (condition as ConditionMoveTo).Desc;
                    // AddTextColor wraps the whole string accumulated so far. With two conditions,
                    // the first part therefore ends up inside two colour tags.
                    des = AddTextColor(des, (int)DisplayedData.GetProgress(i), con.ValueMax);
                }
                else if (condition is ConditionTalkToNpc)
                {
                    des += (condition as ConditionTalkToNpc).Desc;
                    // The placeholders are replaced with names looked up through the NPC target,
                    // its map object's Name and its NPC object's BaseInfo.Name.
                    des = des.Replace("{TargetMap}", (condition as ConditionTalkToNpc).TargetNpc.GetTargetMapObject().Name);
                    des = des.Replace("{TargetNpc}", (condition as ConditionTalkToNpc).TargetNpc.GetNpcObject().BaseInfo.Name);
                    des = AddTextColor(des, (int)DisplayedData.GetProgress(i), con.ValueMax);
                }
                else if (condition is ConditionUseItem)
                {
                    // Progress is appended as ": p/max". For example, Desc "Use {TargetItem}" with
                    // progress 2 and ValueMax 5 becomes "Use X: 2/5" once the item name X is
                    // filled in, wrapped in color2.
                    des += (condition as ConditionUseItem).Desc + ": " + DisplayedData.GetProgress(i) + "/" + con.ValueMax;
                    des = des.Replace("{TargetItem}", (condition as ConditionUseItem).GetTargetItemObject().Name);
                    des = AddTextColor(des, (int)DisplayedData.GetProgress(i), con.ValueMax);
                }
                else if (condition is ConditionUnlockTalent)
                {
                    des += (condition as ConditionUnlockTalent).Desc + ": " + DisplayedData.GetProgress(i) + "/" + con.ValueMax;
                    des = des.Replace("{TargetTalent}", (condition as ConditionUnlockTalent).GetTargetTalentObject().Name);
                    des = AddTextColor(des, (int)DisplayedData.GetProgress(i), con.ValueMax);
                }
                else if (condition is ConditionCollect)
                {
                    des += (condition as ConditionCollect).Desc;
                    des = des.Replace("{TargetMap}", (condition as ConditionCollect).GetTargetMapObject().Name);
                    des = des.Replace("{TargetCollect}", (condition as ConditionCollect).GetTargetCollectObject().Name);
                    // Here progress follows a space rather than ": ". For example, progress 4 of
                    // 10 appends " 4/10".
                    des = des + " " + DisplayedData.GetProgress(i) + "/" + con.ValueMax;
                    des = AddTextColor(des, (int)DisplayedData.GetProgress(i), con.ValueMax);
                }
                else if (condition is ConditionHuting)
                {
                    des += (condition as ConditionHuting).Desc;
                    des = des.Replace("{TargetMap}", (condition as ConditionHuting).GetTargetMapObject().Name);
                    // The first monster target is used when present, otherwise the second. If
                    // neither exists, "{TargetMonster}" stays in the text.
                    if ((condition as ConditionHuting).GetTargetMonsterObject() != null)
                    {
                        des = des.Replace("{TargetMonster}", (condition as ConditionHuting).GetTargetMonsterObject().Name);
                    }
                    else if ((condition as ConditionHuting).GetTargetMonster2Object() != null)
                    {
                        des = des.Replace("{TargetMonster}", (condition as ConditionHuting).GetTargetMonster2Object().Name);
                    }
                    des = des + " " + DisplayedData.GetProgress(i) + "/" + con.ValueMax;
                    des = AddTextColor(des, (int)DisplayedData.GetProgress(i), con.ValueMax);
                }
                else if (condition is ConditionKillMonster)
                {
                    des += (condition as ConditionKillMonster).Desc;
                    des = des + " " + DisplayedData.GetProgress(i) + "/" + con.ValueMax;
                    des = AddTextColor(des, (int)DisplayedData.GetProgress(i), con.ValueMax);
                }
                else if (condition is ConditionMonsterReward)
                {
                    des += (condition as ConditionMonsterReward).Desc;
                    des = des + " " + DisplayedData.GetProgress(i) + "/" + con.ValueMax;
                    des = AddTextColor(des, (int)DisplayedData.GetProgress(i), con.ValueMax);
                }
                else if (condition is ConditionCombo)
                {
                    des += (condition as ConditionCombo).Desc;
                    des = des + " " + DisplayedData.GetProgress(i) + "/" + con.ValueMax;
                    des = AddTextColor(des, (int)DisplayedData.GetProgress(i), con.ValueMax);
                }
                else if (condition is ConditionBugItem)
                {
                    des += (condition as ConditionBugItem).Desc;
                    des = des.Replace("{TargetItem}", (condition as ConditionBugItem).GetTargetItemObject().Name);
                    des = des + " " + DisplayedData.GetProgress(i) + "/" + con.ValueMax;
                    des = AddTextColor(des, (int)DisplayedData.GetProgress(i), con.ValueMax);
                }
                else if (condition is ConditionSoldItem)
                {
                    des += (condition as ConditionSoldItem).Desc;
                    des = des.Replace("{TargetItem}", (condition as ConditionSoldItem).GetTargetItemObject().Name);
                    des = des + " " + DisplayedData.GetProgress(i) + "/" + con.ValueMax;
                    des = AddTextColor(des, (int)DisplayedData.GetProgress(i), con.ValueMax);
                }
                else if (condition is ConditionGetItem)
                {
                    des += (condition as ConditionGetItem).Desc;
                    des = des.Replace("{TargetItem}", (condition as ConditionGetItem).GetTargetItemObject().Name);
                    des = des + " " + DisplayedData.GetProgress(i) + "/" + con.ValueMax;
                    des = AddTextColor(des, (int)DisplayedData.GetProgress(i), con.ValueMax);
                }
                else if (condition is ConditionGetItemType)
                {
                    // This type has no single target item, so its placeholder is removed instead
                    // of filled.
                    des += (condition as ConditionGetItemType).Desc + ": " + DisplayedData.GetProgress(i) + "/" + con.ValueMax;
                    des = des.Replace("{TargetItem}", "");
                    des = AddTextColor(des, (int)DisplayedData.GetProgress(i), con.ValueMax);
                }
                else if (condition is ConditionKeyValue)
                {
                    // No separator is inserted, so progress follows Desc directly. For example,
                    // Desc "Level " with progress 7 of 10 gives "Level 7/10".
                    des += (condition as ConditionKeyValue).Desc + DisplayedData.GetProgress(i) + "/" + con.ValueMax;
                    des = AddTextColor(des, (int)DisplayedData.GetProgress(i), con.ValueMax);
                }
                else if (condition is ConditionCharacterLv)
                {
                    des += (condition as ConditionCharacterLv).Desc + DisplayedData.GetProgress(i) + "/" + con.ValueMax;
                    des = AddTextColor(des, (int)DisplayedData.GetProgress(i), con.ValueMax);
                }
                else if (condition is ConditionHaveItem)
                {
                    des += (condition as ConditionHaveItem).Desc;
                    des = des.Replace("{TargetItem}", (condition as ConditionHaveItem).GetTargetItemObject().Name);
                    des = des + " " + DisplayedData.GetProgress(i) + "/" + con.ValueMax;
                    des = AddTextColor(des, (int)DisplayedData.GetProgress(i), con.ValueMax);
                }
                else if (condition is ConditionQuestComplete)
                {
                    des += (condition as ConditionQuestComplete).Desc;
                    des = des + " " + DisplayedData.GetProgress(i) + "/" + con.ValueMax;
                    des = AddTextColor(des, (int)DisplayedData.GetProgress(i), con.ValueMax);
                }
                else if (condition is ConditionCityLv)
                {
                    des += (condition as ConditionCityLv).Desc;
                    des = des + " " + DisplayedData.GetProgress(i) + "/" + con.ValueMax;
                    des = AddTextColor(des, (int)DisplayedData.GetProgress(i), con.ValueMax);
                }
            }
            Text txt = itemQuestType.GetComponentInChildren<Text>();
            txt.text = des;
            // Turns literal backslash-n sequences in the assembled text into real line breaks.
            txt.text = txt.text.Replace("\\n","\n");
        }
    }

    /// <summary>
    /// min is the progress and max the target. For example, 3 and 5 return color2, while 5 and 5 or
    /// 6 and 5 return color1.
    /// </summary>
    private string AddTextColor(string str, int min, int max)
    {
        if (min < max)
        {
            return string.Format(color2, str);
        }
        return string.Format(color1, str);
    }

    /// <summary>
    /// Walks backwards so the removals do not shift entries that have not been visited yet. Toggles
    /// still under QuestConditionList are moved under this panel, so the list holds only the
    /// toggles built next.
    /// </summary>
    private void ClearQuestTypeItemList()
    {
        //遍历删除
        for (int i = QuestConditionToggles.Count - 1; i >= 0; i --)
        {
            Toggle toggle = QuestConditionToggles[i];
            ObjectPool.GetInstance().RecycleObj(toggle.gameObject, "QuestConditionToggle");
            QuestConditionToggles.Remove(toggle);

            if (toggle.transform.IsChildOf(QuestConditionList))
            {
                toggle.transform.SetParent(transform, false);
            }
        }
    }

    /// <summary>
    /// Does nothing if no QuestModelSender is available.
    /// </summary>
    private void OnClickPlayButton()
    {
        QuestModelSender sender = Get<QuestModelSender>();
        if (sender == null)
        {
            return;
        }

        // An unfinished quest is abandoned. A finished quest has its reward claimed only if it has
        // not been claimed already, and a finished, claimed quest gets no action.
        if (!DisplayedData.GetIsCompleted())
        {
            sender.SendAbortQuest(new AbortQuest { Quest = DisplayedData.Quest });
            SendMsgHelper.SendServerStateLog(ServerStateLogType.放弃任务, DisplayedData.Quest, 0, 0, 0, 0,0,0);
        }
        else
        {
            if (!DisplayedData.IsGetReward)
            {
                Get<DataManager>().SendGetQuestReward(DisplayedData.Quest);
                SendMsgHelper.SendServerStateLog(ServerStateLogType.交任务, DisplayedData.Quest, 0, 0, 0, 0, 0,0);
            }
        }
    }
    
}
