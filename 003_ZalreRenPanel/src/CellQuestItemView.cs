/*
 * Displays one quest in the menu list and picks one of four looks from its state: normal, locked,
 * reward ready or finished. Three subscriptions keep it current: the button click, the shared
 * selection change that toggles the highlight, and quest updates that redraw the cell while it is
 * active. tipIndex links the display to the click. At 0 the title is hidden behind question marks
 * and a click shows a tip; at -1 a click selects the quest.
 */
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;

public class CellQuestItemView : ViewBehaviour<ZalreRen.Models.QuestModels.PlayerQuest>
{
    public DataManager GlobalData => RexMapper.Global.Get<DataManager>();
    /// <summary>
    /// 界面UI属性
    /// </summary>
    public Image BgImg;
    public CanvasGroup NormalShowCg;
    public CanvasGroup LockShowCg;
    public CanvasGroup CanRewardShow;
    public CanvasGroup FinishShowCg;

    public Image SelectImg;
    public Image NormalLockImg;
    public Text NormalTxt;
    public Text LockTxt;
    public Text CanRewardTxt;
    public Text FinishTxt;

    public Sprite ActiveBgSpr;
    public Sprite UnActiveBgSpr;

    private Button button;
    /// <summary>
    /// -1 lets a click select the quest; 0 or above is the suffix of the tip message shown instead.
    /// </summary>
    private int tipIndex = -1;

    protected override void Awake()
    {
        base.Awake();
        button = GetComponent<Button>();
        Listeners += button.AsRexListener().Subscribe(_ =>
        {
            OnClickBtn();
        });
        Listeners += GlobalData.Task.Manager.SelectQuestChange.AsRexListener().Subscribe(_ =>
        {
            // The null check is needed because recycled cells are set to null data.
            SelectImg.color = DisplayedData != null && GlobalData.Task.Manager.SelectQuest == DisplayedData.Quest ? Color.white : Color.clear;
        });
        Listeners += Rexes.QuestUpdate.AsRexListener().Subscribe(_ =>
        {
            // Cells that are not active in the hierarchy skip the redraw.
            if (gameObject.activeInHierarchy)
                UpdateDisplay();
        });
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        //状态
        var state = GlobalData.Task.GetQuestState(DisplayedData.Quest);
        // State 0 goes to SetUnActive; any other state goes to SetActive.
        if (state == 0)
            SetUnActive();
        else
            SetActive();
        SelectImg.color = GlobalData.Task.Manager.SelectQuest == DisplayedData.Quest ? Color.white : Color.clear;
    }
    public override void ClearDisplay()
    {
        base.ClearDisplay();
        BgImg.sprite = UnActiveBgSpr;
        SetShowCanvas(0);
        NormalLockImg.color = Color.white;
        NormalTxt.text = "? ? ? ?";
        tipIndex = 0;
        SelectImg.color = Color.clear;
    }

    /// <summary>
    /// 设置显示状态
    /// </summary>
    void SetShowCanvas(int index)
    {
        NormalShowCg.alpha = index == 0 ? 1 : 0;
        LockShowCg.alpha = index == 1 ? 1 : 0;
        CanRewardShow.alpha = index == 2 ? 1 : 0;
        FinishShowCg.alpha = index == 3 ? 1 : 0;
    }
    void SetUnActive()
    {
        BgImg.sprite = UnActiveBgSpr;
        //显示条件等级显示UI：普通UI，锁定中UI
        var info = GlobalData.Task.GetQuestMenuInfo(DisplayedData.Quest);
        if(info != null)
        {
            // With no show-lock quest, or once that quest has state 3, the title can be revealed.
            // Otherwise it stays as question marks with tip 0.
            if(info.GetShowLockQuestObject() == null || GlobalData.Task.GetQuestState(info.ShowLockQuest) == 3)
            {
                // If the pre-quest check passes, the plain title is shown. If it fails, the locked
                // group shows the title with LockTip on a second line at size 16.
                if (GlobalData.Task.CheckPreQuestMenu(info.Quest))
                {
                    SetShowCanvas(0);
                    NormalLockImg.color = Color.clear;
                    NormalTxt.text = info.GetQuestObject().Title;
                    tipIndex = -1;
                }
                else
                {
                    SetShowCanvas(1);
                    LockTxt.text = info.GetQuestObject().Title + "\n<size=16>" + info.LockTip + "</size>";
                    tipIndex = -1;
                }
            }
            else
            {
                SetShowCanvas(0);
                NormalLockImg.color = Color.white;
                NormalTxt.text = "? ? ? ?";
                tipIndex = 0;
            }
        }
        else
        {
            SetShowCanvas(0);
            NormalLockImg.color = Color.white;
            NormalTxt.text = "? ? ? ?";
            tipIndex = 0;
        }
    }
    void SetActive()
    {
        // Active quests always allow selection on click.
        tipIndex = -1;
        BgImg.sprite = ActiveBgSpr;
        //完成条件
        var info = GlobalData.Task.GetQuestMenuInfo(DisplayedData.Quest);
        var state = GlobalData.Task.GetQuestState(DisplayedData.Quest);
        // State 1 shows the normal group with the title, state 2 the reward group, and any other
        // non-zero state the finished group.
        if(state == 1)
        {
            SetShowCanvas(0);
            NormalLockImg.color = Color.clear;
            NormalTxt.text = info.GetQuestObject().Title;
        }
        else if (state == 2)
        {
            SetShowCanvas(2);
            CanRewardTxt.text = info.GetQuestObject().Title;
        }
        else
        {
            SetShowCanvas(3);
            FinishTxt.text = info.GetQuestObject().Title;
        }
    }
    void OnClickBtn()
    {
        if (tipIndex >= 0)
        {
            // The tip key is the prefix plus the index; for example, index 0 gives
            // QuestMenuBtnTip0.
            TipMgr.ShowMsgByMsgInfo("QuestMenuBtnTip" + tipIndex, "MsgConfig.");
            return;
        }
        GlobalData.Task.Manager.SelectQuest = DisplayedData.Quest;
    }
}
