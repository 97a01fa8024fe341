/*
 * Holds warehouse stacks keyed by NumRid and pushes changes to UI listeners by assigning Rexes
 * result values. AddItems, UpdateItems and RemoveItems apply batches and notify only when isNotice
 * is set. OnUiBagWhItemRequest works only once isGetAllItems is true: it sends the size, then
 * compares the view's list of stacks with the local ones and pushes the added, changed and missing
 * sets.
 */
using System.Collections.Generic;
using UnityEngine;
using ZalreRen.Models.InventoryModels;

public class BagWarehouse
{
    Dictionary<int, PlayerInventoryItem> m_itemsDict = new Dictionary<int, PlayerInventoryItem>();

    public List<PlayerInventoryItem> m_itemsList = new List<PlayerInventoryItem>();

    public int m_maxInventorySlot = 0;
    public int WarehouseActivated;

    /// <summary>
    /// 判断是否已经收到本地物品并且返回了物品，如果完成了则返回仓库开放情况,这个物品请求只能有一次
    /// </summary>
    public bool isGetAllItems = false;

   

    /// <summary>
    /// Packs the slot count into x and WarehouseActivated into y.
    /// </summary>
    public void OnUiBagWhSizeRequest()
    {
        RectInt rect = new RectInt();
        rect.x = m_maxInventorySlot;
        rect.y = WarehouseActivated;
        Rexes.UiBagWhSizeResult.Value = rect;
    }

    /// <summary>
    /// Inserts or replaces each stack by NumRid. Hidden or task items then get U and V set to -1;
    /// because the same object is stored, the dictionary entry sees the change.
    /// </summary>
    public List<PlayerInventoryItem> AddItems(List<PlayerInventoryItem> items, bool isNotice)
    {
        //覆盖本地物品,都增加或修改同样的内容
        foreach (var item in items)
        {
            PlayerInventoryItem target = null;
            if (m_itemsDict.TryGetValue(item.NumRid, out target))
            {
                m_itemsDict[item.NumRid] = item;
            }
            else
            {
                m_itemsDict.Add(item.NumRid, item);
            }
            //刷新ui
            if (!item.GetItemObject().Display || item.GetItemObject().IsTaskItem)
            {
                //说明不是显示的ui,则用-1覆盖之前的ui
                item.U = -1;
                item.V = -1;
            }
        }
        if (isNotice)
        {
            Rexes.UiBagWhAddItemResult.Value = items;
        }
        return items;
    }

    public List<PlayerInventoryItem> UpdateItems(List<PlayerInventoryItem> items, bool isNotice)
    {
        foreach (var item in items)
        {
            m_itemsDict[item.NumRid] = item;
        }
        if (isNotice)
        {
            Rexes.UiBagWhUpdateItemResult.Value = items;
        }
        return items;
    }

    /// <summary>
    /// Returns only the stacks that were found, but the notice carries every requested id.
    /// </summary>
    public List<PlayerInventoryItem> RemoveItems(List<int> itemIds,bool isNotice)
    {
        List<PlayerInventoryItem> removeItems = new List<PlayerInventoryItem>();
        foreach (var itemRid in itemIds)
        {
            PlayerInventoryItem item = null;
            if (m_itemsDict.TryGetValue(itemRid, out item))
            {
                m_itemsDict.Remove(itemRid);
                removeItems.Add(item);
            }
        }
        if (isNotice)
        {
            Rexes.UiBagWhRemoveItemResult.Value = itemIds;
        }
        return removeItems;
    }

    /// <summary>
    /// Ids in the view but not stored locally are sent as removals, local stacks missing from the
    /// view as additions, and shared ones differing in count or position as updates. Empty sets are
    /// not sent.
    /// </summary>
    public bool OnUiBagWhItemRequest(List<RectInt> nowItemRidInView)
    {
        if (!isGetAllItems)
        {
            return false;//没有获得足够的本地数据,无法初始化仓库数据
        }
        OnUiBagWhSizeRequest();
        //找出本地需要添加的数据
        List<PlayerInventoryItem> addItems = new List<PlayerInventoryItem>();
        //找出本地需要修改的仓库物品
        List<PlayerInventoryItem> updateItems = new List<PlayerInventoryItem>();
        //找出本地需要移除的仓库物品
        List<int> removeItems = new List<int>();
        foreach (var item in nowItemRidInView)
        {
            //x为物品rid,y为物品个数,width为位置u,height为位置v
            bool haveItem = false;

            foreach (var localItem in m_itemsDict.Values)
            {
                if (item.x == localItem.NumRid)
                {
                    if (item.y != localItem.Count || item.width != localItem.U || item.height != localItem.V)
                    {
                        updateItems.Add(localItem);
                    }
                    haveItem = true;
                    break;
                }
            }
            if (!haveItem)//没这个物品
            {
                removeItems.Add(item.x);
            }
        }
        //服务器没有这个物品,但是本地有这个物品,需要添加物品到服务器
        foreach (var item in m_itemsDict.Values)
        {
            bool haveItem = false;
            foreach (var localItem in nowItemRidInView)
            {
                if (localItem.x == item.NumRid)
                {
                    haveItem = true;
                    break;
                }
            }
            if (!haveItem)
            {
                addItems.Add(item);
            }
        }
        if (addItems.Count > 0)
        {
            Rexes.UiBagWhAddItemResult.Value = addItems;
        }
        if (updateItems.Count > 0)
        {
            Rexes.UiBagWhUpdateItemResult.Value = updateItems;
        }
        if (removeItems.Count > 0)
        {
            Rexes.UiBagWhRemoveItemResult.Value = removeItems;
        }
        return true;
    }
}
