/*
 * Builds one group's quest menu and shows it inside an EnhancedScroller, acting as the scroller's
 * delegate. DataInit creates one QuestMenuItemVO per sort id of GroupId. RefreshDatas rebuilds
 * that array and, for group 1, reorders it by quest state. Show assigns the delegate and reloads;
 * the scroller then queries GetNumberOfCells, GetCellViewSize and GetCellView, so itemDatas must
 * be built before Show. SetPosByQuest estimates a scroll offset from fixed row heights.
 */
using EnhancedUI.EnhancedScroller;
using Melvitor.UnityRex;
using UnityEngine;

public class QuestIIMenuListView : ViewBehaviour, IEnhancedScrollerDelegate
{
    public EnhancedScroller Scroller;
    public QuestIIMenuListCellView CellView;
    public RectTransform CellViewRect;
    public int GroupId;

    CanvasGroup canvasGroup;
    QuestMenuItemVO[] itemDatas;

    #region 属性 字段

    /// <summary>
    /// DataManager, cached on first access through Data.
    /// </summary>
    private DataManager _data;

    public DataManager Data
    {
        get
        {
            if (_data == null)
            {
                _data = Get<DataManager>();
            }
            return _data;
        }
    }

    private bool _isSetInitPos;

    public bool IsSetInitPos
    {
        get { return _isSetInitPos; }
        set { _isSetInitPos = value; }
    }
    #endregion

    #region Unity回调

    protected override void Awake()
    {
        base.Awake();
        canvasGroup = GetComponent<CanvasGroup>();
    }
    #endregion

    #region 公共方法

    public void DataInit()
    {
        // A null sort-id list yields an empty array, so GetNumberOfCells returns 0 instead of
        // failing.
        var sortIds = Data.Task.GetMenuSortIds(GroupId);

        if (sortIds != null)
        {
            itemDatas = new QuestMenuItemVO[sortIds.Count];

            for (int i= 0; i < sortIds.Count; i++)
            {
                itemDatas[i] = new QuestMenuItemVO(GroupId, sortIds[i]);
            }
        }
        else
        {
            itemDatas = new QuestMenuItemVO[0];
        }
    }

    /// <summary>
    /// Rebuilds itemDatas. For GroupId 1 it then splits the entries into five buckets and writes
    /// them back in the order notStartedItems, unlockItems, lockItems, completeItems, notShowItems,
    /// keeping the original order within each bucket. Every entry lands in exactly one bucket, so
    /// the write-back fills the array exactly.
    /// </summary>
    public void RefreshDatas()
    {
        DataInit();

        if (GroupId == 1)
        {
            System.Collections.Generic.List<QuestMenuItemVO> notStartedItems = new System.Collections.Generic.List<QuestMenuItemVO>();
            System.Collections.Generic.List<QuestMenuItemVO> unlockItems = new System.Collections.Generic.List<QuestMenuItemVO>();
            System.Collections.Generic.List<QuestMenuItemVO> lockItems = new System.Collections.Generic.List<QuestMenuItemVO>();
            System.Collections.Generic.List<QuestMenuItemVO> completeItems = new System.Collections.Generic.List<QuestMenuItemVO>();
            System.Collections.Generic.List<QuestMenuItemVO> notShowItems = new System.Collections.Generic.List<QuestMenuItemVO>();

            for (int i = 0; i < itemDatas.Length; i++)
            {
                var state = Data.Task.GetQuestState(itemDatas[i].QuestKey);
                // A non-zero state sends the entry to completeItems when it is 3 and to
                // notStartedItems otherwise. A state-0 entry is listed only when it has menu info
                // and either no ShowLockQuest object or a ShowLockQuest in state 3;
                // CheckPreQuestMenu then decides locked or unlocked. All other state-0 entries go
                // to notShowItems.
                if (state != 0)
                {
                    if (state == 3)
                    {
                        completeItems.Add(itemDatas[i]);
                    }
                    else
                    {
                        notStartedItems.Add(itemDatas[i]);
                    }
                }
                else
                {
                    var questInfo = itemDatas[i].QuestInfo;
                    if (questInfo != null)
                    {
                        state = Data.Task.GetQuestState(questInfo.ShowLockQuest);
                        if (questInfo.GetShowLockQuestObject() == null || state == 3)
                        {
                            if (!Data.Task.CheckPreQuestMenu(questInfo.Quest))
                            {
                                lockItems.Add(itemDatas[i]);
                            }
                            else
                            {
                                unlockItems.Add(itemDatas[i]);
                            }
                        }
                        else
                        {
                            notShowItems.Add(itemDatas[i]);
                        }
                    }
                    else
                    {
                        notShowItems.Add(itemDatas[i]);
                    }
                }
            }

            // Example: states A=3, B=0 (shown, prerequisites met) and C=1 produce the order C, B,
            // A.
            int index = 0;
            for (int i = 0; i < notStartedItems.Count; i++)
            {
                itemDatas[index] = notStartedItems[i];
                index++;
            }
            for (int i = 0; i < unlockItems.Count; i++)
            {
                itemDatas[index] = unlockItems[i];
                index++;
            }
            for (int i = 0; i < lockItems.Count; i++)
            {
                itemDatas[index] = lockItems[i];
                index++;
            }
            for (int i = 0; i < completeItems.Count; i++)
            {
                itemDatas[index] = completeItems[i];
                index++;
            }
            for (int i = 0; i < notShowItems.Count; i++)
            {
                itemDatas[index] = notShowItems[i];
                index++;
            }
        }
    }

