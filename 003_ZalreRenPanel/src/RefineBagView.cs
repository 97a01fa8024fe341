/*
 * Side panel for one material loop. SetData hooks up listeners, builds itemList from the loop's
 * items (stacked, or split into one-count copies), sorts it, and pages it sixteen at a time into
 * pooled RefineItemCells. Selecting a cell fills the info window and recomputes Data.AdvanceItem,
 * the preview of the refine item after adding this material, which is announced through
 * UpdateRefineAdvanceItem. OnClickPut sends one unit to the loop, and its callback rebuilds and
 * re-sorts the list. The close button slides the panel away, recycles cells and disposes
 * listeners, so the next SetData must subscribe again.
 */
using DG.Tweening;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Rex;
using Melvitor.UnityRex;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RecipeModel;
using ZalreRen.Models.RefineEffectModel;
using ZalreRen.Refine;
using static ZalreRen.Refine.ClientRefineFeatures;

public class RefineBagView : ViewBehaviour<MaterialLoopData>
{
    public Button Closebtn;
    [Header("信息窗")]
    public RecipeCostItemCell icon;
    public ElementBar elementBar;
    public Text title;
    public Text quality;
    public RectTransform effectLayer;
    public GameObject effectObj;
    public Text descTx;

    [Header("背包窗")]
    public Text Name;
    public Button SortBtn;
    public Button UpBtn;
    public Button DownBtn;
    public Button PutBtn;
    public RectTransform infoLayer;
    public RectTransform itemLayer;
    public RectTransform nullitemLayer;
    public Text page;
    public LoopEffectInfoView LoopEffect;
    public Button DuidieBtn;
    public Image DuidieIcon;


    [Header("指定预设")]
    public EffectTextCellV effectInfoPrefab;
    public RefineItemCell bagItemPrefab;

    /// <summary>
    /// Holds the pooled cells for the current page only. A cell's position here is its offset from
    /// the page start, so this list is recycled whenever the page or the item list changes.
    /// </summary>
    private List<RefineItemCell> cellList = new List<RefineItemCell>();
    private List<EffectTextCellV> effectList = new List<EffectTextCellV>();
    private List<PlayerInventoryItem> itemList = new List<PlayerInventoryItem>();
    private PlayerInventoryItem selectItem;
    [Header("下拉选择")]
    public Text CurSelectTx;

    [Header("灰度组件")]
    public ImageGray Gray;

    private bool isOpen = false;
    /// <summary>
    /// Zero-based current page. MaxPage is at least 1 even for an empty list, so the page label
    /// then reads 1/1.
    /// </summary>
    private int PageNum;
    private int MaxPage;
    private bool isInit = false;
    private DataManager _data;

    public DataManager Data
    {
        get
        {
            if (_data == null)
            {
                _data = Get<DataManager>();
            }
            return _data;
        }
    }

    public OnPutMaterialCall OnPutUpdate;

    private MaterialLoopData _loopData;
    public int CellIndex
    {
        set { _cellIndex = value; }
        get { return _cellIndex;}
    }
    private int _cellIndex;

    public MaterialLoopData LoopData
    {
        get
        {
            return DisplayedData;
        }
    }

    public string Loop
    {
        get
        {
            return LoopData.LoopInfo.Id;
        }
    }

    private bool _isDuidie=true;//选择物品筛选模式 默认为堆叠模式

    /// <summary>
    /// Turns true as soon as ShowTween starts and false in closeTween. _isShowEnd turns true only
    /// when the slide-in has finished.
    /// </summary>
    private bool _isShow;

    public bool IsShow
    {
        get { return _isShow; }
        set { _isShow = value; }
    }

    private bool _isShowEnd;

    public bool IsShowEnd
    {
        get { return _isShowEnd; }
        set { _isShowEnd = value; }
    }


    private void Init()
    {
        if (isInit)
        {
            return;
        }
        Name.text = "";
        icon.SetNumShow(false);
        gameObject.SetActive(false);
        effectObj.SetActive(false);
    }

    private void Start()
    {
        Init();
    }

