/*
 * Keeps the client-side copy of the player's bag in two structures: a dictionary of items keyed by
 * NumRid, and a flat int array that holds, for each grid cell, the NumRid occupying it (0 when
 * empty). AddItems, UpdateItems and RemoveItems change the dictionary, stamp or clear item
 * rectangles in the array through SetInventoryGridRect, and then publish results through Rexes
 * signals. The grid size is the first configured InventoryGrids entry larger than
 * MaxInventorySlot. Assigning MaxInventorySlot is the only shown path that sets that size, and it
 * then rebuilds the array from the dictionary, so it must run before any grid method. init fills
 * the static ExId and type lookups.
 */
using Melvitor;
using Melvitor.Rex;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

//背包数据
public class NewBagData
{
    //一键回收
    public bool isGetAllItems = false;


    public NewBagData()
    {

    }

    /// <summary>
    /// Writes the backing field directly rather than the MaxInventorySlot property, so it neither
    /// computes the bag size nor allocates the grid array.
    /// </summary>
    public void init()
    {
        m_maxInventorySlot = 20;
        maxBagNum = 4;
        var gameConfigInfo = GameConfigInfo.Default;
        UnlockInventorySlotCosts = new List<int>(gameConfigInfo.InventoryGridUnlockCosts);
        InventoryExtensionItemIds = new string[4];
        InventoryExtensionMax = 0;
        //存储道具类型和itemEx的对应关系
        _itemExIdInfos.Clear();
        // Each item info is appended to the list for its ExId, so several infos can share one ExId
        // and GetItemByItemExId chooses among them by index. It is also appended under every type
        // from GetItemTypeList.
        foreach (var item in DataStorage.GetObjects<InventoryItemInfo>())
        {
            if (!_itemExIdInfos.ContainsKey(item.ExId))
            {
                _itemExIdInfos[item.ExId] = new List<InventoryItemInfo>();
            }
            _itemExIdInfos[item.ExId].Add(item);

            //存储道具类型
            var newTypes = item.GetItemTypeList();
            foreach (var xx in newTypes)
            {
                if (_itemTypeInfos.ContainsKey(xx) == false)
                {
                    _itemTypeInfos[xx] = new List<InventoryItemInfo>();
                }
                _itemTypeInfos[xx].Add(item);
            }
        }
    }

    //将Item添加到Bag中
    public List<PlayerInventoryItem> AddItems(List<PlayerInventoryItem> items, bool isNotice)
    {
        foreach (var item in items)
        {
            // An entry with the same NumRid is replaced, so adding an existing item behaves like
            // overwriting it.
            m_itemsDict.TryGetValue(item.NumRid, out PlayerInventoryItem old);
            if (old != null)
            {
                m_itemsDict[item.NumRid] = item;
            }
            else
            {
                m_itemsDict.Add(item.NumRid, item);
            }

            InventoryItemInfo itemInfo = item.GetItemObject();
            // Hidden and task items get U = -1, so SetInventoryGridRect puts them in the
            // not-displayed set instead of writing grid cells.
            if (itemInfo.Display == false || itemInfo.IsTaskItem)
            {
                item.U = -1;
                item.V = -1;
            }

            // Cells are indexed row * Width + column; for example, a 1x2 item at U=1, V=2 in a bag
            // 2 wide fills cells 5 and 7.
            SetInventoryGridRect(item.U, item.V, itemInfo.SlotW, itemInfo.SlotH, m_bagSize.Width, item.NumRid);
        }

        if (isNotice)
        {
            // isNotice only controls the UI result signal; ItemCountUpdate fires in every case.
            Rexes.UiBagAddItemResult.Value = items;
        }

        Rexes.ItemCountUpdate.Value = 1;
        return items;
    }
    //添加的时候 获得添加的道具数量
    public int GetItemNumInBag(PlayerInventoryItem items)
    {
        // Returns the Count of the stored entry with the same NumRid, or 0 when that NumRid is not
        // in the bag.
        int iCount = 0;
        PlayerInventoryItem old = null;
        m_itemsDict.TryGetValue(items.NumRid, out old);
        if (old != null)
        {
            iCount = old.Count;
        }
        return iCount;
    }

