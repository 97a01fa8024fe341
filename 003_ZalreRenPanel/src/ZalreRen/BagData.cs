/*
 * Keeps a player's inventory as two views that must stay in step: `_InventoryItemList` holds every
 * entry, and `InventoryGridState` maps each grid cell, indexed [row V, column U], to the entry
 * covering it. Only items whose item object has Display set take up cells; the others live in the
 * list alone with U and V set to -1 and are matched by item id. `init` must run first: it sizes
 * the grid from the game config and fills the static lookup tables from stored item definitions.
 * After that, `addItem` and `RemoveItem` update both views together. The query methods read the
 * list and return clones, while the fit checks scan the grid for free rectangles.
 */
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using UnityEngine;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;
using ZalreRen.Models.ViewModels;

namespace ZalreRen
{
    public class BagData
    {
        public enum GridState
        {
            None,
            Lock,
            Occupy,
        }


        /// <summary>
        /// Starting slot count; `init` sets it back to 20 and `SetExtendBag` raises it.
        /// </summary>
        private int _maxInventorySlot = 20;
        public int maxBagNum = 4;
        /// <summary>
        /// The setter also copies the value into the grid's SlotsEnabled once the grid exists.
        /// Before `init` only the field changes.
        /// </summary>
        public int MaxInventorySlot
        {
            get => _maxInventorySlot;
            set
            {
                if (InventoryGridState != null)
                {
                    InventoryGridState.SlotsEnabled = value;
                }

                _maxInventorySlot = value;
            }
        }

        private bool isGetAllItems = false;

        public int InventoryExtensionMax;
        public string[] UnlockInventoryItemIds;
        private InventoryGridConfigInfo[] _bagSizes = null;
        /// <summary>
        /// The backing array is sized for the last config size in `init`, while Width and Height
        /// track the size currently shown. Cells hold references to the same objects stored in
        /// `_InventoryItemList`, so a multi-cell item appears in several cells.
        /// </summary>
        private BagArray2<PlayerInventoryItem> InventoryGridState;
        public List<int> UnlockInventorySlotCosts;
        private List<PlayerInventoryItem> _bagItemList = new List<PlayerInventoryItem>();
        private List<PlayerInventoryItem> _InventoryItemList = new List<PlayerInventoryItem>();

        /// <summary>
        /// 转换格子
        /// </summary>
        /// <param name="u"></param>
        /// <param name="v"></param>
        public void ChangeBagGridItem(int u, int v, int newU, int newV)
        {
            // The item is cleared from its own stored U and V, not from (u, v), so picking any
            // cell of a multi-cell item moves the whole item.
            var item = GetInventoryByGrid(u, v);
            if (item != null)
            {
                // Clearing first matters when the old and new footprints overlap; clearing second
                // would wipe part of the item just placed. Cells at the new position are written
                // over without any check.
                setBagGridItem(null, item.U, item.V, item.GetItemObject().SlotW, item.GetItemObject().SlotH);
                setBagGridItem(item, newU, newV, item.GetItemObject().SlotW, item.GetItemObject().SlotH);
            }
        }

        /// <summary>
        /// Writes `item` into a SizeWith by SizeHight block whose top-left is (u, v); passing null
        /// clears that block. For example, u=2, v=1 with a 2x3 size fills rows 1 to 3, columns 2 to
        /// 3.
        /// </summary>
        public void setBagGridItem(PlayerInventoryItem item, int u, int v, int SizeWith, int SizeHight)
        {
            if (item != null)
            {
                item.U = u;
                item.V = v;
            }

            for (int height = 0; height < SizeHight; height++)
            {
                for (int size = 0; size < SizeWith; size++)
                {
                    InventoryGridState[v + height, u + size] = item;
                }
            }
        }

        /// <summary>
        /// Stamps an item at the U and V it already holds, using its own slot size. `addItem` and
        /// `UpdateItemIdList` rely on this, so an item must carry its position before it reaches
        /// here.
        /// </summary>
        private void setBagGridItem(PlayerInventoryItem item)
        {
            // Items without Display take no cells, so their U and V of -1 are never used as
            // indices.
            if (!item.GetItemObject().Display)
            {
                return;
            }
            for (int height = 0; height < item.GetItemObject().SlotH; height++)
            {
                for (int size = 0; size < item.GetItemObject().SlotW; size++)
                {
                    InventoryGridState[item.V + height, item.U + size] = item;
                }
            }
        }

        /// <summary>
        /// Takes column then row, but the grid is indexed row first, hence the swapped order.
        /// </summary>
        public PlayerInventoryItem GetInventoryByGrid(int u, int v)
        {
            return InventoryGridState[v, u];
        }

        public PlayerInventoryItem isHasGridItem(int U, int V)
        {
            return InventoryGridState[V, U];
        }

