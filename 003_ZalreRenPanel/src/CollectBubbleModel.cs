/*
 * Builds a small reward preview for one material and shows it as up to one icon per slot under
 * ItemGp. For every collect action type, it gathers the rewards the material grants for that
 * action, then works out the player's level for that action and adds that level's day or night
 * rewards. The combined list feeds the icon slots in order. Icons are loaded asynchronously. Items
 * with a handbook entry that is not yet open show a fixed placeholder sprite instead of their own
 * icon. A separate indicator turns on when there are more than three rewards.
 */
using System.Collections.Generic;
using System.Linq;
using EnumsNET;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;

public class CollectBubbleModel : ViewBehaviour<MaterialInfo>
{
    /// <summary>
    /// Parent whose children each carry the Image used as one reward icon slot.
    /// </summary>
    public RectTransform ItemGp;
    /// <summary>
    /// Indicator that is shown only when more than three rewards were collected.
    /// </summary>
    public RectTransform exceed;
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        // All three lists are rebuilt on every call, so the slots always reflect the current data
        // and never stack up across refreshes.
        icons.Clear();
        rewardList.Clear();
        rewardExInfoList.Clear();
        // Children are read from last to first, so icons[0] is the last child of ItemGp and
        // rewards fill the slots in reverse sibling order.
        for (int j = ItemGp.childCount - 1; j >= 0; j--)
        {
            icons.Add(ItemGp.GetChild(j).GetComponent<Image>());
        }
        DataManager mgr = Get<DataManager>();
        foreach (var item in Enums.GetValues<CollectActionType>())
        {
            if (DisplayedData.ActionRewards.HasReward(item))
            {
                var abc = RewardClientHelper.GetAllReward(DisplayedData.ActionRewards.GetValue(item));
                foreach (var ss in abc.Reward)
                {
                    rewardList.Add(ss);
                }
            }
            int lv = 0;
            List<CollectActInfo> lvs = (from o in DataStorage.GetObjects<CollectActInfo>()
                                        where o.CollectAction == item
                                        select o).ToList();
            int exp = Get<DataManager>().dataCache.Data.CollectLv.GetValue(item);
            // The level is the highest configured level whose Exp threshold the capped experience
            // reaches. For example, with levels (1, 0), (2, 100), (3, 300) and exp 250, the result
            // is 2. If no level qualifies, lv stays 0 and GetLvRewards(0) is queried.
            if (item != CollectActionType.Hand)
            {
                // Non-hand actions cap experience at the current tool's maximum, so a weak tool
                // limits the level even when the stored experience is higher.
                int maxExp = mgr.dataCache.Data.ToolItems.GetCollectToolExpMax(item);
                if (exp > maxExp)
                {
                    exp = maxExp;
                }

                for (int i = 0; i < lvs.Count; i++)
                {
                    var l = lvs[i];
                    if (l.Level > lv && l.Exp <= exp)
                    {
                        lv = l.Level;
                    }
                }
            }
            else
            {
                // Hand collection caps experience by a refine value instead. For example, a value
                // of 1.7 floors to 1, plus 1 gives level 2, and exp is capped at level 2's Exp
                // threshold, or at 0 if no such row exists.
                int nowLv = (int)Unity.Mathematics.math.floor(mgr.dataCache.Data.RefineValue
                    .GetValue(ZalreRen.Models.RefineEffectModel.RefineTypes.HandCollect)) + 1;
                var f = (from o in DataStorage.GetObjects<CollectActInfo>()
                         where o.Level == nowLv && o.CollectAction == item
                         select o).FirstOrDefault();
                int fexp = f != null ? f.Exp : 0;
                if (exp > fexp)
                {
                    exp = fexp;
                }
                for (int i = 0; i < lvs.Count; i++)
                {
                    var l = lvs[i];
                    if (l.Level > lv && l.Exp <= exp)
                    {
                        lv = l.Level;
                    }
                }
            }
            var info = DisplayedData.GetLvRewards(lv);
            if (info != null)
            {
                // Night rewards are used only when a night entry exists for this action and the
                // current action points count as night. In that case, if the entry has no reward,
                // nothing is added and the day reward is not used instead.
                if (info.NightReward.GetValue(item) != null && ActionPointHelper.IsNight(mgr.dataCache.Data.CurrentAP))
                {
                    if (info.NightReward.HasReward(item))
                    {
                        var abc = RewardClientHelper.GetAllReward(info.NightReward.GetValue(item));
                        foreach (var ss in abc.Reward)
                        {
                            rewardList.Add(ss);
                        }
                    }
                }
                else
                {
                    if (info.DayReward.HasReward(item))
                    {
                        var abc = RewardClientHelper.GetAllReward(info.DayReward.GetValue(item));
                        foreach (var ss in abc.Reward)
                        {
                            rewardList.Add(ss);
                        }
                    }
                }
            }
        }
        var handBook = Get<DataManager>().GetHandBookData();
        exceed.gameObject.SetActive(rewardList.Count > 3);
        // Slot i shows rewardList[i]. Slots beyond the reward count are hidden, and rewards beyond
        // the slot count are not shown.
        for (int i = 0; i < icons.Count; i++)
        {
            if(i < rewardList.Count)
            {
                var r = rewardList[i] as RewardInfoItem;
                var handBookInfo = (from o in DataStorage.GetObjects<HandBookInfo>()
                                    where o.Inventory != null && o.Inventory.Equals(r.InventoryItem.Item)
                                    select o).FirstOrDefault();
                if (handBookInfo != null)
                {
                    var hbtype = handBookInfo.Type;
                    cellData.IsTemHandBookOpen(hbtype, handBook, handBookInfo.ExId);
                    if (cellData.IsHandBookOpen(hbtype, handBook, handBookInfo.ExId))
                    {
                        // The loop index is copied so that the asynchronous icon callback writes
                        // into this slot rather than the loop's final value.
                        int index = i;
                        ResHelper.GetItemIconRes(r.InventoryItem.GetItemObject().ResourcePath, (Sprite Result) =>
                        {
                            icons[index].sprite = Result;
                            icons[index].gameObject.SetActive(true);
                        });
                    }
                    else
                    {
                        // The item's handbook entry is not open yet, so a fixed placeholder sprite
                        // is shown in its place.
                        TextureLoadHelper.SetSprite(icons[i], "cjwjh_15");
                        icons[i].gameObject.SetActive(true);
                    }
                }
                else
                {
                    int index = i;
                    ResHelper.GetItemIconRes(r.InventoryItem.GetItemObject().ResourcePath, (Sprite Result) =>
                    {
                        icons[index].sprite = Result;
                        icons[index].gameObject.SetActive(true);
                    });
                }
            }
            else
            {
                icons[i].gameObject.SetActive(false);
            }
        }
    }
    public void Show()
    {
        gameObject.SetActive(true);
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Rebuilt from ItemGp at the start of each UpdateDisplay.
    /// </summary>
    List<Image> icons = new List<Image>();
    List<RewardExInfo> rewardList = new List<RewardExInfo>();
    List<RewardExInfo> rewardExInfoList = new List<RewardExInfo>();
    /// <summary>
    /// Shared helper for the handbook open checks and reused across calls.
    /// </summary>
    HandBookCellData cellData = new HandBookCellData();
}
