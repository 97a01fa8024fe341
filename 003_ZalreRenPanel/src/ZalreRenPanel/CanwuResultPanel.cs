/*
 * Shows the outcome of a finished run passed in OpenParam.CanwuResult. On success, the success
 * group shows a formatted item name; otherwise the failure group lists the submitted items. Each
 * failure slot's button shows an item tip for the data that slot currently holds.
 */
using UnityEngine;
using UnityEngine.UI;
using Melvitor.Rex;
using ZalreRen.Models;
using Melvitor;
using ZalreRen.ClientHelper;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.ViewModels;
using Melvitor.UnityRex;

namespace ZalreRenPanel
{
    public class CanwuResultPanel : BasePanel
    {
        public static string Name = "Panel_CanwuResult";

        public CanvasGroup SucessCg;
        public CanvasGroup LostCg;

        [Header("Sucess")]
        public Text NameTxt;

        [Header("Lost")]
        public CanwuResultItem[] CanwuResultItems;

        public override void AddListeners()
        {
            base.AddListeners();
            for (int i = 0; i < CanwuResultItems.Length; i++)
            {
                // Copied per iteration so each handler reads its own slot.
                var item = CanwuResultItems[i];
                Listeners += item.Btn.AsRexListener().Subscribe(_ =>
                {
                    TipMgr.ShowItem(item.DisplayedData);
                });
            }
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            // Without a result the panel closes and nothing is drawn.
            if(openParam.CanwuResult == null)
            {
                Close();
                return;
            }

            // The two groups are toggled as a pair through alpha, interactable and blocksRaycasts
            // together. Exactly one group is visible, and the hidden one takes no clicks.
            SucessCg.alpha = openParam.CanwuResult.IsSucess ? 1 : 0;
            SucessCg.interactable = openParam.CanwuResult.IsSucess;
            SucessCg.blocksRaycasts = openParam.CanwuResult.IsSucess;
            LostCg.alpha = openParam.CanwuResult.IsSucess ? 0 : 1;
            LostCg.interactable = !openParam.CanwuResult.IsSucess;
            LostCg.blocksRaycasts = !openParam.CanwuResult.IsSucess;


            //文本
            if (openParam.CanwuResult.IsSucess)
            {
                var msgObj = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.Canwu_success_tips");
                var info = openParam.CanwuResult.GetRewardItemObject().GetShowItermIdObject();
                // Both the config format and the item are needed. If either is missing, the text
                // is cleared rather than left over from an earlier open.
                if (msgObj != null && info != null)
                {
                    NameTxt.text = string.Format(msgObj.Desc, info.Name);
                }
                else
                {
                    NameTxt.text = "";
                }
            }
            else
            {
                // Slots past the submitted count get null. For example, 2 items and 4 slots fill
                // slots 0 and 1 and clear slots 2 and 3.
                for (int i = 0; i < CanwuResultItems.Length; i++)
                {
                    if (i < openParam.CanwuResult.SelectItems.Count)
                    {
                        CanwuResultItems[i].SetData(openParam.CanwuResult.SelectItems[i]);
                    }
                    else
                    {
                        CanwuResultItems[i].SetData(null);
                    }
                }
            }
        }
    }
}
