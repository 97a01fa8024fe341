/*
 * Shows one activity in the right-hand week area: its name plus start and end times taken from
 * ActivityTime. The whole root is hidden when the cell carries no info. DataManager is fetched
 * once from the global RexMapper and then cached.
 */
using UnityEngine;
using Melvitor.UnityRex;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using Melvitor.Rex.Mapping;
using ZalreRen.Models.CoreModels;

public class ActivityWeekItem : ViewBehaviour<ActivityValendarCellData>
{
    private int week;
    public Text title;
    public Text statTime;
    public Text endTime;
    public Image bg;
    DataManager _dataManager;
    DataManager DataManager
    {
        get
        {
            if (_dataManager == null)
            {
                _dataManager = RexMapper.Global.Get<DataManager>();
            }
            return _dataManager;
        }
    }
    public GameObject root;
    protected override void Awake()
    {
        base.Awake();
    }
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        if (DisplayedData == null) { return; }
        // Hides the content for empty cells before any field is read, since the fields below need
        // info.
        root.SetActive(DisplayedData.info != null);
        if (DisplayedData.info != null)
        {
            var itemKeys = DataManager.activityValendarData.GetActivityWeekImageList(DisplayedData.GetinfoObject().ActivityID);
            // ActivityTime must hold at least one '-', or times[1] throws
            // IndexOutOfRangeException. For example, "10:00-12:00" gives start "10:00" and end
            // "12:00".
            var times = DisplayedData.GetinfoObject().ActivityTime.Split('-');
            title.text = DisplayedData.GetinfoObject().ActivityName;
            statTime.text = times[0];
            endTime.text = times[1];
        }
    }

    public void SetWeek(int Week)
    {
        week = Week;
    }
}
