/*
 * Keeps a player's bag as a list of item stacks plus a grid that maps every slot to the NumRid of
 * the stack occupying it, and changes both when items are added, deducted or moved. Items whose
 * config is displayed and not a task item take a SlotW×SlotH rectangle in a row-major grid; the
 * grid's row width comes from the config picked for MaxInventorySlot. All other items get U = -1
 * and are tracked in a separate set. OnDataSet must run after loading, because it repairs nulls,
 * builds the NumRid dictionary, picks the bag size and rebuilds the grid that placement and
 * deduction depend on. The static members read, write, clone, compare and exchange only the
 * persisted fields.
 */
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Rex;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// Stacks are looked up by NumRid, and NumRid 0 is reserved to mean an empty grid cell.
    /// </summary>
    public class BagStorageData
    {
        /// <summary>
        /// Grid config chosen by ReCalcBagRect; its Width is the row stride used to turn (u, v)
        /// into a grid index.
        /// </summary>
        InventoryGridConfigInfo m_bagSize;
        /// <summary>
        /// Index of the stacks by NumRid, filled from m_itemsList by FixData and kept in step by
        /// OnItemAdd and OnItemRemove. It is not persisted.
        /// </summary>
        Dictionary<int, PlayerInventoryItem> m_itemsDict = new Dictionary<int, PlayerInventoryItem>();
        /// <summary>
        /// One entry per slot, indexed v * Width + u, holding the NumRid that occupies the cell or
        /// 0 when it is free. It is reallocated whenever MaxInventorySlot is set.
        /// </summary>
        int[] m_ItemNumRidInGridList;
        /// <summary>
        /// Assigning this field directly skips the grid rebuild; the MaxInventorySlot property
        /// setter performs it.
        /// </summary>
        public int m_maxInventorySlot;

        /// <summary>
        /// NumRids of stacks that have no grid cells (hidden, task, or placed at U = -1). Deduction
        /// of hidden items walks this set instead of the grid.
        /// </summary>
        HashSet<int> m_ItemNumRidInGridListNotDisplay = new HashSet<int>();

        /// <summary>
        /// Only appended to by AddTempItems and carried through persistence; nothing else in this
        /// class reads it.
        /// </summary>
        public List<PlayerInventoryItem> m_itemsTempList = new List<PlayerInventoryItem>();
        /// <summary>
        /// Persisted list of stacks; its order is the order used for writing, cloning and equality.
        /// </summary>
        public List<PlayerInventoryItem> m_itemsList = new List<PlayerInventoryItem>();
        /// <summary>
        /// Only copied, persisted and compared here.
        /// </summary>
        public int InventoryExtensionMax;
        public List<string> InventoryExtensionItemIds = new List<string>();

        /// <summary>
        /// Replaced by a new instance when null and repaired by FixData.
        /// </summary>
        public WarehouseStorageData m_warehouse;

        /// <summary>
        /// Repairs loaded data before use. Null lists and null entries are replaced with empty
        /// objects, and each stack's NumRid is indexed into m_itemsDict. Stacks with NumRid 0 stay
        /// in the list but are not indexed. If two stacks share a NumRid, the later one in the list
        /// wins.
        /// </summary>
        public void FixData()
        {
            if (m_itemsTempList == null)
            {
                m_itemsTempList = new List<PlayerInventoryItem>();
            }
            // Entries are replaced in place so the list keeps its length and order for
            // serialization.
            for (int i = 0; i < m_itemsTempList.Count; i++)
            {
                if (this.m_itemsTempList[i] == null)
                {
                    this.m_itemsTempList[i] = new PlayerInventoryItem();
                }
                m_itemsTempList[i].FixData();
            }
            if (m_itemsList == null)
            {
                m_itemsList = new List<PlayerInventoryItem>();
            }
            for (int i = 0; i < m_itemsList.Count; i++)
            {
                if (m_itemsList[i] == null)
                {
                    m_itemsList[i] = new PlayerInventoryItem();
                }
                m_itemsList[i].FixData();
                PlayerInventoryItem temp = null;
                var item = m_itemsList[i];
                // NumRid 0 cannot be indexed because the grid uses 0 to mean "free".
                if (item.NumRid == 0)
                {
                    continue;
                }
                // Both branches store the item, so the result is a plain insert-or-overwrite.
                if (m_itemsDict.TryGetValue(item.NumRid, out temp))
                {
                    m_itemsDict[item.NumRid] = item;
                }
                m_itemsDict[item.NumRid] = item;
            }
            if (InventoryExtensionItemIds == null)
            {
                InventoryExtensionItemIds = new List<string>();
            }

            if (m_warehouse == null)
            {
                m_warehouse = new WarehouseStorageData();
            }
            m_warehouse.FixData();
        }
        /// <summary>
        /// Moves a placed stack to a new top-left cell. The stack's own NumRid is passed to
        /// CanInsertPos so it may overlap its current cells. For example, a 2×1 stack at (0,0)
        /// moved to (1,0) only needs cell 2 to be free; cells 0 and 1 are cleared, then cells 1 and
        /// 2 are stamped. It returns false without changing anything when the target does not fit.
        /// </summary>
        public bool MoveItemPos(PlayerInventoryItem item, int newU, int newV)
        {
            var info = GetItemInfoByIndex(item.Item);
            var bCanInsert = CanInsertPos(newU, newV, info.SlotW, info.SlotH, m_bagSize.Width, item.NumRid);

            if (!bCanInsert)
            {
                return false;
            }
            // The old cells are cleared before the new ones are stamped; in the reverse order the
            // clear would wipe the overlapping cells just written.
            SetInventoryGridRect(item.U, item.V, info.SlotW, info.SlotH, m_bagSize.Width, 0);

            //地图上绘制新的格子
            SetInventoryGridRect(newU, newV, info.SlotW, info.SlotH, m_bagSize.Width, item.NumRid);
            //存储物品新的坐标
            item.U = newU;
            item.V = newV;
            return true;
        }

        /// <summary>
        /// 判断背包是否能插入物品到当前位置
        /// </summary>
        /// <param name="u"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public bool CanInsertPos(int u, int v, int w, int h, int width, int numRid)
        {
            var checkW = u + w;
            var checkH = v + h;
            // Rejects rectangles that extend past the right or bottom edge, e.g. u = 7 with w = 2
            // on an 8-wide bag gives checkW = 9 > 8.
            if (checkW > m_bagSize.Width || checkH > m_bagSize.Height)
            {
                //定义的范围超过可容纳范围，直接返回
                return false;
            }
            for (int j = v; j < checkH; j++)
            {
                var yindex = j * width;
                for (int i = u; i < checkW; i++)
                {
                    var index = yindex + i;
                    // The last row may be partial. With width 8 and 50 slots, cell (3,6) has index
                    // 51 and does not exist.
                    if (index >= MaxInventorySlot)
                    {
                        return false;
                    }
                    int numrid = m_ItemNumRidInGridList[index];
                    // A cell counts as free if it is empty or already belongs to numRid, which
                    // lets a stack overlap itself when moving.
                    if (numrid != 0 && numrid != numRid)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 获取背包中所有物品信息
        /// </summary>
        /// <returns></returns>
        public List<PlayerInventoryItem> GetAllItems()
        {
            return m_itemsList;
        }

        /// <summary>
        /// 根据uniqueId获取背包中物品信息
        /// </summary>
        /// <param name="numRid"></param>
        /// <returns></returns>
        public PlayerInventoryItem GetItemByNumRid(int numRid)
        {
            PlayerInventoryItem item = null;
            // Returns null when no stack has this NumRid, including NumRid 0, which FixData never
            // indexes.
            m_itemsDict.TryGetValue(numRid, out item);
            return item;
        }

        /// <summary>
        /// 根据Index获取一个物品
        /// </summary>
        /// <param name="itemIndex"></param>
        /// <returns></returns>
        public PlayerInventoryItem GetItemByIndex(string itemIndex)
        {
            foreach (var item in m_itemsDict.Values)
            {
                if (item.Item.Equals(itemIndex))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据物品Index获取物品配置信息
        /// </summary>
        /// <param name="itemIndex"></param>
        /// <returns></returns>
        public InventoryItemInfo GetItemInfoByIndex(string itemIndex)
        {
            return Melvitor.DataStorage.GetObject(itemIndex, typeof(InventoryItemInfo)) as InventoryItemInfo;
        }
        /// <summary>
        /// 根据物品类目获取背包中所有物品Id和数量
        /// </summary>
        /// <param name="itemKey"></param>
        /// <returns></returns>
        public List<PlayerInventoryItem> GetInventoryItemsByItemId(string itemKey)
        {
            List<PlayerInventoryItem> list = new List<PlayerInventoryItem>();
            foreach (var item in m_itemsDict.Values)
            {
                if (item.Item.Equals(itemKey))
                {
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Matches on the ExId of each stack's config object rather than on the stack's own item
        /// key.
        /// </summary>
        public List<PlayerInventoryItem> GetInventoryItemsByExId(string ExId)
        {
            List<PlayerInventoryItem> list = new List<PlayerInventoryItem>();
            foreach (var item in m_itemsDict.Values)
            {
                if (item.GetItemObject().ExId.Equals(ExId))
                {
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// 根据物品类目获取背包中物品的总数量
        /// </summary>
        /// <param name="itemKey"></param>
        /// <returns></returns>
        public int GetInventoryItemCount(string itemKey)
        {
            var itemList = GetInventoryItemsByItemId(itemKey);
            int count = 0;
            foreach (var item in itemList)
            {
                count += item.Count;
            }
            return count;
        }
        /// <summary>
        /// 添加临时物品列表
        /// </summary>
        /// <param name="items"></param>
        public void AddTempItems(List<PlayerInventoryItem> items)
        {
            m_itemsTempList.AddRange(items);
        }

        /// <summary>
        /// The setter recomputes the bag config and then rebuilds the grid from m_itemsDict. This
        /// order matters, because the rebuild reads the new width. OnDataSet assigns the value to
        /// itself just to trigger this.
        /// </summary>
        public int MaxInventorySlot
        {
            get { return m_maxInventorySlot; }
            set { m_maxInventorySlot = value; ReCalcBagRect(); ResetInventoryGridRect(); }
        }

        /// <summary>
        /// 在地图上记录物品占据的格子
        /// </summary>
        public void SetInventoryGridRect(int u, int v, int w, int h, int width, int numRid)
        {
            // U = -1 marks a stack with no grid position. Its NumRid goes into the hidden set
            // instead. When a caller clears such a stack with numRid 0, the value 0 is added to
            // the set, which is why DeleteItemByIndex skips 0 there.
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
                    if (index >= m_maxInventorySlot)
                    {
                        continue;
                    }
                    m_ItemNumRidInGridList[index] = numRid;
                }
            }
        }

        /// <summary>
        /// 计算并获取当前背包大小
        /// </summary>
        public void ReCalcBagRect()
        {
            var configInfo = GameConfigInfo.Default;

            var slot = m_maxInventorySlot;
            for (int i = 0; i < configInfo.InventoryGrids.Count; i++)
            {
                InventoryGridConfigInfo eachItem = configInfo.InventoryGrids[i];
                int eachSlots = eachItem.Height * eachItem.Width;
                if (eachSlots > slot)
                {
                    m_bagSize = eachItem;
                    return;
                }
            }
            // Reached when no grid is large enough; this assumes InventoryGrids is not empty.
            m_bagSize = configInfo.InventoryGrids[configInfo.InventoryGrids.Count - 1];
        }

        public InventoryGridConfigInfo GetCurBagSize()
        {
            return m_bagSize;
        }

        /// <summary>
        /// Rebuilds the derived grid and the hidden set from m_itemsDict. The grid is a new
        /// all-zero array sized to m_maxInventorySlot. Stored U/V are stamped as they are, so a
        /// stack with negative coordinates only gets cells when OnDataSet later finds it a place.
        /// </summary>
        public void ResetInventoryGridRect()
        {
            m_ItemNumRidInGridListNotDisplay.Clear();
            m_ItemNumRidInGridList = new int[m_maxInventorySlot];
            var rect = GetCurBagSize();
            foreach (var item in m_itemsDict.Values)
            {
                var info = GetItemInfoByIndex(item.Item);
                // Displayed task items are also routed to the hidden set, matching how AddOneItem
                // gives them U = -1.
                if (info.Display && !info.IsTaskItem)
                {
                    SetInventoryGridRect(item.U, item.V, info.SlotW, info.SlotH, rect.Width, item.NumRid);
                }
                else
                {
                    m_ItemNumRidInGridListNotDisplay.Add(item.NumRid);
                    continue;
                }
            }
        }

        /// <summary>
        /// 从背包中扣除物品
        ///  用于扣除非显示背包物品，或相同Index物品
        /// </summary>
        /// <param name="costItemIndex">要扣除的物品index</param>
        /// <param name="costCount">要扣除的物品数量</param>
        /// <param name="removeItemList">扣除的物品列表</param>
        /// <param name="updateItemList">变化的物品列表</param>
        public int DeleteItemByIndex(string costItemIndex, int costCount, List<PlayerInventoryItem> removeItemList,
                                      List<PlayerInventoryItem> updateItemList)
        {
            if (removeItemList == null || updateItemList == null)
            {
                return costCount;
            }

            var costItemInfo = GetItemInfoByIndex(costItemIndex);
            if (!costItemInfo.Display)
            {
                // Iterates a copy, because CostItemByIndex can remove NumRids from the set while
                // the loop is running.
                foreach (var numrid in m_ItemNumRidInGridListNotDisplay.ToList())
                {
                    if (numrid == 0)
                    {
                        continue;
                    }
                    CostItemByIndex(numrid, costItemIndex, ref costCount, removeItemList, updateItemList);
                    if (costCount <= 0)
                    {
                        return costCount;
                    }
                }
            }
            // Displayed stacks are then consumed from the last grid cell backwards, so those
            // lowest and furthest right in the bag go first.
            var temp = 0;
            for (int i = MaxInventorySlot - 1; i >= 0; i--)
            {
                int numRid = m_ItemNumRidInGridList[i];
                // temp skips the remaining cells of the same stack on a row. A stack spanning
                // several rows is met again later, but by then it is either gone from the
                // dictionary, so the lookup fails, or the cost is already 0 and the method has
                // returned.
                if (numRid == 0 || temp == numRid)
                {
                    continue;
                }
                temp = numRid;
                CostItemByIndex(numRid, costItemIndex, ref costCount, removeItemList, updateItemList);
                if (costCount <= 0)
                {
                    return costCount;
                }
            }
            return costCount;
        }
        /// <summary>
        /// 从背包中扣除物品（多个物品）
        /// </summary>
        /// <param name="costItemIndexs">要扣除的物品列表</param>
        /// <param name="removeItemList">扣除的物品列表</param>
        /// <param name="updateItemList">变化的物品列表</param>
        public bool DeleteItems(List<ItemOperatorAgr> costItemIndexs, List<PlayerInventoryItem> removeItemList,
                                   List<PlayerInventoryItem> updateItemList)
        {
            if (removeItemList == null || updateItemList == null)
            {
                return false;
            }
            foreach (var item in costItemIndexs)
            {
                if (item.NumRid != 0)
                {
                    DeleteItemByNumRid(item.NumRid, item.Count, removeItemList, updateItemList);
                }
                else
                {
                    DeleteItemByIndex(item.Item, item.Count, removeItemList, updateItemList);
                }
            }
            return true;
        }
        /// <summary>
        /// 根据numrid扣除物品
        /// </summary>
        /// <param name="numRid">要扣除的物品numrid</param>
        /// <param name="count">要扣除的物品数量</param>
        /// <param name="removeItemList">扣除的物品列表</param>
        /// <param name="updateItemList">变化的物品列表</param>
        public bool DeleteItemByNumRid(int numRid, int count, List<PlayerInventoryItem> removeItemList,
                                        List<PlayerInventoryItem> updateItemList)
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
                item.Count = count;
            }

            var costItemIndex = item.Item;

            return CostItemByIndex(numRid, costItemIndex, ref count, removeItemList, updateItemList);
        }
        /// <summary>
        /// Deducts from one stack only if its item key matches costItemIndex, updating costCount
        /// through ref. If the stack holds 5 and 8 are owed, it is removed, its cells are cleared
        /// and costCount becomes 3. If it holds 5 and 3 are owed, its Count becomes 2, costCount
        /// becomes 0 and it goes to updateItemList. It returns false when the lists are null, the
        /// NumRid is unknown or the key differs.
        /// </summary>
        private bool CostItemByIndex(int numRid, string costItemIndex, ref int costCount, List<PlayerInventoryItem> removeItemList,
                                       List<PlayerInventoryItem> updateItemList)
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
                //扣除物品数量多于当前物品数量
                {
                    removeItemList.Add(item);
                    // OnItemRemove runs before the grid is cleared; the local item reference still
                    // carries U, V and the key needed for the clear.
                    OnItemRemove(numRid);

                    //物品背包中扣除
                    var rect = GetCurBagSize();
                    var info = GetItemInfoByIndex(item.Item);
                    SetInventoryGridRect(item.U, item.V, info.SlotW, info.SlotH, rect.Width, 0);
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
            else
            {
                return false;
            }

        }
        /// <summary>
        /// 判断背包中是否有足够的某种配置Id的物品
        /// </summary>
        /// <param name="itemIndex">物品Index</param>
        /// <param name="count">物品数量</param>
        /// <returns></returns>
        public bool HasItemCount(string itemIndex, int count)
        {
            int tempCount = 0;
            foreach (var item in m_itemsDict.Values)
            {
                if (item.Item.Equals(itemIndex))
                {
                    tempCount += item.Count;
                    if (tempCount >= count)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 判断背包中是否有足够的多种配置Id的物品（itemcountconfig或rptconfig）
        /// </summary>
        /// <param name="costItems"></param>
        /// <returns></returns>
        public bool HasItemsCount(List<ItemOperatorAgr> costItems)
        {
            var numridDict = new Dictionary<int, int>();
            Int32 tempCount = 0;
            foreach (var cost in costItems)
            {
                var index = cost.Item;
                var count = cost.Count;
                var numrid = cost.NumRid;
                //扣除numrid
                if (numrid != 0)
                {
                    // A NumRid not in the bag fails at once; one seen before continues from its
                    // simulated remainder rather than its real Count.
                    if (!numridDict.TryGetValue(numrid, out tempCount))
                    {
                        PlayerInventoryItem item;
                        if (!m_itemsDict.TryGetValue(numrid, out item))
                        {
                            return false;
                        }
                        tempCount = item.Count;
                    }
                    var minCount = tempCount < count ? tempCount : count;
                    count -= minCount;
                    numridDict[numrid] = tempCount - minCount;
                    if (count == 0)
                    {
                        continue;
                    }
                }
                // Whatever a NumRid entry could not cover, and every entry without a NumRid, is
                // drawn from all stacks of the same key, including a stack already drained to 0 in
                // the dictionary.
                foreach (var item in m_itemsDict.Values)
                {
                    //扣除其他numrid
                    if (item.Item.Equals(index))
                    {
                        numrid = item.NumRid;
                        if (!numridDict.TryGetValue(numrid, out tempCount))
                        {
                            tempCount = item.Count;
                        }
                        var minCount = tempCount < count ? tempCount : count;
                        count -= minCount;
                        numridDict[numrid] = tempCount - minCount;
                        if (count == 0)
                        {
                            break;
                        }
                    }
                }

                if (count > 0)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 判断背包中是否有足够的多种配置Id的物品（数值）
        /// </summary>
        /// <param name="costNumRidItem"></param>
        /// <returns></returns>
        public bool HasItemCountByNumRid(Int2 costNumRidItem)
        {
            PlayerInventoryItem item;
            if (!m_itemsDict.TryGetValue(costNumRidItem.U, out item))
            {
                return false;
            }
            return item.Count >= costNumRidItem.V;
        }

        /// <summary>
        /// 判断背包中是否有足够的多种配置Id的物品（列表）
        /// </summary>
        /// <param name="costNumRidItems"></param>
        /// <returns></returns>
        public bool HasItemsCountByNumRids(List<Int2> costNumRidItems)
        {
            foreach (var costNumRidItem in costNumRidItems)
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
            }
            return true;
        }
        /// <summary>
        /// 检查重置空背包物品格子
        /// </summary>
        void CheckAndResetEmptyInventoryGridStatus()
        {
            for (int i = 0; i < m_ItemNumRidInGridList.Length; i++)
            {
                var nrd = m_ItemNumRidInGridList[i];
                var item = GetItemByNumRid(nrd);
                if (item == null && nrd != 0)
                {
                    m_ItemNumRidInGridList[i] = 0;
                    continue;
                }

                if (item != null)
                {
                    var rect = GetCurBagSize();
                    var info = GetItemInfoByIndex(item.Item);
                    // Converts the row-major index back to coordinates, e.g. index 19 with width 8
                    // gives u = 3, v = 2.
                    var checkU = i % rect.Width;
                    var checkV = i / rect.Width;
                    if (checkU < item.U || checkU >= item.U + info.SlotW || checkV < item.V || checkV >= item.V + info.SlotH)
                    {
                        m_ItemNumRidInGridList[i] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 根据物品二维尺寸寻找背包中空余格子
        /// </summary>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <returns></returns>
        public InventoryGridRect FindEmptyInventoryGrid(int w, int h)
        {
            CheckAndResetEmptyInventoryGridStatus();

            var rect = GetCurBagSize(); ;
            // Rows are rounded up so a partial last row is searched, e.g. 50 slots at width 8 give
            // 7 rows; cells past index 49 are then rejected below.
            var height = (int)Math.Ceiling(m_maxInventorySlot * 1.0 / rect.Width);
            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < rect.Width; j++)
                {
                    //一行一行找,该行的剩余尺寸是否满足当前物品的尺寸
                    var isFind = true;
                    for (int k = 0; k < h; k++)
                    {
                        for (int l = 0; l < w; l++)
                        {
                            // The block must not wrap past the right edge or run below the last
                            // row.
                            if (i + k >= height || j + l >= rect.Width)
                            {
                                isFind = false;
                                break;
                            }
                            var index = (i + k) * rect.Width + (j + l);
                            if (index >= m_maxInventorySlot)
                            {
                                isFind = false;
                                break;
                            }
                            if (m_ItemNumRidInGridList[index] != 0)
                            {
                                //物品已被占用
                                isFind = false;
                                break;
                            }
                        }
                        if (!isFind)
                        {
                            break;
                        }
                    }
                    if (isFind)
                    {
                        // W and H echo the requested size so callers can pass the rectangle
                        // straight to SetInventoryGridRect.
                        var rectInfo = new InventoryGridRect();
                        rectInfo.U = j;
                        rectInfo.V = i;
                        rectInfo.W = w;
                        rectInfo.H = h;
                        return rectInfo;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 往背包中添加多个物品
        /// </summary>
        /// <param name="items"></param>
        /// <param name="addItemList">实际添加的物品列表</param>
        /// <param name="updateItemList">实际修改数量的物品列表</param>
        /// <param name="residueList">添加后剩余的物品</param>
        /// <returns>剩余物品列表</returns>
        public List<PlayerInventoryItem> AddItems(List<ItemOperatorAgr> items, PlayerData playerData, List<PlayerInventoryItem> addItemList, List<PlayerInventoryItem> updateItemList, List<PlayerInventoryItem> residueList, List<PlayerInventoryItem> newItemList)
        {
            if (addItemList == null || updateItemList == null || residueList == null)
            {
                return residueList;
            }
            if (items.Count <= 0)
            {
                return residueList;
            }
            for (int i = 0; i < items.Count; i++)
            {
                var info = items[i];
                var residue = AddOneItem(info, playerData, addItemList, updateItemList, residueList, newItemList);
                // AddOneItem returns the residueList it was given, so this tests the size of the
                // shared list. Anything already in it before the call also stops the loop after
                // the first entry.
                if (residue.Count != 0)
                {
                    // The same list is returned, so AddRange is skipped to avoid adding entries
                    // twice.
                    if (!ReferenceEquals(residue, residueList))
                    {
                        residueList.AddRange(residue);
                    }
                    for (int j = i + 1; j < items.Count; j++)
                    {
                        var left = items[j];
                        residueList.Add(new PlayerInventoryItem() { Item = left.Item, Count = left.Count });
                    }
                    return residueList;
                }
            }
            return residueList;
        }

        /// <summary>
        /// Adds copies of a stack object. When the config's Pileup is false, units first top up
        /// existing stacks of the same key, up to MaxStack; hidden items take the whole amount. The
        /// rest becomes new stacks cloned from item, each holding at most MaxStack and each given a
        /// fresh Rid/NumRid and a position.
        /// </summary>
        public List<PlayerInventoryItem> AddItemByObject(PlayerInventoryItem item, PlayerData playerData, List<PlayerInventoryItem> addItemList, List<PlayerInventoryItem> updateItemList, List<PlayerInventoryItem> residueList, List<PlayerInventoryItem> newItemList)
        {
            var needcount = item.Count;
            var maxcount = item.GetItemObject().MaxStack;
            var index = item.Item;
            var display = item.GetItemObject().Display;
            var pileup = item.GetItemObject().Pileup;

            if (!pileup)
            {
                //寻找能叠加的物品
                foreach (var temp in m_itemsList)
                {
                    if (index.Equals(temp.Item))
                    {
                        var addCount = maxcount - temp.Count;
                        if (!display)
                        {
                            addCount = needcount;
                        }
                        if (addCount <= 0)
                        {
                            continue;
                        }
                        addCount = needcount <= addCount ? needcount : addCount;

                        temp.Count += addCount;
                        needcount -= addCount;
                        updateItemList.Add(temp);

                        newItemList.Add(new PlayerInventoryItem() { Item = temp.Item, Count = addCount });
                        if (needcount <= 0)
                        {
                            return residueList;
                        }
                    }
                }
            }

            //寻找物品位置添加物品
            var info = GetItemInfoByIndex(item.Item);
            while (needcount > 0)
            {
                // Each new stack is a clone so fields other than Count, ids and position carry
                // over from the source item.
                var newAddItem = Melvitor.ObjectType.Clone<PlayerInventoryItem>(item, null, false);
                var tempC = needcount <= maxcount ? needcount : maxcount;
                newAddItem.Count = tempC;

                // needcount is reduced before placement is known, which is why a failure below
                // reports needcount + tempC. For example, with 45 needed and MaxStack 20, failing
                // on the second stack reports 25.
                needcount -= tempC;

                InventoryGridRect inventoryRect = null;
                if (info.Display && !info.IsTaskItem)
                {
                    inventoryRect = FindEmptyInventoryGrid(info.SlotW, info.SlotH);
                    //获取背包物品格子不足
                    if (inventoryRect == null)
                    {
                        residueList.Add(new PlayerInventoryItem() { Item = item.Item, Count = needcount + tempC });
                        return residueList;
                    }
                }
                else
                {
                    // Hidden and task items get no cells; U = -1 routes them into the hidden set
                    // in SetInventoryGridRect.
                    inventoryRect = new InventoryGridRect() { U = -1, V = -1, W = 0, H = 0 };
                }
                if (inventoryRect == null)
                {
                    residueList.Add(new PlayerInventoryItem() { Item = item.Item, Count = item.Count });
                    return residueList;
                }

                //记录需添加的物品
                newAddItem.Rid = playerData.NewCreatItemRid(out newAddItem.NumRid, "item");

                //在map上绘制该物品
                SetInventoryGridRect(inventoryRect.U, inventoryRect.V, inventoryRect.W, inventoryRect.H, m_bagSize.Width, newAddItem.NumRid);

                //储存物品位置
                newAddItem.U = inventoryRect.U;
                newAddItem.V = inventoryRect.V;


                // OnItemAdd registers the stack in the list and dictionary; the grid is already
                // stamped at this point.
                OnItemAdd(newAddItem);

                addItemList.Add(newAddItem);
                //记录实际添加的物品（合并获取物品信息）
                var newAdditem = newItemList.Find(o => o.Item.Equals(newAddItem.Item));
                if (newAdditem != null)
                {
                    newAdditem.Count += newAddItem.Count;
                }
                else
                {
                    newItemList.Add(newAddItem);
                }
            }
            return residueList;
        }

        /// <summary>
        /// Adds one entry by key and changes item.Count as it goes, so the caller's object ends at
        /// 0 or at what could not be placed. A null entry or a count of 0 or less adds nothing.
        /// With Pileup false, existing stacks are topped up to MaxStack first; the remainder is
        /// split into new stacks of at most MaxStack. For example, 45 units with MaxStack 20 and no
        /// existing stacks give stacks of 20, 20 and 5.
        /// </summary>
        public List<PlayerInventoryItem> AddOneItem(ItemOperatorAgr item, PlayerData playerData, List<PlayerInventoryItem> addItemList, List<PlayerInventoryItem> updateItemList, List<PlayerInventoryItem> residueList, List<PlayerInventoryItem> newItemList)
        {
            if (addItemList == null || updateItemList == null || residueList == null)
            {
                return residueList;
            }

            if (item == null || item.Count <= 0)
            {
                return residueList;
            }
            //找到物品信息
            var itemInfo = GetItemInfoByIndex(item.Item);
            var pileup = itemInfo.Pileup;
            //可叠加
            if (!pileup)
            {
                //寻找能叠加的物品
                foreach (var temp in m_itemsDict.Values)
                {
                    //找到相同物品
                    if (temp.Item.Equals(item.Item))
                    {
                        //最大可叠加数量
                        var maxAdd = itemInfo.MaxStack <= 0 ? 1 : itemInfo.MaxStack;
                        //当前还可叠加数量
                        var addCount = maxAdd - temp.Count;
                        if (addCount <= 0)
                        {
                            continue;
                        }
                        //增加数量
                        if (item.Count <= addCount)
                        {
                            addCount = item.Count;
                        }
                        temp.Count += addCount;
                        item.Count -= addCount;
                        updateItemList.Add(temp);

                        //记录实际添加的物品
                        newItemList.Add(new PlayerInventoryItem() { Item = temp.Item, Count = addCount });

                        if (item.Count <= 0)
                        {
                            return residueList;
                        }
                    }
                }
            }
            // Captured once, so every stack created in this call gets the same expiry.
            var now = DateTime.UtcNow;
            while (item.Count > 0)
            {
                InventoryGridRect inventoryRect = null;
                if (itemInfo.Display && !itemInfo.IsTaskItem)
                {
                    inventoryRect = FindEmptyInventoryGrid(itemInfo.SlotW, itemInfo.SlotH);
                    // The bag is full for this size. The unplaced remainder goes to residueList,
                    // and stacks created earlier in the loop stay in the bag.
                    if (inventoryRect == null)
                    {
                        residueList.Add(new PlayerInventoryItem() { Item = item.Item, Count = item.Count });
                        return residueList;
                    }
                }
                else
                {
                    inventoryRect = new InventoryGridRect() { U = -1, V = -1, W = 0, H = 0 };
                }
                //记录需添加的物品
                var needAddItem = new PlayerInventoryItem() { Item = item.Item };
                needAddItem.Count = 0;
                needAddItem.Rid = playerData.NewCreatItemRid(out needAddItem.NumRid, "item");
                // Expiry is the current UTC time plus LimtTimeS seconds; a value of 0 leaves
                // Validtime untouched.
                if (itemInfo.LimtTimeS != 0)
                {
                    needAddItem.Validtime = now;
                    needAddItem.Validtime = needAddItem.Validtime.AddSeconds(itemInfo.LimtTimeS);
                }

                var rect = GetCurBagSize();
                SetInventoryGridRect(inventoryRect.U, inventoryRect.V, inventoryRect.W, inventoryRect.H, rect.Width,
                    needAddItem.NumRid);
                //储存物品位置
                needAddItem.U = inventoryRect.U;
                needAddItem.V = inventoryRect.V;

                //每格最大叠加数量
                var maxAdd = itemInfo.MaxStack;
                if (maxAdd <= 0)
                {
                    maxAdd = 1;
                }
                //减少剩余数并记录新增的物品
                if (item.Count <= maxAdd)
                {
                    needAddItem.Count += item.Count;
                    item.Count = 0;
                }
                else
                {
                    needAddItem.Count += maxAdd;
                    item.Count -= maxAdd;
                }
                OnItemAdd(needAddItem);
                addItemList.Add(needAddItem);

                //记录实际添加的物品（合并获取物品信息）
                var newAdditem = newItemList.Find(o => o.Item.Equals(needAddItem.Item));
                if (newAdditem != null)
                {
                    newAdditem.Count += needAddItem.Count;
                }
                else
                {
                    newItemList.Add(needAddItem);
                }
            }
            return residueList;
        }

        /// <summary>
        /// Single-entry form of the list check below.
        /// </summary>
        public bool IsBagEnought(ItemOperatorAgr item)
        {
            return IsBagEnought(new List<ItemOperatorAgr>() { item });
        }

        /// <summary>
        /// Rough capacity check. It counts occupied grid cells, so a 2×2 stack counts 4, and adds
        /// one for every entry that CanMergeItem cannot fold into an existing stack. The total is
        /// compared with MaxInventorySlot. For example, 46 occupied cells and 3 unmergeable entries
        /// in a 50-slot bag give 49 ≤ 50, so the result is true.
        /// </summary>
        public bool IsBagEnought(List<ItemOperatorAgr> items)
        {
            var totalMax = MaxInventorySlot;
            var rect = GetCurBagSize();

            int curCount = 0;
            //背包默认格子
            for (int i = 0; i < m_maxInventorySlot; i++)
            {
                var nrd = m_ItemNumRidInGridList[i];
                if (nrd != 0)
                {
                    curCount++;
                }
            }
            //每个物品格子
            int needCount = 0;
            for (int i = 0; i < items.Count; i++)
            {
                var info = items[i];
                if (!CanMergeItem(info))
                {
                    needCount++;
                }
            }

            return curCount + needCount <= totalMax;
        }
        /// <summary>
        /// 物品能否直接叠加
        /// </summary>
        /// <param name="newItem"></param>
        /// <returns></returns>
        public bool CanMergeItem(ItemOperatorAgr newItem)
        {
            var itemInfo = GetItemInfoByIndex(newItem.Item);
            if (!itemInfo.Display)
            {
                return true;
            }
            //遍历背包中已有的物品
            foreach (var temp in m_itemsDict.Values)
            {
                //找到相同物品
                if (temp.Item.Equals(newItem.Item))
                {
                    if (itemInfo.MaxStack >= temp.Count + newItem.Count)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Prepares freshly loaded data. FixData builds m_itemsDict; the self-assignment of
        /// MaxInventorySlot then picks the bag size and rebuilds the grid from that dictionary, so
        /// the order cannot be swapped. Displayed non-task stacks with negative coordinates are
        /// then placed at the first free rectangle. Stacks that do not fit keep their negative
        /// coordinates and occupy no cells.
        /// </summary>
        public void OnDataSet()
        {
            FixData();
            MaxInventorySlot = m_maxInventorySlot;

            foreach (var item in m_itemsList)
            {
                if (item.GetItemObject().Display && !item.GetItemObject().IsTaskItem)
                {
                    if (item.U < 0 || item.V < 0)
                    {
                        var rctinfo = FindEmptyInventoryGrid(item.GetItemObject().SlotW, item.GetItemObject().SlotH);
                        if (rctinfo == null)
                        {
                            continue;
                        }
                        SetInventoryGridRect(rctinfo.U, rctinfo.V, rctinfo.W, rctinfo.H, m_bagSize.Width, item.NumRid);
                        item.U = rctinfo.U;
                        item.V = rctinfo.V;
                    }
                }
            }
        }

        /// <summary>
        /// Drops a stack from the list and the dictionary; unknown NumRids are ignored. Grid cells
        /// are not touched here, so callers clear them, as CostItemByIndex does.
        /// </summary>
        public void OnItemRemove(int numRid)
        {
            PlayerInventoryItem item = null;
            if (!m_itemsDict.TryGetValue(numRid, out item))
            {
                return;
            }
            m_itemsList.Remove(item);
            m_itemsDict.Remove(numRid);
            // Only hidden items are removed from the hidden set; displayed task items added there
            // by ResetInventoryGridRect remain until the next rebuild.
            if (!item.GetItemObject().Display)
            {
                m_ItemNumRidInGridListNotDisplay.Remove(item.NumRid);
            }
        }

        /// <summary>
        /// Registers a stack that already has its NumRid and position; an existing dictionary entry
        /// with the same NumRid is overwritten, but the list gains another element.
        /// </summary>
        public void OnItemAdd(PlayerInventoryItem item)
        {
            m_itemsDict[item.NumRid] = item;
            m_itemsList.Add(item);
            if (!item.GetItemObject().Display)
            {
                m_ItemNumRidInGridListNotDisplay.Add(item.NumRid);
            }
        }

        /// <summary>
        /// Builds an instance from the persisted nodes only. The dictionary, grid, bag size and
        /// hidden set stay empty until OnDataSet rebuilds them.
        /// </summary>
        public static object ReadBagStorageData(Melvitor.IDataReader reader)
        {
            var data = new BagStorageData();
            data.m_maxInventorySlot = Melvitor.ObjectType.ReadInt32(reader.Node("m_maxInventorySlot"));
            foreach (Melvitor.IDataReader node in reader.Nodes("m_itemsTempList"))
            {
                data.m_itemsTempList.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(node));
            }
            foreach (Melvitor.IDataReader node in reader.Nodes("m_itemsList"))
            {
                data.m_itemsList.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(node));
            }
            data.InventoryExtensionMax = Melvitor.ObjectType.ReadInt32(reader.Node("InventoryExtensionMax"));
            foreach (Melvitor.IDataReader node in reader.Nodes("InventoryExtensionItemIds"))
            {
                data.InventoryExtensionItemIds.Add(Melvitor.ObjectType.ReadString(node));
            }
            // The warehouse is read through its own formatter.
            data.m_warehouse = (WarehouseStorageData)CoreModelFormatter.WarehouseStorageDataTypeInfo.Read(reader.Node("m_warehouse"));
            return data;
        }

        /// <summary>
        /// Writes the persisted fields in the same node names the reader uses. Null lists are
        /// written as empty arrays, so a round trip yields empty lists rather than nulls. A null
        /// value writes nothing.
        /// </summary>
        public static void WriteBagStorageData(Melvitor.IDataWriter writer, object value)
        {
            var data = (BagStorageData)value;
            if (data == null)
            {
                return;
            }
            Melvitor.ObjectType.WriteInt32(writer.Node("m_maxInventorySlot"), data.m_maxInventorySlot);
            if (data.m_itemsTempList != null)
            {
                // The array writer is opened with the element count up front, and Finish closes
                // the array once every item has been written.
                Melvitor.IDataArrayWriter arrayWriter = writer.Nodes("m_itemsTempList", data.m_itemsTempList.Count);
                foreach (var item in data.m_itemsTempList)
                {
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("m_itemsTempList", 0).Finish();
            }
            if (data.m_itemsList != null)
            {
                Melvitor.IDataArrayWriter arrayWriter = writer.Nodes("m_itemsList", data.m_itemsList.Count);
                foreach (var item in data.m_itemsList)
                {
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("m_itemsList", 0).Finish();
            }
            Melvitor.ObjectType.WriteInt32(writer.Node("InventoryExtensionMax"), data.InventoryExtensionMax);
            if (data.InventoryExtensionItemIds != null)
            {
                Melvitor.IDataArrayWriter arrayWriter = writer.Nodes("InventoryExtensionItemIds", data.InventoryExtensionItemIds.Count);
                foreach (var id in data.InventoryExtensionItemIds)
                {
                    Melvitor.ObjectType.WriteString(arrayWriter.Item(), id);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("InventoryExtensionItemIds", 0).Finish();
            }
            CoreModelFormatter.WarehouseStorageDataTypeInfo.Write(writer.Node("m_warehouse"), data.m_warehouse);
        }

        /// <summary>
        /// Copies the persisted fields into target, or into a new instance when target is null. A
        /// null source gives a new empty instance only when autoNew is set. The target's lists are
        /// cleared and refilled with per-item clones from the item formatter; strings are shared
        /// because they are immutable. Derived state is not copied, so the copy needs OnDataSet
        /// before grid operations.
        /// </summary>
        public static object CloneBagStorageData(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new BagStorageData();
                }
                return null;
            }
            var from = (BagStorageData)source;
            var to = target != null ? (BagStorageData)target : new BagStorageData();
            to.m_maxInventorySlot = from.m_maxInventorySlot;
            to.m_itemsTempList.Clear();
            foreach (var item in from.m_itemsTempList)
            {
                to.m_itemsTempList.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
            }
            to.m_itemsList.Clear();
            foreach (var item in from.m_itemsList)
            {
                to.m_itemsList.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
            }
            to.InventoryExtensionMax = from.InventoryExtensionMax;
            to.InventoryExtensionItemIds.Clear();
            foreach (var id in from.InventoryExtensionItemIds)
            {
                to.InventoryExtensionItemIds.Add(id);
            }
            to.m_warehouse = (WarehouseStorageData)CoreModelFormatter.WarehouseStorageDataTypeInfo.Clone(from.m_warehouse, null, autoNew);
            return to;
        }

        /// <summary>
        /// Compares only persisted fields, with list elements compared in order, so equal contents
        /// in a different order are unequal. Two nulls are equal; one null is not.
        /// </summary>
        public static bool ObjectEqualsBagStorageData(object obj1, object obj2)
        {
            var data1 = (BagStorageData)obj1;
            var data2 = (BagStorageData)obj2;
            if (data1 == null && data2 == null)
            {
                return true;
            }
            if (data1 == null || data2 == null)
            {
                return false;
            }
            if (data1.m_maxInventorySlot != data2.m_maxInventorySlot)
            {
                return false;
            }
            if (data1.m_itemsTempList.Count != data2.m_itemsTempList.Count)
            {
                return false;
            }
            for (int i = 0; i < data1.m_itemsTempList.Count; i++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(data1.m_itemsTempList[i], data2.m_itemsTempList[i]))
                {
                    return false;
                }
            }
            if (data1.m_itemsList.Count != data2.m_itemsList.Count)
            {
                return false;
            }
            for (int i = 0; i < data1.m_itemsList.Count; i++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(data1.m_itemsList[i], data2.m_itemsList[i]))
                {
                    return false;
                }
            }
            if (data1.InventoryExtensionMax != data2.InventoryExtensionMax)
            {
                return false;
            }
            if (data1.InventoryExtensionItemIds.Count != data2.InventoryExtensionItemIds.Count)
            {
                return false;
            }
            for (int i = 0; i < data1.InventoryExtensionItemIds.Count; i++)
            {
                if (data1.InventoryExtensionItemIds[i] != data2.InventoryExtensionItemIds[i])
                {
                    return false;
                }
            }
            return CoreModelFormatter.WarehouseStorageDataTypeInfo.ObjectEquals(data1.m_warehouse, data2.m_warehouse);
        }

        /// <summary>
        /// Passes each persisted field through the exchange under its node name and stores whatever
        /// comes back. Derived state is left stale until OnDataSet runs.
        /// </summary>
        public static void ExchangeBagStorageData(object obj, Melvitor.IExchange ex)
        {
            var data = (BagStorageData)obj;
            if (data == null)
            {
                return;
            }
            data.m_maxInventorySlot = (int)ex.Exchange("m_maxInventorySlot", data.m_maxInventorySlot);
            data.m_itemsTempList = (List<PlayerInventoryItem>)ex.Exchange("m_itemsTempList", data.m_itemsTempList);
            data.m_itemsList = (List<PlayerInventoryItem>)ex.Exchange("m_itemsList", data.m_itemsList);
            data.InventoryExtensionMax = (int)ex.Exchange("InventoryExtensionMax", data.InventoryExtensionMax);
            data.InventoryExtensionItemIds = (List<string>)ex.Exchange("InventoryExtensionItemIds", data.InventoryExtensionItemIds);
            data.m_warehouse = (WarehouseStorageData)ex.Exchange("m_warehouse", data.m_warehouse);
        }
    }
}