        public bool IsInRange(int u, int v)
        {
            return InventoryGridState.IsInRange(u, v);
        }

        /// <summary>
        /// Both size getters read `_bagSizes`, so they work only after `init`; the first and last
        /// config entries are taken as the smallest and largest.
        /// </summary>
        public int getMinBagGridSize()
        {
            var size = _bagSizes[0];
            return size.Width * size.Height;
        }

        public InventoryGridConfigInfo getMaxBagGridSize()
        {
            return _bagSizes[_bagSizes.Length - 1];
        }

        /// <summary>
        /// Picks the first configured size whose area is strictly larger than MaxInventorySlot, and
        /// falls back to the last one. With sizes 4x5=20 and 5x5=25 and 20 slots, 4x5 fails the
        /// strict test and 5x5 is returned.
        /// </summary>
        public InventoryGridConfigInfo getBagGridSize()
        {
            var gameConfig = GameConfigInfo.Default;
            for (int i = 0; i < gameConfig.InventoryGrids.Count; i++)
            {
                var size = gameConfig.InventoryGrids[i];
                if (size.Height * size.Width > MaxInventorySlot)
                {
                    return size;
                }
            }

            return gameConfig.InventoryGrids[gameConfig.InventoryGrids.Count - 1];
        }


        /// <summary>
        /// Both lookup tables are static, so they are shared by every `BagData` and filled by
        /// `init`.
        /// </summary>
        private static readonly Dictionary<string, List<InventoryItemInfo>> _itemExIdInfos =
            new Dictionary<string, List<InventoryItemInfo>>();

        private static readonly Dictionary<ItemType, List<InventoryItemInfo>> _itemTypeInfos =
            new Dictionary<ItemType, List<InventoryItemInfo>>();

        /// <summary>
        /// Order matters here: the slot count is reset before `getBagGridSize` reads it, and
        /// `_bagSizes` is filled before the grid is built from its last entry.
        /// </summary>
        public void init()
        {
            _maxInventorySlot = 20;
            maxBagNum = 4;

            var gameConfiginfo = GameConfigInfo.Default;
            //格子信息
            _bagSizes = new InventoryGridConfigInfo[gameConfiginfo.InventoryGrids.Count];
            // Reads GameConfigInfo directly, so it does not depend on `_bagSizes` having been
            // filled yet.
            InventoryGridConfigInfo _gridInventoryConfig = getBagGridSize();
            int index = 0;
            foreach (var item in gameConfiginfo.InventoryGrids)
            {
                _bagSizes[index] = new InventoryGridConfigInfo();
                _bagSizes[index].Width = item.Width;
                _bagSizes[index].Height = item.Height;
                index++;
            }

            // Allocates for the last config entry, so growing the bag later only changes Width and
            // Height; the array is never reallocated.
            InventoryGridState = new BagArray2<PlayerInventoryItem>(
                _bagSizes[index - 1].Height,
                _bagSizes[index - 1].Width);
            InventoryGridState.Width = _gridInventoryConfig.Width;
            InventoryGridState.Height = _gridInventoryConfig.Height;
            InventoryGridState.SlotsEnabled = MaxInventorySlot;
            UnlockInventorySlotCosts = new List<int>(gameConfiginfo.InventoryGridUnlockCosts);
            UnlockInventoryItemIds = new string[maxBagNum];
            InventoryExtensionMax = 0;
            // `_itemExIdInfos` is rebuilt from scratch by grouping every stored InventoryItemInfo
            // under its ExId.
            _itemExIdInfos.Clear();
            var objs = Melvitor.DataStorage.GetObjects<InventoryItemInfo>();
            foreach (var item in objs)
            {
                if (!_itemExIdInfos.ContainsKey(item.ExId))
                {
                    _itemExIdInfos[item.ExId] = new List<InventoryItemInfo>();
                }

                _itemExIdInfos[item.ExId].Add(item);
                // One item may carry several types and is added to the list of each one.
                foreach (var type in item.GetItemTypeList())
                {
                    if (!_itemTypeInfos.ContainsKey(type))
                    {
                        _itemTypeInfos[type] = new List<InventoryItemInfo>();
                    }

                    _itemTypeInfos[type].Add(item);
                }
            }
        }


        /// <summary>
        /// Call after MaxInventorySlot changes so the visible grid size and enabled slot count
        /// follow it.
        /// </summary>
        public void UpdateBagSize()
        {
            var _gridInventoryConfig = getBagGridSize();
            InventoryGridState.Width = _gridInventoryConfig.Width;
            InventoryGridState.Height = _gridInventoryConfig.Height;
            InventoryGridState.SlotsEnabled = MaxInventorySlot;
        }

