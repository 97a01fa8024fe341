/*
 * Shows the details of one quest, keyed by the string in DisplayedData: its title, portrait,
 * objective rows, rewards and a trace toggle. UpdateDisplay loads the static QuestInfo and the
 * player's PlayerQuest. With no QuestInfo the panel hides. With no PlayerQuest it hands over to
 * SetUnActive, which lists unlock conditions and shows the UnActiveRewardListCg group in place of
 * the trace toggle. Objective rows are pooled toggle objects, and both UpdateQuestCondition and
 * SetUnActive empty them through ClearQuestTypeItemList before adding new ones, so
 * QuestConditionToggles holds the rows currently shown. AddTextColor picks one of two rich-text
 * wrappers depending on whether progress has reached its target.
 */
using System.Collections.Generic;
using Melvitor.UnityRex;
using Melvitor;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.ClientHelper;

public class QuestIIInfoPanel : ViewBehaviour<string>
{
    /// <summary>
    /// Condition row toggles taken from the object pool for the current quest.
    /// ClearQuestTypeItemList returns every entry to the pool and empties this list.
    /// </summary>
    List<Toggle> QuestConditionToggles = new List<Toggle>();

    public Text TitleTxt;
    public Text DescTxt;
    public Transform QuestConditionList;
    public GameObject QuestConditionToggle;

    public RewardListViewEx QuestRewardList;
    public Toggle TraceToggle;

    public RoleShapeIconView RoleShape;

    public CanvasGroup UnActiveRewardListCg;

    /// <summary>
    /// Rich-text wrapper that AddTextColor uses when progress is at or above the target.
    /// </summary>
    string color1 = "<color=#b5a996>{0}</color>";
    /// <summary>
    /// Rich-text wrapper that AddTextColor uses while progress is still below the target.
    /// </summary>
    string color2 = "<color=#5f5225>{0}</color>";

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        // DisplayedData is the quest key. The static quest definition is fetched from DataStorage
        // and decides whether the panel is shown at all.
        QuestInfo qInfo = DataStorage.GetObject<QuestInfo>(DisplayedData);

        if (qInfo == null)
        {
            gameObject.SetActive(false);
            return;
        }

        var data = Get<DataManager>();
        // Player progress for the same key. It may be null even when QuestInfo exists; that case
        // is handled only after the title and portrait are set.
        PlayerQuest quest = data.Task.GetQuestData(DisplayedData);

        gameObject.SetActive(true);

        // Releases the subscriptions from the previous display before this method adds a new trace
        // toggle subscription at its end.
        Listeners?.Dispose();


        TitleTxt.text = StringHelper.GetRyanTextLine(qInfo.Title);


        // The portrait comes from the quest menu entry. If its shape character equals the player's
        // own character, the half portrait uses the player's cached RoleShape; otherwise the shape
        // is read from that character's dynamic attributes. With no menu entry or no character
        // object, the portrait is cleared.
        var qMenuInfo = data.Task.GetQuestMenuInfo(DisplayedData);

        if (qMenuInfo != null && qMenuInfo.GetQuestShapeCharacterObject() != null)
        {
            bool isMySelf = qMenuInfo.QuestShapeCharacter.Equals(data.dataCache.Data.Charater.Info);
            RoleShape.SetMode(ShapeIconViewType.Half, isMySelf);

            if (isMySelf)
            {
                RoleShape.SetData(data.dataCache.Data.Charater.RoleShape);
            }
            else
            {
                RoleShape.SetData(data.GetDynamicAttr(qMenuInfo.GetQuestShapeCharacterObject()).GetRoleShapeObject());
            }
        }
        else
        {
            RoleShape.ClearDisplay();
        }

        // A quest the player does not have yet still shows its title and portrait. SetUnActive
        // then replaces the description, conditions and rewards with the locked view, and the
        // trace subscription below is skipped.
        if (quest == null)
        {
            SetUnActive();
            return;
        }

        // Hides and disables the overlay group that SetUnActive shows, so the reward list below
        // can be used.
        UnActiveRewardListCg.alpha = 0;
        UnActiveRewardListCg.interactable = false;
        UnActiveRewardListCg.blocksRaycasts = false;

