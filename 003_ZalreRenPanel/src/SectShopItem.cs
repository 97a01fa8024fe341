/*
 * One row of a sect shop. It shows the item, the remaining purchase allowance and the cost list.
 * Buy opens a quantity panel whose confirm sends a purchase request and stores the shop data
 * returned. SetShop must supply the shop key and item index used in that request.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Models.CoreModels;

public class SectShopItem : ViewBehaviour<ShopItemData>
{
    public ItemView Item;
    public CostItemList CostList;
    public Text NumTxt;
    public Button BuyBtn;

    string ShopKey = "";
    int ItemIndex = 0;

    /// <summary>
    /// Subscribing here rather than in UpdateDisplay gives one click handler for the object's whole
    /// lifetime.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();


        // 购买按钮
        Listeners += BuyBtn.AsRexListener().Subscribe(_ => OnClickBuy());
    }

    public void SetShop(string shopKey, int itemIndex)
    {
        ShopKey = shopKey;
        ItemIndex = itemIndex;
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        if (DisplayedData == null)
        {
            return;
        }
        var item = DisplayedData.Info.Item.GetItemObject();
        Item.SetData(new ItemVO(DisplayedData.Info.Item));
        Item.txNum.text = DisplayedData.Info.Item.Count.ToString() ?? "";

        // With a positive Limit the text reads remaining/limit: limit 5 with 2 bought gives 3/5 in
        // black, and zero remaining turns it red. Limit 0 shows no text.
        var canBuyNum = DisplayedData.Info.Limit - DisplayedData.BuyNum;
        NumTxt.text = DisplayedData.Info.Limit > 0 ? $"{canBuyNum}/{DisplayedData.Info.Limit}" : "";
        NumTxt.color = canBuyNum > 0 ? Color.black : Color.red;

        CostList.SetData(DisplayedData.Info.BaseCost);
    }

    /// <summary>
    /// 进行购买
    /// </summary>
    protected virtual void OnClickBuy()
    {
        if (DisplayedData == null)
        {
            return;
        }

        var info = DisplayedData.Info;

        // 购买数量
        var canBuyNum = Get<DataManager>().GetCostLimitCount(info.BaseCost);
        // Only a positive limit can sell out, and the check uses equality with BuyNum.
        if (info.Limit > 0 && info.Limit == DisplayedData.BuyNum) //已经卖完了
        {
            TipMgr.ShowMsg("已售空");
            return;
        }
        // The panel's maximum is the smaller of remaining stock and the count DataManager derives
        // from the cost list; Limit 0 uses the cost-based count alone. For example, limit 5, 2
        // bought and a cost-based count of 10 give 3.
        var maxNum = info.Limit == 0 ?  canBuyNum : info.Limit - DisplayedData.BuyNum;
        maxNum = maxNum > canBuyNum ? canBuyNum : maxNum;
        UIManager.Instance.Show(ZalreRenPanel.SelectBuyCountPanel.Name,
            new OpenParam { selectCountParam = new SelectBuyCountParam(info.Item, info.BaseCost, maxNum, (count) => {
                var buyinfo = new BuyShopItem { Shop = ShopKey, ItemIndex = ItemIndex, Count = count, Item = info.Item.Item };
                Get<CoreModelSender>().SendBuyShopItem(buyinfo).OnResult((o) =>
                {
                    Get<DataManager>().Shop.SetProto(o.ShopData);
                });
            }, null, 1) });
    }

}