    //更新Item的信息
    public List<PlayerInventoryItem> UpdateItems(List<PlayerInventoryItem> items, bool isNotice)
    {
        foreach (var newitem in items)
        {
            InventoryItemInfo itemInfo = newitem.GetItemObject();

            //旧格子位置的信息需要先抹掉
            m_itemsDict.TryGetValue(newitem.NumRid, out PlayerInventoryItem oldItem);
            if (oldItem != null)
            {
                SetInventoryGridRect(oldItem.U, oldItem.V, itemInfo.SlotW, itemInfo.SlotH, m_bagSize.Width, 0);
            }

            //刷新玩家仓库中新格子位置的信息
            if (itemInfo.Display)
            {
                SetInventoryGridRect(newitem.U, newitem.V, itemInfo.SlotW, itemInfo.SlotH, m_bagSize.Width, newitem.NumRid);
           
            }
                // The entry is written whether or not it existed, so an unknown NumRid is added
                // here.
                m_itemsDict[newitem.NumRid] = newitem;
        }

        if (isNotice)
        {
            Rexes.UiBagUpdateItemResult.Value = items;
        }

        Rexes.ItemCountUpdate.Value = 1;
        return items;
    }

    //移除指定位置的Item
    public List<PlayerInventoryItem> RemoveItems(
        List<int> itemIds,
        bool isNotice
        )
    {
        // Ids not found in the dictionary are skipped. The returned list holds only the items
        // actually removed, while the notice carries every requested id.
        List<PlayerInventoryItem> arrItems = new List<PlayerInventoryItem>();
        foreach (var itemId in itemIds)
        {
            m_itemsDict.TryGetValue(itemId, out PlayerInventoryItem items);
            if (items != null)
            {
                m_itemsDict.Remove(itemId);
                arrItems.Add(items);
                InventoryItemInfo itemInfo = items.GetItemObject();
                SetInventoryGridRect(items.U, items.V, itemInfo.SlotW, itemInfo.SlotH, m_bagSize.Width, 0);
            }
        }

        if (isNotice)
        {
            Rexes.UiBagRemoveItemResult.Value = itemIds;
        }
        Rexes.ItemCountUpdate.Value = 1;
        return arrItems;
    }


    private Dictionary<int, PlayerInventoryItem> m_itemsDict = new Dictionary<int, PlayerInventoryItem>();
    private HashSet<int> m_ItemNumRidInGridListNotDisplay = new HashSet<int>();

