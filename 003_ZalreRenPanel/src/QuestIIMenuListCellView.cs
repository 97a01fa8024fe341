/*
 * One scroller cell that shows either a list header (CellMainMenuItem) or a quest entry
 * (CellQuestItem), chosen by the item's ItemType. GetCellHeight reports the height of whichever
 * child is active.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using ZalreRen.ClientHelper;

public class QuestIIMenuListCellView : EnhancedScrollerCellView
{
    public CellMainMenuItemView CellMainMenuItem;
    public CellQuestItemView CellQuestItem;

    private QuestMenuItemVO _data;

    public void SetData(QuestMenuItemVO data)
    {
        // Only the child matching ItemType is active. A None item hides both and passes data to
        // neither.
        CellMainMenuItem.gameObject.SetActive(data.ItemType == QuestMenuItemType.ListToggle);
        CellQuestItem.gameObject.SetActive(data.ItemType == QuestMenuItemType.QuestItem);

        switch (data.ItemType)
        {
            case QuestMenuItemType.ListToggle:
                CellMainMenuItem.SetData(data);
                break;
            case QuestMenuItemType.QuestItem:
                // The quest child receives a new PlayerQuest that holds only the quest key.
                CellQuestItem.SetData(new ZalreRen.Models.QuestModels.PlayerQuest() { Quest = data.QuestKey });
                break;
        }

        _data = data;
    }

    public float GetCellHeight()
    {
        // Before SetData has run, and for types other than the two below, the cell's own rect
        // height is used.
        if (_data == null)
        {
            return GetComponent<RectTransform>().sizeDelta.y;
        }

        switch (_data.ItemType)
        {
            case QuestMenuItemType.ListToggle:
                return CellMainMenuItem.GetComponent<RectTransform>().sizeDelta.y;
            case QuestMenuItemType.QuestItem:
                return CellQuestItem.GetComponent<RectTransform>().sizeDelta.y;
            default:
                return GetComponent<RectTransform>().sizeDelta.y;
        }
    }

}
