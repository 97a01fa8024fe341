/*
 * Base panel for choosing a count with a slider and buttons, showing an item, a title and a
 * max/current count text. Opening clamps the parameter's limits, sets up the slider and redraws.
 * Each slider change that rounds to a count within the limits becomes curCount and triggers a
 * redraw. Confirming passes curCount to the parameter's SureAction, cancelling runs its optional
 * CancelAction, and both close the panel.
 */
using UnityEngine.UI;
using System;
using UnityEngine;
using ZalreRen;
using ZalreRenPanel;
using ZalreRen.ClientHelper;
using Melvitor.UnityRex;

namespace ZalreRenPanel
{
    public class SelectCountPanel : BasePanel
    {
        public static string Name = "Panel_SelectCount";
        /// <summary>
        /// 标题
        /// </summary>
        public Text TitleTxt;
        public ItemView item;
        public Text itemNameTxt;
        public Text itemCountTxt;

        public Button AddBtn;
        public Button DownBtn;
        public Button MaxBtn;

        public Button SureBtn;
        public Button CancelBtn;
        public Slider CountSlider;
        public Text CountTxtTitle;
        public Text CountTxt;
        private SelectCountParam curParam;
        /// <summary>
        /// Chosen count, kept within minLimit and maxLimit; subclasses read it to scale costs.
        /// </summary>
        protected int curCount;
        protected override void Start()
        {
            BaseInit();
        }
        public override void AddListeners()
        {

            // Registers its own mask and close handlers instead of calling base.AddListeners. The
            // mask closes without running the cancel action, while the close button runs it.
            if (maskLayer != null) { Listeners += maskLayer.AsRexListener().Subscribe(_ => Close()); }

            if (closeBtn != null) { Listeners += closeBtn.AsRexListener().Subscribe(_ => OnClickCancel()); }
            Listeners += SureBtn.AsRexListener().Subscribe(_ => { OnClickSure(); });
            Listeners += CancelBtn.AsRexListener().Subscribe(_ => { OnClickCancel(); });
            // Unity's Slider clamps a set value to its range, so these buttons cannot leave the
            // limits; the change reaches SetCount through onValueChanged.
            Listeners += AddBtn.AsRexListener().Subscribe(_ => { CountSlider.value += 1; });
            Listeners += DownBtn.AsRexListener().Subscribe(_ => { CountSlider.value -= 1; });
            Listeners += MaxBtn.AsRexListener().Subscribe(_ => { CountSlider.value = curParam.maxLimit; });
            // The slider value is rounded to an int. SetCount ignores values outside the min and
            // max limits. The slider's listener is not among Listeners: the last opening's goes first.
            CountSlider.onValueChanged.RemoveAllListeners();
            CountSlider.onValueChanged.AddListener((count) => { SetCount(Mathf.RoundToInt(count)); });
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);


            // base.Open runs before this check, so the base opening happens even when the panel
            // then closes.
            if (openParam == null || openParam.selectCountParam == null)
            {
                Close();
                return;
            }
            curParam = openParam.selectCountParam;

            TitleTxt.text = curParam.TitleTxt;

            var itemvo = new ItemVO(curParam.itemVO);
            item.SetData(itemvo);
            item.SetShowQualityLv(true);
            item.SetClick(false);
            itemNameTxt.text = item.DisplayedData.GetItemInfo().Name;
            itemCountTxt.text = item.DisplayedData.Count.ToString();
            item.txNum.text = "";

            CountTxtTitle.text = curParam.CountTitleTxt;
            SureBtn.GetComponentInChildren<Text>().text = curParam.SureBtnTxt;

            // These clamps write back into the parameter object. For example, initCount 10 with
            // maxLimit 4 starts at 4. With maxLimit 0 every value becomes 0, and Sure then only
            // shows a message.
            if (curParam.initCount > curParam.maxLimit)
                curParam.initCount = curParam.maxLimit;
            if (curParam.minLimit > curParam.maxLimit)
                curParam.minLimit = curParam.maxLimit;
            // curCount is set directly because assigning an unchanged slider value raises no
            // change event.
            curCount = curParam.initCount;
            CountSlider.maxValue = (float)curParam.maxLimit;
            CountSlider.minValue = (float)curParam.minLimit;
            CountSlider.value = (float)curParam.initCount;


            UpdateDisplay();
        }
        public override void UpdateDisplay()
        {
            base.UpdateDisplay();

            // Shows the maximum first, for example "4/2" for maxLimit 4 and a count of 2.
            CountTxt.text = curParam.maxLimit.ToString() + "/" + curCount.ToString();
        }
        void SetCount(int count)
        {
            if (count >= curParam.minLimit && count <= curParam.maxLimit)
            {
                curCount = count;
                UpdateDisplay();
            }
        }
        protected void OnClickSure()
        {
            // A zero count is refused with a message and the panel stays open.
            if (curCount == 0)
            {
                TipMgr.ShowMsg("当前选择数量为0");
                return;
            }
            // SureAction is called without a null check, so it must be set; it receives the count
            // before the panel closes.
            curParam.SureAction(curCount);
            Close();
        }
        void OnClickCancel()
        {
            if (curParam.CancelAction != null)
            {
                curParam.CancelAction();
            }
            Close();
        }
    }
}
