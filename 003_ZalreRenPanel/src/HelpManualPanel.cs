/*
 * Shows the help manual: a left column of collapsible category items taken from an object pool,
 * and a paged view of the title, text and picture for the steps of the selected group and
 * sub-category. Opening rebuilds the category column and raises SelectHelpInfo for the first step
 * with GroupID 1 and SubID 0. The SelectHelpInfo handler stores the group and sub IDs, counts the
 * matching steps into maxIndex and shows page 1. The up and down buttons move pageIndex within
 * 1..maxIndex and redraw the page. UpdateHelpManualInfo rebuilds only the category column.
 */
using Melvitor;
using Melvitor.Rex;
using System.Collections.Generic;
using System.Linq;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;

/// <summary>
/// 帮助说明图鉴界面
/// </summary>
public class HelpManualPanel : BasePanel
{
    /// <summary>
    /// 类别Item预制体
    /// </summary>
    public GameObject HelpTypeItem;

    /// <summary>
    /// 左侧类别Grid
    /// </summary>
    public Transform ItemTypeGrids;

    /// <summary>
    /// 没有图片信息
    /// </summary>
    public Transform noPicInfo;

    /// <summary>
    /// 有图片信息
    /// </summary>
    public Transform PicInfo;

    /// <summary>
    /// 图片
    /// </summary>
    public Image image;

    /// <summary>
    /// 标题文本
    /// </summary>
    public Text title;

    /// <summary>
    /// 内容文本
    /// </summary>
    public Text desc;

    /// <summary>
    /// 索引文本
    /// </summary>
    public Text num;

    /// <summary>
    /// 向下按钮
    /// </summary>
    public Button downBtn;

    /// <summary>
    /// 向上按钮
    /// </summary>
    public Button upBtn;

    /// <summary>
    /// 当前标签项
    /// </summary>
    private int pageIndex = 1;

    /// <summary>
    /// 最大索引
    /// </summary>
    private int maxIndex;

    /// <summary>
    /// 当前类别ID
    /// </summary>
    int groupID;

    /// <summary>
    /// 当前子类别ID
    /// </summary>
    int subID;

    /// <summary>
    /// 当前paterID
    /// </summary>
    int paterID;

    /// <summary>
    /// 当前帮助与说明数据对象
    /// </summary>
    private HelpManualStep helpManualStep;

    /// <summary>
    /// 类别菜单Item列表
    /// </summary>
    private readonly List<HelpTypeItem> helpItemType = new List<HelpTypeItem>();

    /// <summary>
    /// 初始化
    /// </summary>
    protected override void Awake()
    {
        // Assigned before base.Awake, so the name is already set while the base initialization
        // runs.
        NAME = "Panel_HelpManual";
        base.Awake();
    }

