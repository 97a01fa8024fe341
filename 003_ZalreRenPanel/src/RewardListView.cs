/*
 * Shows a RewardInfo's rewards as ItemView objects under RewardList. Views are kept across
 * updates: all of them are hidden first, then the view at each index is refilled, or a new one is
 * taken from ObjectPool under ObjKey. Views beyond the reward count stay hidden. Item and currency
 * rewards are both wrapped in an ItemVO. ClearDisplay returns every view to the pool, and
 * SetCheckAct sets the check mark on all views.
 */
using System.Collections.Generic;
using UnityEngine;
using Melvitor;
using Melvitor.Collections;
using Melvitor.UnityRex;
using ZalreRen;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
/// <summary>
/// 奖励列表
/// </summary>
public class RewardListView : ViewBehaviour<RewardInfo>
{
    public string ObjKey = "RewardObj";
    private List<ItemView> Rewards = new List<ItemView>();
    public Transform RewardList;
    public GameObject RewardObj;
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        hideRewardList();
        var rewardinfo = this.DisplayedData;
        int index = 0;
        foreach (var r in rewardinfo.Reward)
        {
            // A null result here means there is no view yet at this position, and one is fetched
            // below.
            var rewardItem = Rewards.GetIListItemSafe(index);
            var info1 = r as RewardInfoItem;
            if (info1 != null)
            {
                ItemVO vo = new ItemVO();
                vo.SetData(info1.InventoryItem);

                if (rewardItem == null)
                {
                    var rewardobj = ObjectPool.GetInstance().GetObj(ObjKey, RewardObj);
                    rewardItem = rewardobj.GetComponent<ItemView>();
                    rewardobj.transform.SetParent(RewardList, false);
                    // Only the item branch resets localScale to one; currency views keep the
                    // pooled object's scale.
                    rewardobj.transform.localScale = Vector3.one;
                    Rewards.Add(rewardItem);
                }

                rewardItem.SetData(vo);
                rewardItem.SetCheck(false);
                rewardItem.SetShowQualityBg(false);
                rewardItem.SetShowQualityLv(true);
            }
            else
            {
                var info2 = r as RewardInfoCurrencyItem;
                if (info2 != null)
                {
                    ItemVO vo = new ItemVO();
                    vo.SetData(info2.CurrencyItem);

                    if (rewardItem == null)
                    {
                        var rewardobj = ObjectPool.GetInstance().GetObj(ObjKey, RewardObj);
                        rewardobj.transform.SetParent(RewardList, false);
                        rewardItem = rewardobj.GetComponent<ItemView>();
                        Rewards.Add(rewardItem);
                    }

                    rewardItem.SetData(vo);
                    rewardItem.SetCheck(false);
                    rewardItem.SetShowQualityBg(false);
                    rewardItem.SetShowQualityLv(true);
                }
            }
            // Reactivates the view that hideRewardList turned off at the start of the update.
            rewardItem.gameObject.SetActive(true);
            index++;
        }
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
     
        ClearRewardList();
    }

    private void hideRewardList()
    {
        for (int i = 0; i < Rewards.Count; i++)
        {
            Rewards[i].gameObject.SetActive(false);
        }
    }

    private void ClearRewardList()
    {
        // The loop runs backwards so that indices stay valid while Remove shrinks the list.
        for (int i = Rewards.Count - 1; i >= 0; i--)
        {
            var item = Rewards[i];           
            ObjectPool.GetInstance().RecycleObj(item.gameObject, ObjKey);                       
            Rewards.Remove(item);
            RewardList.DetachChildren();
        }
    }

    /// <summary>
    /// State 1 checks every view and any other value unchecks them; an empty list returns at once.
    /// </summary>
    public void SetCheckAct(int State)
    {
        if (Rewards.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < Rewards.Count; i++)
        {
            if (State == 1)
            {
                Rewards[i].SetCheck(true);
            }
            else
            {
                Rewards[i].SetCheck(false);
            }
        }
    }
}
