/*
 * Lists the bag's study books (items of type lzlx_26 or lzlx_27) for one character in an
 * EnhancedScroller. This view is the scroller's delegate, and _dataList supplies the cell count
 * and the data for each cell. AddListeners must run before SetViewData so the scroller has this
 * delegate when ReloadData is called. Clicking a cell marks it selected and passes the item and
 * its index to the OnSelectSkill handler.
 */
namespace ZalreRenPanel
{
    using System.Collections.Generic;
    using System.Linq;
    using EnhancedUI.EnhancedScroller;
    using Melvitor.Collections;
    using Melvitor.UnityRex;
    using UnityEngine;
    using UnityEngine.UI;
    using ZalreRen;
    using ZalreRen.Models.CoreModels;
    using ZalreRen.Models.InventoryModels;
    using ZalreRenPanel.RoleInfoPage;

    public class StudySkillBagView : ViewBehaviour<PlayerCharacterItem>, IEnhancedScrollerDelegate
    {
        public EnhancedScroller Scroller;
        public SkillChangeToggleCell Cell;
        public RectTransform rectTransform;
        public ToggleGroup ViewGroup;

        private OnClickCellDelegateByItemVO selectSkill;
        private PlayerCharacterItem curCharacterItem;
        private int RoleIndex;
        /// <summary>
        /// Filled only by SetViewData; the delegate methods read it by data index.
        /// </summary>
        private List<PlayerInventoryItem> _dataList = new List<PlayerInventoryItem>();

        /// <summary>
        /// Write-only; when no handler is set, clicks still update the selection but report
        /// nothing.
        /// </summary>
        public OnClickCellDelegateByItemVO OnSelectSkill
        {
            set { selectSkill = value; }
        }

        private DataManager Data
        {
            get { return Get<DataManager>(); }
        }

        protected override void Awake()
        {
            base.Awake();
        }

        public void AddListeners()
        {
            Scroller.Delegate = this;
            // Recycled cell views are handed to RemoveViewCell.
            Scroller.cellViewWillRecycle = RemoveViewCell;
        }

        public void RemoveListeners()
        {
            if (Listeners != null)
            {
                // Only disposes Listeners; the scroller delegate set in AddListeners stays in
                // place.
                Listeners.Dispose();
            }
        }

        public void SetViewData(PlayerCharacterItem role, int roleIndex)
        {
            curCharacterItem = role;
            RoleIndex = roleIndex;

            // All items of either book type, before the check against skills the character already
            // has.
            var bookItems = Data.NewBag.GetBagAllItemList()
                .Where(o => o.HasType(ItemType.lzlx_26) || o.HasType(ItemType.lzlx_27))
                .ToList();

            // Cleared before the refill so books from an earlier character are dropped.
            _dataList.Clear();
            for (int i = 0; i < bookItems.Count; i++)
            {
                var item = bookItems[i];
                // A book is left out only when the character already has a skill with the same
                // ExId and the same or higher QualityLv; books of higher quality stay listed.
                if (role.Skills.FindIndex(o => o.GetItemObject().ExId == item.GetItemObject().ExId && o.GetItemObject().QualityLv >= item.GetItemObject().QualityLv) < 0)
                {
                    _dataList.Add(item);
                }
            }

            // Reload from the top, then select index 0. OnClickCell(0) also runs for an empty
            // list, where the index goes to GetIListItemSafe.
            Scroller.ReloadData(0f);
            OnClickCell(0);
        }

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return _dataList.Count;
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // Every cell has the same height, the height of this view's rectTransform sizeDelta.
            return rectTransform.sizeDelta.y;
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // Cells are reused by the scroller, so each one has its change button, character,
            // data, click handler and toggle group set again here.
            var cell = scroller.GetCellView(Cell) as SkillChangeToggleCell;
            cell.SetShowChangeBtn(false);
            cell.SetCharacter(curCharacterItem);
            cell.SetData(_dataList[dataIndex], dataIndex);
            cell.onClickCall = OnClickCell;
            // All cells share ViewGroup, so their toggles switch together as one group.
            cell.GetComponent<Toggle>().group = ViewGroup;
            return cell;
        }

        private void OnClickCell(int CellIndex)
        {
            // Selection is marked in the scroller before the handler runs, so the highlight is set
            // even without a handler.
            Scroller.SetCellViewSelectByIndex(CellIndex);
            if (selectSkill != null)
            {
                selectSkill.Invoke(ArrayHelper.GetIListItemSafe<PlayerInventoryItem>(_dataList, CellIndex), CellIndex);
            }
        }

        private void RemoveViewCell(EnhancedScrollerCellView cellView)
        {
            if (cellView != null)
            {
                // Null views are skipped; others call RemoveObj when the scroller recycles them.
                cellView.RemoveObj();
            }
        }
    }
}