    /// <summary>
    /// Each RectInt in the view list is reused as a record: x is NumRid, y is Count, width is U and
    /// height is V. Example: a view entry {x=7, y=3, width=0, height=1} against stored item 7 with
    /// Count 5 is sent as an update. All three result signals fire, even when empty.
    /// </summary>
    public bool OnUiBagItemRequest(string uiName, List<RectInt> nowItemRidInView)
    {
        if (isGetAllItems == false)
        {
            return false;
        }

        List<PlayerInventoryItem> arrNotDisplayItems = new List<PlayerInventoryItem>();
        List<PlayerInventoryItem> arrItems = new List<PlayerInventoryItem>();
        List<int> arrItemsNumRidRemoved = new List<int>();
        foreach (var oldItem in nowItemRidInView)
        {

            bool foundInServer = false;
            foreach (var serverItem in m_itemsDict.Values)
            {
                if (oldItem.x == serverItem.NumRid)
                {
                    if (oldItem.y != serverItem.Count
                        || oldItem.width != serverItem.U
                        || oldItem.height != serverItem.V)
                    {
                        arrItems.Add(serverItem);
                    }

                    foundInServer = true;
                    break;
                }
            }

            // A NumRid shown in the view but no longer stored is reported as removed.
            if (!foundInServer)
            {
                arrItemsNumRidRemoved.Add(oldItem.x);
            }
        }
        foreach (var serverItem in m_itemsDict.Values)
        {
            bool foundInOld = false;
            foreach (var oldItem in nowItemRidInView)
            {
                if (oldItem.x == serverItem.NumRid)
                {
                    foundInOld = true;
                    break;
                }
            }
            // A stored item that is absent from the view is sent through UiBagSetItemResult
            // together with uiName.
            if (!foundInOld)
            {
                arrNotDisplayItems.Add(serverItem);
            }
        }

        Rexes.UiBagSetItemResult.Value = (uiName, arrNotDisplayItems);
        Rexes.UiBagUpdateItemResult.Value = arrItems;
        Rexes.UiBagRemoveItemResult.Value = arrItemsNumRidRemoved;
        return true;
    }
    public void OnUiBagSizeRequest()
    {
        // The RectInt packs x = MaxInventorySlot, y = InventoryExtensionMax and the grid width and
        // height. The receiver reads the list by position: rectangle, extension item ids, unlock
        // costs.
        var content = new RectInt(MaxInventorySlot, InventoryExtensionMax, m_bagSize.Width, m_bagSize.Height);
        var result = new List<object>();
        result.Add(content);
        result.Add(InventoryExtensionItemIds);
        result.Add(UnlockInventorySlotCosts);

        Rexes.UiBagSizeResult.Value = result;
    }

    //清理道具
    public void ResetItemList()
    {
        // Only the dictionary and the flag are reset; the grid array keeps its cells until
        // ResetInventoryGridRect runs.
        if (m_itemsDict != null)
            m_itemsDict.Clear();
        isGetAllItems = false;
    }
    #region 背包格子相关
    //最大格子数
    public int m_maxInventorySlot;
    public int MaxInventorySlot
    {
        get { return m_maxInventorySlot; }
        set
        {
            m_maxInventorySlot = value;

            // Runs first so that ResetInventoryGridRect stamps items using the new grid width.
            ReCalcBagRect();

            ResetInventoryGridRect();
        }
    }

    // 0 1   20 21
    // 2 3   22 23
    // 4 5   24 25
    // 6 7   26 27
    //格子数初始设置 20格，当增加到21格的时候，这个size才能是1维数据,然后0,2,4,6,就要是4维数据，就要计算到24
    //有的策划把格子数做成了 分配指定的数字。然后格子表其实没什么用。所以当 比如 我21格的时候，最大可能是24，但是策划又给限制了，限制了为22，
    //当我移动一个21格道具的时候，就会导致24的数组漏数据了，这样就会导致错乱和发生异常，所以就有一下重新计算
    public void ReCalcBagRect()
    {
        // Picks the first entry whose Width * Height is strictly greater than the slot count. With
        // 20 slots, a 4x5 entry (20 cells) is passed over and a 4x6 entry (24 cells) is taken. If
        // no entry is large enough, the last one is used.
        var gameConfigInfo = GameConfigInfo.Default;
        int iNum = m_maxInventorySlot;

        for (int i = 0; i < gameConfigInfo.InventoryGrids.Count; i++)
        {
            InventoryGridConfigInfo info = gameConfigInfo.InventoryGrids[i];
            if (info.Height * info.Width > iNum)
            {
                m_bagSize = info;
                return;
            }
        }

        m_bagSize = gameConfigInfo.InventoryGrids[gameConfigInfo.InventoryGrids.Count - 1];
    }

    public InventoryGridConfigInfo GetCurBagSize()
    {
        return m_bagSize;
    }

