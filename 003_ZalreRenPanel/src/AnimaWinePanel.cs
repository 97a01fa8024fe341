/*
 * Drives a two-slot brewing panel: each slot is locked, empty or running an accelerator item with
 * a countdown, and the header shows the combined gain rate and the stored amount against its cap.
 * Slot and change buttons open the bag panel with the slot number as OpenParam.index. Replies to
 * the wine request call UpdateDisplay, which sets each slot's state and then calls UpdateView.
 * UpdateView only rewrites countdown and rate text and is queued each frame through TickMgr. Both
 * rely on the arrays Init builds.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using ZalreRen;
using ZalreRen.Models.AnimaWineModels;
using ZalreRen.Models.CoreModels;
using Melvitor.UnityRex;
using static UnityEngine.EventSystems.EventTrigger;

public class AnimaWinePanel : BasePanel
{
    public Text Titel;
    public Text Desc;

    //加速道具
    public Button SlotBtn01;
    public Button SlotBtn02;


    [Header("加速道具1")]
    public ItemViewEx slotItem1;
    public GameObject addPic1;
    public Image slotCdImge1;
    public Text slotCdTx1;
    public Button SlotChangeBtn01;

    [Header("加速道具2")]
    public ItemViewEx slotItem2;
    public GameObject addPic2;
    public Image slotCdImge2;
    public Text slotCdTx2; 
    public List<Image> slotLock;
    public Button SlotChangeBtn02;
    /// <summary>
    /// Parallel arrays indexed by slot number 0 or 1 and filled in Init, so entry i in each belongs
    /// to the same slot.
    /// </summary>
    private GameObject[] addPics;
    private ItemViewEx[] slots;
    private Image[] slotImgs;
    private Text[] slotCds;
    private ItemVO[] itemvos;
    //上方按钮事件
    private Button[] SlotBtn;
    private Button[] SlotChangeBtn;
    [Header("信息 ")]
    public Text ratioTx;
    public Image ratioImg;
    public Text ratioMTx;

    public Text LimitTx;
    public Button getBtn;

    protected override void Start()
    {
        NAME = "Panel_AnimaWine";
        base.Start();
        ratioMTx.text = "/小时";
        Init();
    }
    /// <summary>
    /// Called from both Start and Open; the isInit guard makes the later call return at once, so
    /// the arrays are built once, whichever call runs first.
    /// </summary>
    private void Init()
    {
        if (isInit)
        {
            return;
        }
        slots = new ItemViewEx[] { slotItem1, slotItem2 };
        slotImgs = new Image[] { slotCdImge1, slotCdImge2 };
        slotCds = new Text[] { slotCdTx1, slotCdTx2 };
        itemvos = new ItemVO[2];
        SlotBtn = new Button[] { SlotBtn01, SlotBtn02 };
        addPics = new GameObject[] { addPic1, addPic2 };

        // Change buttons start hidden; UpdateDisplay shows one only while its slot holds a running
        // item.
        SlotChangeBtn01.gameObject.SetActive(false);
        SlotChangeBtn02.gameObject.SetActive(false);
        SlotChangeBtn = new Button[] { SlotChangeBtn01, SlotChangeBtn02 };
        Titel.text = "酿造";
        Desc.text = "放入[药材]可获得更多的灵气,品质越高灵气越多";

        isInit = true;
    }
    public override void AddListeners()
    {
        base.AddListeners();
        Listeners += SlotBtn01.AsRexListener().Subscribe(_ =>
        {
            // Slot 0 opens only when at least one effect entry exists, and slot 1 needs at least
            // two; otherwise a not-unlocked tip is shown.
            if (Data.AnimaWineEffects.Count> 0)
            {
                UIManager.Instance.Show("Panel_AnimaWineBag", new OpenParam { index = 0 });
               
            }
            else
            {
                TipMgr.ShowMsg("灵酒格子未解锁");
            }
        });

        Listeners += SlotBtn02.AsRexListener().Subscribe(_ =>
        {
            if (Data.AnimaWineEffects.Count > 1)
            {
                UIManager.Instance.Show("Panel_AnimaWineBag", new OpenParam { index = 1 });

            }
            else
            {
                TipMgr.ShowMsg("灵酒格子未解锁");
            }
        });

        Listeners += getBtn.AsRexListener().Subscribe(_ =>
       {
           Data.GetAnimaWineExp();
       });

        //酿酒接口
        Listeners += Rexes.AnimaWineRequest.AsRexListener().Subscribe(_ =>
        {
            UpdateDisplay();
        });
        // No count check here, since these buttons are only visible for slots that already run an
        // item.
        Listeners += SlotChangeBtn01.AsRexListener().Subscribe(_ =>
        {
            UIManager.Instance.Show("Panel_AnimaWineBag", new OpenParam { index = 0 });
        });
        Listeners += SlotChangeBtn02.AsRexListener().Subscribe(_ =>
        {
            UIManager.Instance.Show("Panel_AnimaWineBag", new OpenParam { index = 1 });
        });



    }


    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        Init();

        // Hides items and clears countdowns so earlier state is not seen before UpdateDisplay
        // fills the slots.
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].gameObject.SetActive(false);
            slotCds[i].text = "";
        }
        UpdateDisplay();
    }
    private void Update()
    {
     
        Get<TickMgr>().AddTick(() =>
        {
            UpdateView();
        });
      
    }
    public void UpdateView()
    {
        // Base rate is the config value divided by 10000, and each running slot adds its item's
        // ratio; the sum is shown times 60, so 5000 with no running slot gives 0.5 and displays
        // 30.00.
        float totalRatio = GameConfigInfo.Default.AnimaWine.Value*1.0f / 10000;
        for (int i = 0; i < 2; i++)
        {
            AnimaWineEffectInfo animaWineEffect = null;
            if (this.Data.AnimaWineEffects.Count > i)
                animaWineEffect = Data.AnimaWineEffects[i];
            // Only a slot with a named item whose end time is still ahead of server time gets new
            // countdown text and adds to the rate.
            if (animaWineEffect != null&& animaWineEffect.Item != null && !string.IsNullOrEmpty(animaWineEffect.Item.Item)&& animaWineEffect.EndTime > Data.getServerTime().RemoteNow)
            {
              TimeSpan timeSpan=  (animaWineEffect.EndTime - Data.getServerTime().RemoteNow);
                // Always hours:minutes:seconds without zero padding, e.g. 1:5:3.
                string msg = string.Format("{0}:{1}:{2}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
                slotCds[i].text = msg;
                totalRatio += animaWineEffect.Item.GetAnimaWineRatio();
            }

        }
        ratioTx.text = (totalRatio * 60).ToString("F2");
        LimitTx.text = "存储上限:" + Data.AnimaValue.Value + "/" + Data.AnimaValue.MaxValue;
    }

    public override void UpdateDisplay()
    {
        // Skipped while closed, so request replies arriving before opening leave the slots alone.
        if (!isOpen)
        {
            return;
        }
        float totalRatio = GameConfigInfo.Default.AnimaWine.Value * 1.0f / 10000;
        for (int i = 0; i < 2; i++)
        {
            AnimaWineEffectInfo animaWineEffect = null;
            // Change button and add icon are cleared for every slot, and only the matching branch
            // below turns them back on.
            SlotChangeBtn[i].gameObject.SetActive(false);
            if (this.Data.AnimaWineEffects.Count > i)
                animaWineEffect = Data.AnimaWineEffects[i];
            // The lock icon marks a slot index with no effect entry at all.
            slotLock[i].gameObject.SetActive(animaWineEffect==null);
            addPics[i].SetActive(false);
            // A flagged or empty slot shows the add icon, keeps its slot button clickable and
            // skips the timing checks.
            if (animaWineEffect != null &&(animaWineEffect.IsLock || animaWineEffect.Item == null || string.IsNullOrEmpty(animaWineEffect.Item.Item)))
            {
                slots[i].gameObject.SetActive(false);
                addPics[i].SetActive(true);
                SlotBtn[i].interactable=true;
                slotCds[i].text = "";
                continue;
            }
             // An expired item shows as empty and asks the server for fresh data, whose reply
             // raises AnimaWineRequest and calls UpdateDisplay again. An end time exactly equal to
             // server now matches neither branch and keeps the cleared visuals.
             if (animaWineEffect != null && animaWineEffect.Item != null && !string.IsNullOrEmpty(animaWineEffect.Item.Item)&&animaWineEffect.EndTime < Data.getServerTime().RemoteNow)
            {
                slots[i].gameObject.SetActive(false);
                addPics[i].SetActive(true);
                var animaWineModelSender = Get<AnimaWineModelSender>();
                if (animaWineModelSender != null)
                {
                    animaWineModelSender.SendUpdateAnimaWineData(new UpdateAnimaWineData());
                }
                SlotBtn[i].interactable = true;
                slotCds[i].text = "";
            }
            else if (animaWineEffect != null && animaWineEffect.Item != null && !string.IsNullOrEmpty(animaWineEffect.Item.Item) && animaWineEffect.EndTime > Data.getServerTime().RemoteNow)
            {
                // A running slot disables the slot button and offers the change button instead.
                SlotBtn[i].interactable = false;
                SlotChangeBtn[i].gameObject.SetActive(true);
                slots[i].SetData(animaWineEffect.Item);
                addPics[i].SetActive(false);
                slots[i].gameObject.SetActive(true);
                TimeSpan timeSpan = (animaWineEffect.EndTime - Data.getServerTime().RemoteNow);
                string msg = "";
                // Under an hour the hours are dropped, so 4 minutes 7 seconds shows as 4:7.
                if (timeSpan.Hours > 0)
                {
                    msg = string.Format("{0}:{1}:{2}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
                }
                else
                {
                    msg = string.Format("{0}:{1}", timeSpan.Minutes, timeSpan.Seconds);
                }
                slotCds[i].text = msg;
                totalRatio += animaWineEffect.Item.GetAnimaWineRatio();
            }
           

        }
        ratioTx.text = (totalRatio * 60).ToString("F2");
        LimitTx.text = "存储上限:" + Data.AnimaValue.Value + "/" + Data.AnimaValue.MaxValue;
        UpdateView();
    }

}
