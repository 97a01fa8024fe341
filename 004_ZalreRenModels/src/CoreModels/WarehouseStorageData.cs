/*
 * Keeps a player's bag items, a temporary item list, inventory-extension ids and warehouse
 * contents. Two private indexes sit over the bag list: a dictionary from NumRid to item, and a set
 * of NumRids whose item config has Display off. FixData replaces nulls and rebuilds both indexes
 * from m_itemsList, so it must run after the lists are loaded or replaced (OnDataSet calls it)
 * before lookups by NumRid work. Adding and removing go through OnItemAdd and OnItemRemove, which
 * update the list and both indexes together. The static functions at the end form the
 * serialization formatter, and they neither read nor write the private indexes.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CoreModels
{

    public class WarehouseStorageData
    {
        // 私有
        private Dictionary<int, PlayerInventoryItem> m_itemsDict = new Dictionary<int, PlayerInventoryItem>();                   //腰带包裹
        /// <summary>
        /// NumRids of bag items whose config has Display set to false. IsBagEnought adds their
        /// count back to the free slots, because such items sit in m_itemsList without taking a
        /// slot.
        /// </summary>
        private HashSet<int> m_ItemNumRidInGridListNotDisplay = new HashSet<int>();     //存放道具NumRid

        /// <summary>
        /// Bag capacity compared against m_itemsList in IsBagEnought.
        /// </summary>
        public int m_maxInventorySlot;                                                  //最大背包格子数      
        public List<PlayerInventoryItem> m_itemsTempList = new List<PlayerInventoryItem>();               //临时道具
        /// <summary>
        /// The list that owns the bag items; the two private indexes are derived from it.
        /// </summary>
        public List<PlayerInventoryItem> m_itemsList = new List<PlayerInventoryItem>();                   //投的道具   

        //For Inventory Extension items
        public int InventoryExtensionMax;
        public List<string> InventoryExtensionItemIds = new List<string>();

        //仓库
        public int WarehouseActivated;
        public int WarehouseGrid;
        public List<PlayerInventoryItem> WarehouseItems = new List<PlayerInventoryItem>();  //仓库道具;
        public PlayerInventoryItem WarehouseMoney;                                          // 仓库货币      

        /// <summary>
        /// 修正数据
        /// </summary>
        public void FixData()
        {
            if (m_itemsTempList == null)
            {
                m_itemsTempList = new List<PlayerInventoryItem>();
            }

            for (int i = 0; i < m_itemsTempList.Count; i++)
            {
                if (m_itemsTempList[i] == null)
                {
                    m_itemsTempList[i] = new PlayerInventoryItem();
                }
                m_itemsTempList[i].FixData();
            }


            if (m_itemsList == null)
            {
                m_itemsList = new List<PlayerInventoryItem>();
            }

            m_itemsDict.Clear();
            m_ItemNumRidInGridListNotDisplay.Clear();

            for (int i = 0; i < m_itemsList.Count; i++)
            {
                if (m_itemsList[i] == null)
                {
                    m_itemsList[i] = new PlayerInventoryItem();                                         //对投包剔除null
                }
                // The item's own FixData runs before indexing, so its NumRid and config lookup are
                // read from the repaired item.
                m_itemsList[i].FixData();

                //字典索引
                PlayerInventoryItem oldItem = null;
                PlayerInventoryItem item = m_itemsList[i];
                if (m_itemsDict.TryGetValue(item.NumRid, out oldItem))
                {
                    m_itemsDict[item.NumRid] = item;
                }
                m_itemsDict[item.NumRid] = item;
                // Items whose config lookup returns null stay out of the hidden set, so they count
                // as taking a slot.
                InventoryItemInfo itemInfo = item.GetItemObject();
                if (itemInfo != null && !itemInfo.Display)
                {
                    m_ItemNumRidInGridListNotDisplay.Add(item.NumRid);
                }
            }

            // Both indexes are cleared before the rebuild, so a NumRid that has left m_itemsList
            // no longer stays in the dictionary.
            if (InventoryExtensionItemIds == null)
            {
                InventoryExtensionItemIds = new List<string>();
            }

            //Warehouse
            if (WarehouseItems == null)
            {
                WarehouseItems = new List<PlayerInventoryItem>();
            }

            for (var i = 0; i < WarehouseItems.Count; i++)
            {
                if (WarehouseItems[i] == null)
                {
                    WarehouseItems[i] = new PlayerInventoryItem();
                }
                WarehouseItems[i].FixData();
            }

            if (WarehouseMoney == null)
            {
                WarehouseMoney = new PlayerInventoryItem();
            }
            WarehouseMoney.FixData();

            // A slot count of 5 or less is treated as unset. For example, 0 or 5 becomes 18, while
            // 6 stays 6.
            if (m_maxInventorySlot <= 5)
            {
                m_maxInventorySlot = 18;
            }
        }

        /// <summary>
        /// Answers whether itemAgr.Count of itemAgr.Item fits. Hidden items always fit. Otherwise
        /// the room left in existing stacks of that item is taken off first, and the rest is turned
        /// into whole stacks to compare with the free slots. Example: with MaxStack 20, one stack
        /// of 15 and Count 12, the remainder is 12 - 5 = 7, which needs 1 slot. With 18 slots and
        /// 17 items, 2 of them hidden, the free slots are 18 - 17 + 2 = 3, so it returns true.
        /// </summary>
        public bool IsBagEnought(ItemOperatorAgr itemAgr)
        {
            InventoryItemInfo info = GetItemInfoByIndex(itemAgr.Item);
            if (!info.Display)
            {
                return true;
            }

            int suppleCount = itemAgr.Count;
            int maxStack = info.MaxStack;
            foreach (var item in m_itemsList)
            {
                if (itemAgr.Item.Equals(item.Item))
                {
                    // Each matching stack lowers the remainder by its free room, and the method
                    // returns as soon as the remainder reaches zero.
                    suppleCount -= maxStack - item.Count;
                    if (suppleCount <= 0)
                    {
                        return true;
                    }
                }
            }

            // Ceiling rounds the remainder up to whole stacks: at MaxStack 20, 7 items need 1 slot
            // and 41 items need 3.
            int slotNum = (int)Math.Ceiling(suppleCount * 1.0 / maxStack);

            // Free slots are capacity minus the list length plus the hidden entries, since hidden
            // items are in the list but use no slot.
            if (slotNum <= (m_maxInventorySlot - m_itemsList.Count + m_ItemNumRidInGridListNotDisplay.Count))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取当前所有道具
        /// </summary>
        /// <returns></returns>
        public List<PlayerInventoryItem> GetAllItems()
        {
            return m_itemsList;
        }

        /// <summary>
        /// 根据索引获取道具基础信息
        /// </summary>
        /// <param name="itemIndex"></param>
        /// <returns></returns>
        public InventoryItemInfo GetItemInfoByIndex(string itemIndex)
        {
            return DataStorage.GetObject(itemIndex, typeof(InventoryItemInfo)) as InventoryItemInfo;
        }

        /// <summary>
        /// 获取指定唯一ID的道具信息
        /// </summary>
        /// <param name="numRid"></param>
        /// <returns></returns>
        public PlayerInventoryItem GetItemByNumRid(int numRid)
        {
            PlayerInventoryItem outItem = null;
            m_itemsDict.TryGetValue(numRid, out outItem);
            return outItem;
        }

        /// <summary>
        /// 根据道具索引获取道具信息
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
        /// 消耗道具通过唯一编码
        /// </summary>
        /// <param name="numRid"></param>
        /// <param name="count"></param>
        /// <param name="removeItemList"></param>
        /// <param name="updateItemList"></param>
        /// <returns></returns>
        public bool DeleteItemByNumRid(int numRid, int count, List<PlayerInventoryItem> removeItemList, List<PlayerInventoryItem> updateItemList)
        {
            if (removeItemList == null || updateItemList == null)
            {
                return false;
            }

            PlayerInventoryItem deleteItem = null;
            if (!m_itemsDict.TryGetValue(numRid, out deleteItem))
            {
                return false;
            }

            if (deleteItem.Count < count)
            {
                return false;
            }

            string deleteItemIndex = deleteItem.Item;
            // Passing the stack's own Item means the Item check in CostItemByIndex passes for this
            // call.
            return CostItemByIndex(numRid, deleteItemIndex, ref count, removeItemList, updateItemList);
        }

        /// <summary>
        /// 消耗道具通过道具编码
        /// </summary>
        /// <param name="numRid"></param>
        /// <param name="costItemIndex"></param>
        /// <param name="costCount"></param>
        /// <param name="removeItemList"></param>
        /// <param name="updateItemList"></param>
        /// <returns></returns>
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
                int oriNum = item.Count;
                if (oriNum <= costCount)
                {
                    costCount = costCount - oriNum;
                    removeItemList.Add(item);
                    // OnItemRemove also drops the NumRid from the dictionary and the hidden set,
                    // so later lookups miss the stack; removeItemList keeps the object for the
                    // caller.
                    this.OnItemRemove(numRid);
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
        /// 添加道具
        /// </summary>
        /// <param name="item"></param>
        /// <param name="playerData"></param>
        /// <param name="addItemList"></param>
        /// <param name="updateItemList"></param>
        /// <param name="residueList"></param>
        /// <returns></returns>
        public List<PlayerInventoryItem> AddItemByObject(PlayerInventoryItem item, PlayerData playerData, List<PlayerInventoryItem> addItemList, List<PlayerInventoryItem> updateItemList, List<PlayerInventoryItem> residueList)
        {
            int oriNum = item.Count;
            int maxStack = item.GetItemObject().MaxStack;
            string itemIndex = item.Item;
            bool notHide = item.GetItemObject().Display;

            foreach (var it in m_itemsList)
            {
                if (itemIndex.Equals(it.Item))
                {
                    int freeCount = maxStack - it.Count;
                    // For hidden items the existing stack's room is ignored, so the whole incoming
                    // count goes into the first matching stack and the method returns.
                    if (!notHide)
                    {
                        freeCount = oriNum;
                    }
                    if (freeCount > 0)
                    {
                        freeCount = oriNum <= freeCount ? oriNum : freeCount;
                        it.Count += freeCount;
                        oriNum -= freeCount;
                        updateItemList.Add(it);
                        if (oriNum <= 0)
                        {
                            return residueList;
                        }
                    }
                }
            }

            while (oriNum > 0)
            {
                // Each new stack is a clone of the incoming item with its own Count, Rid and
                // NumRid. NumRid is set through the out argument before OnItemAdd indexes it.
                PlayerInventoryItem newItem = ObjectType.Clone(item);
                int num = oriNum <= maxStack ? oriNum : maxStack;
                newItem.Count = num;
                oriNum -= num;
                newItem.Rid = playerData.NewCreatItemRid(out newItem.NumRid, "item");
                this.OnItemAdd(newItem);
                addItemList.Add(newItem);
            }
            return residueList;
        }

        /// <summary>
        /// 道具数据值变动触发
        /// </summary>
        public void OnDataSet()
        {
            this.FixData();
        }

        /// <summary>
        /// 道具移除触发
        /// </summary>
        /// <param name="numRid"></param>
        public void OnItemRemove(int numRid)
        {
            PlayerInventoryItem item = null;
            if (!m_itemsDict.TryGetValue(numRid, out item))
            {
                //如果不存在则返回
                return;
            }
            m_itemsList.Remove(item);
            m_itemsDict.Remove(numRid);

            if (!item.GetItemObject().Display)
            {
                this.m_ItemNumRidInGridListNotDisplay.Remove(item.NumRid);
            }
        }

        /// <summary>
        /// 道具添加触发
        /// </summary>
        /// <param name="item"></param>
        public void OnItemAdd(PlayerInventoryItem item)
        {
            this.m_itemsDict[item.NumRid] = item;
            m_itemsList.Add(item);
            if (!item.GetItemObject().Display)
            {
                this.m_ItemNumRidInGridListNotDisplay.Add(item.NumRid);
            }
        }

        /// <summary>
        /// Builds the object from named nodes and appends list items to the lists the field
        /// initializers create. The private indexes stay empty, so FixData has to run before NumRid
        /// lookups or IsBagEnought.
        /// </summary>
        public static object ReadWarehouseStorageData(IDataReader reader)
        {
            WarehouseStorageData data = new WarehouseStorageData();
            data.m_maxInventorySlot = ObjectType.ReadInt32(reader.Node("m_maxInventorySlot"));
            ReadItemList(reader, "m_itemsTempList", data.m_itemsTempList);
            ReadItemList(reader, "m_itemsList", data.m_itemsList);
            data.InventoryExtensionMax = ObjectType.ReadInt32(reader.Node("InventoryExtensionMax"));
            foreach (IDataReader idReader in reader.Nodes("InventoryExtensionItemIds"))
            {
                data.InventoryExtensionItemIds.Add(ObjectType.ReadString(idReader));
            }
            data.WarehouseActivated = ObjectType.ReadInt32(reader.Node("WarehouseActivated"));
            data.WarehouseGrid = ObjectType.ReadInt32(reader.Node("WarehouseGrid"));
            ReadItemList(reader, "WarehouseItems", data.WarehouseItems);
            data.WarehouseMoney = (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("WarehouseMoney"));
            return data;
        }

        /// <summary>
        /// Writes nothing for a null object. Null lists become zero-length arrays, so every array
        /// node is still written.
        /// </summary>
        public static void WriteWarehouseStorageData(IDataWriter writer, object value)
        {
            WarehouseStorageData data = (WarehouseStorageData)value;
            if (data == null)
            {
                return;
            }

            ObjectType.WriteInt32(writer.Node("m_maxInventorySlot"), data.m_maxInventorySlot);
            WriteItemList(writer, "m_itemsTempList", data.m_itemsTempList);
            WriteItemList(writer, "m_itemsList", data.m_itemsList);
            ObjectType.WriteInt32(writer.Node("InventoryExtensionMax"), data.InventoryExtensionMax);
            if (data.InventoryExtensionItemIds != null)
            {
                IDataArrayWriter idsWriter = writer.Nodes("InventoryExtensionItemIds", data.InventoryExtensionItemIds.Count);
                foreach (string id in data.InventoryExtensionItemIds)
                {
                    ObjectType.WriteString(idsWriter.Item(), id);
                }
                idsWriter.Finish();
            }
            else
            {
                writer.Nodes("InventoryExtensionItemIds", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node("WarehouseActivated"), data.WarehouseActivated);
            ObjectType.WriteInt32(writer.Node("WarehouseGrid"), data.WarehouseGrid);
            WriteItemList(writer, "WarehouseItems", data.WarehouseItems);
            InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("WarehouseMoney"), data.WarehouseMoney);
        }

        /// <summary>
        /// Clears the target's lists before refilling them, so an existing target ends with exactly
        /// the source's items, each one cloned through the item formatter. The private indexes are
        /// not copied, so the copy needs FixData before NumRid lookups.
        /// </summary>
        public static object CloneWarehouseStorageData(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new WarehouseStorageData() : null;
            }

            WarehouseStorageData from = (WarehouseStorageData)source;
            WarehouseStorageData to = target != null ? (WarehouseStorageData)target : new WarehouseStorageData();
            to.m_maxInventorySlot = from.m_maxInventorySlot;
            CloneItemList(from.m_itemsTempList, to.m_itemsTempList, autoNew);
            CloneItemList(from.m_itemsList, to.m_itemsList, autoNew);
            to.InventoryExtensionMax = from.InventoryExtensionMax;
            to.InventoryExtensionItemIds.Clear();
            foreach (string id in from.InventoryExtensionItemIds)
            {
                to.InventoryExtensionItemIds.Add(id);
            }
            to.WarehouseActivated = from.WarehouseActivated;
            to.WarehouseGrid = from.WarehouseGrid;
            CloneItemList(from.WarehouseItems, to.WarehouseItems, autoNew);
            to.WarehouseMoney = (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(from.WarehouseMoney, null, autoNew);
            return to;
        }

        /// <summary>
        /// Compares the serialized fields in order and stops at the first difference. Lists must
        /// match in length and item by item in order, and the private indexes take no part.
        /// </summary>
        public static bool ObjectEqualsWarehouseStorageData(object obj1, object obj2)
        {
            WarehouseStorageData left = (WarehouseStorageData)obj1;
            WarehouseStorageData right = (WarehouseStorageData)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            if (left.m_maxInventorySlot != right.m_maxInventorySlot)
            {
                return false;
            }
            if (!ItemListEquals(left.m_itemsTempList, right.m_itemsTempList))
            {
                return false;
            }
            if (!ItemListEquals(left.m_itemsList, right.m_itemsList))
            {
                return false;
            }
            if (left.InventoryExtensionMax != right.InventoryExtensionMax)
            {
                return false;
            }
            if (left.InventoryExtensionItemIds.Count != right.InventoryExtensionItemIds.Count)
            {
                return false;
            }
            for (int i = 0; i < left.InventoryExtensionItemIds.Count; i++)
            {
                if (left.InventoryExtensionItemIds[i] != right.InventoryExtensionItemIds[i])
                {
                    return false;
                }
            }
            if (left.WarehouseActivated != right.WarehouseActivated)
            {
                return false;
            }
            if (left.WarehouseGrid != right.WarehouseGrid)
            {
                return false;
            }
            if (!ItemListEquals(left.WarehouseItems, right.WarehouseItems))
            {
                return false;
            }
            return InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(left.WarehouseMoney, right.WarehouseMoney);
        }

        /// <summary>
        /// Passes each serialized field through the exchange by name and keeps the returned value.
        /// List fields are replaced whole, so the indexes may no longer match m_itemsList until
        /// FixData runs.
        /// </summary>
        public static void ExchangeWarehouseStorageData(object obj, IExchange ex)
        {
            WarehouseStorageData data = (WarehouseStorageData)obj;
            if (data == null)
            {
                return;
            }

            data.m_maxInventorySlot = (int)ex.Exchange("m_maxInventorySlot", data.m_maxInventorySlot);
            data.m_itemsTempList = (List<PlayerInventoryItem>)ex.Exchange("m_itemsTempList", data.m_itemsTempList);
            data.m_itemsList = (List<PlayerInventoryItem>)ex.Exchange("m_itemsList", data.m_itemsList);
            data.InventoryExtensionMax = (int)ex.Exchange("InventoryExtensionMax", data.InventoryExtensionMax);
            data.InventoryExtensionItemIds = (List<string>)ex.Exchange("InventoryExtensionItemIds", data.InventoryExtensionItemIds);
            data.WarehouseActivated = (int)ex.Exchange("WarehouseActivated", data.WarehouseActivated);
            data.WarehouseGrid = (int)ex.Exchange("WarehouseGrid", data.WarehouseGrid);
            data.WarehouseItems = (List<PlayerInventoryItem>)ex.Exchange("WarehouseItems", data.WarehouseItems);
            data.WarehouseMoney = (PlayerInventoryItem)ex.Exchange("WarehouseMoney", data.WarehouseMoney);
        }

        /// <summary>
        /// Appends to the given list rather than replacing it, so it relies on the empty list from
        /// the field initializer.
        /// </summary>
        private static void ReadItemList(IDataReader reader, string name, List<PlayerInventoryItem> items)
        {
            foreach (IDataReader itemReader in reader.Nodes(name))
            {
                items.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(itemReader));
            }
        }

        /// <summary>
        /// A null list is written as a zero-length array. Otherwise the array is opened with its
        /// item count, and each item is written into its own slot before Finish.
        /// </summary>
        private static void WriteItemList(IDataWriter writer, string name, List<PlayerInventoryItem> items)
        {
            if (items == null)
            {
                writer.Nodes(name, 0).Finish();
                return;
            }

            IDataArrayWriter arrayWriter = writer.Nodes(name, items.Count);
            foreach (PlayerInventoryItem item in items)
            {
                InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrayWriter.Item(), item);
            }
            arrayWriter.Finish();
        }

        /// <summary>
        /// Clears the target list first, then clones each source item with a null target. Both
        /// lists must be non-null.
        /// </summary>
        private static void CloneItemList(List<PlayerInventoryItem> from, List<PlayerInventoryItem> to, bool autoNew)
        {
            to.Clear();
            foreach (PlayerInventoryItem item in from)
            {
                to.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
            }
        }

        /// <summary>
        /// Order-sensitive: the same items in another order are unequal. Both lists must be
        /// non-null, and items are compared through the item formatter.
        /// </summary>
        private static bool ItemListEquals(List<PlayerInventoryItem> left, List<PlayerInventoryItem> right)
        {
            if (left.Count != right.Count)
            {
                return false;
            }
            for (int i = 0; i < left.Count; i++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(left[i], right[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
