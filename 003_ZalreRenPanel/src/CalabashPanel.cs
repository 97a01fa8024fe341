/*
 * Hub panel that opens the wine, talent, help and recipe panels, gating wine and recipe behind
 * function-open checks, and shows stored spirit against its cap plus a countdown for the
 * latest-ending wine effect. While open, Update refreshes the effect text each frame and requests
 * wine data every UpdateTime seconds. Replies raise AnimaWineRequest, which calls UpdateDisplay.
 * ResetFun and SetLockAnimeWine choose lock icons and visible controls from the unlock state.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
using Melvitor.UnityRex;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.AnimaWineModels;

public class CalabashPanel : BasePanel
{
    [Header("灵酒")]
    public Button animaWineBtn;
    public Button getAnima;
    public Button Btn;
    public RectTransform effect;//灵酒效果
    //button子集
    public GameObject animaWineBtnSuo;//灵酒锁
    public GameObject forgeBtnSuo;//锻造锁
    public Text effectValue;//灵酒效果
    public Text animaValue;//灵酒量
    public Image animaValueBg;//灵酒量的底 锁之后隐藏
    [Header("锻造")]
    public Button forgeBtn;//锻造
    [Header("炼妖")]
    public Button refiningBtn;//炼妖瓶
    [Header("天赋")]
    public Button talentBtn;

    /// <summary>
    /// Seconds between wine-data requests while open; CdTime counts down from this value in Update.
    /// </summary>
    float UpdateTime = 60;
    DateTime endTime;
    TimeSpan endSpan;
    float CdTime;
    protected override void Start()
    {
        NAME = "Panel_Calabash";
        base.Start();

        endSpan = TimeSpan.Zero;
        endTime = DateTime.Now;
        ResetFun();
    }

    public override void AddListeners()
    {
        base.AddListeners();
        Listeners += animaWineBtn.AsRexListener().Subscribe(_ =>
        {
            // With the function closed the click simply does nothing, without a message.
            if (!this.Data.functionOpenMgr.GetOpenPointState(FunctionOpenType.Func_LingJiu))
                return;

            UIManager.Instance.Show("Panel_AnimaWine");
        });
        Listeners += talentBtn.AsRexListener().Subscribe(_ =>
        {
            UIManager.Instance.Show("Panel_Talent");
        });
        Listeners += Btn.AsRexListener().Subscribe(_ =>
        {
            UIManager.Instance.Show("Panel_HelpManual");
        });
        
        Listeners +=forgeBtn.AsRexListener().Subscribe(_ =>
        {
            if (!Data.functionOpenMgr.GetOpenPointState(FunctionOpenType.ForgeFunc))
                return;

            UIManager.Instance.Show("Panel_Recipe");
        });
        Listeners += refiningBtn.AsRexListener().Subscribe(_ => 
        {
        });
        //酿酒接口
        Listeners += Rexes.AnimaWineRequest.AsRexListener().Subscribe(_ =>
        {
             UpdateDisplay();
        });

        //瓶子消失
        Listeners += getAnima.AsRexListener().Subscribe(_ =>
        {
            // Collects the stored spirit; getAnima is only visible while the stored value is above
            // zero.
            Data.GetAnimaWineExp();
        });
    }
    private void ResetFun()
    {
        // Without Data the effect, talent and forge controls are hidden; passing false lets
        // SetLockAnimeWine short-circuit before reading AnimaValue.
        if(Data==null)
        {
            effect.gameObject.SetActive(false);
            talentBtn.gameObject.SetActive(false);
            forgeBtn.gameObject.SetActive(false);
            SetLockAnimeWine(false);
            return;
        }
        // The talent button stays hidden even with Data present; the forge lock icon shows while
        // ForgeFunc is not open.
        talentBtn.gameObject.SetActive(false);
        SetLockAnimeWine(Data.functionOpenMgr.GetOpenPointState(FunctionOpenType.Func_LingJiu));
        forgeBtnSuo.SetActive(!Data.functionOpenMgr.GetOpenPointState(FunctionOpenType.ForgeFunc));

    }

    public override void Open(OpenParam openParam)
    {
        // Requests data at once and restarts the poll countdown, so the next request comes a full
        // UpdateTime later.
        base.Open();
        Init();

        GetAnimaWineData();
        CdTime = UpdateTime;
        ResetFun();
    }
    void GetAnimaWineData()
    {
        var animaWineModelSender = Get<AnimaWineModelSender>();

        if (animaWineModelSender != null)
        {
            animaWineModelSender.SendUpdateAnimaWineData(new UpdateAnimaWineData());
        }
    }
    public override void Close()
    {
        base.Close();
        endSpan =  TimeSpan.Zero;
        endTime = DateTime.Now;
    }
    private void Init()
    {
        if (isInit)
        {
            return;
        }
    

        isInit = true;
    }

    void Update()
    {
        if (!isOpen)
        {
            return;
        }
        bool isEffecting = IsEffecting();
        effect.gameObject.SetActive(isEffecting);
        if (isEffecting)
        {
            // Uses the latest end time among active effects; under an hour only minutes:seconds
            // show, e.g. 12:5.
            endSpan = GetEffectEndTime();
            string msg = "";
            if (endSpan.Hours > 0)
            {
                msg = string.Format("{0}:{1}:{2}", endSpan.Hours,  endSpan.Minutes,  endSpan.Seconds);
            }
            else 
            {
                msg = string.Format("{0}:{1}",  endSpan.Minutes, endSpan.Seconds);
            }
            effectValue.text =  "灵气加速:"+msg;
        }
        // CdTime falls by each frame's delta, so with UpdateTime 60 a request goes out after about
        // 60 seconds of frames, and the counter is reset.
        CdTime -= Time.deltaTime;
        if (CdTime <= 0)
        {
            GetAnimaWineData();
            CdTime = UpdateTime;
        }
            
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        DataManager data = Get<DataManager>();

        this.animaValue.text= "存储上限:" + data.AnimaValue.Value + "/" + data.AnimaValue.MaxValue;
        effect.gameObject.SetActive( IsEffecting());
        getAnima.gameObject.SetActive(data.AnimaValue.Value > 0);
    }
    /// <summary>
    /// True as soon as one entry is not flagged IsLock, has an item and ends after server time; a
    /// missing DataManager gives false.
    /// </summary>
    bool IsEffecting()
    {
        bool isEffecting = false;
        DataManager data = Get<DataManager>();
        if(data==null)
        { return isEffecting; }
        foreach (var item in data.AnimaWineEffects)
        {
            if (!item.IsLock && item.Item != null && item.EndTime > data.getServerTime().RemoteNow)
            {
                isEffecting = true;
                break;
            }
        }
        return isEffecting;
    }
    /// <summary>
    /// 时间最长
    /// </summary>
    /// <returns></returns>
    public TimeSpan GetEffectEndTime()
    {
        // Starts from server now and keeps the latest qualifying end time, so effects ending in 10
        // and 40 minutes yield 40 minutes; with none ahead the result is only the gap between the
        // two RemoteNow reads.
        DataManager data = Get<DataManager>();
        var g = data.getServerTime().RemoteNow;
        endTime =  data.getServerTime().RemoteNow;
        foreach (var item in data.AnimaWineEffects)
        {
            if (!item.IsLock && item.Item != null && item.EndTime > endTime)
            {
                endTime = item.EndTime;
            }
        }
       
        return endTime-g;
    }
    /// <summary>
    /// true means the wine function is open: the lock icon is hidden, the value background is
    /// shown, and the effect and collect button may appear.
    /// </summary>
    void SetLockAnimeWine(bool isLock)
    {
        animaWineBtnSuo.SetActive(!isLock);
        effect.gameObject.SetActive(isLock&& IsEffecting());
        animaValueBg.gameObject.SetActive(isLock);
        DataManager data = Get<DataManager>();
        getAnima.gameObject.SetActive(isLock && data.AnimaValue.Value>0);
    }
}
