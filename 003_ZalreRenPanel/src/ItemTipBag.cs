/*
 * Shows a list of PlayerInventoryItem in pages of 16 pooled FightItem cells, keeps one picked
 * item, and shows that item's skill name, action points and effects in tipView and the attribute
 * rows. SetData first runs ResetView, which disposes the button listeners, recycles every cell and
 * drops the pick. Init then subscribes the buttons again before the list goes to base.SetData.
 * UpdateDisplay draws page PageNum from DisplayedData. Cell clicks come back through OnClickItem
 * to UpdatePreviewItemView, and PutBtn hands the pick to onSelectItemCall.
 */
using Cinemachine;
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Rex;
using Melvitor.Synchonizing;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;
using ZalreRenPanel.Tips;
using Random = UnityEngine.Random;

/// <summary>
/// 神通 详情框 
/// </summary>
public class ItemTipBag : ViewBehaviour<List<PlayerInventoryItem>>
{
    public ItemTipView tipView;
    public Button InfoBtn;
    public Button UpBtn;
    public Button DownBtn;
    public Button PutBtn;
    public Text pageTx;
    public RectTransform itemLayer;

    public Text skillName;
    public Text ApTx;
    public List<RectTransform> attrObjs;
    public RectTransform InfoView;

    [Header("指定预设")]
    public FightItem bagItemPrefab;//装备格子预设

    /// <summary>
    /// Zero-based page shown; pageTx displays it plus one.
    /// </summary>
    int PageNum = 0;
    int MaxPage = 0;
    PlayerInventoryItem selectItem;
    bool isShowInfo;
    /// <summary>
    /// Receives the picked item when PutBtn is pressed with a pick, so it must be set by then.
    /// </summary>
    public OnSelectLoadItem onSelectItemCall;

    DataManager _data;
    public DataManager Data
    {
        get
        {
            if(_data == null)
            {
                _data = Get<DataManager>();
            }
            return _data;
        }
    }
    /// <summary>
    /// Write-only here; copied into every cell's ExtraAp on each redraw.
    /// </summary>
    int _extraAp = 0;
    public int ExtraAp
    {
        set
        {
            _extraAp = value;
        }
    }

    bool isInit = false;


    /// <summary>
    /// Guarded by isInit, which ResetView clears, so each SetData subscribes the four buttons
    /// again.
    /// </summary>
    void Init()
    {
        if(isInit == true) { return; }
        
        tipView.Init();
        tipView.SetBtnShow(false);
        tipView.ShowPeculiarity(false);

        Listeners += UpBtn.AsRexListener().Subscribe(_ =>
        {
            // Clamped at the first page: on page 0 the press just redraws page 0.
            PageNum = Mathf.Max(0, PageNum - 1);
            UpdateDisplay();
        });

        Listeners += DownBtn.AsRexListener().Subscribe(_ =>
        {
            // Clamped at MaxPage - 1, which SetData keeps at 0 or more: with 2 pages, pressing on
            // page 1 stays on page 1.
            PageNum = Mathf.Min(MaxPage - 1, PageNum + 1);
            UpdateDisplay();
        });

        Listeners += PutBtn.AsRexListener().Subscribe(_ =>
        {
            if(selectItem == null) { return; }
            onSelectItemCall(selectItem);

        });

        Listeners += InfoBtn.AsRexListener().Subscribe(_ =>
        {
            // Flips the info panel from its last state.
            ShowInfoView(!isShowInfo);
        });

        isInit = true;
    }

    void Start()
    {
        Init();
    }