    public void ResetInventoryGridRect()
    {
        m_ItemNumRidInGridListNotDisplay.Clear();

        // The array length is the slot count, not Width * Height, and every cell starts at 0
        // before stored items are stamped back in.
        m_ItemNumRidInGridList = new int[m_maxInventorySlot];
        var m_nowBagRect = GetCurBagSize();

        foreach (var item in m_itemsDict.Values)
        {
            InventoryItemInfo itemInfo = GetItemInfoByIndex(item.Item);
            // Hidden and task items take no cells and only go into the not-displayed set.
            if (itemInfo.Display && itemInfo.IsTaskItem == false)
            {
                SetInventoryGridRect(item.U, item.V, itemInfo.SlotW, itemInfo.SlotH, m_nowBagRect.Width, item.NumRid);
            }
            else
            {
                m_ItemNumRidInGridListNotDisplay.Add(item.NumRid);
            }

        }
    }
    public InventoryItemInfo GetItemInfoByIndex(string itemIndex)
    {
        return DataStorage.GetObject(itemIndex, typeof(InventoryItemInfo)) as InventoryItemInfo;
    }
    /// <summary>
    /// Passing numRid 0 clears the rectangle. A u of -1 marks the item as not displayed instead of
    /// writing cells.
    /// </summary>
    public void SetInventoryGridRect(int u, int v, int w, int h, int width, int numRid)
    {
        if (u == -1)
        {
            m_ItemNumRidInGridListNotDisplay.Add(numRid);
            return;
        }
        for (int i = u; i < u + w; i++)
        {
            for (int j = v; j < v + h; j++)
            {
                int index = j * width + i;
                // A cell index at or past the slot count is redirected to the last slot, so the
                // write stays inside the array.
                if (index >= m_maxInventorySlot)
                {
                    index = m_maxInventorySlot - 1;
                }

                m_ItemNumRidInGridList[index] = numRid;
            }
        }
    }
    #endregion

    #region 背包查询相关

    public List<PlayerInventoryItem> GetBagAllItemList()
    {
        // Returns a new list, so callers can change the list without altering the dictionary.
        List<PlayerInventoryItem> list = new List<PlayerInventoryItem>(m_itemsDict.Values);
        return list;
    }

    //获得当前背包中指定id道具的信息，如果有多个，叠加
    /*** 使用itemID 查询背包中物品 */
    public List<PlayerInventoryItem> GetBagItemByItemExId(String itemExId)
    {
        List<PlayerInventoryItem> list = new List<PlayerInventoryItem>();
        foreach (var item in m_itemsDict.Values)
        {
            if (item.GetItemObject().ExId == itemExId)
            {
                list.Add(item);
            }
        }
        return list;
    }
    public List<PlayerInventoryItem> GetBagItemByType(ItemType type)
    {
        var list = new List<PlayerInventoryItem>();
        foreach (var item in m_itemsDict.Values)
        {
            if (item.HasType(type))
            {
                list.Add(item);
            }
        }

        return list;
    }
    public List<PlayerInventoryItem> GetBagItemListByItemId(string itemId)
    {
        List<PlayerInventoryItem> list = new List<PlayerInventoryItem>();
        foreach (var item in m_itemsDict.Values)
        {
            if (item.Item == itemId)
            {
                list.Add(item);
            }
        }
        return list;
    }
    public int GetBagItemCountByItemId(string itemId)
    {
        int count = 0;
        // Adds up Count over every stack of the item id.
        foreach (var item in GetBagItemListByItemId(itemId))
        {
            count += item.Count;
        }

        return count;
    }
    public int GetBagItemCountByItemExId(string itemExId)
    {
        int count = 0;
        foreach (var item in GetBagItemByItemExId(itemExId))
        {
            count += item.Count;
        }

        return count;
    }
    public int GetBagItemCountByItemType(ItemType type)
    {
        int count = 0;
        foreach (var item in GetBagItemByType(type))
        {
            count += item.Count;
        }

        return count;
    }
    #endregion

