/*
 * A sect shop row that labels the item with its name instead of a count, hides the bag count on
 * the cost list, and checks access requirements before the shared purchase flow. Requirements are
 * checked in order, and the first one not met shows a message and stops the purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.SectModels;

public class SectSkillShopItem : SectShopItem
{
    public Text AccessLevelTxt;
    protected override void Awake()
    {
        base.Awake();

        // Runs after the base Awake has already subscribed the Buy button.
        CostList.SetShowBagCount(false);
    }


    /// <summary>
    /// Replaces the base display rather than extending it; the allowance text and its colour follow
    /// the same rules as the base.
    /// </summary>
    public override void UpdateDisplay()
    {
        if (DisplayedData == null)
        {
            return;
        }

        var item = DisplayedData.Info.Item.GetItemObject();
        Item.SetData(new ItemVO(DisplayedData.Info.Item));
        Item.txNum.text = item.Name;

        var canBuyNum = DisplayedData.Info.Limit - DisplayedData.BuyNum;
        NumTxt.text = DisplayedData.Info.Limit > 0 ? $"{canBuyNum}/{DisplayedData.Info.Limit}" : "";
        NumTxt.color = canBuyNum > 0 ? Color.black : Color.red;

        CostList.SetData(DisplayedData.Info.BaseCost);
    }

    /// <summary>
    /// 进行购买
    /// </summary>
    protected override void OnClickBuy()
    {
        // 职位权限判定
        if (DisplayedData == null)
        {
            return;
        }
        var info = DisplayedData.Info;
        // A null or empty requirement list goes straight to the purchase flow.
        if (info.AccessLevel != null && info.AccessLevel.Count > 0)
        {
            for (int i = 0; i < info.AccessLevel.Count; i++)
            {
                var access = info.AccessLevel[i];
                switch (access.Type)
                {
                    case ShopItemAccessLevelType.None:
                        break;
                    case ShopItemAccessLevelType.Position:
                        // Position compares the access level of the character's current sect
                        // status with the required level, and CharacterLevel compares the
                        // character's level; None and unknown types pass.
                        if (Get<DataManager>().dataCache.Data.Charater.GetCurSectStatusObject().AccessLevel < access.Level)
                        {
                            TipMgr.ShowMsg("门派职位权限不足");
                            return;
                        }
                        break;
                    case ShopItemAccessLevelType.CharacterLevel:
                        if (Get<DataManager>().dataCache.Data.Charater.Lv < access.Level)
                        {
                            TipMgr.ShowMsg($"境界不足");
                            return;
                        }
                        break;
                    default:
                        break;
                }
            }
            
        }

        // The sold-out check, quantity limits and the request itself all come from the base.
        base.OnClickBuy();
    }
}
