/*
 * Shows one item of a city shop's sale list, sized to the item's slot footprint, and sends the
 * purchase request. SetShop must be called before a tap so the request carries the city, shop and
 * slot index. A tap opens the buy-count panel capped by the stock left and by the DataManager's
 * limit for the item's cost. The server result replaces the cached shop's sale list and raises
 * UpdateCityShop for the city.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;

using ZalreRen.ClientHelper;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.CityModel;

public class CityShopItemView : Melvitor.UnityRex.ViewBehaviour<CityShopItemData>
{
    public Image Icon;
    public Text CountTxt;
    public Image pjImage;
    /// <summary>
    /// Pixel size of one slot; the cell is scaled by the item's SlotW and SlotH.
    /// </summary>
    [HideInInspector]
    public float UnitWidth = 72;
    [HideInInspector]
    public float UnitHeight = 72;
    string CityKey = "";
    string ShopKey = "";
    int ItemIndex;
    protected override void Awake()
    {
        base.Awake();
        Listeners += GetComponent<Button>().AsRexListener().Subscribe(_ => OnClickBuy());
    }
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        if (DisplayedData == null)
            return;
        var Info = DisplayedData.Info.Item.GetItemObject();

        ResHelper.GetItemQualityIcon(Info.QualityLv, (Sprite Result) =>
        {
            pjImage.sprite = Result;
        });

        TextureLoadHelper.SetSprite(this.Icon, ResHelper.GetItemIconResPath(Info.ResourcePath), false);
        var count = DisplayedData.Count - DisplayedData.BuyNum;

        this.CountTxt.text = "x" + count.ToString();
        // Red marks an entry with nothing left, a remaining count at or below zero.
        this.CountTxt.color = count > 0 ? Color.white : Color.red;
        var rect = GetComponent<RectTransform>();
        // With the default 72 unit size, a 2 by 1 item becomes 144 by 72 with pivot (1, 0.5).
        rect.sizeDelta = new Vector2(UnitWidth * Info.SlotW, UnitHeight * Info.SlotH);
        rect.pivot = new Vector2(0.5f * Info.SlotW, 0.5f*Info.SlotH);
    }

    public void SetShop(string cityKey, string shopKey, int itemIndex)
    {
        CityKey = cityKey;
        ShopKey = shopKey;
        ItemIndex = itemIndex;
    }

    /// <summary>
    /// Reads DisplayedData without a null check, so data must be set before this is called.
    /// </summary>
    public Vector2Int GetSize()
    {
        var Info = DisplayedData.Info.Item.GetItemObject();
        return new Vector2Int
        {
            x = Info.SlotW,
            y = Info.SlotH
        };
    }

    void OnClickBuy()
    {
        if (DisplayedData == null)
            return;

        var Info = DisplayedData.Info;
        var LimitCount = Get<DataManager>().GetCostLimitCount(DisplayedData.Cost);
        // A positive Count that BuyNum has reached means sold out: a message is shown and the
        // panel does not open.
        if (this.DisplayedData.Count > 0 && this.DisplayedData.Count == this.DisplayedData.BuyNum)
        {
            TipMgr.ShowMsg("已售空");
            return;
        }
        // Count 0 means no stock cap, so only the cost limit applies; Count 5, BuyNum 2 and a
        // limit of 10 offers 3, while a limit of 1 offers 1.
        var Count = this.DisplayedData.Count == 0 ? LimitCount : (this.DisplayedData.Count - this.DisplayedData.BuyNum);
        Count = Count > LimitCount ? LimitCount : Count;

        UIManager.Instance.Show(ZalreRenPanel.SelectBuyCountPanel.Name,
            new OpenParam
            {
                selectCountParam = new SelectBuyCountParam(Info.Item, DisplayedData.Cost, Count, count =>
                {
                    var sender = Get<CityModelSender>().SendBuyCityShopItem(new BuyCityShopItem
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
                            // Only ShopItemList is taken from the result before the city-wide
                            // refresh event.
                            cityshop.ShopItemList = o.ShopData.ShopItemList;
                            Rexes.UpdateCityShop.Invoke(CityKey);
                        }
                    });
                }, null, 1, 0, TitleTxt:"购买数量",SureBtnTxt:"确定", CountTitleTxt: "购买数量:", IsSell: true)
            });
    }
}
