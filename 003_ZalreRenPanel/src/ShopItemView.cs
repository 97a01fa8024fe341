/*
 * Shows one shop offer sized to the item's slot footprint, with its icon, quality frame and
 * remaining stock, and turns a click into a purchase. SetShop supplies the shop key and item
 * index, and both go into the BuyShopItem request. A click opens the shared count dialog, bounded
 * by the stock left and by GetCostLimitCount on the base cost. The reply replaces the cached shop
 * data through SetProto.
 */
using System;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.System;

public class ShopItemView : ViewBehaviour<ShopItemData>
{
    // 根据格子数量更新自身的尺寸
    [HideInInspector]
    public float UnitWidth = 72;
    [HideInInspector]
    public float UnitHeight = 72;
    /// <summary>
    /// Sent as ItemIndex in the buy request.
    /// </summary>
    private int ItemIndex;
    string ShopKey = "";
    public Image Icon;
    public Text CountTxt;
    public Image pjImage;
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
        var info = DisplayedData.Info.Item.GetItemObject();

        TextureLoadHelper.SetSprite(Icon, ResHelper.GetItemIconResPath(info.ResourcePath), false);
        ResHelper.GetItemQualityIcon(info.QualityLv, (Sprite Result) => { pjImage.sprite = Result; });
        // Remaining stock is Limit minus BuyNum; a Limit of 5 with 2 bought shows x3 in white, 0
        // shows red. A Limit of zero (no cap, as OnClickBuy takes it) shows no count.
        int CanBuyCount = DisplayedData.Info.Limit - DisplayedData.BuyNum;
        CountTxt.text = "x" + CanBuyCount;
        CountTxt.color = CanBuyCount > 0 ? Color.white : Color.red;
        CountTxt.gameObject.SetActive(DisplayedData.Info.Limit > 0);

        RectTransform itemSlot = GetComponent<RectTransform>();
        // Size scales with the item's slot count, so a 2 by 1 item at the default 72 is 144 by 72.
        // The pivot scales too, to 1 by 0.5 for that item.
        itemSlot.sizeDelta = new Vector2(UnitWidth * info.SlotW, UnitHeight * info.SlotH);
        itemSlot.pivot = new Vector2(0.5f * info.SlotW, 0.5f * info.SlotH);
    }


    public void SetShop(string shopKey, int itemIndex)
    {
        ShopKey = shopKey;
        ItemIndex = itemIndex;
    }

    public Vector2Int GetSize()
    {
        // Reads DisplayedData without a null check, so data must be set first.
        var info = DisplayedData.Info.Item.GetItemObject();
        return new Vector2Int(info.SlotW, info.SlotH);
    }

    void OnClickBuy()
    {
        if (DisplayedData == null)
        {
            return;
        }
        ShopItem ShopItemInfo = DisplayedData.Info;
        int BuyCount = Get<DataManager>().GetCostLimitCount(ShopItemInfo.BaseCost);
        // A capped offer whose purchases have reached the cap is refused before the dialog opens.
        if (ShopItemInfo.Limit > 0 && ShopItemInfo.Limit == DisplayedData.BuyNum)
        {
            TipMgr.ShowMsg("已售空");
            return;
        }
        // The maximum is the smaller of the stock left and BuyCount. With Limit 5, BuyNum 2 and
        // BuyCount 10 it is 3; with Limit 0 it is just BuyCount.
        int maxCount = ShopItemInfo.Limit == 0 ? BuyCount : ShopItemInfo.Limit - DisplayedData.BuyNum;
        maxCount = maxCount > BuyCount ? BuyCount : maxCount;
        UIManager.Instance.Show(ZalreRenPanel.SelectBuyCountPanel.Name, new OpenParam
        {
            selectCountParam = new SelectBuyCountParam(
                ShopItemInfo.Item,
                ShopItemInfo.BaseCost,
                maxCount,
                count =>
                    {
                        var future = Get<CoreModelSender>().SendBuyShopItem(new BuyShopItem
                        {
                            Shop = ShopKey,
                            ItemIndex = ItemIndex,
                            Count = count,
                            Item = ShopItemInfo.Item.Item,
                        });
                        future.OnResult(o =>
                        {
                            // The whole shop state is replaced from the reply; this view never
                            // changes BuyNum itself.
                            Get<DataManager>().Shop.SetProto(o.ShopData);
                        });
                    },
                null,
                1,
                0,
                "购买数量",
                "确定",
                "购买数量:")
        });
    }
}
