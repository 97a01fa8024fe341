/*
 * Provides the shared open and close lifecycle for UI panels. The first Start or Open runs a
 * one-time init. It sets NAME from the GameObject name and indexes every EventTriggerListener
 * below the panel by object name. Open checks the panel's config entry for open limits, subscribes
 * the close and mask buttons and the global guide and help signals, plays a pop-in scale tween on
 * bg and then looks for a guide to start. Close kills tweens, shrinks bg, runs any stored close
 * callback, records the close time and asks UIManager to hide the panel by NAME. It also disposes
 * the subscriptions so the next Open can add them again.
 */
using Melvitor.Rex;
using System;
using System.Collections.Generic;
using DG.Tweening;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.ViewModels;

public class BasePanel : ViewBehaviour<OpenParam>
{
    protected OpenParam param;

    /// <summary>
    /// Scaled by the open and close tweens; when it is null both tweens are skipped and their end
    /// callbacks run at once.
    /// </summary>
    [Header("Base控件组件")]
    public RectTransform bg;

    public Button closeBtn;
    public Button maskLayer;

    private string _name = "";

    public string NAME
    {
        get { return _name; }
        set
        {
            _name   = value;
            gameObject.name = value;
        }
    }

    private Dictionary<string, EventTriggerListener> items = new Dictionary<string, EventTriggerListener>();

    /// <summary>
    /// Looked up on every access from DataStorage under "UiViewConfig." plus NAME, e.g.
    /// "UiViewConfig.ShopPanel"; Open and CheckGuide treat a null result as no limits and no
    /// guides.
    /// </summary>
    public UiConfigInfo uiConfig
    {
        get { return Melvitor.DataStorage.GetObject<UiConfigInfo>("UiViewConfig." + NAME); }
    }


    protected float Scale = 1;
    public    DateTime LastCloseTime;

    protected bool isInit;

    protected bool isOpen;

    /// <summary>
    /// True while AddListeners' subscriptions are live; Open skips AddListeners when it is set so
    /// reopening does not subscribe twice, and RemoveListeners clears it.
    /// </summary>
    protected bool isResMg;


    private DataManager _data;

    public DataManager Data
    {
        get
        {
            // A null result from Get is not cached, so later reads try again; IsUiTest depends on
            // it staying null when no DataManager is available.
            if (_data == null)
            {
                _data = Get<DataManager>();
            }

            return _data;
        }
    }

    public bool IsUiTest
    {
        get { return Data == null; }
    }

    protected virtual void Start()
    {
        BaseInit();
        // Without a DataManager the panel runs standalone and TestOpen takes the place of Open.
        if (IsUiTest)
        {
            TestOpen();
        }
    }

    public virtual void Open(OpenParam openParam = null)
    {
        bool flag = true;
        // Panels without a config or without limits always open; otherwise the function-open
        // manager decides, and a locked panel is closed instead of shown.
        if (uiConfig != null && uiConfig.OpenLimits != null)
        {
            flag = Data.functionOpenMgr.GetOpenPointState(uiConfig.OpenLimits, false);
        }

        if (!flag)
        {
            Close();
            return;
        }
        
        isOpen = true;
        param  = openParam;
        // BaseInit is guarded by isInitPanel, so it only does work here if Start has not run yet.
        BaseInit();
        if (!isResMg)
        {
            AddListeners();
        }
        
        ShowTween();
        CheckGuide();
    }

    public virtual void Close()
    {
        
        if (bg != null)
        {
            // Kills tweens on bg first so a running pop-in cannot fight the shrink tween that
            // CloseAction starts.
            bg.DOKill();
        }
        CloseAction();
        RemoveListeners();


    }

    public virtual void AddListeners()
    {
        if (maskLayer!=null)
        {
            Listeners+= maskLayer.AsRexListener().Subscribe((_) =>
            {
                Close();
            });
        }

        if (closeBtn!=null)
        {
            Listeners+= closeBtn.AsRexListener().Subscribe((_) =>
            {
                Close();
            });
        }

        // Guide checks rerun whenever open points change, so a guide can start while the panel is
        // already open.
        Listeners += Rexes.FuncOpenPointChanged.AsRexListener().Subscribe((o) =>
        {
            CheckGuide();
        });
        
        Listeners += Rexes.IsShowSpecialHelpManual.AsRexListener().Subscribe((o) =>
        {
            CheckHelpManual(o.Arg1);
        });
        
        
        Listeners += Rexes.GuideFuncAct.AsRexListener().Subscribe((o) =>
        {
            GuideActCallback(o.Arg1);
        });
        
        isResMg = true;
    }

    public virtual void RemoveListeners()
    {
        isResMg = false;

     Listeners?.Dispose();
    }

    public EventTriggerListener GetTrigger(string name)
    {
        // Returns null for null, empty or unknown names.
        if (!string.IsNullOrEmpty(name) && items.ContainsKey(name))
        {
            return items[name];
        }

        return null;
    }

