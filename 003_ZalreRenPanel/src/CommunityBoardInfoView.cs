/*
 * Fills the detail pane of a community-board bounty quest from a PlayerBountyQuest. It shows the
 * title, description and icon, the difficulty marks, up to RewardObjs.Count reward slots, a
 * multi-line objective text and the taken/refresh state. UpdateDisplay first shows the info group
 * through SetHaveInfo, then reads the quest definition, its BountyQuestExInfo and the matching
 * CommunityBoardPoolCell. ClearDisplay switches back to the empty group. The two CanvasGroups are
 * switched by alpha, raycast blocking and interactability, not by deactivating objects, so the
 * info group stays in the hierarchy while hidden.
 */
using Melvitor;
using Melvitor.UnityRex;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.QuestModels;

public class CommunityBoardInfoView : ViewBehaviour<PlayerBountyQuest>
{
    public CanvasGroup EmptyInfoGp;
    public Text EmptyTxt;
    public CanvasGroup InfoGp;
    public Text TitleTxt;
    public Image IconImg;
    public Text DescTxt;
    public Button AbortBtn;//放弃
    public Button RefreshBtn;//刷新
    public Text RefreshTxt;//刷新每日次数
    public List<GameObject> PointObjs;//难度标记
    public List<GameObject> RewardObjs;//奖励
    public Text TaskTargetTxt;//任务目标
    public Button GetBtn;
    public GameObject IsGetImage;
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        SetHaveInfo();
        var quest = DisplayedData.GetQuestObject();
        var exInfo = quest.ExInfo as BountyQuestExInfo;
        // A quest whose ExInfo is not a BountyQuestExInfo is logged and the pane falls back to the
        // empty state; ClearDisplay runs after SetHaveInfo, so the empty group ends up visible.
        if (exInfo == null)
        {
            Debug.LogError($"{DisplayedData.GetQuestObject().Title} is not BountyQuest.");
            ClearDisplay();
            return;
        }
        TitleTxt.text = quest.Title;
        DescTxt.text = quest.Desc; TextureLoadHelper.SetSprite(IconImg, exInfo.Icon);
        // The difficulty level is taken from the first pool cell whose Quest equals the displayed
        // quest.
        var bountyLv = DataStorage.GetObjects<CommunityBoardPoolCell>().Where(o => o.Quest.Equals(DisplayedData.Quest)).FirstOrDefault().QuestLv;
        // Marks at indexes 0 through bountyLv are lit, so level 0 shows one mark and level 2 shows
        // three; a level at or above the list size lights every mark.
        for (int i = 0; i < PointObjs.Count; i++)
        {
            PointObjs[i].SetActive(i <= bountyLv);
        }

        RewardInfo rewardInfo = new RewardInfo();
        rewardInfo.Add(quest.Reward);
        rewardInfo.Add(quest.RewardPreview);

        // Both item lists are copied into new PlayerInventoryItem entries, RewardItems before
        // RewardPreview1, and the on-screen slot order follows this insertion order.
        for (int i = 0; i < quest.RewardItems.Count; i++)
        {
            rewardInfo.AddInventoryItem(new RewardInfoItem() { InventoryItem = new PlayerInventoryItem() { Item = quest.RewardItems[i].Item, Count = quest.RewardItems[i].Count } });
        }
        for (int i = 0; i < quest.RewardPreview1.Count; i++)
        {
            rewardInfo.AddInventoryItem(new RewardInfoItem() { InventoryItem = new PlayerInventoryItem() { Item = quest.RewardPreview1[i].Item, Count = quest.RewardPreview1[i].Count } });
        }
        // Each reward slot needs an Image as child 0 and a Text as child 1; slots past the entry
        // count are hidden, and entries past RewardObjs.Count are not shown.
        for (int i = 0; i < RewardObjs.Count; i++)
        {
            if (i < rewardInfo.Reward.Count)
            {
                var rewardItem = rewardInfo.Reward[i] as RewardInfoItem;
                var obj = RewardObjs[i];
                obj.SetActive(true);
                var icon = obj.transform.GetChild(0).GetComponent<Image>();
                var countTxt = obj.transform.GetChild(1).GetComponent<Text>();
                TextureLoadHelper.SetSprite(icon, rewardItem.InventoryItem.GetItemObject().ResourcePath);
                countTxt.text = string.Format("x{0}", rewardItem.InventoryItem.Count);
            }
            else
            {
                RewardObjs[i].SetActive(false);
            }
        }

