/*
 * Hosts an ItemTipView for one inventory item. Open checks the item data, wires the view's
 * listeners and close callback, then passes the slot index, the item, whether buttons show and the
 * task-bag flag. Close removes those listeners and disposes their collection. A guide step can
 * press the view's use button.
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
    public class ItemTipPanel : BasePanel
    {
        public static string Name = "Panel_ItemTip";

        public ItemTipView view;

        public override void AddListeners()
        {
            base.AddListeners();
        }

        protected override void GuideActCallback(GuideFunc guideFunc)
        {
            base.GuideActCallback(guideFunc);
            if (guideFunc == GuideFunc.CloseHechengSelect)
            {
                 view.useBtn.onClick.Invoke();
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            // The panel closes at once if there is no parameter or no item data, or if the data
            // resolves to no item object.
            if (openParam == null || openParam.itemData == null || openParam.itemData.GetItemObject() == null)
            {
                Close();
                return;
            }

            view.AddListeners();
            view.OnClose = () =>
            {
                Close();
            };
            view.SlotIndex = openParam.index;
            view.SetData(openParam.itemData);
            // A look-only open hides the action buttons, and isTaskBag is handed to the view's
            // SetTransform.
            view.SetBtnShow(!openParam.isLook);
            view.SetTransform(openParam.isTaskBag);
        }

        public override void Close()
        {
            base.Close();
            view.RemoveListeners();
            ((RexBehaviour)view).Listeners?.Dispose();
        }
    }
}