    /// <summary>
    /// Guarded by isInit, which RemoveListeners clears, so reopening after a close subscribes once
    /// more rather than twice.
    /// </summary>
    private void AddListeners()
    {
        if (isInit)
        {
            return;
        }
        Listeners += Rexes.DropdownSelectIndex.AsRexListener().Subscribe(index => {
            // The index is stored so that later rebuilds, after a put or a new SetData, re-apply
            // the same sort.
            SortIndex = index;
            ChangeOption(index);
        });

        Listeners += UpBtn.AsRexListener().Subscribe(_ =>
        {
            Data.IsTouchRefineObj = true;
            // Page stepping is clamped to 0..MaxPage-1. Cells are recycled before redrawing
            // because cellList is indexed relative to the page.
            PageNum = Mathf.Max(0, PageNum - 1);
            RemoveItemCell();
            UpdateDisplay();
        });
        Listeners += DownBtn.AsRexListener().Subscribe(_ =>
        {
            Data.IsTouchRefineObj = true;
            PageNum = Mathf.Min(MaxPage - 1, PageNum + 1);
            RemoveItemCell();
            UpdateDisplay();
        });
        Listeners += Closebtn.AsRexListener().Subscribe(_ =>
        {
            selectItem = null;
            RemoveItemCell();
            closeTween();
            Rexes.DeselectLoop.Value = "";
        });
        Listeners += PutBtn.AsRexListener().Subscribe(_ => {
            OnClickPut();
        });

        Listeners += DuidieBtn.AsRexListener().Subscribe(_ => {
            _isDuidie=!_isDuidie;
            Data.IsTouchRefineObj = true;
            // Switching between stacked and split views rebuilds the list through UpdateView,
            // which also resets the selection and the page.
            TextureLoadHelper.SetSprite(DuidieIcon, _isDuidie ? "LZ_ANTB02" : "LZ_ANTB03", true);
            UpdateView(DisplayedData);
        });

        Listeners += Rexes.UpdateFetchRefineItem.AsRexListener().Subscribe(_ =>
        {
            UpdateView(DisplayedData);
        });

        isInit = true;
    }

    private void RemoveListeners()
    {
        isInit = false;
        Listeners?.Dispose();
    }

    /// <summary>
    /// Rebuilds the list and resets to page 0 with no selection. MaxPage is the ceiling of
    /// count/16, e.g. 33 items give 3 pages and 0 items give 1.
    /// </summary>
    public void UpdateView(MaterialLoopData displayedData)
    {
        selectItem = null;
        GetMaterialLoopItems(displayedData);
        PageNum = 0;
        MaxPage = Mathf.Max(1, Mathf.CeilToInt(itemList.Count / 16f));
        base.SetData(displayedData);
        PutBtn.interactable = displayedData.IsUnlock();
        // While hidden, the loop effect stays off until ShowTween's slide-in completes and turns
        // it on.
        if (!_isShow)
        {
            LoopEffect.gameObject.SetActive(false);
        }
        LoopEffect.SetData(displayedData);
    }


    public override void SetData(MaterialLoopData displayedData)
    {
        Init();
        AddListeners();
        
        // A fresh open resets to stacked mode. When the panel is already showing, the old cells
        // are recycled first, because the loop is being replaced under them.
        if (!_isShow)
        {
            _isDuidie = true;
        }
        else
        {
            RemoveItemCell();
        }
        UpdateView(displayedData);
        ShowTween();
        // ChangeOption re-sorts, recycles the cells, clears the selection and redraws, so the
        // first item of the sorted list becomes selected. The next line then previews that item.
        ChangeOption(SortIndex);
        SetAdvanceCostToRefineItem(selectItem);
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        page.text = (PageNum + 1).ToString() + "/" + MaxPage.ToString();
        // Page p covers indices 16p to 16p+15, capped at the list end. For example, with 20 items,
        // page 1 shows indices 16..19.
        int startIndex = 16 * PageNum;
        int endIndex = Mathf.Min(startIndex + 16, itemList.Count);

        if (itemList.Count <= 0)
        {
            selectItem = null;
        }

        for (int i = startIndex; i < endIndex; i++)
        {
            // Reuses the cell in the same on-page slot if one exists, otherwise takes one from the
            // pool. CellIndex stores the index into the full itemList, and SetSelectItem compares
            // against that value.
            var cell = cellList.GetIListItemSafe(i - startIndex);

            if (cell == null)
            {
                cell = GetRefineItemCell();
                cellList.Add(cell);
            }

            cell.SetData(itemList[i]);
            cell.OnClickCall = OnClickItem;
            cell.CellIndex = i;
            // When nothing is selected yet, the first item of the list is picked, so the info
            // window has content whenever items exist.
            if (itemList.Count > 0 && selectItem == null)
            {
                selectItem = itemList[0];
                CellIndex = i;
            }
        }

        infoLayer.gameObject.SetActive(selectItem != null);

        ItemVO item = DisplayedData.GetNeedItem();
        string NeedText = "";
        if (item != null)
        {
            NeedText = item.Name;
        }
        // Name first shows the loop's needed item. UpdatePreviewItemView overwrites it with the
        // selected item's name when there is a selection.
        Name.text = NeedText;

        UpdatePreviewItemView();
    }

    