    #region 设置背包指定道具相关接口集合
    public PlayerInventoryItem GetItemByNumRid(int NumRid)
    {
        PlayerInventoryItem items = null;
        m_itemsDict.TryGetValue(NumRid, out items);
        return items;
    }
    public PlayerInventoryItem GetItemByNumRid(int NumRid, int Count)
    {
        // Returns a copy whose Count is the requested amount, or null if the item is missing or
        // its stack is smaller; the stored item is not changed.
        PlayerInventoryItem rawItem = GetItemByNumRid(NumRid);
        if (rawItem == null)
        {
            return null;
        }
        //需要分堆
        return SplitItem(rawItem, Count);
    }
    public PlayerInventoryItem SplitItem(PlayerInventoryItem item, int count)
    {
        // Asking for exactly the stack size is allowed; asking for more returns null.
        if (item == null || item.Count < count)
            return null;


        PlayerInventoryItem newPlayerInventoryItem = new PlayerInventoryItem();
        //拷贝原有的信息
        PlayerInventoryItem.ClonePlayerInventoryItem(item, newPlayerInventoryItem, true);
        //重置为第二个参数的数量
        newPlayerInventoryItem.Count = count;

        return newPlayerInventoryItem;
    }

    /// <summary>
    /// Depends on init having filled the lookup; returns null for an unknown ExId.
    /// </summary>
    public static InventoryItemInfo GetItemByItemExId(string itemExId, int index = 0)
    {
        if (_itemExIdInfos.ContainsKey(itemExId))
        {
            return _itemExIdInfos[itemExId][index];
        }

        return null;
    }

    private static readonly Dictionary<string, List<InventoryItemInfo>> _itemExIdInfos = new Dictionary<string, List<InventoryItemInfo>>();
    private static readonly Dictionary<ItemType, List<InventoryItemInfo>> _itemTypeInfos = new Dictionary<ItemType, List<InventoryItemInfo>>();

    /// <summary>
    /// 按道具索引查找玩家背包中的道具
    /// </summary>
    /// <param name="itemIndex"></param>
    /// <returns></returns>
    public PlayerInventoryItem GetItemByIndex(string itemIndex)
    {
        // Returns the first match in dictionary order when several stacks share the item id.
        foreach (var item in m_itemsDict.Values)
        {
            if (item.Item.Equals(itemIndex))
            {
                return item;
            }
        }

        return null;
    }

    public int GetMoney()
    {
        return GetBagItemCountByItemId("ItemConfig.moneny");
    }
    #endregion

    #region 检查功能函数相关
    //在当前的数据中检查指定的格子中输入的网络id是否有道具占用,True代表可以在指定位置放置
    public bool CanInsertPos(int u, int v, int w, int h, int width, int numRid)
    {
        int maxU = u + w;
        int maxV = v + h;

        // The rectangle must lie fully inside the bag width and height, otherwise the position is
        // rejected.
        if (u >= 0 && v >= 0 && maxU <= m_bagSize.Width && maxV <= m_bagSize.Height)
        {
            //记录占用的格子
            for (int i = v; i < maxV; i++)
            {
                int index1 = i * width;
                for (int j = u; j < maxU; j++)
                {
                    int index = index1 + j;

                    // A cell inside the grid but past the slot count is treated as unavailable.
                    if (index >= MaxInventorySlot) return false;
                    int val = 0;
                    try { val = m_ItemNumRidInGridList[index]; } catch (Exception e) { throw e; }
                    //有值，表示有道具，并且ridnum不一致
                    if (val != 0 && val != numRid)
                    {

                        return false;
                    }
                }
            }
        }
        else
        {
            return false;
        }

        return true;
    }

    //检查是否超界
    public bool IsBagEnought(ItemOperatorAgr item)
    {

        return IsBagEnought(new List<ItemOperatorAgr>() { item });
    }