        /// <summary>
        /// Only checks that the item id exists as an ItemViewInfo and logs the id when it does not;
        /// it changes no state.
        /// </summary>
        public void setOpenBagIndex(int index, string itemId)
        {
            var itemInfo = Melvitor.DataStorage.GetObject<ItemViewInfo>(itemId);
            if (itemInfo == null)
            {
                LogHelperClient.Log(itemId + ": 不存在");
                return;
            }
        }

        /// <summary>
        /// 扩展背包
        /// </summary>
        /// <param name="item"></param>
        public void SetExtendBag(PlayerInventoryItem item)
        {
            if (item == null)
            {
                return;
            }

            // The item's GridInventoryExInfo supplies how many slots it adds; a null item is
            // ignored above.
            var size = item.GetPropertiesExInfo<GridInventoryExInfo>();
            // The chained assignment goes through the property setter, which also sets
            // SlotsEnabled. The visible size is then recomputed, so 20 slots plus 5 move the grid
            // to the first config size with area over 25.
            InventoryGridState.SlotsEnabled = MaxInventorySlot = MaxInventorySlot + size.SlotCount;
            var _gridInventoryConfig = getBagGridSize();
            InventoryGridState.Width = _gridInventoryConfig.Width;
            InventoryGridState.Height = _gridInventoryConfig.Height;
        }

        //Util随机 不重复得数据
        public int[] GetRandomSequence2(int total, int n)
        {
            // Draws n distinct values from 0 to total-1 by a partial shuffle, so n must not exceed
            // total.
            int[] source = new int[total]; //序列
            int[] result = new int[n]; //取得的随机样本放这里
            int end = total - 1;
            for (int i = 0; i < total; i++)
            {
                source[i] = i;
            }

            for (int i = 0; i < n; i++)
            {
                // Unity's int Random.Range excludes its upper bound, so s falls between 0 and end
                // inclusive.
                int s = Random.Range(0, end + 1);
                result[i] = source[s]; //数组result是不重复得随机样本
                // The picked value is replaced by the last unpicked one and the range shrinks.
                // With total=5, picking s=1 leaves {0,4,2,3} to draw from next.
                source[s] = source[end]; //序列扰乱
                end--;
            }

            return result;
        }

        public long getDateTime()
        {
            global::System.DateTime curDateTime = global::System.DateTime.Now;
            curDateTime = curDateTime.ToUniversalTime();
            // Subtracts a fixed tick offset from the current UTC ticks, then divides by 10,000,000
            // ticks per second. The integer division drops the part-second.
            return (curDateTime.Ticks - 621355968000000000L) / 10000000L;
        }


        ///////////////////////////////////包裹数据///////////////////////////////////

        /// <summary>
        /// 添加物品，无则创建,num为物品数量
        /// </summary>
        public PlayerInventoryItem addItem(PlayerInventoryItem item, int num, int u, int v)
        {
            // Returns the list entry that now holds the stock: either the passed item, newly
            // added, or the existing entry with num added. The item must not be null.
            PlayerInventoryItem playerInventoryItem = null;
            // Display items are merged with whatever occupies cell (u, v), while non-Display items
            // are merged with the entry that has the same item id.
            var Display = item.GetItemObject().Display;
            if (Display) //占格子
            {
                playerInventoryItem = GetInventoryByGrid(u, v);
            }
            else
            {
                // GetBagItemByItemId returns a clone, so the merged count is written back by
                // `UpdateItemIdList`, which swaps the clone into the list.
                playerInventoryItem = GetBagItemByItemId(item.Item);
                item.U = -1;
                item.V = -1;
            }

            if (playerInventoryItem == null)
            {
                // The new item is stamped at its own U and V, not at (u, v), so a Display item
                // must already hold its target position.
                playerInventoryItem = item;
                //设置格子数据
                setBagGridItem(playerInventoryItem);
                //添加到背包数据
                AddItemIdList(playerInventoryItem);
            }
            else
            {
                // Only num is added here; the count of `item` itself is not used on this path.
                playerInventoryItem.Count = playerInventoryItem.Count + num;
                //更新背包数据
                UpdateItemIdList(playerInventoryItem, Display);
            }

            return playerInventoryItem;
        }

