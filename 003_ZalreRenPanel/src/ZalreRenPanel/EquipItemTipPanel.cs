/*
 * Hosts an EquipItemTipView as a tip with no action buttons. Open checks the item data, wires the
 * view's listeners and close callback, clears its comparison, then passes the slot index and item.
 * Close undoes the wiring: it removes the view's listeners and disposes their collection. A guide
 * step can also press the view's use button.
 */
using UnityEngine;
using UnityEngine.UI;
using Cinemachine;
using DG.Tweening;
using Melvitor.UnityRex;
using ZalreRen.Models;
using ZalreRen.Models.ViewModels;
using ZalreRenPanel.Tips;
using ZalreRen.Helpers;

namespace ZalreRenPanel
{
    public class EquipItemTipPanel : BasePanel
    {
        public static string Name = "Panel_EquipItemTip";

        public EquipItemTipView view;

        public override void AddListeners()
        {
            base.AddListeners();
        }

        protected override void GuideActCallback(GuideFunc guideFunc)
        {
            base.GuideActCallback(guideFunc);
            // At this guide step the use button is clicked in code, and the guide is then told the
            // step is complete.
            if (guideFunc == GuideFunc.CloseHechengSelect)
            {
                 view.useBtn.onClick.Invoke();
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            if (openParam == null || openParam.itemData == null || openParam.itemData.GetItemObject() == null)
            {
                Close();
                return;
            }

            view.AddListeners();
            // A comparison left from an earlier open is dropped, so the view derives a new one
            // from this item's attributes when it next lists them.
            view.SetComparison(null);
            view.OnClose = () =>
            {
                Close();
            };
            view.SlotIndex = openParam.index;
            view.SetData(openParam.itemData);
            view.SetBtnShow(false);
        }

        public override void Close()
        {
            base.Close();
            view.RemoveListeners();
            ((RexBehaviour)view).Listeners?.Dispose();
        }
    }
}