    /// <summary>
    /// 重置属性窗口
    /// </summary>
    void ResetAttrObjs()
    {
        for (int i = 0; i < attrObjs.Count; i++)
        {
            attrObjs[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 开启详情窗口
    /// </summary>
    /// <param name="b"></param>
    void ShowInfoView(bool b)
    {
        isShowInfo = b;
        InfoView.gameObject.SetActive(b);
    }

    /// <summary>
    /// 数据（高级装备列表）
    /// </summary>
    /// <param name="displayedData"></param>
    public override void SetData(List<PlayerInventoryItem> displayedData)
    {

        // A slot's bag starts afresh: no cell or pick kept from the slot shown before.
        ResetView();
        Init();

        // 显示装备属性
        tipView.gameObject.SetActive(false);

        PageNum = 0;
        // Count / 16f is rounded up, so 20 items give 2 pages; at
        // least 1 page is kept so the "1/1" label holds for an empty list.
        MaxPage = Mathf.Max(1, Mathf.CeilToInt(displayedData.Count / 16f));//每页16个物品
        ShowInfoView(false);
        base.SetData(displayedData);
    }

    /// <summary>
    /// 数据列表刷新显示处理
    /// </summary>
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        pageTx.text = (PageNum+1) + "/" + MaxPage;//每16个物品为一组，显示当前组 成功/组数

        FightItem item;

        // 用16个物品刷新显示背包里的物品
        var start = 16 * PageNum;
        // Items left from start: with 20 items, page 1 fills 20 - 16 = 4 cells.
        var showCount = Mathf.Min(16, DisplayedData.Count - start);
        // Cells 0..15 are filled from the items of the current page, starting at 16 * PageNum.
        for (int i = 0; i < showCount; i++)
        {
            // 不够16个创建新的显示Item
            item = cellList.GetIListItemSafe(i);
            if (item == null)
            {
                item = GetRefineItemCell();
                cellList.Add(item);
            }


            item.ExtraAp = _extraAp;
            item.OnClickCall = OnClickItem;
            item.CellIndex = i;
            item.SetData(DisplayedData[start + i]);

            // With no pick yet, the first item of the whole list becomes the pick and cell 0 its
            // index, since this runs on the first pass; the cell highlight follows only in
            // UpdatePreviewItemView.
            if (DisplayedData.Count > 0 && selectItem == null)
            {
                selectItem = DisplayedData[0];
                CellIndex = i;
            }
        }
        // Cells past the current page's items are cleared, so a short last page shows no items of
        // the page before.
        for (int i = showCount; i < cellList.Count; i++)
        {
            cellList[i].SetData(null);
        }
    }

    /// <summary>
    /// 清除显示栏里的物品列表
    /// </summary>
    public override void ClearDisplay()
    {
        ResetView();
    }

    /// <summary>
    /// 重置物品显示栏
    /// </summary>
    public void ResetView()
    {
        // Listeners are disposed here and isInit is cleared at the end, so the next Init
        // subscribes the buttons anew.
        Listeners?.Dispose();

        RemoveItemCell();
        ResetAttrObjs();
        selectItem = null;
        tipView.gameObject.SetActive(false);
        InfoView.gameObject.SetActive(false);

        isInit = false;
    }

    /// <summary>
    /// Page position of the picked cell; UpdatePreviewItemView highlights the cell whose CellIndex
    /// matches.
    /// </summary>
    public int CellIndex { get; set; } = 0;
    
    /// <summary>
    /// 当物品被点选时激活
    /// </summary>
    /// <param name="item"></param>
    void OnClickItem(PlayerInventoryItem item, int SelectIndex)
    {
        // A null item is ignored and the current pick stays.
        if (item == null) { return; }
        selectItem = item;
        CellIndex = SelectIndex;
        UpdatePreviewItemView();
    }

    /// <summary>
    /// 更新当前选中物品的信息，并显示在信息栏（直接显示或通过按钮弹出信息栏）
    /// </summary>
    void UpdatePreviewItemView()
    {
        if (selectItem == null) { return; }

        //刷新格子选中状态
        foreach (var item in cellList)
        {
            // Highlight goes by page position, not by item.
            item.SetSelect(item.CellIndex == CellIndex);
        }


        tipView.SetData(selectItem);
        tipView.gameObject.SetActive(true);
        List<EffectInfo> effects = selectItem.GetProperties();

        var skill = selectItem.ItemSkill;

        skillName.text = skill.Name;
        // Base and extra action points are summed and floored at 0: 2 + (-3) shows 0.
        int Ap = Mathf.Max(skill.ActPoint + skill.ExtraActPoint, 0);
        ApTx.text = Ap + "";

        {
            // Effects beyond the number of attrObjs rows are not shown; rows left over stay hidden
            // by ResetAttrObjs.
            var showCount = Mathf.Min(effects.Count, attrObjs.Count);
            ResetAttrObjs();
            for (int i = 0; i < showCount; i++)
            {
                EffectInfo effect = effects[i];
                attrObjs[i].gameObject.SetActive(true);

                SetAttrObjTx(attrObjs[i], $"<color=#CBBC81FF>{effect.Name}</color> {effect.Desc}");
            }
        }

    }

    /// <summary>
    /// 设置神通的效果描述文字
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="v"></param>
    void SetAttrObjTx(RectTransform obj, string desc)
    {
        obj.GetComponentInChildren<Text>().text = desc;
    }

    // 物品格子FightItem列表
    List<FightItem> cellList = new List<FightItem>();
    FightItem GetRefineItemCell()
    {
        // Cells come from ObjectPool under itemLayer; rotation and scale are reset so a reused
        // object shows at its normal size and angle.
        FightItem item = ObjectPool.Instance.GetObj<FightItem>(bagItemPrefab.gameObject, itemLayer).GetComponent<FightItem>();
        item.transform.SetParent(itemLayer);
        item.gameObject.SetActive(true);
        item.transform.localRotation = Quaternion.identity;
        item.transform.localScale = new Vector3(1, 1, 1);

        return item;
    }

    /// <summary>
    /// 从物品存放列表中移除物品
    /// </summary>
    void RemoveItemCell()
    {
        // Each cell is hidden and returned to the pool and the list emptied, so the next
        // UpdateDisplay takes fresh cells from the pool.
        foreach (var item in cellList)
        {
            item.gameObject.SetActive(false);
            ObjectPool.Instance.RecycleObj(item.gameObject);
        }
        cellList.Clear();
    }

    /// <summary>
    /// 背包高级装备区底部按钮选项
    /// </summary>
    /// <param name="index"></param>
    public void ChangeOption(int index)
    {
        switch (index)
        {
            case 0:
                DisplayedData.Sort((a, b) =>
                {
                    // Returns -1 when a ranks above b, so higher values sort first: for qualities
                    // 3 and 1, 3 >= 1 holds and 3 <= 1 does not, giving -1.
                    return a.GetItemObject().Quality >= b.GetItemObject().Quality ? (a.GetItemObject().Quality <= b.GetItemObject().Quality ? 0 : -1) : 1;//品质降序
                });
                break;
            case 1:
                DisplayedData.Sort((a, b) =>
                {
                    return a.Count >= b.Count ? (a.Count <= b.Count ? 0 : -1) : 1;//数量降序
                });
                break;
        }
        // Other indexes leave the order unchanged but still redraw; PageNum is kept, so the sorted
        // list shows from the same page.
        UpdateDisplay();
    }
}