        /// <summary>
        /// 更新
        /// </summary>
        private void UpdateItemIdList(PlayerInventoryItem item, bool Display)
        {
            if(item == null)
            {
                return;
            }
            {
                // Finds the list slot to replace by cell for Display items and by item id
                // otherwise. `addItem` only calls this after an entry was found, so a match exists
                // on that path.
                int index = -1;
                if (Display)
                {
                    //占用格子
                    index = _InventoryItemList.FindIndex(
                        o => o.U == item.U
                            && o.V == item.V);
                }
                else
                {
                    index = _InventoryItemList.FindIndex(o => o.Item == item.Item);
                }

                // Putting the object back keeps the list and the grid pointing at the same
                // instance; for non-Display items `setBagGridItem` returns at once.
                _InventoryItemList[index] = item;
                setBagGridItem(item);
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        private void AddItemIdList(PlayerInventoryItem item)
        {
            if(item == null)
            {
                return;
            }
            {
                // Checks for an existing entry at the same cell, or with the same id, before
                // adding.
                PlayerInventoryItem playerInventoryItem = null;
                if (item.GetItemObject().Display)
                {
                    //占用格子
                    playerInventoryItem = _InventoryItemList.Find(
                    o => o.U == item.U
                        && o.V == item.V);
                }
                else
                {
                    playerInventoryItem = GetBagItemByItemId(item.Item);
                }

                // When such an entry exists the list is left unchanged and `item` is not added.
                if (playerInventoryItem != null)
                {
                    playerInventoryItem = item;
                    return;
                }

                _InventoryItemList.Add(item);
            }
        }

        /// <summary>
        /// 移除物品
        /// </summary>
        /// <param name="item"></param>
        private void RemoveItemList(PlayerInventoryItem item)
        {
            // Display items are removed by cell, so every entry at that U and V goes.
            if (item.GetItemObject().Display)
            {
                _InventoryItemList.RemoveAll(o =>
                    o.V == item.V
                    && o.U == item.U);
            }
            else
            {
                // Non-Display entries stay in the list with Count set to 0. One with that id must
                // exist, or Find returns null and the access throws.
                _InventoryItemList.Find(o => o.Item == item.Item).Count = 0;
            }
        }

        /// <summary>
        /// 根据物品id获得物品列表
        /// </summary>
        /// <returns></returns>
        public List<PlayerInventoryItem> GetBagItemListByItemId(string itemId)
        {
            // Every query below returns clones, so callers can change the results without touching
            // the stored entries or the grid.
            var data = _InventoryItemList.Where(o =>
                o.Item == itemId
            ).ToList();
            var clone = new List<PlayerInventoryItem>();
            foreach (var item in data)
            {
                clone.Add(ObjectType.Clone(item));
            }
            return clone;
        }

        /// <summary>
        /// 根据物品标签获得物品信息
        /// </summary>
        /// <returns></returns>
        public bool GetBagItemListByTag(string tag)
        {
            var data = _InventoryItemList.Where(o =>
                    o.Item == tag).ToList();
           foreach(var item in data)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据物品id获得物品
        /// </summary>
        /// <returns></returns>
        public PlayerInventoryItem GetBagItemByItemId(string itemId)
        {
            // Returns a clone of the first entry with that id, or null; changes to it reach the
            // list only through `UpdateItemIdList`.
            var item = _InventoryItemList.Find(o =>
                o.Item == itemId);
            if (item != null)
            {
                return ObjectType.Clone(item);
            }
            return null;
        }

        /// <summary>
        /// 根据物品列表获得物品列表
        /// </summary>
        /// <returns></returns>
        public List<PlayerInventoryItem> GetBagItemByItemExId(string itemExId)
        {
            var data = _InventoryItemList.Where(o =>
                o.GetItemObject().ExId == itemExId).ToList();
            var clone = new List<PlayerInventoryItem>();
            foreach (var item in data)
            {
                clone.Add(ObjectType.Clone(item));
            }
            return clone;
        }

        /// <summary>
        /// 根据物品类型获得物品列表
        /// </summary>
        /// <returns></returns>
        public List<PlayerInventoryItem> GetBagItemByType(ItemType type)
        {
            var data = _InventoryItemList.Where(o =>
                o.HasType(type)).ToList();
            var clone = new List<PlayerInventoryItem>();
            foreach (var item in data)
            {
                clone.Add(ObjectType.Clone(item));
            }
            return clone;
        }

        /// <summary>
        /// 根据物品标签获得物品列表
        /// </summary>
        /// <returns></returns>
        public List<PlayerInventoryItem> GetBagItemByTag(ItemTag tag)
        {
            var data = _InventoryItemList.Where(o =>
                o.HasTag(tag)).ToList();
            var clone = new List<PlayerInventoryItem>();
            foreach (var item in data)
            {
                clone.Add(ObjectType.Clone(item));
            }
            return clone;
        }

        /// <summary>
        /// 根据物品列表获得物品列表
        /// </summary>
        /// <returns></returns>
        public PlayerInventoryItem GetBagItemByItemId(string itemId, PlayerInventoryItem item)
        {
            // Picks the first entry with that id whose item object Equals the given item's object,
            // compared on clones.
            var itemList = GetBagItemListByItemId(itemId);
            foreach (var info in itemList)
            {
                if (info.GetItemObject().Equals(item.GetItemObject()))
                {
                    return info;
                }
            }

            return null;
        }

        /// <summary>
        ///获取物品总和
        /// </summary>
        /// <returns></returns>
        public int GetBagItemCountByItemId(string itemId)
        {
            // Adds up Count over every entry with the id, so stacks split across cells are summed;
            // an unknown id gives 0.
            int num = 0;
            var itemList = GetBagItemListByItemId(itemId);
            foreach (var info in itemList)
            {
                num += info.Count;
            }

            return num;
        }

        /// <summary>
        ///获取物品总和
        /// </summary>
        /// <returns></returns>
        public int GetBagItemCountByItemExId(string itemExId)
        {
            int num = 0;
            var itemList = GetBagItemByItemExId(itemExId);
            foreach (var info in itemList)
            {
                num += info.Count;
            }

            return num;
        }

        /// <summary>
        ///获取物品总和
        /// </summary>
        /// <returns></returns>
        public int GetBagItemCountByItemType(ItemType type)
        {
            int num = 0;
            var itemList = GetBagItemByType(type);
            foreach (var info in itemList)
            {
                num += info.Count;
            }

            return num;
        }

        /// <summary>
        /// 移除物品
        /// </summary>
        /// <param name="item"></param>
        public void RemoveItem(PlayerInventoryItem item)
        {
            // Null is ignored. Display items have their whole footprint cleared from their stored
            // U and V before the list is updated.
            if (item == null)
            {
                return;
            }

            if (item.GetItemObject().Display)
            {
                setBagGridItem(null, item.U, item.V, item.GetItemObject().SlotW, item.GetItemObject().SlotH);
            }

            RemoveItemList(item);
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        public void ResetItemList()
        {
            // Empties both views together; the slot count and the visible size are kept.
            if (_InventoryItemList != null)
            {
                _InventoryItemList.Clear();
            }

            if (InventoryGridState != null)
            {
                InventoryGridState.Clear();
            }
        }

        /// <summary>
        /// 更新物品数量
        /// </summary>
        public void UpdataItem(int u, int v, int Count)
        {
            // Sets, rather than adds to, the count of the entry at that cell; nothing happens when
            // no entry is found. The grid needs no update because it shares the object.
            var item = _InventoryItemList.Find(o =>
                o.V == v
                && o.U == u
            );
            if (item != null)
            {
                item.Count = Count;
            }
        }


        /// <summary>
        /// Same as above but matched by item id; only the first entry with that id is changed.
        /// </summary>
        public void UpdataItem(string itemId, int Count)
        {
            var item = _InventoryItemList.Find(o =>
                o.Item == itemId
            );
            if (item != null)
            {
                item.Count = Count;
            }
        }



        /// <summary>
        /// 获得物品列表
        /// </summary>
        /// <returns></returns>
        public List<PlayerInventoryItem> GetBagAllItemList()
        {
            // A new list holding the same entry objects, so adding or removing in it does not
            // touch the bag but editing an entry does.
            return _InventoryItemList.ToList();
        }

        /// <summary>
        /// 拆分获得物品列表 把数量多余1的拆分成多个数量为1的列表
        /// </summary>
        /// <returns></returns>
        public List<PlayerInventoryItem> GetBagAllItemNumList(List<PlayerInventoryItem> itemList)
        {
            // Expands stacks into single units: an entry with Count 3 becomes three copies with
            // Count 1.
            List<PlayerInventoryItem> items = new List<PlayerInventoryItem>();
            foreach (var item in itemList)
            {
                if (item.Count > 1)
                {
                    for (int i = 0; i < item.Count; i++)
                    {
                        PlayerInventoryItem info = new PlayerInventoryItem();
                        PlayerInventoryItem.ClonePlayerInventoryItem(item, info, true);
                        info.Count = 1;
                        items.Add(info);
                    }
                }
                else
                {
                    // Entries with Count 1 or less are passed through as the same object, not
                    // copied.
                    items.Add(item);
                }
            }

            return items;
        }

        private ItemVO selectedItem;

        public void SetselectedItem(ItemVO item)
        {
            selectedItem = item;
        }


        private bool inExtendGrid = false;

        public void SetInExtendGrid(bool b)
        {
            inExtendGrid = b;
        }

        public bool isInExtendGrid()
        {
            return inExtendGrid;
        }


        /// <summary>
        /// Turns a cell (U, V) and an item size into a position relative to the centre of the
        /// visible grid, at 65 units per cell with y pointing up. On a 5x4 grid, U=0, V=0 and size
        /// 1x1 give x=(0-2.5)*65+32.5=-130 and y=(2-0)*65-32.5=97.5.
        /// </summary>
        public Vector2 ChangePos(float V, float U, float SizeX, float SizeY)
        {
            var _gridInventoryConfig = getBagGridSize();
            float x = (U - _gridInventoryConfig.Width / 2f) * 65;
            float y = (_gridInventoryConfig.Height / 2f - V) * 65;
            x = x + SizeX * 65 / 2;
            y = y - SizeY * 65 / 2;
            return new Vector2(x, y);
        }

        /// <summary>
        /// Reverses `ChangePos` for the top-left cell; SizeX and SizeY are not used. From x=-130:
        /// floor(-2+2.5)=0. From y=97.5: |ceil(1.5-2)|=0, giving cell (0, 0).
        /// </summary>
        public InventoryGridRect ChangeColRow(float x, float y, float SizeX, float SizeY)
        {
            var _gridInventoryConfig = getBagGridSize();
            float U = Mathf.Floor(x / 65 + _gridInventoryConfig.Width / 2f);
            float V = Mathf.Abs(Mathf.Ceil(y / 65 - _gridInventoryConfig.Height / 2f));
            return new InventoryGridRect { U = (int)U, V = (int)V };
        }

        /// <summary>
        /// 按物品id获得物品
        /// </summary>
        /// <param name="itemExId"></param>
        /// <returns></returns>
        public static List<InventoryItemInfo> GetItemByItemExId(string itemExId)
        {
            // Throws when the ExId was not loaded by `init`, unlike the overload below that
            // returns null.
            return _itemExIdInfos[itemExId];
        }

        /// <summary>
        /// 按物品id获得物品
        /// </summary>
        /// <param name="itemExId"></param>
        /// <returns></returns>
        public static InventoryItemInfo GetItemByItemExId(string itemExId, int index = 0)
        {
            // Returns null for an unknown ExId, but an index past that ExId's list still throws.
            if (_itemExIdInfos.ContainsKey(itemExId))
            {
                return _itemExIdInfos[itemExId][index];
            }

            return null;
        }

        /// <summary>
        /// 按物品类型获得物品
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<InventoryItemInfo> GetItemByItemExId(ItemType type)
        {
            // Looks up by item type despite the method name; an unknown type throws.
            return _itemTypeInfos[type];
        }

        /// <summary>
        /// 按物品类型获得物品
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static InventoryItemInfo GetItemByItemType(ItemType type, int index = 0)
        {
            if (_itemTypeInfos.ContainsKey(type))
            {
                return _itemTypeInfos[type][index];
            }

            return null;
        }

        /// <summary>
        /// 获得天赋点数量
        /// </summary>
        /// <returns></returns>
        public int GetTalentPoint()
        {
            // Both totals sum every stack of one fixed item id through `GetBagItemCountByItemId`.
            var items = GetBagItemCountByItemId("ItemConfig.talentPoint");
            return items;
        }

        /// <summary>
        /// 获得金钱数量
        /// </summary>
        /// <returns></returns>
        public int GetMoney()
        {
            var items = GetBagItemCountByItemId("ItemConfig.moneny");
            return items;
        }

        /// <summary>
        /// 检测晶魄是否足够
        /// </summary>
        /// <param name="costItems"></param>
        /// <returns></returns>
        public bool CheckCost(List<PlayerInventoryItem> costItems)
        {
            // Each cost line is checked alone against the full total for its id. Two lines of 5
            // for the same id both pass with 6 in the bag.
            foreach (var item in costItems)
            {
                var num = GetBagItemCountByItemId(item.Item);
                if (num < item.Count)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 检测晶魄是否足够
        /// </summary>
        /// <param name="costItems"></param>
        /// <returns></returns>
        public bool CheckCostExId(List<PlayerInventoryItem> costItems)
        {
            // Matches by the cost item's ExId, so any item sharing that ExId counts toward the
            // total.
            foreach (var item in costItems)
            {
                var num = GetBagItemCountByItemExId(item.GetItemObject()?.ExId);
                if (num < item.Count)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        ///  获得背包大小
        /// </summary>
        /// <returns></returns>
        public int CheckBagSize()
        {
            // This counts empty cells among the first MaxInventorySlot cells. The second index
            // wraps at Width, and then the first index moves on by one.
            int widthSize = InventoryGridState.Width;
            int heightSize = InventoryGridState.Height;
            int col = 0, row = 0, emptySize = 0;
            // With 20 slots and Width 5 the loop visits all five cells of rows 0 to 3; cells
            // beyond the slot count are never counted.
            for (int i = 0; i < MaxInventorySlot; i++)
            {
                if (row >= widthSize)
                {
                    row = 0;
                    col += 1;
                }

                if (InventoryGridState[col, row] == null)
                {
                    emptySize += 1;
                }

                row += 1;
            }

            return emptySize;
        }

        /// <summary>
        /// 检测列表是否能塞满放完身上
        /// </summary>
        /// <returns></returns>
        public bool IsItemListPutInBag(List<PlayerInventoryItem> itemList)
        {
            int widthSize = InventoryGridState.Width;
            int heightSize = InventoryGridState.Height;
            //存放过滤叠加了的列表
            List<PlayerInventoryItem> items = new List<PlayerInventoryItem>();
            // Items that can be merged whole into an existing stack need no cells and are dropped
            // before placement is tested.
            for (int i = 0; i < itemList.Count; ++i)
            {
                //检测背包有没有该物品  重复叠加减少 计算步骤
                bool result = CheckBagItemEqualByItemAndStacked(itemList[i]);
                if (!result)
                {
                    items.Add(itemList[i]);
                }
            }

            var reserved = new List<InventoryGridRect>();
            // A throwaway non-null entry marks reserved cells, so each later
            // `FindEmptyInventoryGrid` call skips space promised to an earlier item.
            var placeholder = new PlayerInventoryItem();
            bool fits = true;
            for (int i = 0; i < items.Count; i++)
            {
                int itemHeightSize = items[i].GetItemObject().SlotH;
                int itemWidhtSize = items[i].GetItemObject().SlotW;
                //以物品尺寸找格子在列表中是是否有连续可放置的空格子
                var rect = FindEmptyInventoryGrid(itemWidhtSize, itemHeightSize);
                if (rect == null)
                {
                    fits = false;
                    break;
                }

                // Reservations go straight into the real grid, so the method must clear them
                // before it returns.
                setBagGridItem(placeholder, rect.U, rect.V, itemWidhtSize, itemHeightSize);
                reserved.Add(rect);
            }

            // Every reserved rectangle was empty when found, so writing null restores the grid
            // exactly, including after an early break.
            foreach (var rect in reserved)
            {
                setBagGridItem(null, rect.U, rect.V, rect.W, rect.H);
            }

            return fits;
        }

        /// <summary>
        /// 检测背包是否可叠加
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool CheckBagItemEqualByItemAndStacked(PlayerInventoryItem item)
        {
            if (item == null)
            {
                return false;
            }

            // True only when one existing stack with equal properties can take the whole count.
            // With MaxStack 99 and Count 90, adding 5 passes (9-5=4 ≥ 0) and adding 10 fails.
            var list = _InventoryItemList.Where(o => o.Item == item.Item);
            foreach (var jtem in list)
            {
                //校验属性
                var result = jtem.GetProperties().Equals(item.GetProperties());
                if (result)
                {
                    //最大叠加数量
                    int stackCount = jtem.GetItemObject().MaxStack - jtem.Count;
                    int null_occupy = stackCount - item.Count;
                    if (stackCount > 0 && null_occupy >= 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// 获得物品占用格子数量
        /// </summary>
        /// <returns></returns>
        private int CheckItemNeedGrid(PlayerInventoryItem item)
        {
            if (item == null)
            {
                return 0;
            }

            // Cells a count needs once split into full stacks: Count 25, MaxStack 10 and a 1x2
            // item give ceil(2.5)=3 stacks, so 6 cells.
            int itemHeightSize = item.GetItemObject().SlotH;
            int itemWidhtSize = item.GetItemObject().SlotW;
            int itemCount = item.GetItemObject().MaxStack;
            float mod = Mathf.Ceil((float) item.Count / itemCount);
            return (int) (itemHeightSize * itemWidhtSize * mod);
        }

        /// <summary>
        /// 获得当前显示的背包尺寸
        /// </summary>
        /// <returns></returns>
        InventoryGridConfigInfo GetCurInventorySize()
        {
            // Uses the same strict area rule as `getBagGridSize`, with the slot count read once.
            var gameConfig = GameConfigInfo.Default;
            int curMaxInventorySlot = MaxInventorySlot;
            for (int i = 0; i < gameConfig.InventoryGrids.Count; i++)
            {
                var size = gameConfig.InventoryGrids[i];
                if (size.Height * size.Width > curMaxInventorySlot)
                {
                    return size;
                }
            }

            return gameConfig.InventoryGrids[gameConfig.InventoryGrids.Count - 1];
        }

        /// <summary>
        /// 在背包中检测小的，看装得下不
        /// </summary>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <returns></returns>
        public InventoryGridRect FindEmptyInventoryGrid(int w, int h)
        {
            //获取当前格子   注意每次进入背包 都需要计算背包的尺寸 就算没有修改背包尺寸  
            var _gridInventoryConfig = GetCurInventorySize();

            // Scans row by row from the top-left and returns the first free cell whose w by h
            // block is fully in range and empty, or null when none fits.
            bool finded = false;
            //判断是否存在空位置摆放
            for (int v = 0; v < _gridInventoryConfig.Height; v++)
            {
                for (int u = 0; u < _gridInventoryConfig.Width; u++)
                {
                    //每到末尾则结束本次循环
                    if (!InventoryGridState.IsInRange(u, v))
                    {
                        // Once a column is out of range, the rest of that row is skipped and the
                        // scan moves to the next row.
                        break;
                    }

                    var item = InventoryGridState[v, u];
                    if (item == null) //格子是空的
                    {
                        finded = true;
                        // `size` steps over rows (h) and `height` over columns (w); any cell that
                        // is out of range or occupied rejects this start cell.
                        for (int size = 0; size < h; size++)
                        {
                            for (int height = 0; height < w; height++)
                            {
                                //判断他的位置是不行
                                if (!InventoryGridState.IsInRange(u + height, v + size))
                                {
                                    finded = false;
                                    break;
                                }

                                item = InventoryGridState[v + size, u + height];

                                if (item != null)
                                {
                                    finded = false;
                                    break;
                                }
                            }

                            if (!finded)
                            {
                                break;
                            }
                        }

                        // The rectangle returned carries W and H, which the caller uses later to
                        // clear the same block.
                        if (finded)
                        {
                            return new InventoryGridRect
                            {
                                U = u,
                                V = v,
                                W = w,
                                H = h
                            };
                        }
                    }
                }

                if (finded)
                {
                    break;
                }
            }

            return null;
        }

        /// <summary>
        /// 获得背包消耗便捷品(能叠加得物品
        /// </summary>
        /// <param name="newItem">销耗品</param>
        public PlayerInventoryItem GetInventoryItemUnder(PlayerInventoryItem newItem)
        {
            // Returns the first stack with the same id that `CheckInventoryItemEqual` accepts and
            // that is below MaxStack, or null; the stored entry itself is returned, not a clone.
            var InventoryItems = _InventoryItemList.Where(o => o.Item == newItem.Item).ToList();
            for (int i = 0; i < InventoryItems.Count; i++)
            {
                var item = InventoryItems[i];
                //校验属性
                var result = CheckInventoryItemEqual(item, newItem);
                if (result)
                {
                    //最大叠加数量
                    int stackCount = item.GetItemObject().MaxStack;
                    if (stackCount > item.Count)
                    {
                        return item;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 判断背包是否唯一
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public bool CheckInventoryItemEqual(PlayerInventoryItem a, PlayerInventoryItem b)
        {
            // Equal when Type matches and ElementValue and properties match by the `!=` operator,
            // with both null counted as matching.
            if (a == null || b == null) return false;
            //判断属性 
            var flagElementValue = false;
            // The comparison runs only when at least one side is set; both null leaves the flag
            // false.
            if (a.ElementValue != null || b.ElementValue != null)
            {
                flagElementValue = a.ElementValue != b.ElementValue;
            }

            var flagType = a.Type != b.Type;
            var flagProp = false;
            if (a.GetProperties() != null || b.GetProperties() != null)
            {
                flagProp = a.GetProperties() != b.GetProperties();
            }

            if (!flagElementValue && !flagType && !flagProp)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 判断背包是否足够容纳
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public bool IsBagEnought(List<PlayerInventoryItem> items)
        {
            // Counts occupied and empty cells over the visible size, then checks that the extra
            // cells needed still fit the slot count.
            var maxBagGridSize = MaxInventorySlot;
            var _gridInventoryConfig = GetCurInventorySize();
            int curBagGrid = 0; //当前以占用的格子
            int curNullBagGrid = 0; //当前未占用的格子
            for (int v = 0; v < _gridInventoryConfig.Height; v++)
            {
                for (int u = 0; u < _gridInventoryConfig.Width; u++)
                {
                    var item = InventoryGridState[v, u];
                    if (item == null)
                    {
                        curNullBagGrid++;
                    }

                    if (item != null)
                    {
                        curBagGrid++;
                    }
                }
            }

            // A full grid fails at once, even when every incoming item could stack.
            if (curNullBagGrid <= 0)
            {
                return false;
            }

            //检测背包 并累加需要占用的格子
            int needBagGrid = 0;
            for (int i = 0; i < items.Count; i++)
            {
                var item = items[i];
                // Each item counts as one cell, whatever its slot size, when no open stack exists
                // or when its count would overflow that stack.
                var playerInventoryItem =
                    GetInventoryItemUnder(item);
                //null 则代表需要额外占用格子
                if (playerInventoryItem == null)
                {
                    needBagGrid++;
                    continue;
                }

                // For example, a stack of 95 with MaxStack 99 plus 5 incoming gives 100 > 99, so
                // one more cell is counted.
                if (playerInventoryItem.GetItemObject().MaxStack < playerInventoryItem.Count + item.Count)
                {
                    //溢出了
                    needBagGrid++;
                }
            }

            // With 18 cells occupied and 2 needed, 20 ≤ 20 passes when MaxInventorySlot is 20.
            return curBagGrid + needBagGrid <= maxBagGridSize;
        }
    }
}
