/*
 * Lets the player browse one character's skills, sorted into four pages, and pick one to switch
 * to. A tab change or an opening call runs onTouchSelect, which filters curCharacterItem.Skills by
 * GonfaType into _dataList and reloads the EnhancedScroller. The scroller then calls back into
 * this class, as its delegate, for the cell count, height and views. Cells send clicks to
 * OnClickCall and switch requests to OnChangeCall, which passes them on with the current page to
 * the callback set through CellChangeCall. AddListeners must run before use, since it wires the
 * scroller delegate. SetViewData opens the page, and UpdateView only refreshes it while it is
 * open.
 */
using EnhancedUI.EnhancedScroller;
using Melvitor.Rex;
using Melvitor.UnityRex;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;
namespace ZalreRenPanel.RoleInfoPage
{
    /// <summary>
    /// 切换招式心法界面
    /// </summary>
    public class SkillInfoChangePage : ViewBehaviour<PlayerCharacterItem>, IEnhancedScrollerDelegate
    {
        public EnhancedScroller Scroller;
        public SkillChangeToggleCell Cell;
        public RectTransform rectTransform;
        /*
 文功试炼  0 
 身法奇穴 1 
 五行天赋 2 
 武功试炼 3 
 */
        public List<Toggle> toggleList;
        public List<GameObject> toggleUpTxObjList;
        public List<GameObject> toggleDownObjTxList;
        public Button NewSkillBtn;//点击跳转到修学
        public Button CloseBtn;
        public ToggleGroup ViewGroup;
        public RectTransform NullObj;
        public Text NullTx;
        public RectTransform ToggleRoot;


        public DataManager Data => Get<DataManager>();

        /// <summary>
        /// Write-only. The value does no filtering here and is passed unchanged to every cell in
        /// GetCellView.
        /// </summary>
        public int ToggleIndex
        {
            set { _iToggleIndex = value; }
        }
        private OnClickCellDelegateByItemVOEx _CellChangeCall = null;

        /// <summary>
        /// Write-only hook that receives the chosen item, its cell index and the page it was chosen
        /// on. OnChangeCall does nothing while it is null.
        /// </summary>
        public OnClickCellDelegateByItemVOEx CellChangeCall
        {
            set { _CellChangeCall = value; }
        }

        // 当前切换的 招式心法 类型
        private PlayerCharacterItem curCharacterItem;

        private int PageIndex = 0;//当前所在招式心法分类

        private int RoleIndex = 0;//当前角色
                                  //数据源
        private List<PlayerInventoryItem> _dataList = new List<PlayerInventoryItem>();
        protected override void Awake()
        {
            base.Awake();
        }



        /// <summary>
        /// Each call adds another set of subscriptions to Listeners, so pair it with
        /// RemoveListeners, which disposes all of them.
        /// </summary>
        public void AddListeners()
        {
            for (int i = 0; i < toggleList.Count; i++)
            {
                // Copies the loop variable so that each lambda keeps its own tab index.
                int index = i;
                var toggle = toggleList[i];
                Listeners += toggle.AsRexListener().Subscribe(isOn =>
                {
                    // Switching tabs in a group also fires the old tab with isOn false. Only the
                    // tab that turned on rebuilds the list and publishes the page.
                    if(toggleList[index].isOn  ==false)
                    {
                        return; 
                    }
                    PageIndex = index;
                    onTouchSelect(PageIndex);
                    // Publishes the page only after _dataList and the scroller have been rebuilt
                    // for it.
                    Rexes.OnChangeSkillPage.Value = PageIndex;
                });

            }

            Listeners += NewSkillBtn.AsRexListener().Subscribe(_ =>
            {
                UIManager.Instance.Show(StudySkillPanel.Name, new OpenParam()
                {
                    characterItem = curCharacterItem,
                    roleIndex = RoleIndex
                });
            });

            Listeners += CloseBtn.AsRexListener().Subscribe(_ =>
            {
                // Closing only hides the page and keeps the listeners. Clearing isOpen makes later
                // UpdateView calls return early.
                isOpen = false;
                gameObject.SetActive(isOpen);
            });

            Scroller.Delegate = this;
            // Lets each cell release its content through RemoveObj before the scroller recycles
            // it.
            Scroller.cellViewWillRecycle = RemoveViewCell;
            NullTx.text = "也许在什么什么地方能得到招式心法的消息。";

        }

        public void RemoveListeners()
        {
            Listeners?.Dispose();
        }

        private int _iToggleIndex;

        private bool isOpen = false;
        /// <summary>
        /// 第一次呼叫
        /// </summary>
        /// <param name="role"></param>
        /// <param name="page"></param>
        /// <param name="roleIndex"></param>
        public void SetViewData(PlayerCharacterItem role, int page , int roleIndex)
        {
            isOpen = true;
            curCharacterItem = role;
            PageIndex = page;
            RoleIndex = roleIndex;
            gameObject.SetActive(isOpen);

            // Marks the tab without notifying, so the tab listener does not run a second rebuild
            // or publish to OnChangeSkillPage. onTouchSelect then rebuilds once.
            toggleList[PageIndex].SetIsOnWithoutNotify(true);
            onTouchSelect(PageIndex);
        }

