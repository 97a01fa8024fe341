/*
 * Shows one entry of the main-quest side menu: its title, a normal, locked or finished look, and,
 * while it is the selected menu, a list of quest cells under it. The selection is held by the
 * shared task manager. A click sets SelectMenuVO, and the change event makes every entry recompute
 * IsOn. IsOn then takes cells from the shared CellQuestItemManager pool or returns them to it.
 */
using Melvitor;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using Melvitor.UnityRex;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Models.QuestModels;

/// <summary>
/// 主线左侧菜单单项界面逻辑处理
/// </summary>
public class CellMainMenuItemView : ViewBehaviour<QuestMenuItemVO>
{
    public DataManager GlobalData => RexMapper.Global.Get<DataManager>();
    /// <summary>
    /// Pool shared with the other menu entries; every cell taken from it goes back through Recycle.
    /// </summary>
    private CellQuestItemManager cellManager => GlobalData.Task.Manager.ItemManager;
    public Text TitleTxt;
    public CanvasGroup NormalCg;
    public CanvasGroup LockCg;
    public CanvasGroup FinishCg;
    public Image StateImg;
    public RectTransform QuestItemLayer;
    public Button Btn;

    /// <summary>
    /// Cells shown under this entry, in the same order as their quest keys, and reused by index on
    /// refresh.
    /// </summary>
    List<CellQuestItemView> cellQuestItems = new List<CellQuestItemView>();

    /// <summary>
    /// 当前item是否展开
    /// </summary>
    private bool _isOn;
    public bool IsOn
    {
        get { return _isOn; }
        set
        {
            _isOn = value;
            // Flips the arrow image vertically: y scale is 1 when expanded and -1 when collapsed.
            StateImg.transform.localScale = new Vector3(1, _isOn ? 1 : -1, 1);
            // Every assignment rebuilds or clears the cells, even when the value is unchanged, so
            // setting true again refreshes the existing cells.
            if (_isOn)
                UpdateQuestItems();
            else
                ClearQuestItems();
        }
    }

    protected override void Awake()
    {
        base.Awake();
        Listeners += GlobalData.Task.Manager.SelectMenuVOChange.AsRexListener().Subscribe(_ =>
        {
            // Each entry compares the selected menu with its own data, so selecting one entry
            // collapses all the others.
            IsOn = GlobalData.Task.Manager.SelectMenuVO == DisplayedData;
        });
        Listeners += Btn.AsRexListener().Subscribe(_ =>
        {
            OnClickBtn();
        });
    }
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        var menuInfo = DisplayedData.MenuInfo;
        if (menuInfo == null)
        {
            ClearDisplay();
            return;
        }
        var sortIds = GlobalData.Task.GetMainMenuListSortIds(menuInfo.ListId);
        var showLock = false;
        var showFinish = false;
        // The lock look depends on the first quest in sort order and the finish look on the last.
        // With no sort ids, both flags stay false and the normal look is used.
        if (sortIds.Count > 0)
        {
            var questId = GlobalData.Task.GetMenuListQuestId(menuInfo.ListId, sortIds[0]);
            var info = GlobalData.Task.GetQuestMenuInfo(questId);
            if (info != null)
            {
                showLock = info.GetShowLockQuestObject() != null &&
                    GlobalData.Task.GetQuestState(info.ShowLockQuest) != 3;
            }
            var finishId = GlobalData.Task.GetMenuListQuestId(menuInfo.ListId, sortIds[sortIds.Count - 1]);
            showFinish = GlobalData.Task.GetQuestState(finishId) == 3;
        }
        // Lock takes priority over finish.
        if (showLock)
            SetShowCanvas(1);
        else if (showFinish)
            SetShowCanvas(2);
        else
            SetShowCanvas(0);
        TitleTxt.text = menuInfo.Name;
        IsOn = GlobalData.Task.Manager.SelectMenuVO == DisplayedData;
    }

    /// <summary>
    /// 加载Item
    /// </summary>
    void UpdateQuestItems()
    {
        var questKeys = DisplayedData.GetMainQuestMenuQuests();
        var isAddNew = false;
        // Existing cells are rebound in place, and only keys beyond the current count create new
        // cells. Example: with 3 cells and 5 keys, 3 cells are rebound and 2 are created.
        for(int i = 0; i < questKeys.Count; i++)
        {
            if(i < cellQuestItems.Count)
            {
                cellQuestItems[i].SetData(new PlayerQuest() { Quest = questKeys[i] });
            }
            else
            {
                cellQuestItems.Add(cellManager.CreateCell(QuestItemLayer, questKeys[i]));
                isAddNew = true;
            }
        }
        // Only newly created cells fire the height event, because rebinding leaves the cell count
        // unchanged.
        if (isAddNew)
            GlobalData.Task.Manager.SelectMenuHeight.Invoke(new Future<EmptyResult>());
    }

    void ClearQuestItems()
    {
        for(int i = 0; i < cellQuestItems.Count; i++)
        {
            cellManager.Recycle(cellQuestItems[i]);
        }
        cellQuestItems.Clear();
    }

    /// <summary>
    /// 切换显示UI
    /// </summary>
    void SetShowCanvas(int index)
    {
        // Finish (2) keeps the normal group visible and adds the finish group on top, while lock
        // (1) hides the normal group.
        NormalCg.alpha = index == 0 || index == 2 ? 1 : 0;
        LockCg.alpha = index == 1 ? 1 : 0;
        FinishCg.alpha = index == 2 ? 1 : 0;
    }
    void OnClickBtn()
    {
        // The lock group's alpha serves as the lock flag, so a locked entry shows a tip instead of
        // becoming selected.
        if (LockCg.alpha > 0)
        {
            TipMgr.ShowMsgByMsgInfo("QuestMainMenuBtnLockTip", "MsgConfig.");
            return;
        }
        GlobalData.Task.Manager.SelectMenuVO = DisplayedData;
    }

}
