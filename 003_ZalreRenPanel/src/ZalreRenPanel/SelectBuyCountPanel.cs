/*
 * Count picker for buying: on top of the base slider, it shows the total cost of the chosen count
 * and can toggle a tip view for the item. Opening requires a SelectBuyCountParam and keeps it both
 * typed and as the base parameter. It then lets the base panel set up the slider, and finally
 * shows the tip.
 */
using UnityEngine.UI;
using System;
using UnityEngine;
using ZalreRen;
using System.Collections.Generic;
using ZalreRenPanel.Tips;
using ZalreRen.Models.InventoryModels;
using Melvitor.UnityRex;

namespace ZalreRenPanel
{
    public class SelectBuyCountPanel : SelectCountPanel
    {
        public static string Name = "Panel_SelectBuyCount";
        public CostItemList CostObjGp;
        /// <summary>
        /// Item的tips
        /// </summary>
        public ItemTipView view;
        public Button tipsBtn;
        /// <summary>
        /// Whether the tip view is shown; the tips button flips it and each opening sets it to
        /// true.
        /// </summary>
        bool isShow;
        private SelectBuyCountParam curParam;
        SelectCountParam selectParam;
        public override void AddListeners()
        {
            base.AddListeners();
            if (tipsBtn != null)
            {
                Listeners += tipsBtn.AsRexListener().Subscribe(_ =>
                {
                    if (isShow)
                    {
                        isShow = false;
                    }
                    else
                    {
                        isShow = true;
                    }
                    ShowItemTips();
                });
            }

        }
        void ShowItemTips()
        {
            view.gameObject.SetActive(isShow);
            if (isShow && selectParam.itemVO != null)
            {
                var vo = new ItemVO(selectParam.itemVO);
                if (vo.GetItemInfo() != null)
                {

                    var itemdata = vo.GetPlayerInventoryItemData();
                    // The player may own none of the item; a placeholder entry with count 0 still
                    // lets the tip show the item's info.
                    if (itemdata == null)
                    {
                        itemdata = new PlayerInventoryItem();
                        itemdata.Item = vo.ItemId;
                        itemdata.Count = 0;
                    }
                    view.SetData(itemdata);
                    view.SetBtnShow(false);
                }
            }
        }
        public override void Open(OpenParam openParam = null)
        {
            if (openParam == null || !(openParam.selectCountParam is SelectBuyCountParam))
            {
                Close();
                return;
            }
            // curParam is set before base.Open because the base opening redraws, and UpdateDisplay
            // here reads curParam.
            curParam = openParam.selectCountParam as SelectBuyCountParam;
            selectParam = openParam.selectCountParam;
            base.Open(openParam);
            // A maxLimit of 0 means the player cannot afford even one: warned once an opening (the
            // display is drawn again whenever the slider's range moves its value).
            if (curParam.maxLimit == 0)
                TipMgr.ShowMsg("货币不足");
            isShow = true;
            ShowItemTips();
        }
        public override void UpdateDisplay()
        {
            base.UpdateDisplay();

            List<PlayerInventoryItem> costitems = new List<PlayerInventoryItem>();
            // Each cost is per unit and scaled by the chosen count: 20 of an item per unit at a
            // count of 3 shows 60.
            for (int i = 0; i < curParam.costItemVO.Count; i++)
            {
                var item = curParam.costItemVO[i];
                costitems.Add(new PlayerInventoryItem()
                {
                    Item = item.Item,
                    Count = item.Count * curCount
                });
            }
            CostObjGp.SetIsSell(curParam.IsSell);
            CostObjGp.SetData(costitems);
        }
    }
}