    /// <summary>
    /// Returns null for an index past the end, or when the data has not been built yet.
    /// </summary>
    public QuestMenuItemVO GetVO(int index)
    {
        if (itemDatas == null || itemDatas.Length <= index)
        {
            return null;
        }
        return itemDatas[index];
    }

    /// <summary>
    /// Returns the first list header whose MenuInfo.ListId matches, or null.
    /// </summary>
    public QuestMenuItemVO GetVoByList(int listId)
    {
        if (itemDatas == null || itemDatas.Length == 0)
        {
            return null;
        }



        for (int i= 0; i < itemDatas.Length; i++)
        {
            if (itemDatas[i].ItemType == QuestMenuItemType.ListToggle && itemDatas[i].MenuInfo.ListId == listId)
            {
                return itemDatas[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first entry built from this group and sort id, or null.
    /// </summary>
    public QuestMenuItemVO GetVo(int group, int sort)
    {
        if (itemDatas == null || itemDatas.Length == 0)
        {
            return null;
        }



        for (int i = 0; i < itemDatas.Length; i++)
        {
            if (itemDatas[i].IsThis(group, sort))
            {
                return itemDatas[i];
            }
        }
        return null;
    }
    #endregion

    #region 接口

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        // Reuses the cell already shown for this data index if there is one; otherwise it takes a
        // cell from the scroller based on the CellView prefab. Both paths refill the cell from
        // itemDatas.
        QuestIIMenuListCellView cellView = scroller.GetCellViewAtDataIndex(dataIndex) as QuestIIMenuListCellView;

        if (cellView != null)
        {
            cellView.SetData(itemDatas[dataIndex]);
            return cellView;
        }

        cellView = scroller.GetCellView(CellView) as QuestIIMenuListCellView;

        cellView.SetData(itemDatas[dataIndex]);

        return cellView;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        // A visible cell reports the height of its active child; otherwise the prefab rect's
        // height serves as the estimate.
        QuestIIMenuListCellView cellView = scroller.GetCellViewAtDataIndex(dataIndex) as QuestIIMenuListCellView;

        if (cellView != null)
        {
            return cellView.GetCellHeight();
        }

        return CellViewRect.sizeDelta.y;
    }

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return itemDatas.Length;
    }

    #endregion
    
    public void Show()
    {
        canvasGroup.alpha = 1;
        canvasGroup.interactable = true;
        canvasGroup.blocksRaycasts = true;

        Scroller.Delegate = this;
        Scroller.ReloadData();
    }

    /// <summary>
    /// Hides only through the canvas group; itemDatas and the scroller delegate are left as they
    /// are.
    /// </summary>
    public void Hide()
    {
        canvasGroup.alpha = 0;
        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;
    }

    public void SetPos(float pos)
    {
        Scroller.SetScrollPositionImmediately(pos);
    }

    /// <summary>
    /// Estimates the scroll offset that brings questKey into view. Each entry before the match adds
    /// a margin of 10, and each list header adds 67. The header whose quest list contains the key
    /// adds 64 times (its index + 6) and the loop stops there. The viewport size is then subtracted
    /// and the result clamped at 0. Example: if the first entry is a header with the key at index
    /// 1, 67 + 64 × 7 = 515, and a 400-unit viewport scrolls to 115. If no header contains the key,
    /// the sum runs over every entry.
    /// </summary>
    public void SetPosByQuest(string questKey)
    {
        float targetPos = 0;

        int mainQuestMenuHeight = 67;// 目录菜单高度
        int QuestMenuHeight = 64;// 目录label高度

        int questMenuDownMargin = 10;// 目录Label下边距

        for (int i = 0; i < itemDatas.Length; i++)
        {
            var obj = itemDatas[i];

            bool isOver = false;

            switch (obj.ItemType)
            {
                case QuestMenuItemType.ListToggle:

                    targetPos += mainQuestMenuHeight;

                    var questKeys = obj.GetMainQuestMenuQuests();

                    if (questKeys.Contains(questKey))
                    {
                        isOver = true;

                        int bIndex = questKeys.IndexOf(questKey) + 6;

                        targetPos += QuestMenuHeight * bIndex;
                    }

                    break;
                case QuestMenuItemType.QuestItem:

                    break;
            }

            if (isOver)
            {
                break;
            }

            targetPos += questMenuDownMargin;
        }

        targetPos -= Scroller.ScrollRectSize;

        if (targetPos < 0)
        {
            targetPos = 0;
        }

        SetPos(targetPos);
    }
}