        // Builds one line per quest item; within a line each condition's Desc is appended with a
        // comma between conditions, and placeholders such as {TargetMap}, {TargetNpc} and
        // {TargetItem} are replaced by names of the referenced objects.
        string taskStr = "";
        for (int i = 0; i < quest.Items.Count; i++)
        {
            if (i > 0)
                taskStr += "\n";
            var Item = quest.Items[i];

            string addTmp = "";
            foreach (var obj in Item.Conditions)
            {
                if (addTmp.Length > 0)
                {
                    addTmp += ",";
                }
                // A condition of a type not matched below adds nothing but its separating comma.
                if (obj is ConditionMoveTo conditionMoveTo)
                {
                    addTmp += conditionMoveTo.Desc;
                }
                else if (obj is ConditionTalkToNpc conditionTalkToNpc)
                {
                    addTmp += conditionTalkToNpc.Desc;
                    // Replace runs on the whole line built so far, so the same placeholder left in
                    // an earlier condition on this line is filled too.
                    addTmp = addTmp.Replace("{TargetMap}", conditionTalkToNpc.TargetNpc.GetTargetMapObject().Name);
                    addTmp = addTmp.Replace("{TargetNpc}", conditionTalkToNpc.TargetNpc.GetNpcObject().BaseInfo.Name);
                }
                else if (obj is ConditionUseItem conditionUseItem)
                {
                    // The suffix is the item's ValueMax, so a Desc of "Use {TargetItem}" with
                    // ValueMax 5 becomes "Use <item name>x5".
                    addTmp += conditionUseItem.Desc + "x" + Item.ValueMax.ToString();
                    addTmp = addTmp.Replace("{TargetItem}", conditionUseItem.GetTargetItemObject().Name);
                }
                else if (obj is ConditionUnlockTalent conditionUnlockTalent)
                {
                    addTmp += conditionUnlockTalent.Desc + "x" + Item.ValueMax.ToString();
                    addTmp = addTmp.Replace("{TargetTalent}", conditionUnlockTalent.GetTargetTalentObject().Name);
                }
                else if (obj is ConditionCollect conditionCollect)
                {
                    addTmp += conditionCollect.Desc + "x" + Item.ValueMax.ToString();
                    addTmp = addTmp.Replace("{TargetMap}", conditionCollect.GetTargetMapObject().Name);
                    addTmp = addTmp.Replace("{TargetCollect}", conditionCollect.GetTargetCollectObject().Name);
                }
                else if (obj is ConditionHuting conditionHuting)
                {
                    addTmp += conditionHuting.Desc;
                    addTmp = addTmp.Replace("{TargetMap}", conditionHuting.GetTargetMapObject().Name);
                    // The first monster target is preferred; if both lookups return null,
                    // {TargetMonster} stays in the text.
                    if (conditionHuting.GetTargetMonsterObject() != null)
                    {
                        addTmp = addTmp.Replace("{TargetMonster}", conditionHuting.GetTargetMonsterObject().Name);
                    }
                    else if (conditionHuting.GetTargetMonster2Object() != null)
                    {
                        addTmp = addTmp.Replace("{TargetMonster}", conditionHuting.GetTargetMonster2Object().Name);
                    }
                    // Here the count is appended after the placeholders are replaced, not before.
                    addTmp = addTmp + "x" + Item.ValueMax.ToString();
                }
                else if (obj is ConditionKillMonster conditionKillMonster)
                {
                    addTmp += conditionKillMonster.Desc;
                    addTmp = addTmp + "x" + Item.ValueMax.ToString();
                }
                else if (obj is ConditionMonsterReward conditionMonsterReward)
                {
                    addTmp += conditionMonsterReward.Desc;
                    addTmp = addTmp + "x" + Item.ValueMax.ToString();
                }
                else if (obj is ConditionCombo conditionCombo)
                {
                    addTmp += conditionCombo.Desc;
                    addTmp = addTmp + "x" + Item.ValueMax.ToString();
                }
                else if (obj is ConditionBugItem conditionBugItem)
                {
                    addTmp += conditionBugItem.Desc + "x" + Item.ValueMax.ToString();
                    addTmp = addTmp.Replace("{TargetItem}", conditionBugItem.GetTargetItemObject().Name);
                }
                else if (obj is ConditionSoldItem conditionSoldItem)
                {
                    addTmp += conditionSoldItem.Desc + "x" + Item.ValueMax.ToString();
                    addTmp = addTmp.Replace("{TargetItem}", conditionSoldItem.GetTargetItemObject().Name);
                }
                else if (obj is ConditionGetItem conditionGetItem)
                {
                    addTmp += conditionGetItem.Desc + "x" + Item.ValueMax.ToString();
                    addTmp = addTmp.Replace("{TargetItem}", conditionGetItem.GetTargetItemObject().Name);
                }
                else if (obj is ConditionGetItemType conditionGetItemType)
                {
                    // ValueMax is appended without the x separator, and {TargetItem} is replaced
                    // by a literal x instead of an item name.
                    addTmp += conditionGetItemType.Desc + Item.ValueMax.ToString();
                    addTmp = addTmp.Replace("{TargetItem}","x");
                }
                else if (obj is ConditionKeyValue conditionKeyValue)
                {
                    addTmp += conditionKeyValue.Desc + "x" + Item.ValueMax.ToString();
                }
                else if (obj is ConditionCharacterLv conditionCharacterLv)
                {
                    addTmp += conditionCharacterLv.Desc + "x" + Item.ValueMax.ToString();
                }
                else if (obj is ConditionHaveItem conditionHaveItem)
                {
                    addTmp += conditionHaveItem.Desc + "x" + Item.ValueMax.ToString();
                    // When the item lookup gives null, string.Replace with a null replacement
                    // deletes the placeholder.
                    addTmp = addTmp.Replace("{TargetItem}", conditionHaveItem.GetTargetItemObject()?.Name);
                }
                else if (obj is ConditionQuestComplete conditionQuestComplete)
                {
                    addTmp += conditionQuestComplete.Desc + "x" + Item.ValueMax.ToString();
                }
                else if (obj is ConditionCityLv conditionCityLv)
                {
                    addTmp += conditionCityLv.Desc + "x" + Item.ValueMax.ToString();

                }

            }
            taskStr += addTmp;
        }