    /// <summary>
    /// Fills the info window from the selected item and highlights the matching cell. Effect cells
    /// are hidden, then reused in order. Null entries are skipped, so index counts only the effects
    /// actually shown.
    /// </summary>
    private void UpdatePreviewItemView()
    {
        if (selectItem == null)
        {
            return;
        }
        Name.text = selectItem.GetItemObject().Name;
        title.text = selectItem.GetItemObject().Name;
        descTx.text = selectItem.GetItemObject().Desc.GetRyanTextLine();
        icon.SetData(new ItemVO(selectItem));

        string realmStr = StringHelper.GetRealmStr(selectItem.GetItemObject().RealmLv);

        quality.text = realmStr;
        quality.gameObject.SetActive(!string.IsNullOrEmpty(realmStr));
        elementBar.SetData(selectItem.GetItemObject().ElementValue);
        elementBar.SetQuality(selectItem.GetItemObject().QualityValue);

        List<EffectInfo> effect = selectItem.GetProperties();

        foreach(var cell in effectList)
        {
            cell.gameObject.SetActive(false);
        }

        int index = 0;
        effectObj.SetActive(effect.Count > 0);
        foreach (var info in effect)
        {
            if (info == null)
            {
                continue;
            }
            EffectTextCellV cell = effectList.GetListItemSafe(index);
            if (cell == null)
            {
                cell = GetEffectInfoCell();
                effectList.Add(cell);
            }
            cell.gameObject.SetActive(true);
            cell.SetData(info);
            index++;
        }

        // Each cell on the page compares its own CellIndex with the selected one to toggle its
        // highlight.
        foreach(var cell in cellList)
        {
            cell.SetSelectItem(CellIndex);
        }
    }

    private void OnClickItem(PlayerInventoryItem item, int SelectIndex)
    {
        if (item == null)
        {
            return;
        }
        selectItem = item;
        CellIndex = SelectIndex;
        SetAdvanceCostToRefineItem(item);
        Data.IsTouchRefineObj = true;
        UpdatePreviewItemView();
    }

    /// <summary>
    /// Recomputes the preview of the refine item after putting the given item. This happens only
    /// when the loop accepts items, an item is given and a refine item exists. Passing null, as
    /// closeTween does, clears the preview. Either way the change is signalled through
    /// UpdateRefineAdvanceItem.
    /// </summary>
    private void SetAdvanceCostToRefineItem(PlayerInventoryItem item)
    {
        if (DisplayedData.IsCanPutItem() && item != null && Data.RefineItem != null)
        {
            string curEffectKey = DisplayedData.GetCurEffectKey();
            string itemEffectKey = DisplayedData.GetAdvanceCostItemEffectKey(item.ElementValue);
            // If the item would give the same effect key the loop already has, both keys are
            // blanked so that no effect change is applied.
            if (curEffectKey.Equals(itemEffectKey))
            {
                curEffectKey = itemEffectKey = "";
            }
            LoopEffect.SetAdvanceElementValue(item.ElementValue);
            // The full advance calculation runs only if the item brings an effect key, properties
            // or refine quality. Otherwise the preview is a clone of the current refine item.
            if (!string.IsNullOrEmpty(itemEffectKey) || item.GetProperties().Count > 0 || item.RefineQuality > 0)
            {
                Data.AdvanceItem = ClientRefineFeatures.GetAdvanceCostToRefineItem(Data.SelectedRecipe, Data.RefineItem, item, curEffectKey, itemEffectKey);
            }
            else
            {
                Data.AdvanceItem = Data.RefineItem.Clone();
            }
        }
        else
        {
           
            LoopEffect.ResetAdvanceElementValue();
            Data.AdvanceItem = null;
        }
        Rexes.UpdateRefineAdvanceItem.Value = "1";
    }