        DescTxt.text = StringHelper.GetRyanTextLine(qInfo.OtherDesc);

        UpdateQuestCondition();

        // The reward list merges four sources in this order: Reward and RewardPreview are added
        // directly, then each entry of RewardItems and of RewardPreview1 is wrapped as an
        // inventory item with its item and count.
        var rewardInfo = new RewardInfo();

        rewardInfo.Add(qInfo.Reward);
        rewardInfo.Add(qInfo.RewardPreview);

        for (int i = 0; i < qInfo.RewardItems.Count; i++)
        {
            rewardInfo.AddInventoryItem(new RewardInfoItem()
            {
                InventoryItem = new PlayerInventoryItem()
                {
                    Item = qInfo.RewardItems[i].Item,
                    Count = qInfo.RewardItems[i].Count
                }
            });
        }

        for (int i = 0; i < qInfo.RewardPreview1.Count; i++)
        {
            rewardInfo.AddInventoryItem(new RewardInfoItem()
            {
                InventoryItem = new PlayerInventoryItem()
                {
                    Item = qInfo.RewardPreview1[i].Item,
                    Count = qInfo.RewardPreview1[i].Count
                }
            });
        }

        QuestRewardList.SetData(rewardInfo);

        // The trace toggle is offered only while the reward has not been claimed. Its starting
        // state is assigned before this call adds its subscription below.
        if (!quest.IsGetReward)
        {
            TraceToggle.gameObject.SetActive(true);

            TraceToggle.isOn = data.IsQuestTrace(quest);
        }
        else
        {
            TraceToggle.gameObject.SetActive(false);
        }

