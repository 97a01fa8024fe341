/*
 * Builds a calendar row for one activity, with one WeekContentItem per ActivityWeek entry, taken
 * from the object pool. Each update first recycles the previous items and detaches every child.
 * Each new item is then parented here and configured in order: show flag, week index, data, then
 * width. The width comes from the activity week number for that index.
 */
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.CoreModels;
using ZalreRen.ClientHelper;
using Melvitor.UnityRex;
using System.Collections.Generic;
 
public class WeekItemContent: ViewBehaviour<ActivityValendarCellData>
{

    public GameObject WeekContentItem;

    public List<WeekContentItem> weekContentItem;



    private DataManager _dataManager;

    private DataManager DataManager
    {
        get
        {
            if (_dataManager == null)
            {
                _dataManager = Melvitor.Rex.Mapping.RexMapper.Global.Get<DataManager>();
            }
            return _dataManager;
        }
    }

    /// <summary>
    /// 更新显示
    /// </summary>
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        if (DisplayedData == null)
        {
            return;
        }
        ClearItemList();

        // The ActivityWeek value only decides whether the item is shown; its width comes from
        // GetActivityWeekNum.
        for (int i = 0; i < DisplayedData.GetinfoObject().ActivityWeek.Count; i ++) 
        {
            int week =DataManager.activityValendarData.GetActivityWeekNum(DisplayedData.GetinfoObject().ActivityID, i);
            GameObject go = ObjectPool.GetInstance().GetObj("WeekContentItem", WeekContentItem);
            // worldPositionStays is false, so the pooled object takes layout values relative to
            // this row.
            go.transform.SetParent(this.gameObject.transform, false);
            WeekContentItem item = go.GetComponent<WeekContentItem>();
            item.SetIsShow(DisplayedData.GetinfoObject().ActivityWeek[i] > 0);

            item.SetWeek(i);
            item.SetData(DisplayedData);
            item.SetWidth(week);
            weekContentItem.Add(item);
        }

    }

    public void ClearItemList()
    {
        if (weekContentItem == null)
        {
            weekContentItem = new List<WeekContentItem>();
        }
        // Walks backwards, so removing entries does not shift the indices still to be visited.
        for (int i = weekContentItem.Count - 1; i >= 0; i--)
        {
            WeekContentItem recipeListItem = weekContentItem[i];
            ObjectPool.GetInstance().RecycleObj(recipeListItem.gameObject, "WeekContentItem");
            weekContentItem.Remove(recipeListItem);
        }
        // Unparents every remaining child, so recycled items are no longer laid out in this row.
        this.gameObject.transform.DetachChildren();

    }
   
}