        /// <summary>
        /// 第二次呼叫
        /// </summary>
        /// <param name="role"></param>
        public void UpdateView(PlayerCharacterItem role, int page, int roleIndex)
        {
            // Refreshes nothing until SetViewData has opened the page, or after CloseBtn has
            // closed it.
            if (!isOpen) return;
            curCharacterItem = role;
            PageIndex = page;
            RoleIndex = roleIndex;
            gameObject.SetActive(isOpen);

            toggleList[PageIndex].SetIsOnWithoutNotify(true);

            onTouchSelect(PageIndex);
            // Red-point slot for this role is ROLE_INDEX_INTERVAL times the role index, plus 15.
            // With an interval of 100 and role 2, that is slot 215, the same slot
            // SkillInfoPage.SetRedPoint reads.
            var index = GlobalData.Inst.ROLE_INDEX_INTERVAL * RoleIndex + 15;
            var isHaveRed = Data.redPointMgr.GetOpenPointStateByInt(index);
            if(isHaveRed)
            {
                UIHelper.SetBtnRedPoint(NewSkillBtn.GetComponent<RectTransform>(), true, new Vector2(-15, -15));
            }
            else
            {
                UIHelper.SetBtnRedPoint(NewSkillBtn.GetComponent<RectTransform>(), false, new Vector2(-15, -15));
            }

        }
        #region 滚动框接口
        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return _dataList.Count;
        }
        /// <summary>
        /// Every cell has the same height, taken from the height of rectTransform.
        /// </summary>
        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            return rectTransform.sizeDelta.y;
        }
        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // Cells come from the scroller's recycled pool of the Cell prefab, so every field is
            // reset on each call.
            SkillChangeToggleCell cellView = scroller.GetCellView(Cell) as SkillChangeToggleCell;
            cellView.SetShowChangeBtn(true);
            cellView.SetCharacter(curCharacterItem);
            // dataIndex is a position in _dataList, which onTouchSelect rebuilds before each
            // reload.
            cellView.SetData(_dataList[dataIndex], dataIndex);
            cellView.SetToggleIndex(_iToggleIndex);
            cellView.onClickCall = OnClickCall;
            cellView.onChangeCall = OnChangeCall;
            return cellView;
        }
        #endregion
        private void onTouchSelect(int index)
        {
            // Clears the old list first, so an unknown index ends with an empty page.
            PageIndex = index;
            _dataList.Clear();
            for (int i = 0; i < toggleUpTxObjList.Count; i++)
            {
                // The two lists run side by side: the selected page shows its "down" object and
                // every other page shows its "up" object. toggleDownObjTxList needs at least as
                // many entries as toggleUpTxObjList.
                toggleUpTxObjList[i].gameObject.SetActive(i != PageIndex);
                toggleDownObjTxList[i].gameObject.SetActive(i == PageIndex);
            }

            var tSkills = curCharacterItem.Skills;
            switch (index)
            {
                // Pages map to GonfaType out of order: pages 0, 1, 2 and 3 keep types 1, 2, 4 and
                // 3.
                case 0:
                    // 根骨
                    for (int i = 0; i < tSkills.Count; i++)
                    {
                        if (tSkills[i].GetPropertiesExInfo<SkillEquipInventoryExInfo>().GonfaType == 1)
                        {
                            _dataList.Add(tSkills[i]);
                        }
                    }
                    break;
                case 1:
                    // 轻功            
                    for (int i = 0; i < tSkills.Count; i++)
                    {
                        if (tSkills[i].GetPropertiesExInfo<SkillEquipInventoryExInfo>().GonfaType == 2)
                        {
                            _dataList.Add(tSkills[i]);
                        }
                    }
                    break;
                case 2:
                    // 五行        
                    for (int i = 0; i < tSkills.Count; i++)
                    {
                        if (tSkills[i].GetPropertiesExInfo<SkillEquipInventoryExInfo>().GonfaType == 4)
                        {
                            _dataList.Add(tSkills[i]);
                        }
                    }
                    break;
                case 3:
                    // 武学         
                    for (int i = 0; i < tSkills.Count; i++)
                    {
                        if (tSkills[i].GetPropertiesExInfo<SkillEquipInventoryExInfo>().GonfaType == 3)
                        {
                            _dataList.Add(tSkills[i]);
                        }
                    }
                    break;
                default:
                    break;
            }
            // Shows the empty-page placeholder, with the text set in AddListeners, when no skill
            // matched.
            NullObj.gameObject.SetActive(_dataList.Count <= 0);
            Scroller.ReloadData();
            // Selects the first row after every rebuild, so the highlight never points at a row
            // from the previous page.
            OnClickCall(0);
        }

        /// <summary>
        ///  点击招式心法item
        /// </summary>
        /// <param name="dataIndex"></param>
        private void OnClickCall(int dataIndex)
        {
            Scroller.SetCellViewSelectByIndex(dataIndex);
        }

        /// <summary>
        /// 点击切换
        /// </summary>
        /// <param name="value"></param>
        /// <param name="CellIndex"></param>
        private void OnChangeCall(PlayerInventoryItem value, int CellIndex)
        {
            // The page index is added here, so the receiver knows which category the switch came
            // from.
            if (_CellChangeCall != null)
            {
                _CellChangeCall(value, CellIndex, PageIndex);
            }
        }


        private void RemoveViewCell(EnhancedScrollerCellView cellView)
        {
            // Cells being recycled can be null, so the check avoids calling RemoveObj on nothing.
            if (cellView != null)
                cellView.RemoveObj();
        }
    }
}