    //检查是否超界
    public bool IsBagEnought(List<ItemOperatorAgr> items)
    {
        // Returns false whenever m_itemsTempList has entries, before any counting.
        if (m_itemsTempList.Count > 0) return false;

        var currentBagSize = MaxInventorySlot;
        //目前有
        var maxBagInfo = GetCurBagSize();

        //已占用格子数
        int temNum = 0;
        // Counts occupied cells, so a 2x2 item counts as 4.
        for (int i = 0; i < this.m_maxInventorySlot; i++)
        {
            if (m_ItemNumRidInGridList[i] != 0)
            {
                temNum++;
            }
        }


        //增加的
        var addNum = 0;
        for (int i = 0; i < items.Count; i++)
        {
            ItemOperatorAgr itemData = items[i];
            //堆叠数量有效
            if (CanMergeItem(itemData))
            {
                continue;
            }
            else
            {
                addNum++;
            }

        }

        // Each new item that cannot stack adds one. Example: 18 occupied cells plus 2
        // non-stackable items in 20 slots gives 20 <= 20, which is true.
        return temNum + addNum <= currentBagSize;
    }

    //检查是否超界
    public bool IsBagSpaceEnought(int count)
    {
        if (m_itemsTempList.Count > 0) return false;

        var currentBagSize = MaxInventorySlot;

        int temNum = 0;
        for (int i = 0; i < this.m_maxInventorySlot; i++)
        {
            if (m_ItemNumRidInGridList[i] != 0)
            {
                temNum++;
            }
        }

        return temNum + count <= currentBagSize;
    }

    //是否可以叠加
    public bool CanMergeItem(ItemOperatorAgr newItem)
    {
        var data = GetItemInfoByIndex(newItem.Item);

        // Hidden and task items take no grid cell, so they never need new space.
        if (data.Display == false || data.IsTaskItem)
        {
            return true;
        }

        foreach (var item in m_itemsDict.Values)
        {
            if (item.Item.Equals(newItem.Item))
            {
                // Stackable if any existing stack of the same id still has room. With MaxStack 99
                // and a stack of 95, adding 4 passes and adding 5 does not.
                if (data.MaxStack >= item.Count + newItem.Count)
                {
                    //堆叠数量有效
                    return true;
                }
            }
        }

        return false;
    }

    //检查消耗道具
    public bool CheckCost(List<PlayerInventoryItem> costItems)
    {
        // Each entry is compared with the total across all stacks of its id. The check stops false
        // at the first shortfall and returns true for an empty list.
        foreach (var item in costItems)
        {
            if (GetBagItemCountByItemId(item.Item) < item.Count)
            {
                return false;
            }
        }
        return true;
    }
    public bool CheckCostExId(List<PlayerInventoryItem> costItems)
    {
        foreach (var item in costItems)
        {
            // When GetItemObject returns null, the lookup runs with a null ExId.
            if (GetBagItemCountByItemExId(item.GetItemObject()?.ExId) < item.Count)
            {
                return false;
            }
        }
        return true;
    }
    public List<PlayerInventoryItem> GetBagItemByTag(ItemTag tag)
    {
        var list = new List<PlayerInventoryItem>();
        foreach (var item in m_itemsDict.Values)
        {
            if (item.HasTag(tag))
            {
                // Adds what ObjectType.Clone returns for each match rather than the stored entry
                // itself.
                list.Add(ObjectType.Clone<PlayerInventoryItem>(item, null, false));
            }
        }

        return list;
    }


    #endregion

    #region 背包数据结构相关

    //预留的计数器,记录当前背包的占位状态，-1代表不显示，0代表没占用，对应于Item中的NumRid。
    private int[] m_ItemNumRidInGridList;
    public enum GridState
    {
        None,
        Lock, //代表当前格子被锁定，不能被使用
        Occupy, //代表当前格子被占用
    }


    //背包界面的负责显示Item的对象列表
    public List<PlayerInventoryItem> m_itemsTempList = new List<PlayerInventoryItem>();



    //服务器传过来的数据
    public List<PlayerInventoryItem> m_itemsList = new List<PlayerInventoryItem>();

    #endregion


    //背包格子配置信息
    private InventoryGridConfigInfo m_bagSize;


    public int maxBagNum = 4;

    public int InventoryExtensionMax;
    public string[] InventoryExtensionItemIds;

    /// <summary>
    /// Filled in init as a new list built from the config costs, so changes here leave the config
    /// list as it is.
    /// </summary>
    public List<int> UnlockInventorySlotCosts;
}
