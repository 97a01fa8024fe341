/*
 * Keeps a player's bag as a dictionary of stacks keyed by NumRid, a mirror list, and a flat cell
 * array that records which NumRid covers each cell of a width-by-height grid. MaxInventorySlot
 * drives the layout: setting it picks a grid size from GameConfigInfo and rebuilds the cell array
 * from the stored items, so items must be in m_itemsDict before it is set or OnDataSet is called.
 * The add, move and delete paths change stacks, stamp or clear cells through SetInventoryGridRect,
 * and report the stacks they touch through caller-supplied add, update, remove and residue lists.
 * Items whose config has Display false take no cells and are tracked by NumRid in a separate set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

public class BagBag
{
    /// <summary>
    /// Every stored stack keyed by its NumRid; OnItemAdd and OnItemRemove keep m_itemsList in step
    /// with it.
    /// </summary>
    Dictionary<int, PlayerInventoryItem> m_itemsDict = new Dictionary<int, PlayerInventoryItem>();
    InventoryGridConfigInfo m_bagSize; //在InventoryGrids中对应的背包大小配置    

    //只保存在显示范围内的显示物品
    HashSet<int> m_ItemNumRidInGridListNotDisplay = new HashSet<int>();
    /// <summary>
    /// Length equals m_maxInventorySlot and the array is reallocated by ResetInventoryGridRect; a
    /// cell index is v * width + u and 0 means empty.
    /// </summary>
    int[] m_ItemNumRidInGridList; //每个格子上对应的物品numRid,给玩家看的范围内的物品
    /// <summary>
    /// Filled only by AddTempItems; while it holds anything, IsBagEnought reports false.
    /// </summary>
    public List<PlayerInventoryItem> m_itemsTempList = new List<PlayerInventoryItem>();

    /// <summary>
    /// Same stacks as m_itemsDict in insertion order; GetAllItems hands out this live list, not a
    /// copy.
    /// </summary>
    public List<PlayerInventoryItem> m_itemsList = new List<PlayerInventoryItem>();

   

    /// <summary>
    /// Maps a cell to the stack covering it. Example with width 8: u 3, v 2 gives index 19; an
    /// index at or past the slot count, or a 0 cell, yields null.
    /// </summary>
    public PlayerInventoryItem GetItemByPos(int u, int v)
    {
        PlayerInventoryItem item = null;
        int slotIndex = v * m_bagSize.Width + u;//格子的索引因而要在格子数之内
        if (slotIndex >= m_maxInventorySlot)
        {
            return item;
        }
        int itemRid = m_ItemNumRidInGridList[slotIndex];
        if (itemRid == 0)
        {
            return item;
        }
        m_itemsDict.TryGetValue(itemRid, out item);
        return item;
    }
  
    /// <summary>
    /// Relocates a displayed stack. CanInsertPos gets the item's own NumRid, so cells it already
    /// covers count as free, which lets it shift onto an overlapping spot.
    /// </summary>
    public bool MoveItemPos(PlayerInventoryItem item, int newU, int newV)
    {
        InventoryItemInfo itemObject = GetItemInfoByIndex(item.Item);
       
        //先查询目标位置是否可插入,若不能插入则直接返回
        if (!CanInsertPos(newU, newV, itemObject.SlotW, itemObject.SlotH, m_bagSize.Width, item.NumRid))
        {
            return false;
        }

        //将自己所在的格子打空
        SetInventoryGridRect(item.U, item.V, itemObject.SlotW, itemObject.SlotH, m_bagSize.Width, 0);
        //然后在新的位置记录
        SetInventoryGridRect(newU, newV, itemObject.SlotW, itemObject.SlotH, m_bagSize.Width, item.NumRid);
        // The old cells were cleared before the new ones were stamped; in the reverse order, cells
        // shared by both rectangles would end up 0. U and V change only after both steps.
        item.U = newU;
        item.V = newV;
        return true;
    }

    /// <summary>
    /// Checks that a w by h block at u, v fits inside m_bagSize and that every covered cell is
    /// empty or already holds numRid. Bounds come from m_bagSize while cell indexes are built from
    /// the width argument.
    /// </summary>
    public bool CanInsertPos(int u, int v, int w, int h,int width,int numRid)
    {
        //检查目标格子是否可以放入格子
        int right = u + w;
        int bottom = v + h;
        if (right > m_bagSize.Width || bottom > m_bagSize.Height)
        {
            return false;
        }

        //检查目标位置是否为空
        for (int i = v; i < bottom; i++)
        {
            int rowIndex = i * width;
            for (int j = u; j < right; j++)
            {
                int gridIndex = rowIndex + j;//格子的索引
                // Rejects cells in the unfilled tail of the last row. Example: width 8 and 20
                // slots make index 20 (u 4, v 2) invalid even though it lies inside the grid.
                if (gridIndex >= MaxInventorySlot)
                {
                    return false;
                }
                int itemRid = m_ItemNumRidInGridList[gridIndex];
                //numRid为0或者就在自己的位置时才可以放入
                if (itemRid != 0 && itemRid != numRid)
                {
                    return false;
                }
            }
        }
        return true;
    }

    public List<PlayerInventoryItem> GetAllItems()
    {
        return m_itemsList;
    }

    public PlayerInventoryItem GetItemByNumRid(int numRid)
    {
        PlayerInventoryItem item = null;
        m_itemsDict.TryGetValue(numRid, out item);
        return item;
    }

    /// <summary>
    /// Returns the first stack whose Item equals itemIndex in dictionary enumeration order, or
    /// null.
    /// </summary>
    public PlayerInventoryItem GetItemByIndex(string itemIndex)
    {
        foreach (var v in m_itemsDict.Values)
        {
            if (v.Item.Equals(itemIndex))
            {
                return v;
            }
        }
        return null;
    }

    /// <summary>
    /// Looks up the config object for an item key; the as cast gives null when the stored object is
    /// not an InventoryItemInfo.
    /// </summary>
    public InventoryItemInfo GetItemInfoByIndex(string itemIndex)
    {
        return Melvitor.DataStorage.GetObject(itemIndex, typeof(InventoryItemInfo)) as InventoryItemInfo;
    }

    public List<PlayerInventoryItem> GetInventoryItemsByItemId(string itemKey)
    {
        List<PlayerInventoryItem> items = new List<PlayerInventoryItem>();
        foreach (var v in m_itemsDict.Values)
        {
            if (v.Item.Equals(itemKey))
            {
                items.Add(v);
            }
        }
        return items;
    }
    /// <summary>
    /// Matches on the ExId of each stack's config object from GetItemObject, not on its Item key.
    /// </summary>
    public List<PlayerInventoryItem> GetInventoryItemsByExId(string ExId)
    {
        List<PlayerInventoryItem> items = new List<PlayerInventoryItem>();
        foreach (var v in m_itemsDict.Values)
        {
            if (v.GetItemObject().ExId.Equals(ExId))
            {
                items.Add(v);
            }
        }
        return items;
    }

    /// <summary>
    /// Sums Count over every stack with this key; 0 when none match.
    /// </summary>
    public int GetInventoryItemCount(string itemKey)
    {
        List<PlayerInventoryItem> items = GetInventoryItemsByItemId(itemKey);
        int num = 0;
        foreach (var v in items)
        {
            num += v.Count;
        }
        return num;
    }

    #region cost items
    public void AddTempItems(List<PlayerInventoryItem> items)
    {
        m_itemsTempList.AddRange(items);
    }
  

    public int m_maxInventorySlot = 0;
    /// <summary>
    /// Setting runs ReCalcBagRect before ResetInventoryGridRect because the rebuild reads the grid
    /// width chosen by the first call.
    /// </summary>
    public int MaxInventorySlot
    {
        get { return m_maxInventorySlot; }
        set
        {
            m_maxInventorySlot = value;
            ReCalcBagRect();
            ResetInventoryGridRect();
        }
    }

    public int InventoryExtensionMax = 0;
    public List<string> InventoryExtensionItemIds = new List<string>();

    /// <summary>
    /// Writes numRid into every cell of a w by h block, or 0 to clear it. A u of -1 marks an item
    /// with no on-screen cell: only its id is recorded in the not-displayed set and no cell is
    /// touched. Cells at or past the slot count are skipped.
    /// </summary>
    public void SetInventoryGridRect(int u, int v, int w, int h, int width,  int numRid)
    {
        if (u == -1)
        {
            //说明不在背包中显示的物品
            m_ItemNumRidInGridListNotDisplay.Add(numRid);
            return;
        }
        for (int x = u; x < u + w; x++)
        {
            for (int y = v; y < v + h; y++)
            {
                // Example with width 8: u 2, v 1, w 2, h 2 writes cells 10, 11, 18 and 19.
                int index = y * width + x;
                if (index >= m_maxInventorySlot)
                {
                    continue;
                }
                m_ItemNumRidInGridList[index] = numRid;
            }
        }
    }

    /// <summary>
    /// Walks InventoryGrids in list order and keeps the first entry whose area is strictly greater
    /// than the slot count, else the last entry. Example with 5x4 then 8x5: 19 slots picks 5x4, and
    /// 20 slots picks 8x5 because 20 is not greater than 20.
    /// </summary>
    public void ReCalcBagRect()
    {
        GameConfigInfo info = GameConfigInfo.Default;
        int slotCount = m_maxInventorySlot;
        //根据格子数量查询使用的容器大小
        for (int i = 0; i < info.InventoryGrids.Count; i++)
        {
            InventoryGridConfigInfo gridInfo = info.InventoryGrids[i];
            if (gridInfo.Height * gridInfo.Width > slotCount)
            {
                m_bagSize = gridInfo;
                return;
            }
        }
        m_bagSize = info.InventoryGrids[info.InventoryGrids.Count - 1];//返回最大的背包
    }

    public InventoryGridConfigInfo GetCurBagSize()
    {
        return m_bagSize;
    }

    /// <summary>
    /// Rebuilds cell ownership from m_itemsDict: a fresh zeroed array sized to the slot count, each
    /// displayed stack stamped at its U and V, and each hidden one added to the not-displayed set.
    /// </summary>
    public void ResetInventoryGridRect()
    {
        m_ItemNumRidInGridListNotDisplay.Clear();
        m_ItemNumRidInGridList = new int[m_maxInventorySlot];
        InventoryGridConfigInfo gridInfo = GetCurBagSize();
        foreach (PlayerInventoryItem item in m_itemsDict.Values)
        {
            InventoryItemInfo itemObject = GetItemInfoByIndex(item.Item);
            if (itemObject.Display)
            {
                SetInventoryGridRect(item.U, item.V, itemObject.SlotW, itemObject.SlotH, gridInfo.Width, item.NumRid);
            }
            else
            {
                m_ItemNumRidInGridListNotDisplay.Add(item.NumRid);
            }
        }
    }

    /// <summary>
    /// Costs costCount of one item key across stacks and returns what is still owed, 0 or less once
    /// covered. Null output lists return costCount untouched. Hidden keys draw first from the
    /// not-displayed set; then cells are scanned from the last index back, so stacks at higher cell
    /// indexes are costed first.
    /// </summary>
    public int DeleteItemByIndex(string costItemIndex, int costCount, List<PlayerInventoryItem> removeItemList, List<PlayerInventoryItem> updateItemList)
    {
        if (removeItemList == null || updateItemList == null)
        {
            return costCount;
        }
        InventoryItemInfo infoObject = GetItemInfoByIndex(costItemIndex);
        if (!infoObject.Display)
        {
            //从不显示的背包中找物品
            // A copy is walked: a stack used up clears its cells, which adds 0 to this set.
            foreach (var rid in new List<int>(m_ItemNumRidInGridListNotDisplay))
            {
                if (rid != 0)
                {
                    CostItemByIndex(rid, costItemIndex, ref costCount, removeItemList, updateItemList);
                    if (costCount <= 0)
                    {
                        return costCount;
                    }
                }
            }
        }
        int lastRid = 0;
        // Each stack is costed once: lastRid skips its following cells in the backward scan, a
        // fully used stack has its cells cleared to 0 by CostItemByIndex, and a partly used one
        // ends the method because costCount reaches 0.
        for (int i = m_maxInventorySlot - 1; i >= 0; i--)
        {
            int itemRid = m_ItemNumRidInGridList[i];
            if (itemRid != 0 && lastRid != itemRid)
            {
                lastRid = itemRid;//防止重复找同一个物品导致重复扣除多个相同物品,例如同时扣除两个铜钱导致扣除4个铜钱
                CostItemByIndex(itemRid, costItemIndex, ref costCount, removeItemList, updateItemList);
                if (costCount <= 0)//Check if cost has been completed
                {
                    return costCount;
                }
            }
        }
        return costCount;//Remaining items should be 0 normally.
    }

    /// <summary>
    /// Costs each entry by NumRid when it is nonzero, else by item key. The remainders are
    /// discarded, so true only means the output lists were non-null.
    /// </summary>
    public bool DeleteItems(List<ItemOperatorAgr> costItemIndexs, List<PlayerInventoryItem> removeItemList, List<PlayerInventoryItem> updateItemList)
    {
        if (removeItemList == null || updateItemList == null)
        {
            return false;
        }
        foreach (var v in costItemIndexs)
        {
            if (v.NumRid != 0)
            {
                DeleteItemByNumRid(v.NumRid, v.Count, removeItemList, updateItemList);
            }
            else
            {
                DeleteItemByIndex(v.Item, v.Count, removeItemList, updateItemList);
            }
        }
        return true;
    }

    /// <summary>
    /// Costs count from one stack. When the stack holds less than count, its Count is first set to
    /// count, so the whole stack is removed and count drops to 0. Returns false for null lists or
    /// an unknown NumRid.
    /// </summary>
    public bool DeleteItemByNumRid(int numRid, int count, List<PlayerInventoryItem> removeItemList, List<PlayerInventoryItem> updateItemList)
    {
        if (removeItemList == null || updateItemList == null)
        {
            return false;
        }
        PlayerInventoryItem item = null;
        if (!m_itemsDict.TryGetValue(numRid, out item))
        {
            return false;
        }
        if (item.Count < count)
        {
            item.Count = count;//不足的部分,暂时以扣除方式补全
        }
        string costItemIndex = item.Item;
        return CostItemByIndex(numRid, costItemIndex, ref count, removeItemList, updateItemList);
    }

    /// <summary>
    /// Applies a cost to one stack only when its Item equals costItemIndex; otherwise it returns
    /// false with costCount unchanged. Example: a stack of 5 against costCount 8 is removed and
    /// leaves 3 owed; against costCount 3 it becomes 2 and goes to updateItemList.
    /// </summary>
    private bool CostItemByIndex(int numRid, string costItemIndex, ref int costCount, List<PlayerInventoryItem> removeItemList, List<PlayerInventoryItem> updateItemList)
    {
        if (removeItemList == null || updateItemList == null)
        {
            return false;
        }
        PlayerInventoryItem item = null;
        if (!m_itemsDict.TryGetValue(numRid, out item))
        {
            return false;
        }
        if (item.Item.Equals(costItemIndex))
        {
            int itemCount = item.Count;
            if (itemCount <= costCount)
            {
                //扣除整个物品格子
                removeItemList.Add(item);
                // The local item reference stays usable after removal, so its U, V and config are
                // still read to clear its cells.
                OnItemRemove(numRid);
                //释放格子
                InventoryGridConfigInfo bagGridInfo = GetCurBagSize();
                InventoryItemInfo itemObject = GetItemInfoByIndex(item.Item);
                SetInventoryGridRect(item.U, item.V, itemObject.SlotW, itemObject.SlotH, bagGridInfo.Width, 0);
                costCount -= itemCount;
                return true;
            }
            else
            {
                item.Count -= costCount;
                costCount = 0;
                updateItemList.Add(item);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 根据物品编号查询背包中物品的个数是否超过指定的个数
    /// </summary>
    public bool HasItemCount(string itemIndex, int count)
    {
        // Returns as soon as the running sum reaches count; with no matching stack the result is
        // false, even for a count of 0.
        int aimCount = 0;
        foreach (var v in m_itemsDict.Values)
        {
            if (v.Item.Equals(itemIndex))
            {
                aimCount += v.Count;
                if (aimCount >= count)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Checks a whole cost list against the bag without changing any stack. dic holds each touched
    /// stack's remaining count across entries, so two entries drawing on the same stack cannot both
    /// count it in full. Example: stack 7 holding 5, with entries (rid 7, 3) and (rid 7, 3), has 2
    /// left after the first entry, and the second entry fails.
    /// </summary>
    public bool HasItemsCount(List<ItemOperatorAgr> costItems)
    {
        Dictionary<int, int> dic = new Dictionary<int, int>();
        foreach (var v0 in costItems)
        {
            string itemKey = v0.Item;
            int costCount = v0.Count;
            //只要不为0就优先以RID为准,RID都为0的情形就是要初始化物品,这个时候就会初始化到一个以index匹配查找到的物品
            if (v0.NumRid != 0)
            {
                int costRid = 0;
                if (!dic.TryGetValue(v0.NumRid, out costRid))
                {
                    PlayerInventoryItem item;
                    if (!m_itemsDict.TryGetValue(v0.NumRid, out item))
                    {
                        return false;
                    }
                    costRid = item.Count;
                }
                if (costRid < costCount)
                {
                    return false;
                }
                dic[v0.NumRid] = costRid - costCount;
                continue;
            }
            // An index-based entry drains stacks of the key in dictionary order, recording in dic
            // what each has left.
            foreach (var v in m_itemsDict.Values)
            {
                if (v.Item.Equals(itemKey))
                {
                    int count = 0;
                    if (dic.TryGetValue(v.NumRid, out count))
                    {
                        if (count <= 0)
                        {
                            continue;
                        }
                        if (costCount <= v.Count)
                        {
                            continue;
                        }
                        int costCountTemp = count >= costCount ? costCount : count;
                        costCount -= costCountTemp;
                        dic[v.NumRid] = count - costCountTemp;
                        if (costCount == 0)
                        {
                            break;
                        }
                    }
                    else
                    {
                        count = v.Count;
                        int costCountTemp = count >= costCount ? costCount : count;
                        costCount -= costCountTemp;
                        dic[v.NumRid] = count - costCountTemp;
                        if (costCount == 0)
                        {
                            break;
                        }
                    }
                }
            }
            if (costCount > 0)//发现总量低于需要消耗量,返回物品不足
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Int2 carries the NumRid in U and the needed count in V.
    /// </summary>
    public bool HasItemCountByNumRid(Int2 costNumRidItem)
    {
        PlayerInventoryItem item;
        if (!m_itemsDict.TryGetValue(costNumRidItem.U, out item))
        {
            return false;
        }
        if (item.Count < costNumRidItem.V)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Each pair is checked alone; the same NumRid listed twice is not summed.
    /// </summary>
    public bool HasItemsCountByNumRids(List<Int2> costNumRidItems)
    {
        foreach (var v in costNumRidItems)
        {
            PlayerInventoryItem item;
            if (!m_itemsDict.TryGetValue(v.U, out item))
            {
                return false;
            }
            if (item.Count < v.V)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Scans top-left cells row by row and returns the first w by h block whose cells all exist and
    /// are 0, or null.
    /// </summary>
    public InventoryGridRect FindEmptyInventoryGrid(int w, int h)
    {
        //背包默认占用的信息

        //寻找是否有位置还可以摆放指定的物品

        InventoryGridConfigInfo bagGridInfo = GetCurBagSize();
        // Example: 20 slots at width 8 give 3 rows; only cells 16 to 19 exist in the last row,
        // which the index check below enforces.
        int height = (int)(System.Math.Ceiling(m_maxInventorySlot * 1.0 / bagGridInfo.Width));//格子高度就是格子数处于格子宽,向上取整,所以矩形最高不会超过上一个背包的范围
        for (int v = 0; v < height; v++)
        {
            for (int u = 0; u < bagGridInfo.Width; u++)
            {
                //判断有没有物品放过来
                bool emptyGrid = true;
                for (int hh = 0; hh < h; hh++)
                {
                    for (int ww = 0; ww < w; ww++)
                    {
                        if (v + hh >= height || u + ww >= bagGridInfo.Width)
                        {
                            //超出范围了
                            emptyGrid = false;
                            break;
                        }

                        int curIndex = (v + hh) * bagGridInfo.Width + (u + ww);
                        if (curIndex >= m_maxInventorySlot)
                        {
                            emptyGrid = false;
                            break;
                        }

                        if (m_ItemNumRidInGridList[curIndex] != 0)
                        {//这个位置上有物品
                            emptyGrid = false;
                            break;
                        }
                    }
                    if (!emptyGrid)
                    {
                        break;
                    }
                }

                if (emptyGrid)
                {
                    return new InventoryGridRect { U = u, V = v, W = w, H = h };
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Adds each entry in order. At the first entry that cannot be fully placed, its leftover is
    /// added to residueList and then every later entry at its full count, without trying them.
    /// </summary>
    public List<PlayerInventoryItem> AddItems(List<ItemOperatorAgr> items, PlayerData playerData, List<PlayerInventoryItem> addItemList, List<PlayerInventoryItem> updateItemList, List<PlayerInventoryItem> residueList)
    {
        if (addItemList == null || updateItemList == null || residueList == null)
        {
            return residueList;
        }
        //添加传入的物品
        if (items.Count <= 0)
        {
            return residueList;
        }
        for (int index = 0; index < items.Count; index++)
        {
            ItemOperatorAgr item = items[index];
            // A fresh residue list per entry means addItemsRest holds only this entry's leftover;
            // stacks placed for earlier entries remain in the bag and in addItemList.
            List<PlayerInventoryItem> addItemsRest = AddOneItem(item, playerData, addItemList, updateItemList, new List<PlayerInventoryItem>());
            if (addItemsRest.Count != 0)
            {
                //全部放置失败了,再放需要遍历的次数就会变多,所以应该将剩余的部分就直接提取出来加入剩余量队列
                residueList.AddRange(addItemsRest);
                //将剩余物品放入residue
                for (int index2 = index + 1; index2 < items.Count; index2++)
                {
                    ItemOperatorAgr item2 = items[index2];
                    residueList.Add(new PlayerInventoryItem
                    {
                        Item = item2.Item,
                        Count = item2.Count
                    });
                }
                //这里之所以判断为空而不是判断是否为满,是因为添加物品是一个个添加的,没有全部出现为空的情况,所以可以一个个判断
                //会导致上述情景的原因有3种:1是没有空格子了,2是没配置好这个物品格子大小超过了背包大小,3是物品太大,背包超过了最大的背包格子导致第三种
                return residueList;
            }
        }
        return residueList;
    }

    /// <summary>
    /// Merges item into the stored stack with the same NumRid up to MaxStack, then places any rest
    /// in the first free block. Example: MaxStack 10, stored 7 and incoming 5 leave the stored
    /// stack at 10 and 2 to place. When a stack with that NumRid existed, the rest gets a new
    /// NumRid from playerData, so OnItemAdd does not replace the stored stack.
    /// </summary>
    public List<PlayerInventoryItem> AddItemByObject(PlayerInventoryItem item, PlayerData playerData, List<PlayerInventoryItem> addItemList, List<PlayerInventoryItem> updateItemList, List<PlayerInventoryItem> residueList)
    {
        //尝试将已有的同类物品个数累加起来
        if (addItemList == null || updateItemList == null || residueList == null)
        {
            return residueList;
        }
        bool haveThisItem = false;
        PlayerInventoryItem sameItem = GetItemByNumRid(item.NumRid);
        if (sameItem != null)
        {
            haveThisItem = true;
            int addCount = item.GetItemObject().MaxStack - sameItem.Count;
            if (addCount > 0)
            {
                int count = item.Count <= addCount ? item.Count : addCount;//需要累加的个数

                sameItem.Count += count;
                item.Count -= count;
                updateItemList.Add(sameItem);
            }
        }
        if (item.Count == 0)
        {
            return residueList;//一路累加累加累加累加,正好累加到了最大值,就返回
        }
        InventoryItemInfo itemObject = GetItemInfoByIndex(item.Item);
        InventoryGridRect emptyGrid = FindEmptyInventoryGrid(itemObject.SlotW, itemObject.SlotH);

        if (emptyGrid == null)
        {//如果说是添加一个物品,但是没有空的格子
            residueList.Add(new PlayerInventoryItem
            {
                Item = item.Item,
                Count = item.Count
            });
            return residueList;
        }
        if (haveThisItem)//分配numRid
        {
            item.Rid = playerData.NewCreatItemRid(out item.NumRid, "item");
        }
        SetInventoryGridRect(emptyGrid.U, emptyGrid.V, emptyGrid.W, emptyGrid.H, GetCurBagSize().Width, item.NumRid);
        item.U = emptyGrid.U;
        item.V = emptyGrid.V;
        OnItemAdd(item);
        return residueList;
    }

    /// <summary>
    /// 新添加的物品都属于新的格子,所以都是新的numRid
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public List<PlayerInventoryItem> AddOneItem(ItemOperatorAgr item, PlayerData playerData, List<PlayerInventoryItem> addItemList, List<PlayerInventoryItem> updateItemList, List<PlayerInventoryItem> residueList)
    {
        if (addItemList == null || updateItemList == null || residueList == null)
        {
            return residueList;
        }
        if (item == null || item.Count <= 0)
        {
            return residueList;
        }
        //尝试将已有的同类物品个数累加起来
        InventoryItemInfo itemObject = GetItemInfoByIndex(item.Item);
        // First tops up every existing stack of the same key in dictionary order, each to
        // MaxStack, and records each touched stack in updateItemList. item.Count is decreased in
        // place, so the caller's entry ends holding only what was not stored.
        foreach (var sameItem in m_itemsDict.Values)
        {
            if (sameItem.Item.Equals(item.Item))
            {
                int addCount = itemObject.MaxStack - sameItem.Count;
                if (addCount > 0)
                {
                    if (item.Count <= addCount)
                    {
                        sameItem.Count += item.Count;
                        item.Count = 0;
                    }
                    else
                    {
                        sameItem.Count += addCount;
                        item.Count -= addCount;
                    }
                    updateItemList.Add(sameItem);
                    if (item.Count <= 0)
                    {
                        return residueList;//一路累加累加累加累加,正好累加到了最大值,就返回
                    }
                }
            }
        }
        // Read once, so every stack created in this call gets the same expiry.
        DateTime nowTime = DateTime.UtcNow;

        // Opens new stacks of at most MaxStack each. Example: MaxStack 20 and 45 left give stacks
        // of 20, 20 and 5. Hidden items get a -1 rect, which records their NumRid in the
        // not-displayed set and never runs out of room.
        while (item.Count > 0)
        {
            InventoryGridRect emptyGrid = null;
            if (itemObject.Display)
            {
                emptyGrid = FindEmptyInventoryGrid(itemObject.SlotW, itemObject.SlotH);
                // Stacks already made in this loop stay added; only the remainder goes to
                // residueList.
                if (emptyGrid == null)
                {
                    //如果说是添加一个物品,但是没有空的格子
                    residueList.Add(new PlayerInventoryItem
                    {
                        Item = item.Item,
                        Count = item.Count
                    });
                    return residueList;
                }
            }
            else
            {
                emptyGrid = new InventoryGridRect { U = -1, V = -1, W = 0, H = 0 };
            }
            PlayerInventoryItem newInventoryItem = new PlayerInventoryItem
            {
                Item = item.Item
            };
            newInventoryItem.Count = 0;
            newInventoryItem.Rid = playerData.NewCreatItemRid(out newInventoryItem.NumRid, "item");//分配服务器guid
            //添加这个物品到背包
            if (itemObject.LimtTimeS != 0)
            {
                // Expiry is the call time plus LimtTimeS seconds; a LimtTimeS of 0 leaves
                // Validtime unset.
                newInventoryItem.Validtime = nowTime;
                newInventoryItem.Validtime = newInventoryItem.Validtime.AddSeconds(itemObject.LimtTimeS);
            }
            InventoryGridConfigInfo bagGridInfo = GetCurBagSize();
            SetInventoryGridRect(emptyGrid.U, emptyGrid.V, emptyGrid.W, emptyGrid.H, bagGridInfo.Width, newInventoryItem.NumRid);
            newInventoryItem.U = emptyGrid.U;
            newInventoryItem.V = emptyGrid.V;

            int addCount2 = itemObject.MaxStack; //新分配的格子拥有最大容量的限制,超过新格子的最大格子数都需要新分配格子数
            if (item.Count <= addCount2)
            {
                newInventoryItem.Count += item.Count;
                item.Count = 0;
            }
            else
            {
                newInventoryItem.Count += addCount2;
                item.Count -= addCount2;
            }
            OnItemAdd(newInventoryItem);
            addItemList.Add(newInventoryItem);
        }
        return residueList;
    }

    public bool IsBagEnought(ItemOperatorAgr item)
    {
        return IsBagEnought(new List<ItemOperatorAgr> { item });
    }

    /// <summary>
    /// Estimates room at one cell per new entry: occupied cells are counted, so a 2x2 stack counts
    /// 4, and each entry that CanMergeItem rejects adds one. Example: 20 slots, 18 filled cells and
    /// two unmergeable entries give 20 &lt;= 20, so true.
    /// </summary>
    public bool IsBagEnought(List<ItemOperatorAgr> items)
    {
        if (m_itemsTempList.Count > 0)
        {
            return false;//还有拾取的色子未放入
        }
        int num = MaxInventorySlot;
        InventoryGridConfigInfo bagGridInfo = GetCurBagSize();

        int existCount = 0;
        for (int i = 0; i < m_maxInventorySlot; i++)
        {
            if (m_ItemNumRidInGridList[i] != 0)
            {
                existCount++;
            }
        }

        //是否需要合并物品
        int needCount = 0;
        for (int i = 0; i < items.Count; i++)
        {
            ItemOperatorAgr item = items[i];
            if (!CanMergeItem(item))
            {
                needCount++;
            }
        }

        return existCount + needCount <= num;
    }

    /// <summary>
    /// True for hidden items, or when one existing stack of the key can take the whole count.
    /// Example: MaxStack 10 and a stack of 6 accept 4 but not 5.
    /// </summary>
    public bool CanMergeItem(ItemOperatorAgr newItem)
    {
        InventoryItemInfo info = GetItemInfoByIndex(newItem.Item);
        if (!info.Display)
        {
            return true;//如果是不显示在背包中的物品,则没有最大格子限制,因而能无限合并
        }
        foreach (var v in m_itemsDict.Values)
        {
            if (v.Item.Equals(newItem.Item) && info.MaxStack >= v.Count + newItem.Count)
            {
                //可以添加
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Assigning the current value runs the setter, which recomputes the bag size and the cell
    /// array from the items already in m_itemsDict.
    /// </summary>
    public void OnDataSet()
    {
        MaxInventorySlot = m_maxInventorySlot;
    }


    /// <summary>
    /// Removes the stack from both collections; an unknown NumRid changes nothing.
    /// </summary>
    public void OnItemRemove(int numRid)
    {
        PlayerInventoryItem item = null;
        if (m_itemsDict.TryGetValue(numRid, out item))
        {
            m_itemsList.Remove(item);
        }
        m_itemsDict.Remove(numRid);
    }

    /// <summary>
    /// An existing entry with the same NumRid is dropped from m_itemsList first, so this call does
    /// not leave two stacks for one NumRid in the list.
    /// </summary>
    public void OnItemAdd(PlayerInventoryItem item)
    {
        PlayerInventoryItem oldItem = null;
        if (m_itemsDict.TryGetValue(item.NumRid, out oldItem))
        {
            m_itemsList.Remove(oldItem);
        }
        m_itemsDict[item.NumRid] = item;
        m_itemsList.Add(item);
    }
    #endregion

}
