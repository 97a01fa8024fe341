/*
 * Shows a character's skills in one of four tabs, using an EnhancedScroller, and reports the
 * selected skill to the owner through OnSelectSkill. AddListeners must run first: it wires the tab
 * toggles, the learn button, the scroller delegate and the recycle hook. SetViewData then stores
 * the character, tab and role index, marks the tab without firing its event, and calls
 * onTouchSelect. onTouchSelect rebuilds _dataList by filtering the character's Skills on
 * GonfaType, reloads the scroller and selects a cell. Clicking a cell or changing tab passes the
 * item, tab and cell index to selectSkill when a callback is set.
 */
using EnhancedUI.EnhancedScroller;
using Melvitor.Collections;
using Melvitor.UnityRex;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace ZalreRenPanel.RoleInfoPage
{
    public class SkillUpLvInfoScrollView : ViewBehaviour<ZalreRen.Models.CoreModels.PlayerCharacterItem>, IEnhancedScrollerDelegate
    {
        public EnhancedScroller Scroller;
        public SkillToggleCell Cell;
        public RectTransform rectTransform;
        /// <summary>
        /// The empty-list tips are picked by index: tabs 0 and 1 use entry 0, tab 2 uses entry 1,
        /// and tab 3 uses entry 2.
        /// </summary>
        List<string> NullSkillTips = new List<string>() { "您暂时没有招式秘籍可以学习", "您暂时没有心法可以学习", "神通功能未开启" };
        public List<Toggle> toggleList;
        public List<GameObject> toggleUpTxObjList;
        public List<GameObject> toggleDownObjTxList;
        public Button NewSkillBtn;
        public ToggleGroup ViewGroup;
        public RectTransform NullObj;
        public Text NullTx;
        public Text NullSkillTx;
        /// <summary>
        /// _dataList is the single source the scroller reads for its cell count and cell data, and
        /// it is cleared and refilled on every tab change.
        /// </summary>
        private List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> _dataList = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();
        ZalreRen.OnClickCellDelegateByItemVOEx selectSkill;
        public ZalreRen.OnClickCellDelegateByItemVOEx OnSelectSkill { set { selectSkill = value; } }

        ZalreRen.Models.CoreModels.PlayerCharacterItem curCharacterItem;

        int PageIndex = 0;
        int RoleIndex = 0;

        bool isOpen = false;

        protected override void Awake()
        {
            base.Awake();
        }
        public void AddListeners()
        {
            for (int i = 0; i < toggleList.Count; i++)
            {
                // The loop index is copied into a local so that each closure keeps its own tab
                // number instead of sharing the loop variable.
                var index = i;
                var toggle = toggleList[i];

                Listeners += toggle.AsRexListener().Subscribe((bool isOn) =>
                {
                    // Toggles also fire when they turn off, so only the event from the tab that
                    // has just turned on triggers a reload.
                    if (!toggleList[index].isOn) return;

                    PageIndex = index;
                    onTouchSelect(PageIndex, 0);
                });
            };

            Listeners += NewSkillBtn.AsRexListener().Subscribe((_) =>
            {
                UIManager.Instance.Show(StudySkillPanel.Name, new OpenParam() { characterItem = curCharacterItem, roleIndex = RoleIndex });
            });

            // The scroller calls GetNumberOfCells, GetCellViewSize and GetCellView through this
            // delegate, so ReloadData shows nothing useful until it has been set.
            Scroller.Delegate = this;
            Scroller.cellViewWillRecycle = RemoveViewCell;
            NullTx.text = "也许在什么什么地方能得到招式心法的消息。";
            NullSkillTx.text = NullSkillTips[0];
        }
        public void RemoveListeners()
        {
            Listeners?.Dispose();
        }

        public void SetRedPoint()
        {
            // The red-point key is ROLE_INDEX_INTERVAL * RoleIndex + 15. For example, an interval
            // of 100 with RoleIndex 2 checks key 215.
            if (Get<DataManager>().redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * RoleIndex + 15))
            {
                ZalreRen.ClientHelper.UIHelper.SetBtnRedPoint(NewSkillBtn.GetComponent<RectTransform>(), true, new Vector2(-15f, -15f));
            }
            else
            {
                ZalreRen.ClientHelper.UIHelper.SetBtnRedPoint(NewSkillBtn.GetComponent<RectTransform>(), false, new Vector2(-15f, -15f));
            }
        }

        public void SetViewData(ZalreRen.Models.CoreModels.PlayerCharacterItem role, int page, int roleIndex, int cellIndex)
        {
            isOpen = true;
            curCharacterItem = role;
            PageIndex = page;
            RoleIndex = roleIndex;
            SetRedPoint();
            gameObject.SetActive(isOpen);
            // SetIsOnWithoutNotify avoids the toggle callback, and onTouchSelect is called
            // directly so the requested cellIndex is used instead of 0. PageIndex must be a valid
            // index into toggleList.
            toggleList[PageIndex].SetIsOnWithoutNotify(true);
            onTouchSelect(PageIndex, cellIndex);
        }
        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return _dataList.Count;
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // Every cell gets the same height, taken from rectTransform.
            return rectTransform.sizeDelta.y;
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // scroller.GetCellView returns a recycled or new copy of the Cell prefab, which is
            // then filled for the given data index and joined to ViewGroup.
            var cell = scroller.GetCellView(Cell) as SkillToggleCell;
            cell.SetCharacter(curCharacterItem);
            cell.SetData(_dataList[dataIndex], dataIndex);
            cell.onClickCell = OnClickCell;
            cell.GetComponent<Toggle>().group = ViewGroup;

            return cell;
        }

        private void onTouchSelect(int index, int cellIndex)
        {
            PageIndex = index;
            _dataList.Clear();

            // The up and down text objects are indexed together, so toggleDownObjTxList needs at
            // least as many entries as toggleUpTxObjList. Every tab except the current one shows
            // its up object, and only the current tab shows its down object.
            for (int i = 0; i < toggleUpTxObjList.Count; i++)
            {
                toggleUpTxObjList[i].gameObject.SetActive(i != PageIndex ? true : false);
                toggleDownObjTxList[i].gameObject.SetActive(i != PageIndex ? false : true);
            }

            var allSkill = curCharacterItem.Skills;
            string text = "";

            // Tabs map to GonfaType values as follows: tab 0 uses 1, tab 1 uses 2, tab 2 uses 4,
            // and tab 3 uses 3. Any other index leaves the list empty and the tip text blank.
            switch (index)
            {
                case 0:
                    for (int i = 0; i < allSkill.Count; i++)
                    {
                        var item = allSkill[i];

                        if (item.GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillEquipInventoryExInfo>().GonfaType == 1)
                        {
                            _dataList.Add(item);
                        }
                    }
                    text = NullSkillTips[0];
                    break;
                case 1:
                    for (int i = 0; i < allSkill.Count; i++)
                    {
                        var item = allSkill[i];

                        if (item.GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillEquipInventoryExInfo>().GonfaType == 2)
                        {
                            _dataList.Add(item);
                        }
                    }
                    text = NullSkillTips[0];
                    break;

                case 2:
                    for (int i = 0; i < allSkill.Count; i++)
                    {
                        var item = allSkill[i];

                        if (item.GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillEquipInventoryExInfo>().GonfaType == 4)
                        {
                            _dataList.Add(item);
                        }
                    }
                    text = NullSkillTips[1];
                    break;

                case 3:
                    for (int i = 0; i < allSkill.Count; i++)
                    {
                        var item = allSkill[i];

                        if (item.GetPropertiesExInfo<ZalreRen.Models.RefineEffectModel.SkillEquipInventoryExInfo>().GonfaType == 3)
                        {
                            _dataList.Add(item);
                        }
                    }
                    text = NullSkillTips[2];
                    break;
            }

            // The empty-state object is shown exactly when the filtered list has no items.
            NullObj.gameObject.SetActive(_dataList.Count <= 0);
            NullSkillTx.text = text;
            Scroller.ReloadData();

            if (selectSkill != null)
            {
                // A cellIndex with no item falls back to 0. For example, cellIndex 5 on a page of
                // three skills selects cell 0. On an empty page, index 0 is still looked up and
                // passed on.
                if (_dataList.GetIListItemSafe(cellIndex) == null)
                {
                    cellIndex = 0;
                }
                Scroller.SetCellViewSelectByIndex(cellIndex);
                selectSkill(_dataList.GetIListItemSafe(cellIndex), PageIndex, cellIndex);
            }
        }

        /// <summary>
        /// A click selects the cell in the scroller and then reports it with the current tab, if a
        /// callback is set.
        /// </summary>
        private void OnClickCell(int CellIndex)
        {
            Scroller.SetCellViewSelectByIndex(CellIndex);
            if (selectSkill != null)
            {
                selectSkill(_dataList.GetIListItemSafe(CellIndex), PageIndex, CellIndex);
            }
        }

        private void RemoveViewCell(EnhancedScrollerCellView cellView)
        {
            // The recycle hook calls RemoveObj on each cell view the scroller is about to recycle.
            if (cellView != null)
            {
                cellView.RemoveObj();
            }
        }
    }
}
