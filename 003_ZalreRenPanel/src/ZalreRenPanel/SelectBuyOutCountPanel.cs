/*
 * Count picker for exchanging items: it requires a SelectBuyOutCountParam and, on each redraw,
 * lists the per-unit costs multiplied by the chosen count in a reward list view.
 */
using UnityEngine.UI;
using UnityEngine;
using ZalreRen;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRenPanel
{
    public class SelectBuyOutCountPanel : SelectCountPanel
    {
        public static string Name = "Panel_SelectBuyOutCount";
        public RewardListView RewardListGp;
        private SelectBuyOutCountParam curParam;
        public override void Open(OpenParam openParam = null)
        {
            if (openParam == null || !(openParam.selectCountParam is SelectBuyOutCountParam))
            {
                Close();
                return;
            }
            curParam = openParam.selectCountParam as SelectBuyOutCountParam;
            // curParam must be set before base.Open, whose redraw calls UpdateDisplay here.
            base.Open(openParam);
            // A maxLimit of 0 means there aren't enough items for a single exchange: warned once an
            // opening (the display is drawn again whenever the slider's range moves its value).
            if (curParam.maxLimit == 0)
                TipMgr.ShowMsg("道具不足");
        }
        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            // A new RewardInfo is built on each redraw, so counts from earlier slider positions
            // never add up. For example, 5 per unit at a count of 4 lists 20.
            RewardInfo Reward = new RewardInfo();
            var len = curParam.costItemVO.Count;
            for (int i = 0; i < len; i++)
            {
                Reward.AddInventoryItem(new RewardInfoItem()
                {
                    InventoryItem = new PlayerInventoryItem()
                    {
                        Item = curParam.costItemVO[i].Item,
                        Count = curParam.costItemVO[i].Count * curCount
                    }
                });
            }
            RewardListGp.SetData(Reward);
        }
    }
}
