/*
 * Shows one hook dispatch order taken from OpenParam: its stamina costs, speed and default
 * durations, icon, description, level and reward icons. A countdown runs only when this order's
 * cell is the running dispatch. Pressing a reward icon shows a name tip until release. The speed
 * and default buttons each check that no order is in progress and that stamina covers the cost,
 * then send a dispatch request. On success they show a message, fire UpdateOnhookTxt and close the
 * panel.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

public class OnHookTips : BasePanel
{
    public Button speedBtn, defaultBtn;
    public Text speedCost,defaultCost;
    public Text speedTime,defaultTime;
    public Text des;
    public Text level;
    public Image icon;
    public Text time;

    public GameObject imageGrid;

    /// <summary>
    /// Set by Open from OpenParam; UpdateView and both click handlers read it and rely on Open
    /// having supplied an order.
    /// </summary>
    private OnHookDispatchOrderInfo onHookOrderItem;
    private int onHookOrderIndex;
    
    /// <summary>
    /// Reward slots taken from imageGrid's children on the first Open and reused after that.
    /// </summary>
    private List<GameObject> objList = new List<GameObject>();
    
    
    /// <summary>
    /// The pending one-second countdown step; killed on Close and before UpdateView restarts it.
    /// </summary>
    private Tween currTween;

    public override void AddListeners()
    {
        base.AddListeners();
        Listeners+= speedBtn.AsRexListener().Subscribe((isOn) =>
        {
            OnClickSpeed();
        });
        Listeners+= defaultBtn.AsRexListener().Subscribe((isOn) =>
        {
            OnClickDefault();
        });

        // Refreshes the view whenever UpdatesOnHookDispatch fires while the panel is open.
        Listeners += Rexes.UpdatesOnHookDispatch.AsRexListener().Subscribe((o) =>
        {
            UpdateView();
        });
    }

    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        // Without an order the panel stays open but nothing is filled in.
        if (openParam.onHookOrderItem == null)
        {
            return;
        }

        if (objList.Count <= 0)
        {
            // i holds the child count and a is the index, so each child is added once.
            for (int i = imageGrid.transform.childCount,a=0; a < i; a++)
            {
                objList.Add(imageGrid.transform.GetChild(a).gameObject);
            }
        }

        // Every slot is hidden here and UpdateView shows one per reward icon, so the grid needs at
        // least as many children as RewardIcon has entries.
        for (int i = 0; i < objList.Count; i++)
        {
            objList[i].SetActive(false);
        }

        
        onHookOrderIndex = openParam.onHookOrderIndex;
        onHookOrderItem = openParam.onHookOrderItem;
        UpdateView();
    }

    private void UpdateView()
    {
        speedCost.text = "体力-" + onHookOrderItem.SpeedCost;
        defaultCost.text = "体力-" + onHookOrderItem.DefaultCost;
        speedTime.text = "时长:<color=#dd6937FF>" + TimeHelper.OnhookTimeStampToStr(onHookOrderItem.SpeedTime.Time) + "</color> ";
        defaultTime.text = "时长:<color=#dd6937FF>" + TimeHelper.OnhookTimeStampToStr(onHookOrderItem.DefaultTime.Time) + "</color> ";
        TextureLoadHelper.SetSprite(icon, onHookOrderItem.Icon);
        des.text = onHookOrderItem.Desc;
        level.text = onHookOrderItem.LevelDec;
        // Killing first keeps a single countdown chain when UpdateView reruns; the countdown
        // restarts only if this order's index matches the running dispatch's CellIndex.
        currTween?.Kill();
        if (Data.dataCache.Data.OnHookDispatch.CellIndex == onHookOrderIndex)
        {
            DoTimeUpdate();
        }

        for (int i = 0; i < onHookOrderItem.RewardIcon.Count; i++)
        {
            string rewardIcon = onHookOrderItem.RewardIcon[i];
            TextureLoadHelper.SetSprite(objList[i].transform.GetChild(0).GetComponent<Image>(), rewardIcon);
            // Icons other than "BG_wenh2" are drawn at half size.
            if (rewardIcon != "BG_wenh2")
            {
                objList[i].transform.GetChild(0).localScale = new Vector3(0.5f,0.5f,0.5f);
            }
            else
            {
                objList[i].transform.GetChild(0).localScale = Vector3.one;
            }
            objList[i].SetActive(true);
            
            // Pressing a slot shows the type tip and releasing it hides the tip.
            EventTriggerListener.Get(objList[i]).onDown += OnHoldTypeObj;
            EventTriggerListener.Get(objList[i]).onUp += OnUpTypeObj;
            
        }
    }
    
      public GameObject Obj_TypeTip;
    
    private void OnHoldTypeObj(GameObject obj)
    {
        Obj_TypeTip.SetActive(true);
        int index = objList.IndexOf(obj);
        InventoryItemTypeInfo type = null;
        // Icon names other than "BG_wenh2" are parsed as ItemType member names to look up the item
        // type's display name; "BG_wenh2" shows QuestionIconTxt instead.
        if (onHookOrderItem.RewardIcon[index] != "BG_wenh2")
        {
            type = EnumDataHelper.GetDataByEnumValue<InventoryItemTypeInfo>(
                (ItemType) Enum.Parse(typeof(ItemType), onHookOrderItem.RewardIcon[index]));
        }
        Obj_TypeTip.GetComponentInChildren<Text>().text = type!=null?type.Name:onHookOrderItem.QuestionIconTxt;
        Vector3 vector3 = Obj_TypeTip.transform.localPosition;
        // For example, a slot at x = 100 puts the tip at x = 154 with the default offset of 54; y
        // and z are kept.
        vector3.x = obj.transform.localPosition.x+OffsetY;
        Obj_TypeTip.transform.localPosition = vector3;
    }
    
    private void OnUpTypeObj(GameObject obj)
    {
        Obj_TypeTip.SetActive(false);
    }
    public float OffsetY = 54;
    
    public override void Close()
    {
        base.Close();
        currTween?.Kill();
    }

    private void DoTimeUpdate()
    {
        // Remaining time is OrderFinishTime minus server time; e.g. 1000 and 940 show 60 formatted
        // and schedule another call in 1 s. At 0 or less, "0" is shown and no further call is
        // scheduled.
        long times = Get<DataManager>().ServerTimeStamp;
        if (Data.dataCache.Data.OnHookDispatch.OrderFinishTime - times <= 0)
        {
            time.text = "0";
            return;
        }

       time.text= TimeHelper.OnhookTimeStampToStr(Data.dataCache.Data.OnHookDispatch.OrderFinishTime-times);
       currTween= DOVirtual.DelayedCall(1, DoTimeUpdate).OnComplete(() =>
        {
            if (Data.dataCache.Data.OnHookDispatch.OrderFinishTime <= times)
            {
                currTween?.Kill();
            }
        });
    }
    private void OnClickSpeed()
    {
        // A CellIndex above 0 counts as an order in progress, so only one order can be started at
        // a time.
        if (Data.dataCache.Data.OnHookDispatch.CellIndex>0)
        {
            TipMgr.ShowMsg("已有订单进行中");
            return;
        }

        if (Data.Stamina<onHookOrderItem.SpeedCost)
        {
            TipMgr.ShowMsg("体力不足无法开始订单");
            return;
        }
        // Requests the sped-up variant for this cell, after stamina has been checked against
        // SpeedCost.
        var result = Get<CoreModelSender>().SendSendOnHookDispatch(new SendOnHookDispatch()
        {
            IsRefresh = false,
            IsSpeed = true,
            CellIndex = onHookOrderIndex,
            Cell = onHookOrderItem.GetDataId()
        });
        
        result.OnResult((GetOnHookDispatchResult o) =>
        {
            TipMgr.ShowMsg("接受订单");
            // Passes 0 for the speed choice; OnClickDefault passes 1.
            Rexes.UpdateOnhookTxt.Invoke(0);
            Close();
            
          
        });

        result.OnError(delegate(ErrorResult err)
        {
           
        });
    }
    
    private void OnClickDefault()
    {
        if (Data.dataCache.Data.OnHookDispatch.CellIndex>0)
        {
            TipMgr.ShowMsg("已有订单进行中");
            return;
        }
        
        if (Data.Stamina<onHookOrderItem.DefaultCost)
        {
            TipMgr.ShowMsg("体力不足无法开始订单");
            return;
        }
        // Same flow as OnClickSpeed, but with IsSpeed false and stamina checked against
        // DefaultCost.
        var result = Get<CoreModelSender>().SendSendOnHookDispatch(new SendOnHookDispatch()
        {
            IsRefresh = false,
            IsSpeed = false,
            CellIndex = onHookOrderIndex,
            Cell = onHookOrderItem.GetDataId()
        });
        
        result.OnResult((GetOnHookDispatchResult o) =>
        {
            TipMgr.ShowMsg("接受订单");
            Rexes.UpdateOnhookTxt.Invoke(1);
            Close();
        });

        result.OnError(delegate(ErrorResult err)
        {
           
        });
    }
}
