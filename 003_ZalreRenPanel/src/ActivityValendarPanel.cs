/*
 * Builds the activity calendar panel: a left column of ActivityItem rows and a right area of
 * WeekItemContent rows, one of each per entry in the activity list, all drawn from and returned to
 * a shared object pool. Awake caches the weekday header texts and highlight markers, then builds
 * the rows. Open rebuilds the rows and recolours the header for today. Clicking a row, cell or
 * reward button opens the description or reward popup for that cell. A prosperity update event
 * rebuilds only the right-hand rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Melvitor.UnityRex;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;

public class ActivityValendarPanel : BasePanel
{
    /// <summary>
    /// Index i of these three lists is a weekday column, matching the index compared with
    /// GetDateTimeWeek in UpdateView.
    /// </summary>
    List<Text> weekTxtList = new List<Text>();
    List<Text>  weekTxtList1 = new List<Text>();
    List<RectTransform>  highLightList = new List<RectTransform>();
    public GameObject DescModel;//活动描述界面
    public GameObject RewardDescModel;//奖励描述界面
    public GameObject DescModelRoot;//活动描述界面
    public GameObject RewardDescModelRoot;//奖励描述界面
    public Transform activityItemGrids;//左边日历组件父节点
    public Transform[] activityWeekItemObj;//右边每行组件父节点
    public Transform activityWeekItemGrids;//右边每行组件父节点
    public Transform grids;
    public GameObject weekTxtObj;
    public GameObject highLightRoot;
    public GameObject ActivityItem;//左边日历组件实例对象
    public GameObject ActivityWeekItem;//右边组件实例对象
    public GameObject WeekItemContent;//包裹右边每列的组件实例对象
    public Button closeDesc;
    public Text desc;
    public Text rewardDesc;
    public Text descTitle;
    public Text descTime;
    public Text taskCondition;
    public Button closeRewardDesc;
    public RewardListView RewardList;
    /// <summary>
    /// These row lists are created lazily by ClearItemList, so they are null until CreateItem first
    /// runs.
    /// </summary>
    List<ActivityItem> activityItem;
    List<ActivityWeekItem> activityWeekItem;
    List<WeekItemContent> weekItemContent;

    protected override void Awake()
    {
        base.Awake();
        // Each header child must have at least two children: child 1 feeds weekTxtList and child 0
        // feeds weekTxtList1.
        int weekTxtObjCount = weekTxtObj.transform.childCount;
        for (int i = 0; i < weekTxtObjCount; i++)
        {
            weekTxtList.Add(weekTxtObj.transform.GetChild(i).GetChild(1).GetComponent<Text>());
            weekTxtList1.Add(weekTxtObj.transform.GetChild(i).GetChild(0).GetComponent<Text>());
        }
        int highLightRootCount = highLightRoot.transform.childCount;
        for (int i = 0; i < highLightRootCount; i++)
        {
            highLightList.Add(highLightRoot.transform.GetChild(i).GetComponent<RectTransform>());
        }
        // Open calls CreateItem again; ClearItemList recycles the rows built here before new ones
        // are made.
        CreateItem();
    }

    public override void AddListeners()
    {
        base.AddListeners();
        Listeners += closeDesc.AsRexListener().Subscribe(_ =>
        {
            DescModel.SetActive(false);
        });
        Listeners += closeRewardDesc.AsRexListener().Subscribe(_ =>
        {
            RewardDescModel.SetActive(false);
        });
        // Only the right-hand rows are rebuilt on this event. The left column and the header stay
        // as they are.
        Listeners += Rexes.ProsperousUpdate.AsRexListener().Subscribe(_ =>
        {
            OnRefreshItem();
        });
    }

    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        CreateItem();
        UpdateView();
    }

    private void UpdateView()
    {
        // Each column's date string comes from the first three entries of t plus the column index
        // i as an offset.
        var t = Data.activityValendarData.GetDateTimeWeekFirstDayMonAndDay();
        for (int i = 0; i < weekTxtList.Count; i++)
        {
            string week = Data.activityValendarData.GetDateStr(t[0], t[1], t[2], i);
            string week1 = weekTxtList1[i].text;
            // Only the column equal to today's weekday index gets the 24907c rich-text colour, and
            // only its highlight marker is shown.
            if (i == Data.activityValendarData.GetDateTimeWeek())
            {
                week = $"<color=#{"24907c"}>{week}</color>";
                week1 = $"<color=#{"24907c"}>{week1}</color>";
            }
            weekTxtList[i].text = (week);
            weekTxtList1[i].text = (week1);
        }
        for (int i = 0; i < highLightList.Count; i++)
        {
            highLightList[i].gameObject.SetActive(i == Data.activityValendarData.GetDateTimeWeek());
        }
    }

    public override void Close()
    {
        base.Close();
    }

    /// <summary>
    /// 显示活动描述
    /// </summary>
    private void ShowDescModel(ActivityValendarCellData info, Vector2 tranPos)
    {
        // A cell with no info opens no popup.
        if (info.info == null) { return; }
        DescModel.SetActive(true);
        string task = "";
        // The condition is a key into DataStorage's QuestInfo objects. Its title is shown after
        // the condition prefix.
        if (info.GetinfoObject().TaskCondition != null)
        {
            task = "条件:" + Melvitor.DataStorage.GetObject<ZalreRen.Models.QuestModels.QuestInfo>(info.GetinfoObject().TaskCondition).Title;
        }
        string timeStr = "";
        // Uses the same "-1" rules as the row text in ActivityItem.
        if (info.GetinfoObject().ActivityDuration == "-1")
        {
            if (info.GetinfoObject().ActivityTime == "-1")
            {
                timeStr = "永久开启";
            }
            else
            {
                timeStr = info.GetinfoObject().ActivityTime;
            }
        }
        else
        {
            if (info.GetinfoObject().ActivityTime == "-1")
            {
                timeStr = info.GetinfoObject().ActivityDuration;
            }
            else
            {
                timeStr = info.GetinfoObject().ActivityDuration + "\\n" + info.GetinfoObject().ActivityTime;
            }
        }
        descTime.text = timeStr.Replace("\\n", "\n");
        descTitle.text = StringHelper.GetRyanTextLine(info.GetinfoObject().ActivityName);
        taskCondition.text = StringHelper.GetRyanTextLine(task);
        desc.text = StringHelper.GetRyanTextLine(info.GetinfoObject().ActivityDesc);
    }

    private void ShowRewardDescModel(ActivityValendarCellData info, Vector2 tranPos)
    {
        if (info.info == null) { return; }
        RewardDescModel.SetActive(true);
        rewardDesc.text = StringHelper.GetRyanTextLine(info.GetinfoObject().RewardTxt);
    }

    /// <summary>
    /// 刷新右侧组件
    /// </summary>
    private void OnRefreshItem()
    {
        // Walking backwards lets each row be removed from the list while it is being iterated.
        if (weekItemContent == null)
        {
            weekItemContent = new List<WeekItemContent>();
        }
        for (int i = weekItemContent.Count - 1; i >= 0; i--)
        {
            WeekItemContent item = weekItemContent[i];
            ObjectPool.GetInstance().RecycleObj(item.gameObject, "WeekItemContent");
            weekItemContent.Remove(item);
        }
        // DetachChildren unparents every child of the grid, including any not tracked in
        // weekItemContent.
        activityWeekItemGrids.DetachChildren();
        foreach (ActivityValendarCellData info in Data.activityValendarData.GetActivityItemList())
        {
            var Obj = ObjectPool.GetInstance().GetObj("WeekItemContent", WeekItemContent);
            Obj.transform.SetParent(activityWeekItemGrids, false);
            var weekItem = Obj.GetComponent<WeekItemContent>();
            weekItem.SetData(info);
            weekItemContent.Add(weekItem);
        }
    }

    /// <summary>
    /// 新建组件UI
    /// </summary>
    private void CreateItem()
    {
        ClearItemList();
        List<ActivityValendarCellData> left_targetList = Data.activityValendarData.GetActivityItemList();
        // The left grid height is 80 units per activity, so 5 activities give a height of 400.
        grids.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(grids.gameObject.GetComponent<RectTransform>().sizeDelta.x, left_targetList.Count*80);
        foreach (ActivityValendarCellData info in left_targetList)
        {
            // The pool key here must match the key passed to RecycleObj in ClearItemList.
            var left_Obj = ObjectPool.GetInstance().GetObj("ActivityItem", ActivityItem);
            left_Obj.transform.SetParent(activityItemGrids, false);
            var left_item = left_Obj.GetComponent<ActivityItem>();
            left_item.SetData(info);
            activityItem.Add(left_item);


            var right_Obj = ObjectPool.GetInstance().GetObj("WeekItemContent", WeekItemContent);
            right_Obj.transform.SetParent(activityWeekItemGrids, false);
            var weekItem = right_Obj.GetComponent<WeekItemContent>();
            weekItem.SetData(info);
            weekItemContent.Add(weekItem);
        }
        for (int i = 0; i < activityItem.Count; i++)
        {
            ActivityItem item = activityItem[i];
            // Converts the mouse position into DescModel's local space and drops it 120 units.
            // Screen.height / mouse.y is a float division, and a click at y = 0 gives infinity.
            // Example on 1080 height: a click at y = 300 gives 3.6 > 3.4, so pos.y is pinned at
            // -267. On 1920 width, a click at x = 380 gives about 5.05 > 4.9, so pos.x is pinned
            // at -383.
            Listeners += item.GetComponent<Button>().AsRexListener().Subscribe(o =>
            {
                Vector2 pos = Vector3.one;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(DescModel.transform as RectTransform, Input.mousePosition, Camera.main, out pos);
                pos.y -= 120;
                if (Screen.height / Input.mousePosition.y > 3.4f)
                {
                    pos.y = -267;
                }
                if (Screen.width / Input.mousePosition.x > 4.9f)
                {
                    pos.x = -383;
                }
                ShowDescModel(item.DisplayedData, pos);
            });
        }
        for (int j = 0; j < weekItemContent.Count; j++)
        {
            WeekItemContent item1 = weekItemContent[j];
            for (int i = 0; i < item1.weekContentItem.Count; i++)
            {
                WeekContentItem item = item1.weekContentItem[i];
                // Reward buttons use the same vertical rule. Horizontally they pin for clicks near
                // the right edge: on 1920 width, x = 1500 gives 1.28 < 1.3, so pos.x becomes 385.
                Listeners += item.rewardBtn.GetComponent<Button>().AsRexListener().Subscribe(o =>
                {
                    Vector2 pos = Vector3.one;
                    RectTransformUtility.ScreenPointToLocalPointInRectangle(RewardDescModel.transform as RectTransform, Input.mousePosition, Camera.main, out pos);
                    pos.y -= 120;
                    if (Screen.height / Input.mousePosition.y > 3.4f)
                    {
                        pos.y = -267;
                    }
                    if (Screen.width / Input.mousePosition.x < 1.3f)
                    {
                        pos.x = 385;
                    }
                    ShowRewardDescModel(item.DisplayedData, pos);
                });
                // Clicking the cell itself opens the activity description, with the same
                // right-edge placement as the reward button.
                Listeners += item.GetComponent<Button>().AsRexListener().Subscribe(o =>
                {
                    Vector2 pos = Vector3.one;
                    RectTransformUtility.ScreenPointToLocalPointInRectangle(DescModel.transform as RectTransform, Input.mousePosition, Camera.main, out pos);
                    pos.y -= 120;
                    if (Screen.height / Input.mousePosition.y > 3.4f)
                    {
                        pos.y = -267;
                    }
                    if (Screen.width / Input.mousePosition.x < 1.3f)
                    {
                        pos.x = 385;
                    }
                    ShowDescModel(item.DisplayedData, pos);
                });
            }
        }
        // Recycles the right-hand rows just created and builds a fresh set from the same list.
        OnRefreshItem();
    }

    /// <summary>
    /// 清空组件列表
    /// </summary>
    private void ClearItemList()
    {
        // Lazy creation lets the first call from Awake run with no prior rows.
        if (activityItem == null)
        {
            activityItem = new List<ActivityItem>();
        }
        if (weekItemContent == null)
        {
            weekItemContent = new List<WeekItemContent>();
        }
        for (int i = activityItem.Count - 1; i >= 0; i--)
        {
            ActivityItem item = activityItem[i];
            ObjectPool.GetInstance().RecycleObj(item.gameObject, "ActivityItem");
            activityItem.Remove(item);
        }
        activityItemGrids.DetachChildren();

        for (int i = weekItemContent.Count - 1; i >= 0; i--)
        {
            WeekItemContent item = weekItemContent[i];
            // Each right-hand row clears its own child cells before the row itself goes back to
            // the pool.
            item.ClearItemList();
            ObjectPool.GetInstance().RecycleObj(item.gameObject, "WeekItemContent");
            weekItemContent.Remove(item);
        }
        activityWeekItemGrids.DetachChildren();
    }






}
