/*
 * Turns a bag slot beside a shop into a sale button. With selling off, a click only shows the
 * item's tip. With selling on, it opens a count dialog capped at the stack size and, on confirm,
 * sends a sale of that stack to the shop named by ShopKey. The reply replaces the cached sold list
 * and raises SoldUpdate.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.System;

public class ShopBagItem : BagItenView
{
    public string ShopKey = "";
    [HideInInspector]
    public bool IsCanSell;
    [HideInInspector]
    public float UnitWidth = 72;
    [HideInInspector]
    public float UnitHeight = 72;

    protected override void AddEventTigger()
    {
        Listeners += GetComponent<Button>().AsRexListener().Subscribe(_ => OnClickSell());
    }

    private void OnClickSell()
    {
        if (!IsCanSell)
        {
            TipMgr.ShowItem(_item, false, 0);
            return;
        }
        // The item's unit sell price becomes the cost line in the dialog. An item whose price has
        // no Item is refused with a message.
        List<PlayerInventoryItem> itemVO = new List<PlayerInventoryItem> { _item.GetItemObject().UnitSellPrice };
        if (itemVO.Count <= 0 || itemVO[0]?.Item == null)
        {
            TipMgr.ShowMsg("该物品无法出售");
            return;
        }

        int maxCount = _item.Count;
        // An empty stack opens nothing.
        if (maxCount <= 0)
            return;
        UIManager.Instance.Show(ZalreRenPanel.SelectBuyCountPanel.Name, new OpenParam
        {
            selectCountParam = new SelectBuyCountParam(
            _item,
            itemVO,
            maxCount,
            count =>
            {
                Get<CoreModelSender>().SendSoldBagItem(new SoldBagItem
                {
                    NumRid = _item.NumRid,
                    Count = count,
                    ShopId = ShopKey,
                }).OnResult(o =>
                {
                    Get<DataManager>().Shop.soldItems = o.SoldList;
                    Rexes.SoldUpdate.Invoke(new Future<EmptyResult>());
                    // The sold list is stored and announced even when the shop could not take the
                    // whole amount; only then is the stock warning shown.
                    if (!o.IsSoldFinish)
                        TipMgr.ShowMsg("商店库存不足");
                });
            },
            null,
            1,
            1,
            "售出数量",
            "确定",
            "出售数量",
            false)
        });
    }

    public void SetSize(int row, int col)
    {
        // Width follows row and height follows col plus 3.5. With row 2, col 1 and the default 72,
        // the size is 144 by 75.5.
        GetComponent<RectTransform>().sizeDelta = new Vector2(UnitWidth * row, UnitHeight * col + 3.5f);
    }

}
