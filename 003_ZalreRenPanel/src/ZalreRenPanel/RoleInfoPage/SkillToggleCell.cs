/*
 * Adapts SkillToggle to an EnhancedScroller cell, forwarding data, character, click handler,
 * refresh and selection state to the wrapped view. isInit makes AddListener run once per use of
 * the cell. RemoveObj disposes the listeners and clears the flag, so the next SetData subscribes
 * again.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.InventoryModels;

namespace ZalreRenPanel.RoleInfoPage
{
    public class SkillToggleCell : EnhancedScrollerCellView
    {
        public SkillToggle cellView;
        bool isInit = false;

        void Start()
        {

        }

        public void SetData(PlayerInventoryItem data, int index)
        {
            if (!isInit)
            {
                cellView.AddListener();
                isInit = true;
            }
            cellView.SetData(data);
            // This index is what onClickCell receives when the row is clicked.
            cellView.DataIndex = index;
        }

        public void SetCharacter(ZalreRen.Models.CoreModels.PlayerCharacterItem character)
        {
            cellView.SetCharacter(character);
        }

        public OnClickCellDelegate onClickCell { set { cellView.onClickCell = value; } }

        public override void RefreshCellView()
        {
            base.RefreshCellView();
            cellView.UpdateDisplay();
        }

        public override void SetSelect()
        {
            base.SetSelect();
            cellView.SetSelect();
        }

        public override void ResetSelect()
        {
            base.ResetSelect();
            cellView.ResetSelect();
        }

        public override void RemoveObj()
        {
            base.RemoveObj();
            cellView.RemoveListener();
            isInit = false;
        }
    }
}
