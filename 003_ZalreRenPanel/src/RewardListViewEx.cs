/*
 * Shows a RewardInfo's rewards as ItemViewEx objects under RewardList and reuses views by index
 * across updates. Every view is hidden first, then refilled, or a new one is fetched from
 * ObjectPool under ObjKey. Unlike RewardListView, the data is passed straight to the view, grid
 * display is switched on, and ClearDisplay returns all views to the pool.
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
/// 奖励列表New
/// </summary>
public class RewardListViewEx : ViewBehaviour<RewardInfo>
{
    public string ObjKey = "RewardObjEx";
    private List<ItemViewEx> Rewards = new List<ItemViewEx>();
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
            var rewardItem = Rewards.GetIListItemSafe(index);
            var info1 = r as RewardInfoItem;
            if (info1 != null)
            {

                if (rewardItem == null)
                {
                    var rewardobj = ObjectPool.GetInstance().GetObj(ObjKey, RewardObj);
                    rewardItem = rewardobj.GetComponent<ItemViewEx>();
                    rewardobj.transform.SetParent(RewardList, false);
                    // Only the item branch resets localScale to one; currency views keep the
                    // pooled object's scale.
                    rewardobj.transform.localScale = Vector3.one;
                    Rewards.Add(rewardItem);
                }

                rewardItem.SetData(info1.InventoryItem);
                rewardItem.SetShowQualityBg(false);
                rewardItem.SetShowQualityLv(true);
                rewardItem.SetGridShow(true);
            }
            else
            {
                var info2 = r as RewardInfoCurrencyItem;
                if (info2 != null)
                {
                    if (rewardItem == null)
                    {
                        var rewardobj = ObjectPool.GetInstance().GetObj(ObjKey, RewardObj);
                        rewardobj.transform.SetParent(RewardList, false);
                        rewardItem = rewardobj.GetComponent<ItemViewEx>();
                        Rewards.Add(rewardItem);
                    }

                    // A currency reward is shown as an inventory item with an empty item id, and
                    // its count is the currency's Value.
                    rewardItem.SetData(new PlayerInventoryItem { Item = "", Count = info2.CurrencyItem.Value });
                    rewardItem.SetShowQualityBg(false);
                    rewardItem.SetShowQualityLv(true);
                    rewardItem.SetGridShow(true);
                }
            }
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


}
