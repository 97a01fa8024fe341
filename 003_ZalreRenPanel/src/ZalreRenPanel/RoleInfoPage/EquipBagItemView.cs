/*
 * One equipment slot in a bag list. It shows the item's name, quality frame and icon, plus markers
 * for equipped, better or worse than the compared item, and selected. A click toggles selection,
 * writes it back into the shared parameter and reports it through OnSelectedCall.
 */
using Melvitor.Rex;
using Melvitor.UnityRex;
using System;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.EquipModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRenPanel.RoleInfoPage
{
    public class EquipBagItemViewParam
    {
        public PlayerCharacterItem characterItem;
        public PlayerInventoryItem Equip;

        public bool isSelected;

        public bool isCurr;

        public int roleIndex;

        public EquipLocation eqPos;

        // 比较背包装备
        public int iUpState;

        /// <summary>
        /// Called with the new state whenever the selection is set, including once on every
        /// UpdateDisplay.
        /// </summary>
        public Action<bool> OnSelectedCall;
    }

    public class EquipBagItemView : ViewBehaviour<EquipBagItemViewParam>
    {
        public Text NameTxt;
        public Image QImg;
        public Image Icon;
        public Image UpImg;
        public Image DownImg;
        public Image EquipImg;
        public Image SelectImg;

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            // Old subscriptions are disposed before the click handler is added, so repeated
            // refreshes do not stack handlers and fire OnClick several times.
            Listeners?.Dispose();
            Listeners += GetComponent<Button>().AsRexListener()
            .Subscribe((_) =>
            {
                OnClick();
            });

            InventoryItemInfo infoObject = DisplayedData.Equip.GetItemObject();
            NameTxt.text = infoObject.Name;

            // Both sprites are set in callbacks, which may run after this method returns.
            ResHelper.GetItemQualityRes(infoObject.QualityValue, (Sprite Result) =>
            {
                QImg.sprite = Result;
            });
            ResHelper.GetItemIconRes(infoObject.ResourcePath, (Sprite Result) =>
            {
                Icon.sprite = Result;
            });
            //人物已穿装备
            EquipImg.gameObject.SetActive(DisplayedData.isCurr);
            //比较升降
            UpImg.gameObject.SetActive(DisplayedData.iUpState == 1);
            // An iUpState of 1 shows the up mark, -1 shows the down mark, and any other value
            // hides both.
            DownImg.gameObject.SetActive(DisplayedData.iUpState == -1);
            //选择状态
            SelectImg.gameObject.SetActive(DisplayedData.isSelected);

            // Replays the current selection, so OnSelectedCall learns the state of a freshly bound
            // item.
            OnSelectedEq(DisplayedData.isSelected);
        }

        public void OnClick()
        {
            OnSelectedEq(!DisplayedData.isSelected);
        }

        public void OnSelectedEq(bool isSelected)
        {
            // Writes into DisplayedData, so the selection stays on the parameter object the caller
            // holds.
            DisplayedData.isSelected = isSelected;
            if (DisplayedData.OnSelectedCall != null)
            {
                DisplayedData.OnSelectedCall(isSelected);
            }
            SelectImg.gameObject.SetActive(DisplayedData.isSelected);
        }
    }
}