    /// <summary>
    /// 打开面板
    /// </summary>
    /// <param name="openParam"></param>
    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        // Runs after base.Open: it rebuilds the category items and then selects the default first
        // page.
        UpdatePanelDisplay();
    }

    /// <summary>
    /// 添加界面事件
    /// </summary>
    public override void AddListeners()
    {
        base.AddListeners();

        Listeners += downBtn.AsRexListener().Subscribe(_ =>
        {
            DownPage();
        });
        Listeners += upBtn.AsRexListener().Subscribe(_ =>
        {
            UpPage();
        });

        // Rebuilds the category column only; the current group, sub-category and page stay as they
        // are.
        Listeners += Rexes.UpdateHelpManualInfo.AsRexListener().Subscribe(o =>
        {
            CreatItem();
        });
        
        Listeners += Rexes.SelectHelpInfo.AsRexListener().Subscribe(o =>
        {
            // Every new selection restarts at the first page, whichever page was shown before.
            pageIndex = 1;

            groupID = o.Arg1.GroupID;
            subID = o.Arg1.SubID;
            paterID = o.Arg1.PaterID;
            // maxIndex counts the steps that have the same GroupID and SubID, using the same
            // filter that UpdatePage applies. The SubID >= 0 test means a negative subID matches
            // nothing. For example, three matching steps give pages 1/3 to 3/3.
            maxIndex =
                DataStorage.GetObjects<HelpManualStep>().Where(a => a.GroupID == groupID && a.SubID >= 0 && a.SubID == subID).ToList()
                    .Count;
            UpdatePage();
        });
    }

    /// <summary>
    /// 更新面板显示
    /// </summary>
    private void UpdatePanelDisplay()
    {
        CreatItem();
        // The default page is the first step of group 1 with SubID 0, so at least one such step
        // must exist. It is only displayed if the SelectHelpInfo handler from AddListeners is
        // already subscribed.
        List<HelpManualStep> list = DataStorage.GetObjects<HelpManualStep>().Where(o => o.GroupID == 1 && o.SubID >= 0 && o.SubID == 0).ToList();
        Rexes.SelectHelpInfo.Invoke(list[0]);
    }

    /// <summary>
    /// 创建类别Item
    /// </summary>
    private void CreatItem()
    {
        ClearHelpTypeItemList();

        // Each outer entry becomes one category item, and its value, a dictionary of step lists
        // keyed by int, becomes that item's data.
        Dictionary<int, Dictionary<int, List<HelpManualStep>>> _dictionary = Data.HelpManualData.GetHelpManualPater();
        foreach (var item in _dictionary)
        {
            // Taken from the pool under the key HelpTypeItem, which is the same key
            // ClearHelpTypeItemList uses to recycle. Passing false to SetParent keeps the prefab's
            // local layout instead of its world position.
            GameObject _obj = ObjectPool.GetInstance().GetObj("HelpTypeItem", HelpTypeItem);
            _obj.transform.SetParent(ItemTypeGrids, false);
            HelpTypeItem _item = _obj.GetComponent<HelpTypeItem>();
            helpItemType.Add(_item);
            _item.SetData(item.Value);
        }
    }

    /// <summary>
    /// 清理类别Item，回收对象池
    /// </summary>
    private void ClearHelpTypeItemList()
    {
        // Walks backwards so that removing entries from helpItemType does not skip any.
        for (int i = helpItemType.Count - 1; i >= 0; i--)
        {
            HelpTypeItem _obj = helpItemType[i];
            ObjectPool.GetInstance().RecycleObj(_obj.gameObject, "HelpTypeItem");
            helpItemType.Remove(_obj);
        }

        // DetachChildren unparents anything still under the grid, so recycled objects no longer
        // count as its children.
        ItemTypeGrids.DetachChildren();
    }

    /// <summary>
    /// 更新页面数据
    /// </summary>
    private void UpdatePage()
    {
        // Uses the same filter as the maxIndex count, so index pageIndex - 1 stays in range while
        // pageIndex is between 1 and maxIndex. Example: page 2 of 3 reads element 1 and shows 2/3.
        helpManualStep = DataStorage.GetObjects<HelpManualStep>().Where(o => o.GroupID == groupID && o.SubID >= 0 && o.SubID == subID).ToList()[pageIndex - 1];
        title.text = helpManualStep.Title;
        desc.text = helpManualStep.Desc;
        TextureLoadHelper.SetSprite(image, helpManualStep.Pic, true);
        num.text = pageIndex + "/" + maxIndex;
    }

    /// <summary>
    /// 向下翻页
    /// </summary>
    private void DownPage()
    {
        // Stops at the last page; paging does not wrap around.
        if (pageIndex >= maxIndex)
        {
            return;
        }
        pageIndex++;
        UpdatePage();
    }

    /// <summary>
    /// 向上翻页
    /// </summary>
    private void UpPage()
    {
        // Stops at page 1; paging does not wrap around.
        if (pageIndex <= 1)
        {
            return;
        }
        pageIndex--;
        UpdatePage();
    }
}