        // Turning the toggle on asks DataManager to trace the quest, and sets the toggle back off
        // when SetQuestTrace returns false. Turning it off removes the trace only if the quest is
        // traced. So if resetting isOn raises this handler again with false, RemoveQuestTrace is
        // not called for an untraced quest.
        Listeners += TraceToggle.AsRexListener().Subscribe(isOn => {
            if (isOn)
            {
                if (!data.SetQuestTrace(quest))
                {
                    TraceToggle.isOn = false;
                }
            }
            else
            {
                if (data.IsQuestTrace(quest))
                {
                    data.RemoveQuestTrace(quest);
                }
            }
        });
    }

    /// <summary>
    /// Hides the panel and clears the reward list. Condition rows stay where they are until the
    /// next UpdateQuestCondition or SetUnActive call clears them.
    /// </summary>
    public override void ClearDisplay()
    {
        base.ClearDisplay();

        gameObject.SetActive(false);

        QuestRewardList.ClearDisplay();
    }
    #region 内部方法

    /// <summary>
    /// Rebuilds one toggle row per entry in QuestInfo.Items; row i is checked once
    /// quest.GetProgress(i) reaches item.ValueMax. Its text joins every condition of that item with
    /// commas. Each condition type fills its own placeholders, such as {TargetMap}, {TargetNpc} or
    /// {TargetItem}, with names of the referenced objects, and most types append progress as
    /// "current/max". This method is called only from UpdateDisplay, after quest has been checked
    /// for null.
    /// </summary>
    private void UpdateQuestCondition()
    {
        ClearQuestTypeItemList();
        QuestInfo qInfo = DataStorage.GetObject<QuestInfo>(DisplayedData);

        if (qInfo == null)
        {
            return;
        }

        PlayerQuest quest = Get<DataManager>().Task.GetQuestData(DisplayedData);

        for (int i = 0; i < qInfo.Items.Count; i++)
        {
            var item = qInfo.Items[i];

            // Rows are pooled under the key "QuestConditionToggle" with the prefab as template.
            // SetParent with false keeps the prefab's local layout rather than its world position.
            var cg = ObjectPool.GetInstance().GetObj("QuestConditionToggle", QuestConditionToggle);
            cg.transform.SetParent(QuestConditionList, false);
            var toggle = cg.GetComponent<Toggle>();

            QuestConditionToggles.Add(toggle);
            // Example: progress 3 with ValueMax 5 leaves the box unchecked, while progress 5 or 6
            // checks it.
            toggle.isOn = quest.GetProgress(i) >= item.ValueMax;

            string desc = "";
            foreach (var cond in item.Conditions)
            {
                // The separator is added before the type test, so it comes before the next
                // condition's text whatever that condition's type is.
                if (desc.Length > 0)
                {
                    desc += ",";
                }

                var con1 = cond as ConditionMoveTo;
                if (con1 != null)
                {
                    desc += con1.Desc;
                    // Each branch passes all the text built so far to AddTextColor, so the color
                    // follows this item's progress.
                    desc = AddTextColor(desc, (int)quest.GetProgress(i), item.ValueMax);

                    continue;
                }

                var con2 = cond as ConditionTalkToNpc;
                if (con2 != null)
                {
                    desc += con2.Desc;

                    desc = desc.Replace("{TargetMap}", con2.TargetNpc.GetTargetMapObject().Name);
                    desc = desc.Replace("{TargetNpc}", con2.TargetNpc.GetNpcObject().BaseInfo.Name);
                    desc = AddTextColor(desc, (int)quest.GetProgress(i), item.ValueMax);

                    continue;
                }

                var con3 = cond as ConditionUseItem;
                if (con3 != null)
                {
                    // For use-item conditions the text reads "Desc: current/max", with a colon
                    // (for example "Desc: 2/4"). {TargetItem} is filled after the numbers are
                    // appended.
                    desc += con3.Desc + ": ";
                    desc += quest.GetProgress(i) + "/" + item.ValueMax;

                    desc = desc.Replace("{TargetItem}", con3.GetTargetItemObject().Name);
                    desc = AddTextColor(desc, (int)quest.GetProgress(i), item.ValueMax);

                    continue;
                }

                var con4 = cond as ConditionUnlockTalent;
                if (con4 != null)
                {
                    desc += con4.Desc + ": ";
                    desc += quest.GetProgress(i) + "/" + item.ValueMax;

                    desc = desc.Replace("{TargetTalent}", con4.GetTargetTalentObject().Name);
                    desc = AddTextColor(desc, (int)quest.GetProgress(i), item.ValueMax);

                    continue;
                }

                var con5 = cond as ConditionCollect;
                if (con5 != null)
                {
                    desc += con5.Desc;

                    desc = desc.Replace("{TargetMap}", con5.GetTargetMapObject().Name);
                    desc = desc.Replace("{TargetCollect}", con5.GetTargetCollectObject().Name);
                    // Example: progress 2 of ValueMax 10 appends " 2/10", and AddTextColor picks
                    // the below-target wrapper.
                    desc = desc + " " + quest.GetProgress(i) + "/" + item.ValueMax;
                    desc = AddTextColor(desc, (int)quest.GetProgress(i), item.ValueMax);

                    continue;
                }

                var con6 = cond as ConditionHuting;

                if (con6 != null)
                {
                    desc += con6.Desc;

                    desc = desc.Replace("{TargetMap}", con6.GetTargetMapObject().Name);
                    // The monster name comes from the first target monster object, or from the
                    // second when the first is null. If both are null, the {TargetMonster}
                    // placeholder stays in the text.
                    if (con6.GetTargetMonsterObject() != null)
                    {
                        desc = desc.Replace("{TargetMonster}", con6.GetTargetMonsterObject().Name);
                    }
                    else if (con6.GetTargetMonster2Object() != null)
                    {
                        desc = desc.Replace("{TargetMonster}", con6.GetTargetMonster2Object().Name);
                    }
                    desc = desc + " " + quest.GetProgress(i) + "/" + item.ValueMax;
                    desc = AddTextColor(desc, (int)quest.GetProgress(i), item.ValueMax);

                    continue;
                }

                var con7 = cond as ConditionKillMonster;
                if (con7 != null)
                {
                    desc += con7.Desc;
                    desc = desc + " " + quest.GetProgress(i) + "/" + item.ValueMax;
                    desc = AddTextColor(desc, (int)quest.GetProgress(i), item.ValueMax);

                    continue;
                }

                var con8 = cond as ConditionMonsterReward;
                if (con8 != null)
                {
                    desc += con8.Desc;

                    desc = desc + " " + quest.GetProgress(i) + "/" + item.ValueMax;
                    desc = AddTextColor(desc, (int)quest.GetProgress(i), item.ValueMax);
                    continue;
                }

                var con9 = cond as ConditionCombo;
                if (con9 != null)
                {
                    desc += con9.Desc;

                    desc = desc + " " + quest.GetProgress(i) + "/" + item.ValueMax;
                    desc = AddTextColor(desc, (int)quest.GetProgress(i), item.ValueMax);

                    continue;
                }

                var con10 = cond as ConditionBugItem;
                if (con10 != null)
                {
                    desc += con10.Desc;

                    desc = desc.Replace("{TargetItem}", con10.GetTargetItemObject().Name);
                    desc = desc + " " + quest.GetProgress(i) + "/" + item.ValueMax;
                    desc = AddTextColor(desc, (int)quest.GetProgress(i), item.ValueMax);

                    continue;
                }

                var con100 = cond as ConditionSoldItem;
                if (con100 != null)
                {
                    desc += con100.Desc;

                    desc = desc.Replace("{TargetItem}", con100.GetTargetItemObject().Name);
                    desc = desc + " " + quest.GetProgress(i) + "/" + item.ValueMax;
                    desc = AddTextColor(desc, (int)quest.GetProgress(i), item.ValueMax);

                    continue;
                }

                var con11 = cond as ConditionGetItem;
                if (con11 != null)
                {
                    desc += con11.Desc;

                    desc = desc.Replace("{TargetItem}", con11.GetTargetItemObject().Name);
                    desc = desc + " " + quest.GetProgress(i) + "/" + item.ValueMax;
                    desc = AddTextColor(desc, (int)quest.GetProgress(i), item.ValueMax);

                    continue;
                }

                var con12 = cond as ConditionGetItemType;
                if (con12 != null)
                {
                    desc += con12.Desc + ": ";
                    desc += quest.GetProgress(i) + "/" + item.ValueMax;

                    // Item-type conditions have no single item to name, so the {TargetItem}
                    // placeholder is removed instead of filled.
                    desc = desc.Replace("{TargetItem}", "");
                    desc = AddTextColor(desc, (int)quest.GetProgress(i), item.ValueMax);

                    continue;
                }

                var conKy = cond as ConditionKeyValue;
                if (conKy != null)
                {
                    // Key-value and character-level conditions append the numbers directly after
                    // Desc, with no space or colon.
                    desc += conKy.Desc + quest.GetProgress(i) + "/" + item.ValueMax;
                    desc = AddTextColor(desc, (int)quest.GetProgress(i), item.ValueMax);

                    continue;
                }

                var conlv = cond as ConditionCharacterLv;
                if (conlv != null)
                {
                    desc += conlv.Desc + quest.GetProgress(i) + "/" + item.ValueMax;
                    desc = AddTextColor(desc, (int)quest.GetProgress(i), item.ValueMax);

                    continue;
                }

                var conQ = cond as ConditionHaveItem;
                if (conQ != null)
                {
                    desc += conQ.Desc;

                    desc = desc.Replace("{TargetItem}", conQ.GetTargetItemObject().Name);
                    desc = desc + " " + quest.GetProgress(i) + "/" + item.ValueMax;
                    desc = AddTextColor(desc, (int)quest.GetProgress(i), item.ValueMax);

                    continue;
                }

                var conQ1 = cond as ConditionQuestComplete;
                if (conQ1 != null)
                {
                    desc += conQ1.Desc;

                    desc = desc + " " + quest.GetProgress(i) + "/" + item.ValueMax;
                    desc = AddTextColor(desc, (int)quest.GetProgress(i), item.ValueMax);

                    continue;
                }

                var conCity = cond as ConditionCityLv;
                if (conCity != null)
                {
                    desc += conCity.Desc;
                    desc = desc + " " + quest.GetProgress(i) + "/" + item.ValueMax;

                    desc = AddTextColor(desc, (int)quest.GetProgress(i), item.ValueMax);

                    continue;
                }
            }

            var txt = toggle.GetComponentInChildren<Text>();

            txt.text = desc;
            // Turns literal backslash-n sequences from the description data into real line breaks.
            txt.text = txt.text.Replace("\\n", "\n");
        }
    }

    /// <summary>
    /// Returns str wrapped in color2 while min is below max, and in color1 otherwise, including
    /// when min exceeds max. Example: (4, 5) uses color2, while (5, 5) and (7, 5) use color1.
    /// </summary>
    private string AddTextColor(string str, int min, int max)
    {
        if (min < max)
        {
            return string.Format(color2, str);
        }
        else
        {
            return string.Format(color1, str);
        }
    }

    private void ClearQuestTypeItemList()
    {
        // Walks backwards so that removing the current entry does not shift entries not yet
        // visited.
        for (int i = QuestConditionToggles.Count - 1; i >= 0; i--)
        {
            var btn = QuestConditionToggles[i];

            ObjectPool.GetInstance().RecycleObj(btn.gameObject, "QuestConditionToggle");

            QuestConditionToggles.Remove(btn);

            // A recycled row still under QuestConditionList is moved under the panel itself, so
            // the list's layout holds only rows added afterwards.
            if (btn.transform.IsChildOf(QuestConditionList))
            {
                btn.transform.SetParent(transform, false);
            }
        }
    }

    /// <summary>
    /// Shows the locked view for a quest the player does not have. The description uses
    /// UnActiveDesc when it is non-empty and falls back to OtherDesc otherwise. If
    /// CheckPreQuestMenu fails, there is one row per lock condition showing "LockTip
    /// value/required", checked once the value reaches the requirement. Otherwise a single
    /// unchecked row shows UnActiveCond. Returns without changes when QuestInfo or the menu entry
    /// is missing.
    /// </summary>
    private void SetUnActive()
    {
        QuestInfo qInfo = DataStorage.GetObject<QuestInfo>(DisplayedData);

        if (qInfo == null)
        {
            return;
        }

        var task = Get<DataManager>().Task;

        var menuInfo = task.GetQuestMenuInfo(DisplayedData);

        if (menuInfo == null)
        {
            return;
        }

        if (menuInfo.UnActiveDesc.Length > 0)
        {
            DescTxt.text = StringHelper.GetRyanTextLine(menuInfo.UnActiveDesc);
        }
        else
        {
            DescTxt.text = StringHelper.GetRyanTextLine(qInfo.OtherDesc);
        }

        ClearQuestTypeItemList();

        if (!task.CheckPreQuestMenu(DisplayedData))
        {
            for (int i = 0; i < menuInfo.LockCond.Count; i++)
            {
                var qInfo1 = menuInfo.GetLockCondInfo(i);

                // Example: a lock condition needing Value 3 with progress 1 shows "LockTip 1/3" in
                // the below-target color, with the box unchecked.
                int value = task.GetPreQuestMenuCondProgess(qInfo1);

                var cg = ObjectPool.GetInstance().GetObj("QuestConditionToggle", QuestConditionToggle);
                cg.transform.SetParent(QuestConditionList, false);
                var toggle = cg.GetComponent<Toggle>();

                QuestConditionToggles.Add(toggle);
                toggle.isOn = value >= qInfo1.Value;

                var txt = toggle.GetComponentInChildren<Text>();

                txt.text = AddTextColor(qInfo1.LockTip + string.Format(" {0}/{1}", value, qInfo1.Value), value, qInfo1.Value);
                txt.text = txt.text.Replace("\\n", "\n");
            }
        }
        else
        {
            var cg = ObjectPool.GetInstance().GetObj("QuestConditionToggle", QuestConditionToggle);
            cg.transform.SetParent(QuestConditionList, false);
            var toggle = cg.GetComponent<Toggle>();

            QuestConditionToggles.Add(toggle);
            toggle.isOn = false;

            var txt = toggle.GetComponentInChildren<Text>();

            txt.text = menuInfo.UnActiveCond;
            txt.text = txt.text.Replace("\\n", "\n");
        }

        // Hides the trace toggle, empties the reward list and makes the overlay group visible and
        // interactive. This reverses what UpdateDisplay sets for an active quest.
        TraceToggle.gameObject.SetActive(false);

        QuestRewardList.SetData(null);

        UnActiveRewardListCg.alpha = 1;
        UnActiveRewardListCg.interactable = true;
        UnActiveRewardListCg.blocksRaycasts = true;
    }

    #endregion
}
