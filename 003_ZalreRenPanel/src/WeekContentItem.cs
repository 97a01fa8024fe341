/*
 * One bar in an activity calendar week row, covering a span of days. The owning WeekItemContent
 * calls SetIsShow, SetWeek and SetData, then SetWidth. SetWidth reads DisplayedData and week, so
 * it has to come after those calls; it shows the bar only when its width matches the week's image
 * value and then resizes it. UpdateDisplay draws the background only when isShow is set. The width
 * value picks how many of the three root segments are active, and the rest of the bar is filled
 * from the activity info, with different sprites depending on whether the activity is open.
 */
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.CoreModels;
using ZalreRen.ClientHelper;
using Melvitor.UnityRex;
 
public class WeekContentItem:ViewBehaviour<ActivityValendarCellData>
{
    private int week;
    private bool isShow;

    public Text title;
    public Text statTime;
    public Text rewardTxt;
    public Image bg;
    public Image icon;

    public Button rewardBtn;
    public GameObject root_1;
    public GameObject root_2;
    public GameObject root_3;

    /// <summary>
    /// Pixel width of one day and the gap between days, used by SetWidth.
    /// </summary>
    private int ItemWidth = 100;
    private int constant = 3;

    private DataManager _dataManager;

    /// <summary>
    /// Fetches the DataManager from the global mapper on first use and caches it.
    /// </summary>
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

    protected override void Awake()
    {
        base.Awake();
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
        bg.gameObject.SetActive(isShow);

        if (isShow)
        {
            _ = DataManager.activityValendarData.GetActivityWeekImageList(DisplayedData.GetinfoObject().ActivityID)[week];
            int width = DataManager.activityValendarData.GetActivityWeekNum(DisplayedData.GetinfoObject().ActivityID, week);
            // A width of 1 shows only root_3, 2 adds root_2, and any other value shows all three
            // segments.
            if(width == 1)
            {
                root_1.SetActive(false);
                root_2.SetActive(false);
                root_3.SetActive(true);
            }
            else if (width == 2)
            {
                root_1.SetActive(false);
                root_2.SetActive(true);
                root_3.SetActive(true);
            }
            else
            {
                root_1.SetActive(true);
                root_2.SetActive(true);
                root_3.SetActive(true);
            }
            string timeStr = "";
            // Both fields set to "-1" means the activity is always open; otherwise ActivityTime is
            // used when it is set, and ActivityDuration only when ActivityTime is "-1".
            if (DisplayedData.GetinfoObject().ActivityDuration == "-1")
            {
                if (DisplayedData.GetinfoObject().ActivityTime == "-1")
                {
                    timeStr = "永久开启";
                }
                else
                {
                    timeStr = DisplayedData.GetinfoObject().ActivityTime;
                }
            }
            else
            {
                if (DisplayedData.GetinfoObject().ActivityTime == "-1")
                {
                    timeStr = DisplayedData.GetinfoObject().ActivityDuration;
                }
                else
                {
                    timeStr = DisplayedData.GetinfoObject().ActivityTime;
                }
            }
            // Activity icon and open background only when both the task and the time window are
            // open; otherwise the fallback sprites are used.
            string icon_get = (DisplayedData.TaskOpen) && DisplayedData.TimeOpen ? DisplayedData.GetinfoObject().ActivityIcon : "HDRL_TB00";
            string bg_get = (DisplayedData.TaskOpen) && DisplayedData.TimeOpen ? "HDRL_UIT01" : "HDRL_UIT03";
            TextureLoadHelper.SetSprite(bg, bg_get, false);
            TextureLoadHelper.SetSprite(icon, icon_get, true);
            statTime.text = timeStr;
            title.text = DisplayedData.GetinfoObject().ActivityName;
            rewardTxt.text = "奖励:"+ DisplayedData.GetinfoObject().RewardTxt;
        }
        
    }


    public void SetWeek(int Week)
    {
        week = Week;
    }

    public void SetIsShow(bool IsShow)
    {
        isShow = IsShow;
    }

    public void SetWidth(int num)
    {
        int image = DataManager.activityValendarData.GetActivityWeekImageList(DisplayedData.GetinfoObject().ActivityID)[week];

        bg.GetComponent<HorizontalLayoutGroup>().enabled = true;
        // The bar stays visible only when the requested width matches the image value for this
        // week.
        this.gameObject.SetActive(image == num);

        if (num > 0&& image == num)
        {
            // Width covers num days plus the gaps between them; three days gives 3*100 + 2*3 =
            // 306.
            GetComponent<RectTransform>().sizeDelta = new Vector2(num * ItemWidth + (num -1) * constant, GetComponent<RectTransform>().sizeDelta.y);
        }

        // The layout group is enabled for a short time so it can arrange the children, then it is
        // disabled and root_3 is pinned to the right edge at one day's width.
        DG.Tweening.DOVirtual.DelayedCall(0.1f, () =>
        {
            bg.GetComponent<HorizontalLayoutGroup>().enabled = false;
            root_3.GetComponent<RectTransform>().SetInsetAndSizeFromParentEdge(RectTransform.Edge.Right, 0, ItemWidth);
        }); 
    }

   
}
