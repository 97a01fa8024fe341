/*
 * Shows a paged picker of inventory items that the controller's NPC accepts, fed by the Rexes bag
 * request and result channels. Init caches the cells and the accepted item types. Show subscribes
 * the handlers and requests bag contents under the name "CanwuSelectBag". The add, set, update and
 * remove result handlers keep LimitItems filtered, sorted and paged before redrawing. Once the
 * controller has a selection, only items sharing the first selected item's ExId stay listed, and
 * tapping a cell then PutBtn hands that item to the controller.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.Collections;
using Melvitor.UnityRex;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;

public class CanwuSelectView:Melvitor.UnityRex.ViewBehaviour
{
    public Button CloseBtn;
    public Button UpBtn;
    public Button DownBtn;
    public Button PutBtn;
    public RectTransform itemLayer;
    public Text page;
    public Button SureBtn;
    CanvasGroup canvasGroup;

    /// <summary>
    /// Items that passed the type filter, sorted by ascending quality; every page is cut from this
    /// list, and NoticeUpdateUI builds its request from it.
    /// </summary>
    List<PlayerInventoryItem> LimitItems = new List<PlayerInventoryItem>();

    /// <summary>
    /// One entry per child of itemLayer, in child order.
    /// </summary>
    List<CanwuSelectViewItem> cellList = new List<CanwuSelectViewItem>();

    /// <summary>
    /// Item types the NPC accepts; an item is listed when any of its types is in here, so an empty
    /// list admits nothing.
    /// </summary>
    List<ItemType> currItemTypes = new List<ItemType>();
    CanwuContrl contrl;

    public void Init(CanwuContrl canwuContrl)
    {
        contrl = canwuContrl;
        // Must be cached before the Hide call at the end, which writes to this CanvasGroup.
        canvasGroup = GetComponent<CanvasGroup>();
        var cellCount = itemLayer.childCount;
        cellList.Clear();
        currItemTypes.Clear();
        LimitItems.Clear();
        for (int i = 0; i < cellCount; i++)
        {
            var cellGo = itemLayer.GetChild(i);
            cellList.Add(cellGo.GetComponent<CanwuSelectViewItem>());
        }
        // If the character is missing or its ExInfo is not an NpcCharacterExInfo, the cast yields
        // null and currItemTypes stays empty.
        var canwuData = DataStorage.GetObject<CharacterInfo>(contrl.NpcKey)?.ExInfo as NpcCharacterExInfo;
        if (canwuData != null)
        {
            for (int i = 0; i < canwuData.CanwuItemTypes.Count; i++)
            {
                currItemTypes.Add((ItemType)(canwuData.CanwuItemTypes[i]));
            }
        }
        // Starts hidden with no listeners; Show must be called before anything is subscribed or
        // requested.
        this.Hide();
    }

    /// <summary>
    /// Called on every Show and undone by Hide through Listeners.Dispose; Show disposes the earlier
    /// set first (a slot tapped while the picker shows opens it again), so each show has one set.
    /// </summary>
    void AddListener()
    {
        foreach (var item in cellList)
        {
            Listeners += item.GetComponent<Toggle>().AsRexListener().Subscribe(_ => OnClickItem(item));
        }
        // Ignored until a cell has been tapped; selectItem is never reset, so it outlives page
        // changes and later shows.
        Listeners += PutBtn.AsRexListener().Subscribe(_ => { 
            if (selectItem != null)
            {
                contrl.OnSelect(selectItem);
            }
        });
        Listeners += DownBtn.AsRexListener().Subscribe(_ =>
        {
            if (PageIndex > 0)
            {
                PageIndex--;
                this.UpdateDisplay();
            }
        });
        // PageIndex runs from 0 to PageMax inclusive; Down stops at 0, Up stops at PageMax, and
        // each redraws only when the index moved.
        Listeners += UpBtn.AsRexListener().Subscribe(_ =>
        {
            if (PageIndex < PageMax)
            {
                PageIndex++;
                this.UpdateDisplay();
            }
        });
        Listeners += CloseBtn.AsRexListener().Subscribe(_ => { this.Hide(); });
        Listeners += SureBtn.AsRexListener().Subscribe(_ => { this.Hide(); });
        // Controller changes trigger a new bag request rather than a direct redraw.
        Listeners += (contrl.DataUpdate).AsRexListener().Subscribe(_ => {
            NoticeUpdateUI();
        });
        // Set results carry a UI name and are handled only for this view's own request.
        Listeners += (Rexes.UiBagSetItemResult).AsRexListener().Subscribe(_ => {
            OnUiBagSetItemResult(_.Item1, _.Item2);
        });
        Listeners += (Rexes.UiBagAddItemResult).AsRexListener().Subscribe(_=> { 
            OnUiBagAddItemResult(_);
        });
        Listeners += (Rexes.UiBagUpdateItemResult).AsRexListener().Subscribe(_ => {
            OnUiBagUpdateItemResult(_);
        });
        Listeners += (Rexes.UiBagRemoveItemResult).AsRexListener().Subscribe(_ => {
            OnUiBagRemoveItemResult(_);
        });
    }

    public void Show()
    {
        Listeners?.Dispose();
        this.AddListener();
        canvasGroup.alpha = 1;
        canvasGroup.interactable = true;
        canvasGroup.blocksRaycasts = true;
        // Resetting the page before the request means incoming results are drawn from page 0.
        this.PageIndex = 0;
        NoticeUpdateUI();
    }

    public void Hide()
    {
        Listeners?.Dispose();
        canvasGroup.alpha = 0;
        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;
    }

    public void NoticeUpdateUI()
    {
        Rexes.UiBagSizeRequest.Value = 1;
        var temp = new List<RectInt>();
        foreach (var item in LimitItems)
        {
            // Each listed item is packed as x = NumRid, y = Count, width = U, height = V.
            temp.Add(new RectInt(item.NumRid,item.Count,item.U,item.V));
        }
        Rexes.UiBagItemRequest.Value = ("CanwuSelectBag", temp);
    }
    /// <summary>
    /// Once the controller has a selection, LimitItems is reassigned to only the items sharing the
    /// first selected item's ExId, so dropped items come back only through a later add or set
    /// result.
    /// </summary>
    public override void UpdateDisplay()
    {
        var selectItems = contrl.SelectItems;
        if (selectItems.Count > 0)
        {
            var LimitCount = LimitItems.Count;
            var selected = contrl.SelectItems[0];
            LimitItems = LimitItems.FindAll(o => o.GetItemObject().ExId == selected.GetItemObject().ExId);
            if (LimitItems.Count != LimitCount)
            {
                // Paging is recomputed only when the filter dropped something; 40 items gives
                // PageMax 2, and a PageIndex past that falls back to 0.
                PageMax = LimitItems.Count / BAG_PAGE_SIZE;
                if (PageIndex >= PageMax)
                {
                    PageIndex = 0;
                }
            }
        }

        var tips = LimitItems.GetPagedItems(PageIndex, BAG_PAGE_SIZE).ToList();
        for (int i = 0; i < cellList.Count; i++)
        {
            if (i < tips.Count)
            {
                // A cell is highlighted when the controller's selection contains that item.
                cellList[i].SetData(tips[i], selectItems.Contains(tips[i]));
            }
            else
            {
                cellList[i].SetData(null);
            }
        }
         // The index is zero-based, so with 20 items the label reads 0/1 on the first page and 1/1
         // on the second.
         page.text  = string.Format("{0}/{1}", PageIndex,PageMax);
    }


    /// <summary>
    /// Items per page, used both to slice pages and for PageMax = Count / 16.
    /// </summary>
    const int BAG_PAGE_SIZE = 16;
    int PageIndex;
    int PageMax;
    public void OnUiBagSetItemResult(string uiName, List<PlayerInventoryItem> items)
    {
        if (uiName.Equals("CanwuSelectBag"))
        {
            OnUiBagAddItemResult(items);
        }
    }

    /// <summary>
    /// An item passes when any of its types is accepted, stopping at the first match; with a
    /// selection it must also share the first selected item's ExId. Items are appended, the list is
    /// resorted by Quality and repaged only if something was added, and the view redraws either
    /// way.
    /// </summary>
    public void OnUiBagAddItemResult(List<PlayerInventoryItem> items)
    {
        var flag = false;
        foreach (var item in items)
        {
            var flag2 = false;
            for (int i = 0; i < item.Type.Count; i++)
            {
                flag2 = currItemTypes.Contains((ItemType)item.Type[i]);
                if (flag2)
                {
                    break;
                }
            }

            if (flag2)
            {
                if (contrl.SelectItems.Count > 0)
                {
                    var selected = contrl.SelectItems[0];
                    if (item.GetItemObject().ExId == selected.GetItemObject().ExId)
                    {
                        LimitItems.Add(item);
                        flag = true;
                    }
                }
                else
                {
                    LimitItems.Add(item);
                    flag = true;
                }
            }
        }
        if (flag)
        {
            LimitItems.Sort((a, b) => (int)a.GetItemObject().Quality - (int)b.GetItemObject().Quality);
            PageMax = LimitItems.Count / BAG_PAGE_SIZE;
            if (PageIndex >= PageMax)
            {
                PageIndex = 0;
            }
        }
        UpdateDisplay();
    }

    /// <summary>
    /// Matches by NumRid and copies only Count into the listed entry, first match per incoming
    /// item; redraws only if something matched.
    /// </summary>
    public void OnUiBagUpdateItemResult(List<PlayerInventoryItem> items)
    {
        var flag = false;
        foreach (var item in items)
        {
            foreach (var i in LimitItems)
            {
                if (item.NumRid == i.NumRid)
                {
                    i.Count = item.Count;
                    flag = true;
                    break;
                }
            }
        }
        if (flag)
        {
            UpdateDisplay();
        }
    }

    public void OnUiBagRemoveItemResult(List<int> itemIds)
    {
        var flag = false;
        foreach (var itemId in itemIds)
        {
            foreach (var item in LimitItems)
            {
                if (itemId == item.NumRid)
                {
                    // The break right after Remove is required, since continuing a foreach over a
                    // List<T> it just changed would throw InvalidOperationException.
                    LimitItems.Remove(item);
                    flag = true;
                    break;
                }
            }
        }
        if (flag)
        {
            this.PageMax = LimitItems.Count / BAG_PAGE_SIZE;
            if (PageIndex >= PageMax)
            {
                PageIndex = 0;
            }
            UpdateDisplay();
        }
    }
    private PlayerInventoryItem selectItem;
    private void OnClickItem(CanwuSelectViewItem item)
    {
        // Stores the cell's current data, which is null for a cleared cell, in which case PutBtn
        // does nothing.
        selectItem = item.DisplayedData;
    }
}
