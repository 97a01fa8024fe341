using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRenPanel.RoleInfoPage
{
    /// <summary>
    /// Scroller cell of a skill list with a change button: a SkillToggle row, whose click selects
    /// the row, and a button that asks to put the row's skill into the slot being changed.
    /// Listeners are added on the first SetData after creation or after RemoveObj.
    /// </summary>
    public class SkillChangeToggleCell : EnhancedScrollerCellView
    {
        public SkillToggle cellView;
        public Button ChangeBtn;

        /// <summary>
        /// Called with the row's item and index when the change button is pressed.
        /// </summary>
        public OnClickCellDelegateByItemVO onChangeCall;

        public OnClickCellDelegate onClickCall { set { cellView.onClickCell = value; } }

        bool isInit = false;
        int _toggleIndex = -1;
        PlayerCharacterItem _character;

        public void SetShowChangeBtn(bool isShow)
        {
            ChangeBtn.gameObject.SetActive(isShow);
        }

        public void SetCharacter(PlayerCharacterItem character)
        {
            _character = character;
            cellView.SetCharacter(character);
        }

        /// <summary>
        /// The skill slot being changed; the change button is off for the skill already in it.
        /// </summary>
        public void SetToggleIndex(int index)
        {
            _toggleIndex = index;
            UpdateChangeBtn();
        }

        public void SetData(PlayerInventoryItem data, int index)
        {
            if (!isInit)
            {
                cellView.AddListener();
                ChangeBtn.onClick.AddListener(OnClickChange);
                isInit = true;
            }
            cellView.SetData(data);
            cellView.DataIndex = index;
            dataIndex = index;
            UpdateChangeBtn();
        }

        void OnClickChange()
        {
            onChangeCall?.Invoke(cellView.DisplayedData, cellView.DataIndex);
        }

        void UpdateChangeBtn()
        {
            var item = cellView.DisplayedData;
            bool inSlot = false;
            if (_character != null && item != null && _toggleIndex >= 0)
            {
                var slot = _character.UseSkills.Find(o => o.Pos == _toggleIndex)
                           ?? _character.XinFaSkills.Find(o => o.Pos == _toggleIndex);
                inSlot = slot != null && slot.EquipItem != null && slot.EquipItem.Item == item.Item;
            }
            ChangeBtn.interactable = !inSlot;
        }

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
            ChangeBtn.onClick.RemoveListener(OnClickChange);
            isInit = false;
        }
    }
}
