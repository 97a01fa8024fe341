/*
 * Shows the dispatch panel. On open it closes itself unless the cached dispatch record exists with
 * a level above zero. Otherwise it rebuilds one pooled OnHookItem cell per current order, plus one
 * extra waiting slot, then refreshes the level, experience, stamina and refresh-count readouts.
 * Values are read from Data.onHookDispatchData and Data.dataCache.Data.OnHookDispatch, and the
 * UpdatesOnHookDispatch signal repeats the same rebuild-then-refresh sequence. Cells are numbered
 * from 1 in list order, which is the numbering SetTxt uses through OrderIndex.
 */
using System.Collections.Generic;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using Melvitor.Rex;

public class OnHookDispatchPanel : BasePanel
{
    public Text level;

    public Text expValue;

    //总数量
    public Text TotalNum;

    public Text explainTxt;

    //刷新次数
    public Text num;

    public Slider strongBar;

    public Text strongTx;

    public Text timeTx;

    public Button upgradeBtn;

    public Button explainBtn;

    public Button closeExplainBtn;

    public Slider slider;

    public Transform ItemGrids;

    public GameObject OnHookItem;

    public GameObject Obj_TypeTip;

    public GameObject Obj_Btn;

    public GameObject descModel;

    public float OffsetX = 250;

    /// <summary>
    /// Cells currently parented under ItemGrids, kept in the same order as orderList; it is created
    /// in ClearItemList, so it stays null until the first CreateOnHookItem.
    /// </summary>
    private List<OnHookItem> ItemCellList;

    /// <summary>
    /// Order data behind the cells; it is cleared and refilled on every CreateOnHookItem, ending
    /// with the entry returned by AddAwaitOrder.
    /// </summary>
    private List<OnHookDispatchOrderInfo> orderList = new List<OnHookDispatchOrderInfo>();

    public override void AddListeners()
    {
        base.AddListeners();
        Listeners += upgradeBtn.AsRexListener()
            .Subscribe(delegate { OnClickUpgrade(); });

        // Cells are rebuilt before UpdateView so the readouts and the cell set reflect the same
        // update.
        Listeners += Rexes.UpdatesOnHookDispatch.AsRexListener()
            .Subscribe(delegate
            {
                CreateOnHookItem();
                UpdateView();
            });

        Listeners += explainBtn.AsRexListener()
            .Subscribe(delegate { descModel.gameObject.SetActive(true); });

        Listeners += closeExplainBtn.AsRexListener()
            .Subscribe(delegate { descModel.gameObject.SetActive(false); });

        Listeners += Rexes.UpdateOnhookTxt.AsRexListener()
            .Subscribe(delegate(ActionArgument<int> o) { SetTxt(o.Arg1); });
    }

    /// <summary>
    /// OrderIndex holds the 1-based cell number recorded when an order is accepted, hence the -1;
    /// for example OrderIndex 2 relabels ItemCellList[1]. An index of 0 picks the first label and
    /// any other value picks the second.
    /// </summary>
    void SetTxt(int index)
    {
        // Unity's object-to-bool conversion skips the relabel when the cell's object has been
        // destroyed.
        if (ItemCellList[Data.onHookDispatchData.OrderIndex - 1])
        {
            if (index == 0)
            {
                ItemCellList[Data.onHookDispatchData.OrderIndex - 1].timeDesc.text = "快马扬鞭:";
                return;
            }

            ItemCellList[Data.onHookDispatchData.OrderIndex - 1].timeDesc.text = "不急不缓:";
        }
    }

    public override void RemoveListeners()
    {
        base.RemoveListeners();
        EventTriggerListener.Remove(Obj_Btn);
    }

    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        // A missing dispatch record, or a level of 0 or below, closes the panel before any cells
        // are built.
        if (Data.dataCache.Data.OnHookDispatch == null || Data.dataCache.Data.OnHookDispatch.Lv <= 0)
        {
            Close();
            return;
        }