    public void BaseInit()
    {
        if (isInitPanel)
        {
            return;
        }

        if (string.IsNullOrEmpty(_name))
        {
            // For example, an instance named "ShopPanel(Clone)" gets NAME "ShopPanel", which also
            // renames the GameObject and sets the uiConfig key.
            NAME = name.Replace("(Clone)", "");
        }

        Find(transform);
        isInitPanel = true;
    }


    //检测下面有没有事件
    public void Find(Transform t)
    {
        // Walks the hierarchy depth-first, parent before children; when two objects share a name,
        // only the first one reached is kept.
        EventTriggerListener click = t.GetComponent<EventTriggerListener>();

        if (click != null)
        {
      
            string key = click.gameObject.name;
            if (!items.ContainsKey(key))
            {
                items.Add(key, click);
               
            }
        }

        for (int i = 0; i < t.childCount; i++)
        {
            Find(t.GetChild(i));
        }
    }


    protected virtual void OnEnable()
    {
    }

    protected virtual void ShowTween()
    {
        if (bg != null)
        {
            bg.DOKill();
            // The pop-in takes 0.4 s in total: 1.2 over 0.2 s, 0.7 over 0.1 s, then back to 1 over
            // 0.1 s, after which OnShowEndCall runs. Ending at 1 also restores the scale of 0 left
            // by closeTween.
            var m_DoSequence = DOTween.Sequence();
            m_DoSequence.SetId("dasda111");
            m_DoSequence.SetTarget(bg);
            m_DoSequence.SetAutoKill(true);
            m_DoSequence.Append(bg.DOScale(1.2f, 0.2f));
            m_DoSequence.Append(bg.DOScale(0.7f, 0.1f));
            m_DoSequence.Append(bg.DOScale(1f, 0.1f));
            m_DoSequence.OnComplete(() => { OnShowEndCall(); });
        }
        else
        {
            OnShowEndCall();
        }
    }
    
    protected virtual void OnShowEndCall()
    {
        
    }

    protected virtual void OnDisable()
    {
    }

    //关闭面板
    protected void CloseAction(TweenCallback action = null)
    {
     
        isOpen = false;
        // The callback is held until OnCloseCall, which clears it before invoking so it runs only
        // once.
        closeCall = action;
        closeTween();
    }
    //点击阴影处关闭
    public void OnMaskClose(BaseEventData data)
    {
        CloseAction();
    }
    //关闭背景缩小动画
    protected virtual void closeTween()
    {
        if (bg != null)
        {
            bg.DOKill();
            // Shrinks to 0 over 0.2 s; the panel is hidden only once the tween completes.
            bg.DOScale(0, 0.2f).OnComplete(OnCloseCall);
        }
        else
        {
            OnCloseCall();
        }
    }

    private TweenCallback closeCall;

    protected virtual void OnCloseCall()
    {
        TweenCallback action = closeCall;
        closeCall = null;
        action?.Invoke();
        // Records the local time of the actual hide, after the tween, not the moment Close was
        // called.
        LastCloseTime = DateTime.Now;
        UIManager.Instance.Hide(NAME);
    }
    
    protected bool isInitPanel;
    
    
    private bool isSetGuideFingerPos;
    
    /// <summary>
    /// Read by the next CheckGuide that starts a guide, passed to GuidePanel as isLook, then reset
    /// to false.
    /// </summary>
    public bool SetGuideFingerPos
    {
        get{return isSetGuideFingerPos;}
        set{ isSetGuideFingerPos = value;}
    }

    protected virtual void CheckGuide()
    {
        if (uiConfig!=null)
        {
            for ( int i = 0; i < uiConfig.Guide.Count;i++)
            {
                PanelGuide guide = uiConfig.Guide[i];

                // A guide is started only when its guide object exists, no guide is current and
                // CheckGuideIng accepts its control value and group.
                if (guide.GetGuideIDObject()!=null&&Data.Guide.GetCurGuide()==null&&Data.Guide.CheckGuideIng(guide.GuideContrl,guide.GetGuideIDObject().GroupID))
                {
                    Data.Guide.SetCurGuide(guide.GuideID);

                    UIManager.Instance.Show(ZalreRenPanel.GuidePanel.Name,new OpenParam()
                    {
                        isLook= isSetGuideFingerPos
                    });

                    isSetGuideFingerPos = false;
                }
      
            }
        }
    }

    protected virtual void GuideActCallback(GuideFunc guideFunc)
    {
        
    }


    /// <summary>
    /// Forwards the flag carried by IsShowSpecialHelpManual to the help manual data.
    /// </summary>
    protected virtual void CheckHelpManual(bool isShow)
    {
        Data.HelpManualData.CheckHelpManual(isShow);
    }

    protected virtual void TestOpen()
    {
        
    }
}
