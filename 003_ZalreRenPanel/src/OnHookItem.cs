/*
 * Drives one dispatch order cell. Using its 1-based cellIndex and the bound
 * OnHookDispatchOrderInfo, UpdateDisplay treats the cell as one of three cases: the running order
 * (cached CellIndex equals cellIndex), an idle order with accept and refresh buttons, or an empty
 * slot (no Title) waiting for a new order. Two DOTween delayed calls tick every second against
 * DataManager.ServerTimeStamp: currTween counts down to the next order refresh, and currTween1
 * counts down to the running order's finish. Button clicks either send refresh or reward requests,
 * or open the accept-tips or confirm panels, and holding a reward icon shows its item-type name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ItemType = ZalreRen.Models.InventoryModels.ItemType;

public class OnHookItem : ViewBehaviour<OnHookDispatchOrderInfo>
{
    public Text time;

    public Text time1;

    //等级Text
    public Text level;

    //说明Text
    public Text desc;

    //时间说明Text
    public Text timeDesc;

    public Text iconTxt;

    //倒计时刷新Text
    public Text timeTxt;

    public Image icon;

    public Text state;

    public GameObject imageGrid;

    public Transform timeGrid;

    public Transform grid;
    /// <summary>
    /// Level pips and reward icon slots, filled once in Awake from the children of grid and
    /// imageGrid, so the child order defines each slot's index.
    /// </summary>
    private List<GameObject> levelList = new List<GameObject>();
    private List<GameObject> objList = new List<GameObject>();

    /// <summary>
    /// 1-based position assigned by the panel; compared with the cached CellIndex and sent to the
    /// server.
    /// </summary>
    private int cellIndex;

    public Button btn;

    public Button accBtn;
    
    //刷新订单
    public Button refreshBtn;

    /// <summary>
    /// currTween drives the refresh countdown in DoTimeUpdate; currTween1 drives the work countdown
    /// in DoWorkUpdate.
    /// </summary>
    private Tween currTween;

    private Tween currTween1;

    public float OffsetY = 54;
    public GameObject Obj_TypeTip;

    private DataManager _dataManager;

    /// <summary>
    /// Resolved once from the global mapper and then cached.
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
        Listeners += btn.AsRexListener()
            .Subscribe(delegate { OnClickBtn(); });

        Listeners += accBtn.AsRexListener()
            .Subscribe(delegate { OnClickAcc(); });

        Listeners += refreshBtn.AsRexListener()
            .Subscribe(delegate { OnClickRefresh(); });
        var len = imageGrid.transform.childCount;
        for (int i = 0; i < len; i++)
        {
            objList.Add(imageGrid.transform.GetChild(i).gameObject);
        }

        var len1 = grid.transform.childCount;
        for (var i = 0; i < len1; i++)
        {
            levelList.Add(grid.transform.GetChild(i).gameObject);
        }
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        if (DisplayedData == null)
        {
            return;
        }

        Obj_TypeTip.SetActive(false);
        KillTween();
        var mServerTimes = Get<DataManager>().ServerTimeStamp;
        // flag marks this cell as the running order. Refresh and accept are offered only on idle
        // filled orders, the time grid is shown for the running order or an empty slot, and the
        // claim button appears once the finish time has passed.
        var flag = DataManager.dataCache.Data.OnHookDispatch.CellIndex == cellIndex;
        refreshBtn.gameObject.SetActive(!flag && !string.IsNullOrEmpty(DisplayedData.Title));
        accBtn.gameObject.SetActive(!flag && !string.IsNullOrEmpty(DisplayedData.Title));
        timeGrid.gameObject.SetActive(flag || string.IsNullOrEmpty(DisplayedData.Title));
        btn.gameObject.SetActive(flag && DataManager.dataCache.Data.OnHookDispatch.OrderFinishTime <= mServerTimes);
        for (int i = 0; i < objList.Count; i++)
        {
            objList[i].SetActive(false);
        }

        for (int i = 0; i < levelList.Count; i++)
        {
            levelList[i].SetActive(false);
        }

        timeDesc.text = "剩余时长:";
        iconTxt.gameObject.SetActive(string.IsNullOrEmpty(DisplayedData.Title));
        icon.gameObject.SetActive(!string.IsNullOrEmpty(DisplayedData.Title));
        timeTxt.gameObject.SetActive(true);
        // In an empty slot with order stock at maxNum, a full-stock message appears without a
        // timer. Otherwise the refresh countdown starts. Either way objList[1] shows the
        // placeholder sprite at full scale.
        if (string.IsNullOrEmpty(DisplayedData.Title))
        {
            string content = "";
            if (this.DataManager.onHookDispatchData.GetOnHookOrders().Count >= this.DataManager.onHookDispatchData.maxNum)
            {
                content = "订单库存已达上限";
                desc.text = "完成一个订单后，将有新订单生成";
                timeDesc.text = "无法生成:";
                time.text = "?????";
                timeTxt.gameObject.SetActive(false);
                currTween?.Kill();
            }
            else
            {
                content = "等待新订单";
                desc.text = "????????";
                time1.text = "??????";
                currTween?.Kill();
                DoTimeUpdate();
            }

            iconTxt.text = content;
            objList[1].SetActive(true);
            TextureLoadHelper.SetSprite(objList[1].transform.GetChild(0).GetComponent<Image>(), "BG_wenh2");
            objList[1].transform.GetChild(0).localScale = Vector3.one;
            level.text = "?";
            return;
        }

        TextureLoadHelper.SetSprite(icon, DisplayedData.Icon);
        // Pips up to Level are lit, e.g. Level 3 activates indexes 0, 1 and 2.
        for (int i = 0; i < levelList.Count; i++)
        {
            levelList[i].SetActive(i <= DisplayedData.Level - 1);
        }

        level.text = DisplayedData.LevelDec;
        desc.text = DisplayedData.Desc;
        time1.text = ((long)DisplayedData.DefaultTime.Time).OnhookTimeStampToStr();
        // Only the running order starts the work countdown; the previous one is killed first so
        // only one tick chain runs.
        if (flag)
        {
            currTween1?.Kill();
            DoWorkUpdate();
        }

        // Reward icon i fills slot objList[i]; real item sprites are drawn at half scale, and
        // press/release on each slot shows and hides the type tip.
        for (var i = 0; i < DisplayedData.RewardIcon.Count; i++)
        {
            var icon1 = DisplayedData.RewardIcon[i];
            TextureLoadHelper.SetSprite(objList[i].transform.GetChild(0).GetComponent<Image>(), icon1);
            if (icon1 != "BG_wenh2")
            {
                objList[i].transform.GetChild(0).localScale = new Vector3(0.5f, 0.5f, 0.5f);
            }
            else
            {
                objList[1].transform.GetChild(0).localScale = Vector3.one;
            }

            objList[i].SetActive(true);
            EventTriggerListener.Get(objList[i]).onDown += OnHoldTypeObj;

            EventTriggerListener.Get(objList[i]).onUp += OnUpTypeObj;
        }
    }

    public void SetIndex(int index)
    {
        cellIndex = index;
    }

    private void OnClickAcc()
    {
        if (DisplayedData == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(DisplayedData.Title))
        {
            TipMgr.ShowMsg("新订单生成中");;
            return;
        }

        // Records the accepted cell so the panel's SetTxt can relabel it, then opens the tips
        // panel with the order and its index.
        this.DataManager.onHookDispatchData.OrderIndex = cellIndex;
        UIManager.Instance.Show("Panel_OnHookTips", new OpenParam()
        {
            onHookOrderItem = DisplayedData,
            onHookOrderIndex = cellIndex
        });
    }

    private void OnClickRefresh()
    {
       // Looks up the config row for the current dispatch level. Free refreshes remain while
       // RefreshNum is below the row's RefreshNum, e.g. 3 allowed with 1 used gives a message with
       // 2 left; past that, the message quotes the first RefreshCost amount.
       var dataInfo = Melvitor.DataStorage.GetObjects<OnHookDispatchInfo>().Where(o => o.Level == this.DataManager.dataCache.Data.OnHookDispatch.Lv).FirstOrDefault();
       var str = "";
        if (DataManager.dataCache.Data.OnHookDispatch.RefreshNum < dataInfo.RefreshNum)
        {
            str = $"当前剩余刷新次数{dataInfo.RefreshNum - DataManager.dataCache.Data.OnHookDispatch.RefreshNum}次，是刷新当前帮工？";
        }
        else
        {
            str = $"是否花费{dataInfo.RefreshCost[0].Count}银两，刷新当前帮工？";
        }
        UIManager.Instance.Show("Panel_ConfirmTips", new OpenParam { Title = "提示", msgStr = str, actionCall = ConfirmClick });
    }

    private void ConfirmClick(string indexStr)
    {
        var dataInfo = Melvitor.DataStorage.GetObjects<OnHookDispatchInfo>().Where(o => o.Level == this.DataManager.dataCache.Data.OnHookDispatch.Lv).FirstOrDefault();
        // Cost is checked only after the free refreshes are used up; a failed check shows a tip
        // and sends nothing.
        if (this.DataManager.dataCache.Data.OnHookDispatch.RefreshNum >= dataInfo.RefreshNum && !this.DataManager.NewBag.CheckCost(dataInfo.RefreshCost))
        {
            TipMgr.ShowMsg("金币不足");
            return;
        }
        var future = Get<CoreModelSender>().SendSendOnHookrRefresh(new SendOnHookrRefresh()
        {
            Index = cellIndex - 1,

        }, 0, 1);
        future.OnResult(o =>
        {
            TipMgr.ShowMsg("刷新成功");;
        }).OnError(err => { });
    }

    private void OnClickBtn()
    {
        if (DisplayedData == null)
        {
            return;
        }

        var times = Get<DataManager>().ServerTimeStamp;
        // Same condition that shows btn: this is the running order and its finish time has passed.
        // Cell carries the order's data id.
        if (DataManager.dataCache.Data.OnHookDispatch.CellIndex == cellIndex &&
            DataManager.dataCache.Data.OnHookDispatch.OrderFinishTime <= times)
        {
            var future = Get<CoreModelSender>().SendSendOnHookDispatchReward(new SendOnHookDispatchReward()
            {
                CellIndex = cellIndex,
                Cell = Melvitor.DataStorage.GetDataId(DisplayedData),
            }, 0, 1);

            future.OnResult(o =>
            {
               TipMgr.ShowMsg("领取成功");
            }).OnError(err => { });
        }
    }

    /// <summary>
    /// Called by the panel before a cell is recycled, and at the start of every UpdateDisplay.
    /// </summary>
    public void KillTween()
    {
        currTween?.Kill();
        currTween1?.Kill();
    }

    /// <summary>
    /// Each call writes the remaining time and schedules itself again after one second, replacing
    /// currTween1. When finish time is passed, the chain ends and the time grid gives way to the
    /// claim button; e.g. finish 1000 with server time 997 shows a remaining value of 3.
    /// </summary>
    private void DoWorkUpdate()
    {
        var times = Get<DataManager>().ServerTimeStamp;
        if (DisplayedData == null)
        {
            currTween1?.Kill();
            return;
        }


        // Strictly negative, so a difference of exactly 0 still writes the time and schedules one
        // more tick; that tick's OnComplete then swaps in the claim button.
        if (DataManager.dataCache.Data.OnHookDispatch.OrderFinishTime - times < 0)
        {
            btn.gameObject.SetActive(DataManager.dataCache.Data.OnHookDispatch.OrderFinishTime - times <= 0);
            timeGrid.gameObject.SetActive(DataManager.dataCache.Data.OnHookDispatch.OrderFinishTime - times > 0);
            currTween1?.Kill();
            return;
        }


        time.text = (DataManager.dataCache.Data.OnHookDispatch.OrderFinishTime - times).OnhookTimeStampToStr();
        // The true argument makes the delay ignore Time.timeScale; OnComplete runs after
        // DoWorkUpdate has been invoked.
        currTween1 = DOVirtual.DelayedCall(1f, DoWorkUpdate, true)
            .OnComplete(() =>
            {
                // now is the current server time, read when this tick completes.
                var now = Get<DataManager>().ServerTimeStamp;
                btn.gameObject.SetActive(DataManager.dataCache.Data.OnHookDispatch.OrderFinishTime <= now);
                timeGrid.gameObject.SetActive(DataManager.dataCache.Data.OnHookDispatch.OrderFinishTime > now);

                if (DataManager.dataCache.Data.OnHookDispatch.OrderFinishTime <= now)
                {
                    currTween1?.Kill();
                    return;
                }
            });
    }


    /// <summary>
    /// Same one-second chain for OrderRefreshTiem. When it is reached and the cached order list has
    /// fewer than 5 entries, UpdatesOnHookOrder is raised.
    /// </summary>
    private void DoTimeUpdate()
    {
        var times = Get<DataManager>().ServerTimeStamp;
        if (DisplayedData == null)
        {
            currTween?.Kill();
            return;
        }

        time.text = (DataManager.dataCache.Data.OnHookDispatch.OrderRefreshTiem - times).OnhookTimeStampToStr();
        currTween = DOVirtual.DelayedCall(1f, DoTimeUpdate, true)
            .OnComplete(() =>
            {
                // Compares against times captured when this tick was scheduled, one second before
                // OnComplete runs.
                timeGrid.gameObject.SetActive(DataManager.dataCache.Data.OnHookDispatch.OrderRefreshTiem > times);
                if (DataManager.dataCache.Data.OnHookDispatch.OrderRefreshTiem <= times)
                {
                    if (DataManager.dataCache.Data.OnHookDispatch.OrderList.Count < 5)
                    {
                        Rexes.UpdatesOnHookOrder.Invoke(new Future<EmptyResult>());
                    }

                    currTween?.Kill();
                    return;
                }
            });
    }

    private void OnHoldTypeObj(GameObject obj)
    {
        // Empty slots show no tip.
        if (string.IsNullOrEmpty(DisplayedData.Title))
        {
            return;
        }

        Obj_TypeTip.SetActive(true);
        // The slot's position in objList selects its RewardIcon entry. Non-placeholder names are
        // parsed as ItemType member names to find the type info, and the placeholder falls back to
        // QuestionIconTxt.
        var index = objList.IndexOf(obj);
        InventoryItemTypeInfo info = null;
        if (DisplayedData.RewardIcon[index] != "BG_wenh2")
        {
            info = EnumDataHelper
                .GetDataByEnumValue<InventoryItemTypeInfo>(
                    (ItemType) Enum.Parse(typeof(ItemType), DisplayedData.RewardIcon[index]));
        }

        Obj_TypeTip.GetComponentInChildren<Text>().text = info != null ? info.Name : DisplayedData.QuestionIconTxt;
        var pos = Obj_TypeTip.transform.localPosition;
        // The tip is moved horizontally to the icon's x plus OffsetY; its y is kept.
        pos.x = obj.transform.localPosition.x + OffsetY;
        Obj_TypeTip.transform.localPosition = pos;
    }

    private void OnUpTypeObj(GameObject obj)
    {
        Obj_TypeTip.SetActive(false);
    }
}
