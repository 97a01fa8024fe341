/*
 * Shows one buy-out entry of a city shop, where items from the player's bag are submitted, and
 * sends that request. SetShop must be called first so the request carries the city, shop and slot
 * index, which otherwise stay empty and zero. A tap opens a count panel capped by what the entry
 * still wants and what the bag holds. On the server result the cached shop's buy-out list is
 * replaced and UpdateCityShop is raised for the city.
 */
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using System;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

public class CityShopBuyOutView : ViewBehaviour<CityShopBuyoutItemData>
{
    public Image Icon;
    public Text CountTxt;
    public Image pjImage;
    string CityKey = "";
    string ShopKey = "";
    int ItemIndex;
    protected override void Awake()
    {
        base.Awake();
        Listeners += GetComponent<Button>().AsRexListener().Subscribe(_ => OnClickBuy());
    }
    public void SetShop(string cityKey,string shopKey, int itemIndex)
    {
        CityKey = cityKey;
        ShopKey = shopKey;
        ItemIndex = itemIndex;
    }
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        if (DisplayedData == null)
            return;
        var Info = DisplayedData.Info.Item.GetItemObject();

        TextureLoadHelper.SetSprite(this.Icon, ResHelper.GetItemIconResPath(Info.ResourcePath), false);
        ResHelper.GetItemQualityIcon(Info.QualityLv, (Sprite Result) =>
        {
            pjImage.sprite = Result;
        });
        // Shows how many are still wanted, Count minus BuyNum.
        this.CountTxt.text = "x" + (DisplayedData.Count - DisplayedData.BuyNum).ToString();
        var rect = GetComponent<RectTransform>();
    }

    void OnClickBuy()
    {
        if (DisplayedData == null)
            return;

        var Info = DisplayedData.Info;
        var HasCount = Get<DataManager>().NewBag.GetBagItemCountByItemId(Info.Item.Item);
        // A positive Count that BuyNum has reached means the entry is complete, so a message is
        // shown and no panel opens.
        if (this.DisplayedData.Count > 0 && this.DisplayedData.Count == this.DisplayedData.BuyNum)
        {
            TipMgr.ShowMsg("已完成当前收购");
            return;
        }
        // Count 0 means no cap, so the bag amount is offered; otherwise the remaining amount is
        // clamped to the bag amount. Count 10, BuyNum 4 and 3 in the bag gives 6, then 3.
        var Count = this.DisplayedData.Count == 0 ? HasCount : (this.DisplayedData.Count - this.DisplayedData.BuyNum);
        Count = Count > HasCount ? HasCount : Count;

        UIManager.Instance.Show(ZalreRenPanel.SelectBuyOutCountPanel.Name,
            new OpenParam
            {
                selectCountParam = new SelectBuyOutCountParam(Info.Item, DisplayedData.Cost, Count, count =>
                {
                    // Runs only with the count confirmed in the panel.
                    var sender = Get<CityModelSender>().SendBuyOutCityShopItem(new BuyOutCityShopItem
                    {
                        City = CityKey,
                        Shop = ShopKey,
                        ItemIndex = ItemIndex,
                        Count = count,
                        Item = Info.Item.Item,
                    });
                    sender.OnResult(o => {
                        var cityshop = Get<DataManager>().GetCityShop(CityKey, ShopKey);
                        if (cityshop != null)
                        {
                            // Only the buy-out list is taken from the result; the rest of the
                            // cached shop is left as is.
                            cityshop.BuyoutShopItemList = o.ShopData.BuyoutShopItemList;
                            Rexes.UpdateCityShop.Invoke(CityKey);
                        }
                    });
                }, TitleTxt: "提交数量", SureBtnTxt: "确定", CountTitleTxt: "提交数量")
            });
    }
}