    /// <summary>
    /// Each object taken from the pool is given identity rotation and unit scale, whatever its
    /// previous use.
    /// </summary>
    private RefineItemCell GetRefineItemCell()
    {
        var obj = ObjectPool.Instance.GetObj<RefineItemCell>(bagItemPrefab.gameObject, itemLayer);
        obj.transform.localRotation = Quaternion.identity;
        obj.transform.localScale = new Vector3(1f, 1f, 1f);
        return obj;
    }
    private EffectTextCellV GetEffectInfoCell()
    {
        var obj = ObjectPool.Instance.GetObj<EffectTextCellV>(effectInfoPrefab.gameObject, effectLayer);
        obj.transform.localRotation = Quaternion.identity;
        obj.transform.localScale = new Vector3(1f, 1f, 1f);
        return obj;
    }

    /// <summary>
    /// Returns every item and effect cell to the pool and disposes the item cells' listeners. A
    /// cell's Init subscribes again on its next SetData.
    /// </summary>
    private void RemoveItemCell()
    {
        foreach (var cell in cellList)
        {
            cell.gameObject.SetActive(false);
            cell.RemoveListeners();
            ObjectPool.Instance.RecycleObj(cell.gameObject);
        }
        cellList.Clear();

        foreach (var cell in effectList)
        {
            cell.gameObject.SetActive(false);
            ObjectPool.Instance.RecycleObj(cell.gameObject);
        }
        effectList.Clear();
    }

    /// <summary>
    /// Slides in from the right screen edge to x = -170 over 0.4 s. The loop effect appears, and
    /// IsShowEnd becomes true, only when the move ends. Calls made while already shown do nothing.
    /// </summary>
    public void ShowTween()
    {
        if (IsShow)
        {
            return;
        }
        transform.DOKill();
        transform.localPosition = new Vector3(Screen.width, 239f, 0f);
        gameObject.SetActive(true);
        _isShow = true;
        _isShowEnd = false;
        transform.DOLocalMoveX(-170, 0.4f).OnComplete(() =>
        {
            LoopEffect.gameObject.SetActive(true);
            _isShowEnd = true;
        });
    }
    /// <summary>
    /// Clears the advance preview, starts the slide-out and drops the listeners. The object is
    /// deactivated only after the 0.3 s tween finishes.
    /// </summary>
    protected void closeTween()
    {
        SetAdvanceCostToRefineItem(null);
        transform.DOLocalMoveX(Screen.width, 0.3f).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
        _isShow = false;
        LoopEffect.Hide();
        RemoveListeners();
        LoopEffect.SetData(null);
    }

    /// <summary>
    /// 0=品级高优先   1=数量高优先
    /// </summary>
    /// <param name="index"></param>
    public void ChangeOption(int index)
    {
        // Both sorts are descending: by item quality level for 0 and by count for 1. Any other
        // index keeps the current order. In every case the cells are recycled, the selection
        // cleared and the page redrawn.
        switch (index)
        {
            case 0:
                itemList.Sort((a, b) => {
                    if (a.GetItemObject().QualityLv < b.GetItemObject().QualityLv)
                    {
                        return 1;
                    }
                    else if (a.GetItemObject().QualityLv > b.GetItemObject().QualityLv)
                    {
                        return -1;
                    }
                    return 0;
                });
                break;
            case 1:
                itemList.Sort((a, b) => {
                    if (a.Count < b.Count)
                    {
                        return 1;
                    }
                    else if (a.Count > b.Count)
                    {
                        return -1;
                    }
                    return 0;
                });
                break;
        }
        RemoveItemCell();
        selectItem = null;
        UpdateDisplay();
    }

