/*
 * Shows one item from the shop's sold list, with its icon, quality frame and count, and lets the
 * player buy it back. Each unit costs twice the item's unit sell price. A confirmed purchase sends
 * BuySoldItem, stores the returned sold list and raises SoldUpdate.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.System;

public class SoldItemView : ViewBehaviour<PlayerInventoryItem>
{
    public Image Icon;
    public Image pjImage;
    public Text CountTxt;
    protected override void Awake()
    {
        base.Awake();
        Listeners += GetComponent<Button>().AsRexListener().Subscribe(_ => OnClickBuy());
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        if (DisplayedData == null)
        {
            return;
        }
        var info = DisplayedData.GetItemObject();

        // Icon and quality frame are set from load callbacks, so the sprites appear once loading
        // finishes.
        ResHelper.GetItemIconRes(info.ResourcePath, (Sprite sp) => { Icon.sprite = sp; });
        ResHelper.GetItemQualityIcon(info.QualityLv, (Sprite Result) => { pjImage.sprite = Result; });
        CountTxt.text = "x" + DisplayedData.Count;

        RectTransform itemSlot = GetComponent<RectTransform>();
    }

    void OnClickBuy()
    {
        if (DisplayedData == null)
        {
            return;
        }
        PlayerInventoryItem ShopItemInfo = DisplayedData;
        // One cost line in the sell price's currency, doubled: a unit sell price of 10 makes each
        // unit cost 20.
        List<PlayerInventoryItem> costs = new List<PlayerInventoryItem>
        {
            new PlayerInventoryItem()
            {
                Item = ShopItemInfo.GetItemObject().UnitSellPrice.Item,
                Count = ShopItemInfo.GetItemObject().UnitSellPrice.Count*2,
            },
        };
        int BuyCount = Get<DataManager>().GetCostLimitCount(costs);
        // The dialog maximum is the smaller of the stack count and BuyCount, so 4 items with a
        // BuyCount of 3 gives 3.
        int maxCount = ShopItemInfo.Count > BuyCount ? BuyCount : ShopItemInfo.Count;
        maxCount = maxCount > BuyCount ? BuyCount : maxCount;
        UIManager.Instance.Show(ZalreRenPanel.SelectBuyCountPanel.Name, new OpenParam
        {
            selectCountParam = new SelectBuyCountParam(
                ShopItemInfo,
                costs,
                maxCount,
                count =>
                    {
                        // Only the count and the item are sent; no shop key or index goes with it.
                        var future = Get<CoreModelSender>().SendBuySoldItem(new BuySoldItem
                        {
                            Count = count,
                            Item = ShopItemInfo.Item,
                        });
                        future.OnResult(o =>
                        {
                            Get<DataManager>().Shop.soldItems = o.SoldList;
                            Rexes.SoldUpdate.Invoke(new Future<EmptyResult>());
                        });
                    },
                null,
                0,
                0,
                "购买数量",
                "确定",
                "购买数量:")
        });
    }
}