        TaskTargetTxt.text = taskStr;
        // Turns literal backslash-n sequences coming from the condition texts into real line
        // breaks.
        TaskTargetTxt.text = TaskTargetTxt.text.Replace("\\n", "\n");

        // Once the quest is taken, the accept and refresh buttons are hidden and the taken badge
        // is shown.
        GetBtn.gameObject.SetActive(!DisplayedData.IsGet);
        RefreshBtn.gameObject.SetActive(!DisplayedData.IsGet);
        IsGetImage.SetActive(DisplayedData.IsGet);
        RefreshTxt.text = string.Format("每日刷新: {0}", Get<DataManager>().dataCache.Data.CommunityBoradQuestRefreshCount);
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        SetEmptyInfo();
    }

    void SetEmptyInfo()
    {
        // Only the alpha of EmptyInfoGp changes, so its raycast and interaction settings stay as
        // configured in the scene.
        EmptyInfoGp.alpha = 1;
        InfoGp.alpha = 0;
        InfoGp.blocksRaycasts = false;
        InfoGp.interactable = false;
    }

    void SetHaveInfo()
    {
        EmptyInfoGp.alpha = 0;
        InfoGp.alpha = 1;
        InfoGp.blocksRaycasts = true;
        InfoGp.interactable = true;
    }

}
