/*
 * Shows the player's bag next to a shop. It builds ShopBagItem slots from the object pool and
 * gives each the current shop key and the sell flag. Open and HideInline show and hide the panel
 * through a CanvasGroup's alpha, interaction and raycast blocking, adding the group if none
 * exists. HideInline also resets the global bag type.
 */
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.System;

public class ShopBagPanel : BaseBagPanel<ShopBagItem>
{
    string ShopKey = "";
    bool isCanSell;
    protected override void Awake()
    {
        base.Awake();
        NAME = "Panel_ShopBag";
    }


    public override void Open(OpenParam openParam)
    {
        var group = TryGetComponent<CanvasGroup>(out CanvasGroup t) ? t : gameObject.AddComponent<CanvasGroup>();
        group.alpha = 1f;
        group.interactable = true;
        group.blocksRaycasts = true;
        // Stored before base.Open, so any slot created during that call already carries the key.
        ShopKey = openParam.ShopKey;
        base.Open(null);
        if (openParam != null && openParam.OpenBagType <= (int)BagPanelType.None_0)
            GlobalData.Inst.OpenBagType = openParam.OpenBagType;
        DiamondTx.text = Data.NewBag.GetMoney().ToString() ?? "";
    }

    public override void HideInline()
    {
        base.HideInline();
        GlobalData.Inst.OpenBagType = (int)BagPanelType.None_0;

        var group = TryGetComponent<CanvasGroup>(out CanvasGroup t) ? t : gameObject.AddComponent<CanvasGroup>();
        group.alpha = 0;
        group.interactable = false;
        group.blocksRaycasts = false;
    }

    public override GameObject CreateItemView(int row, int col)
    {
        GameObject itemObj = ObjectPool.Instance.GetObj("ShopBagItem", itemGrid);
        ShopBagItem shopBagItem = itemObj.GetComponent<ShopBagItem>();
        shopBagItem.SetSize(row, col);
        shopBagItem.IsCanSell = isCanSell;
        shopBagItem.ShopKey = ShopKey;
        return itemObj;
    }

    public void SetSellCan(bool isCan)
    {
        if (isCanSell != isCan)
        {
            isCanSell = isCan;
            // Runs only when the flag changes. Every existing slot is updated in place, while
            // slots made later read the field in CreateItemView.
            foreach (var item in m_itemsDic)
            {
                ShopBagItem shopBagItem = item.Value.GetComponent<ShopBagItem>();
                shopBagItem.IsCanSell = isCanSell;
                shopBagItem.ShopKey = ShopKey;
            }
        }

    }
}
