/*
 * Shows a popup sequence of help pages for one group. The group is openParam.GroupID + 1, and
 * every HelpManualStep with that GroupID is one page, showing its PopupDesc, picture and a page
 * counter. The up and down buttons move between pages, the close button appears only on the last
 * page, and another button opens Panel_HelpManual and closes this panel. Closing passes the group
 * to HelpManualData.DoNextActiveOrHelpManual. Opening plays a half-second scale-in of the image
 * while root stays hidden.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using Melvitor;

/// <summary>
/// 主界面帮助说明
/// </summary>
public class MainHelpPanel : BasePanel
{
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
    /// 标签文本
    /// </summary>
    public Text num;
    public Button downBtn;
    public Button upBtn;
    /// <summary>
    /// 查看图鉴按钮
    /// </summary>
    public Button Btn;
    public GameObject downObj;
    public GameObject upObj;

    /// <summary>
    /// 总父物体
    /// </summary>
    public GameObject root;
    
    /// <summary>
    /// 当前类别ID
    /// </summary>
    private int groupID;
    
    /// <summary>
    /// 当前页项
    /// </summary>
    private int pageIndex = 1;
    
    /// <summary>
    /// 最大索引
    /// </summary>
    private int maxIndex;
    
    /// <summary>
    /// 初始化
    /// </summary>
    protected override void Awake()
    {
        // Assigned before base.Awake, so the name is already set while the base initialization
        // runs.
        NAME = "Panel_MainHelp";
        base.Awake();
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
        Listeners += Btn.AsRexListener().Subscribe(_ =>
        {
            // Shows the manual first, then calls Close, which also runs the
            // DoNextActiveOrHelpManual step for this group.
            UIManager.Instance.Show("Panel_HelpManual", null);
            Close();
        });
    }

    /// <summary>
    /// 打开界面
    /// </summary>
    /// <param name="openParam"></param>
    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        // The offset maps the parameter's GroupID onto HelpManualStep group IDs, so 0 reads the
        // steps of group 1.
        groupID = openParam.GroupID + 1;
        pageIndex = 1;
        UpdatePage();
        DoPanelTween();
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public override void Close()
    {
        base.Close();
        Data.HelpManualData.DoNextActiveOrHelpManual(groupID);
    }

    /// <summary>
    /// 更新页面
    /// </summary>
    private void UpdatePage()
    {
        // Unlike HelpManualPanel, every step of the group becomes a page, whatever its SubID.
        List<HelpManualStep> helpManualStepList = DataStorage.GetObjects<HelpManualStep>().Where(o => o.GroupID == groupID).ToList();
        maxIndex = helpManualStepList.Count;
        // With no steps, nothing is written, maxIndex is 0 and the close button shows at once.
        if (helpManualStepList != null && helpManualStepList.Count > 0)
        {
            HelpManualStep helpManualStep = helpManualStepList[pageIndex - 1];
            // The title is blanked; only PopupDesc is shown.
            title.text = "";
            desc.text = helpManualStep.PopupDesc;
            TextureLoadHelper.SetSprite(image, helpManualStep.Pic, false);
            
            num.text = pageIndex + "/" + maxIndex;
        }

        // Example with 3 pages: page 1 shows only the down arrow, page 2 shows both arrows, and
        // page 3 shows the up arrow and the close button.
        closeBtn.gameObject.SetActive(pageIndex >= maxIndex); 
        downObj.SetActive(pageIndex < maxIndex); 
        upObj.SetActive(pageIndex>1);
    }

    /// <summary>
    /// 向下翻页
    /// </summary>
    private void DownPage()
    {
        if (pageIndex > maxIndex)
        {
            downObj.SetActive(false);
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
        if (pageIndex < 1)
        {
            upObj.SetActive(false);
            return;
        }
        pageIndex--;
        UpdatePage();
    }

    /// <summary>
    /// 界面打开动效
    /// </summary>
    private void DoPanelTween()
    {
        // root stays hidden while the image scales from 0.5 to 1 over 0.5 seconds. DOKill first
        // stops any scale tween left from an earlier open.
        root.SetActive(false);
        image.transform.DOKill();
        image.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
        image.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f);
        // 0.6 seconds later, once the 0.5-second tween has finished, the scale is forced to 1 and
        // root is shown.
        DOVirtual.DelayedCall(0.6f, delegate
        {
            // The delayed call is not tied to this object, so it first checks that the panel still
            // exists.
            if(this == null || gameObject == null) return;
            image.transform.DOKill();
            image.transform.localScale = Vector3.one;
            root.SetActive(true);
        });
    }
}