    /// <summary>
    /// Last dropdown index. It starts at 0, the quality sort.
    /// </summary>
    private int SortIndex;

    /// <summary>
    /// Checks run in order: the loop is unlocked, something is selected, no put is already in
    /// flight. A put is then allowed while the loop's PutNum is below PutMax plus
    /// GetAddLoopPutCount, and the overall total is below MaxPutIn. For example, PutMax 3 plus 1
    /// extra allows puts while PutNum is 0..3.
    /// </summary>
    private void OnClickPut()
    {
        Data.IsTouchRefineObj = true;

        if (!DisplayedData.IsUnlock())
        {
            TipMgr.ShowMsg("此环在锁定状态");
            return;
        }

        if (selectItem == null)
        {
            return;
        }
        if (Data.RefineSendCd == true)
        {
            TipMgr.ShowMsg("正在放入材料中");
            return;
        }
        int cost = LoopData.PutMax + Data.GetAddLoopPutCount();


        if (LoopData.PutNum < cost && Data.GetTotalPutCount() < Data.MaxPutIn)
        {
            // RefineSendCd blocks further puts until the reply callback clears it.
            Data.RefineSendCd = true;

            LogHelperClient.Log("发送放入材料:" + selectItem.NumRid.ToString() + " " + selectItem.Item);
            Data.RefineData.PutMaterial(this.Loop, selectItem.NumRid, 1, (Reward,Loop,NumRid,Count,AddMaterialLoopSort) =>
            {
                
                Data.RefineSendCd = false;
                // The bag item is looked up by the NumRid and count from the reply, recorded as
                // put into the loop and reported to OnPutUpdate. The list is then rebuilt and
                // re-sorted.
                var item = Data.NewBag.GetItemByNumRid(NumRid, Count);
                Data.PutRefineMaterial(Loop, item);
                if (OnPutUpdate != null)
                {
                    OnPutUpdate(Loop, new ItemVO(item));
                }
                RemoveItemCell();
                GetMaterialLoopItems(DisplayedData);
                Data.MaterialSort = AddMaterialLoopSort;
                Data.isPutItem = true;
                ChangeOption(SortIndex);
                if (Reward != null)
                {
                    Rexes.UpdateRefineRewardInfo.Value = Reward;
                }

                // Deferred through QueuedAction, and run after ChangeOption has picked the new
                // first item, so the preview uses the refreshed selection.
                QueuedAction.Do(()=> {

                SetAdvanceCostToRefineItem(selectItem);
                });
            });
        }
        else
        {
            // The message names whichever limit was hit, and the global cap takes precedence over
            // the per-loop cap.
            if (Data.GetTotalPutCount() >= Data.MaxPutIn)
            {
                TipMgr.ShowMsg("放入次数已达上限");
            }
            else
            {
                TipMgr.ShowMsg("该素材环放入次数已达上限");
            }
        }
    }


    /// <summary>
    /// Acts like a click on an on-page cell slot. Slots beyond the current cells are ignored.
    /// </summary>
    public void OnClickCellByIndex(int index)
    {
        if (index >= cellList.Count)
        {
            return;
        }
        var cell = cellList[index];
        OnClickItem(cell.DisplayedData, cell.CellIndex);
    }

    /// <summary>
    /// Rebuilds itemList from the loop's items. In split mode each stack is expanded, e.g. a stack
    /// of 3 yields three clones with count 1.
    /// </summary>
    private void GetMaterialLoopItems(MaterialLoopData ViewData)
    {
        List<PlayerInventoryItem> OldList = ViewData.GetMaterialLoopItems();

        if (itemList.Count > 0)
        {
            itemList.Clear();
        }

        if (!_isDuidie)
        {
            //如果为不堆叠状态，就拆分item,把所有的数量都设置为1，进行创建cell
            for (int i = 0; i < OldList.Count; i++)
            {
                var item = OldList[i];
                for (int j = 0; j < item.Count; j++)
                {
                    var newitem = item.Clone();
                    newitem.Count = 1;
                    itemList.Add(newitem);
                }
            }
        }
        else
        {
            itemList = OldList;
        }
    }
}