        CreateOnHookItem();
        UpdateView();
    }

    private void UpdateView()
    {
        descModel.gameObject.SetActive(false);
        Obj_TypeTip.SetActive(false);
        int VitMaxValue = Data.MaxStamina;
        int VitValue = Data.Stamina;
        // Fill fraction for strongBar, e.g. 30 stamina of 120 gives 0.25.
        var mVitNeed = (float)VitValue / VitMaxValue;
        strongTx.text = VitValue + "/" + VitMaxValue;
        TotalNum.text = Data.onHookDispatchData.maxNum.ToString();
        var str = "已满级";
        // maxExp of 0 is treated as the top level: the fixed text stays and the upgrade button
        // stays hidden.
        if (Data.onHookDispatchData.maxExp != 0)
        {
            str = Data.dataCache.Data.OnHookDispatch.Exp + "/" + Data.onHookDispatchData.maxExp;
        }

        expValue.text = str;
        var strNum = "";
        // Once RefreshNum reaches Num the count is capped at Num in red, e.g. RefreshNum 5 with
        // Num 3 shows 3/3; below that the actual count shows in green, e.g. 1/3.
        strNum = Data.dataCache.Data.OnHookDispatch.RefreshNum >= Data.onHookDispatchData.Num
            ? "<color=#D25C4B>" + Data.onHookDispatchData.Num + "</color>"
            : "<color=#59A94C>" + Data.dataCache.Data.OnHookDispatch.RefreshNum + "</color>";
        num.text = "刷新次数：" + strNum + "/" + Data.onHookDispatchData.Num;
        level.text = Data.onHookDispatchData.lvTxt;
        slider.maxValue = Data.onHookDispatchData.maxExp;
        slider.value = Data.dataCache.Data.OnHookDispatch.Exp;
        strongBar.value = mVitNeed;
        // The upgrade button appears when experience has reached a nonzero maxExp.
        upgradeBtn.gameObject.SetActive(Data.dataCache.Data.OnHookDispatch.Exp >= Data.onHookDispatchData.maxExp &&
                                        Data.onHookDispatchData.maxExp != 0);
    }

    private void CreateOnHookItem()
    {
        ClearItemList();
        var list = Data.onHookDispatchData.GetOnHookOrders();
        for (var i = 0; i < list.Count; i++)
        {
            orderList.Add(list[i]);
        }

        // The waiting slot is appended last, so there is always one more cell than there are
        // orders.
        orderList.Add(Data.onHookDispatchData.AddAwaitOrder());
        var index = 1;
        for (var i = 0; i < orderList.Count; i++)
        {
            var item = orderList[i];
            // The pool key must match the key used when ClearItemList recycles cells.
            var mItemObj = ObjectPool.GetInstance().GetObj("OnHookItem", OnHookItem);
            mItemObj.transform.SetParent(ItemGrids, false);
            var cell = mItemObj.GetComponent<OnHookItem>();
            // The index is assigned before the data, so the cell's index is already in place when
            // SetData is applied.
            cell.SetIndex(index);
            cell.SetData(item);
            ItemCellList.Add(cell);
            index++;
        }
    }


    /// <summary>
    /// 清理监物列表
    /// </summary>
    private void ClearItemList()
    {
        if (ItemCellList == null)
        {
            ItemCellList = new List<OnHookItem>();
        }

        // Each cell's countdown tweens are killed before it returns to the pool, so no tick keeps
        // writing to a recycled cell.
        for (var i = ItemCellList.Count - 1; i >= 0; i--)
        {
            var go = ItemCellList[i];
            go.KillTween();
            ObjectPool.GetInstance().RecycleObj(go.gameObject, "OnHookItem");
            ItemCellList.Remove(go);
        }

        // Unparents every remaining child of ItemGrids, not only the pooled cells.
        ItemGrids.DetachChildren();
        orderList.Clear();
    }

    private void OnClickUpgrade()
    {
        // Sends the upgrade request; any error shows the same role-level message.
        Get<CoreModelSender>().SendSendOnHookWorker(new SendOnHookWorker(), 0, 1).OnResult(o =>
        {
            TipMgr.ShowMsg("升级成功");;
        }).OnError(err =>
        {
            TipMgr.ShowMsg("角色等级不足");
        });
    }

    /// <summary>
    /// Shows the experience tip shifted OffsetX to the right of the pressed object, keeping the
    /// tip's own y.
    /// </summary>
    private void OnHoldTypeObj(GameObject obj)
    {
        Obj_TypeTip.SetActive(true);
        Obj_TypeTip.GetComponentInChildren<Text>().text = "当前经验:" + Data.dataCache.Data.OnHookDispatch.Exp + "/" +
                                                          Data.onHookDispatchData.maxExp;
        var pos = Obj_TypeTip.transform.localPosition;
        pos.x = obj.transform.localPosition.x + OffsetX;
        Obj_TypeTip.transform.localPosition = pos;
    }

    private void OnUpTypeObj(GameObject obj)
    {
        Obj_TypeTip.SetActive(false);
    }
}
