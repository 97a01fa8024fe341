// Stand-in for the game server: the player's bag (grid placement, stacks, money, currencies) and
// the pushes that tell the client about each change.
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace GameServer
{
    /// <summary>
    /// What one request did to the bag; <see cref="PlayerState.Flush"/> pushes it to the client.
    /// </summary>
    public class BagChanges
    {
        public readonly List<PlayerInventoryItem> Added = new List<PlayerInventoryItem>();
        public readonly List<PlayerInventoryItem> Updated = new List<PlayerInventoryItem>();
        public readonly List<int> Removed = new List<int>();
        /// <summary>
        /// Items gained (item id and count), shown to the player as "got" tips.
        /// </summary>
        public readonly List<PlayerInventoryItem> Gained = new List<PlayerInventoryItem>();
        public readonly List<CurrencyTypes> Currencies = new List<CurrencyTypes>();

        public bool IsEmpty => Added.Count == 0 && Updated.Count == 0 && Removed.Count == 0 && Gained.Count == 0 && Currencies.Count == 0;
    }

    public partial class PlayerState
    {
        /// <summary>
        /// The copper coins: a hidden bag item (the bag and warehouse panels show its count).
        /// </summary>
        public const string MoneyItem = "ItemConfig.moneny";

        bool _bagGridBuilt;

        public static InventoryItemInfo ItemInfo(string item) => item == null ? null : DataStorage.GetObject<InventoryItemInfo>(item);

        /// <summary>
        /// True for items that take no cells in the grid (hidden items and task items).
        /// </summary>
        public static bool IsOffGrid(InventoryItemInfo info) => !info.Display || info.IsTaskItem;

        public static int MaxStackOf(InventoryItemInfo info) => Math.Max(1, info.MaxStack);

        /// <summary>
        /// The bag grid, built on first use from the stored items. (PlayerDataCache.OnDataSet
        /// allocates its BagArray2 with width and height swapped, so the grid is rebuilt here with
        /// the same placement rules.)
        /// </summary>
        public BagArray2<PlayerInventoryItem> BagGrid
        {
            get
            {
                if (!_bagGridBuilt)
                    RebuildBagGrid();
                return Cache.InventoryGridState;
            }
        }

        /// <summary>
        /// Rebuilds the grid for the current slot count: items keep their cells; items with no
        /// place yet (or outside the grid) get the first free area.
        /// </summary>
        public void RebuildBagGrid()
        {
            var grids = GameConfigInfo.Default.InventoryGrids;
            var size = Cache.GetCurInventorySize();
            var grid = new BagArray2<PlayerInventoryItem>(grids.Max(g => g.Width), grids.Max(g => g.Height))
            {
                Width = size.Width,
                Height = size.Height,
                SlotsEnabled = Data.MaxInventorySlot,
            };
            Cache.InventoryGridState = grid;
            _bagGridBuilt = true;
            var unplaced = new List<PlayerInventoryItem>();
            foreach (var item in Data.InventoryItems)
            {
                var info = ItemInfo(item.Item);
                if (info == null)
                    continue;
                if (string.IsNullOrEmpty(item.Rid) || item.NumRid == 0)
                    item.Rid = Cache.CreatItemRid(out item.NumRid, item.Item);
                if (IsOffGrid(info))
                {
                    item.U = item.V = -1;
                    continue;
                }
                if (!FitsAt(item, info, item.U, item.V))
                {
                    unplaced.Add(item);
                    continue;
                }
                Mark(item, info, item.U, item.V, item);
            }
            foreach (var item in unplaced)
            {
                var info = ItemInfo(item.Item);
                var rect = Cache.FindEmptyInventoryGrid(info.SlotW, info.SlotH);
                if (rect == null)
                {
                    // No room left after a shrink: the item waits off the grid.
                    item.U = item.V = -1;
                    continue;
                }
                item.U = rect.U;
                item.V = rect.V;
                Mark(item, info, item.U, item.V, item);
            }
        }

        bool FitsAt(PlayerInventoryItem item, InventoryItemInfo info, int u, int v)
        {
            var grid = Cache.InventoryGridState;
            if (u < 0 || v < 0)
                return false;
            for (int y = 0; y < info.SlotH; y++)
                for (int x = 0; x < info.SlotW; x++)
                {
                    if (!grid.IsInRange(u + x, v + y))
                        return false;
                    var at = grid[v + y, u + x];
                    if (at != null && at != item)
                        return false;
                }
            return true;
        }

        void Mark(PlayerInventoryItem item, InventoryItemInfo info, int u, int v, PlayerInventoryItem value)
        {
            for (int y = 0; y < info.SlotH; y++)
                for (int x = 0; x < info.SlotW; x++)
                    BagGrid[v + y, u + x] = value;
        }

        public PlayerInventoryItem FindBagItem(int numRid) => Data.InventoryItems.FirstOrDefault(i => i.NumRid == numRid);

        public int CountItem(string item) => Data.InventoryItems.Where(i => i.Item == item).Sum(i => i.Count);

        public int Money => CountItem(MoneyItem);

        /// <summary>
        /// The bag item, or a refusal with InventoryItemInvalid.
        /// </summary>
        public PlayerInventoryItem RequireBagItem(int numRid, int count = 1)
        {
            var item = FindBagItem(numRid) ?? throw Refuse(GameStatusCode.InventoryItemInvalid, "No item " + numRid + " in the bag");
            if (count <= 0)
                throw Refuse(GameStatusCode.ItemError, "Nothing chosen (count " + count + ")");
            if (item.Count < count)
                throw Refuse(GameStatusCode.ItemNotEnought, $"Only {item.Count} of {item.Item}");
            return item;
        }

        /// <summary>
        /// A refusal the client hears twice: as a GameStatusCodeNotify (DataManager shows the
        /// code's tip) and as the failed reply.
        /// </summary>
        public GameError Refuse(GameStatusCode code, string message = null, bool notify = true)
        {
            if (notify)
                Push(new GameStatusCodeNotify { ErrorCode = code });
            return new GameError(code.ToString(), message);
        }

        /// <summary>
        /// Whether the items would fit (stacking first, then free areas) without changing the bag.
        /// </summary>
        public bool CanAddItems(IEnumerable<PlayerInventoryItem> items)
        {
            var changes = new BagChanges();
            var snapshot = Data.InventoryItems.Select(i => (i, i.Count, i.U, i.V)).ToList();
            var ok = TryAdd(items, changes);
            // Undo: drop the new stacks and restore counts.
            foreach (var added in changes.Added)
            {
                var info = ItemInfo(added.Item);
                if (!IsOffGrid(info) && added.U >= 0)
                    Mark(added, info, added.U, added.V, null);
                Data.InventoryItems.Remove(added);
            }
            foreach (var (item, count, u, v) in snapshot)
                item.Count = count;
            return ok;
        }

        /// <summary>
        /// Adds the items (id and count each): fills existing stacks, then new stacks in the first
        /// free areas. All or nothing: a full bag is refused with NotEnoughBagSpace.
        /// </summary>
        public void AddItems(IEnumerable<PlayerInventoryItem> items, BagChanges changes)
        {
            var list = items.Where(i => i != null && i.Count > 0).ToList();
            foreach (var i in list)
                if (ItemInfo(i.Item) == null)
                    throw Refuse(GameStatusCode.DataNotFound, "No item " + i.Item);
            if (!CanAddItems(list))
                throw Refuse(GameStatusCode.NotEnoughBagSpace, "The bag is full");
            TryAdd(list, changes);
            foreach (var i in list)
                changes.Gained.Add(new PlayerInventoryItem { Item = i.Item, Count = i.Count });
        }

        public void AddItem(string item, int count, BagChanges changes) =>
            AddItems(new[] { new PlayerInventoryItem { Item = item, Count = count } }, changes);

        bool TryAdd(IEnumerable<PlayerInventoryItem> items, BagChanges changes)
        {
            var grid = BagGrid;
            foreach (var add in items)
            {
                var info = ItemInfo(add.Item);
                if (info == null)
                    return false;
                var left = add.Count;
                var max = MaxStackOf(info);
                // Stackable items (MaxStack above 1) join stacks without an expiry; single items
                // keep their own properties.
                if (max > 1)
                {
                    foreach (var stack in Data.InventoryItems.Where(i => i.Item == add.Item && i.Count < max && i.Validtime.Ticks == 0).ToList())
                    {
                        var n = Math.Min(left, max - stack.Count);
                        if (n <= 0)
                            continue;
                        stack.Count += n;
                        left -= n;
                        if (!changes.Updated.Contains(stack) && !changes.Added.Contains(stack))
                            changes.Updated.Add(stack);
                        if (left == 0)
                            break;
                    }
                }
                while (left > 0)
                {
                    var n = Math.Min(left, max);
                    var stack = new PlayerInventoryItem { Item = add.Item, Count = n };
                    if (max == 1 && add.Properties != null && add.Properties.Count > 0)
                        stack.Properties = add.Properties.Select(p => (ZalreRen.Models.RefineEffectModel.EffectInfo)ObjectType.Clone(p, null, true)).ToList();
                    if (info.LimtTimeS > 0)
                        stack.Validtime = World.Now.AddSeconds(info.LimtTimeS);
                    if (IsOffGrid(info))
                    {
                        stack.U = stack.V = -1;
                    }
                    else
                    {
                        var rect = Cache.FindEmptyInventoryGrid(info.SlotW, info.SlotH);
                        if (rect == null)
                            return false;
                        stack.U = rect.U;
                        stack.V = rect.V;
                    }
                    stack.Rid = Cache.CreatItemRid(out stack.NumRid, stack.Item);
                    Data.InventoryItems.Add(stack);
                    if (!IsOffGrid(info))
                        Mark(stack, info, stack.U, stack.V, stack);
                    changes.Added.Add(stack);
                    left -= n;
                }
            }
            return true;
        }

        /// <summary>
        /// Takes count from one stack; an emptied stack leaves the bag.
        /// </summary>
        public void TakeFromStack(PlayerInventoryItem stack, int count, BagChanges changes)
        {
            if (count <= 0 || stack.Count < count)
                throw Refuse(GameStatusCode.ItemNotEnought, $"Only {stack.Count} of {stack.Item}");
            stack.Count -= count;
            if (stack.Count == 0)
                RemoveStack(stack, changes);
            else if (!changes.Updated.Contains(stack) && !changes.Added.Contains(stack))
                changes.Updated.Add(stack);
        }

        public void RemoveStack(PlayerInventoryItem stack, BagChanges changes)
        {
            var info = ItemInfo(stack.Item);
            if (info != null && !IsOffGrid(info) && stack.U >= 0)
                Mark(stack, info, stack.U, stack.V, null);
            Data.InventoryItems.Remove(stack);
            changes.Updated.Remove(stack);
            if (!changes.Added.Remove(stack))
                changes.Removed.Add(stack.NumRid);
        }

        /// <summary>
        /// Takes count of an item id across its stacks (smallest stacks first); refused with
        /// ItemNotEnought when the bag holds fewer.
        /// </summary>
        public void TakeItems(string item, int count, BagChanges changes, GameStatusCode shortCode = GameStatusCode.ItemNotEnought)
        {
            if (count <= 0)
                return;
            if (CountItem(item) < count)
                throw Refuse(shortCode, $"Need {count} of {item}, have {CountItem(item)}");
            foreach (var stack in Data.InventoryItems.Where(i => i.Item == item).OrderBy(i => i.Count).ToList())
            {
                var n = Math.Min(count, stack.Count);
                TakeFromStack(stack, n, changes);
                count -= n;
                if (count == 0)
                    break;
            }
        }

        /// <summary>
        /// Checks every cost first, then pays them all (money and items alike are bag items).
        /// </summary>
        public void Pay(IEnumerable<PlayerInventoryItem> costs, BagChanges changes, int times = 1)
        {
            var list = (costs ?? Enumerable.Empty<PlayerInventoryItem>()).Where(c => c != null && c.Count > 0)
                .GroupBy(c => c.Item).Select(g => (item: g.Key, count: g.Sum(c => c.Count) * times)).ToList();
            foreach (var (item, count) in list)
                if (CountItem(item) < count)
                    throw Refuse(item == MoneyItem ? GameStatusCode.NotEnoughGold : GameStatusCode.ItemNotEnought, $"Need {count} of {item}, have {CountItem(item)}");
            foreach (var (item, count) in list)
                TakeItems(item, count, changes);
        }

        public void PayMoney(int amount, BagChanges changes)
        {
            if (amount <= 0)
                return;
            if (Money < amount)
                throw Refuse(GameStatusCode.NotEnoughGold, $"Need {amount} coins, have {Money}");
            TakeItems(MoneyItem, amount, changes);
        }

        /// <summary>
        /// Adds to a currency (Node, Gold, Diamond, Talent); a negative amount beyond the balance
        /// is refused.
        /// </summary>
        public void AddCurrency(CurrencyTypes type, int amount, BagChanges changes)
        {
            var have = Data.CurrencyValues.GetValue(type);
            if (have + amount < 0)
                throw Refuse(type == CurrencyTypes.Diamond ? GameStatusCode.NotEnoughDiamond : GameStatusCode.NotEnoughGold, $"Need {-amount} {type}, have {have}");
            Data.CurrencyValues.SetValue(type, have + amount);
            if (!changes.Currencies.Contains(type))
                changes.Currencies.Add(type);
        }

        /// <summary>
        /// Moves a bag item to new cells; refused when the cells are taken or outside the grid.
        /// </summary>
        public void MoveBagItem(PlayerInventoryItem item, int u, int v, BagChanges changes)
        {
            var info = ItemInfo(item.Item);
            if (IsOffGrid(info))
                throw Refuse(GameStatusCode.InventoryItemInvalid, "The item has no place in the grid");
            if (!FitsAt(item, info, u, v))
                throw Refuse(GameStatusCode.NotEnoughInventoryGrid, $"Cells at {u},{v} are taken");
            if (item.U >= 0)
                Mark(item, info, item.U, item.V, null);
            item.U = u;
            item.V = v;
            Mark(item, info, u, v, item);
            if (!changes.Updated.Contains(item) && !changes.Added.Contains(item))
                changes.Updated.Add(item);
        }

        /// <summary>
        /// Drops items whose time limit has passed.
        /// </summary>
        public void RemoveExpiredItems(BagChanges changes)
        {
            var now = World.Now;
            foreach (var item in Data.InventoryItems.ToList())
            {
                var info = ItemInfo(item.Item);
                if (info != null && info.LimtTimeS > 0 && item.Validtime.Ticks != 0 && item.Validtime <= now)
                    RemoveStack(item, changes);
            }
        }

        /// <summary>
        /// Pushes the changes in the order the client applies them: removals, additions, updates,
        /// then the "got" tips and currencies.
        /// </summary>
        public void Flush(BagChanges changes)
        {
            if (changes.Removed.Count > 0)
                Push(new InventoryItemRemoveNotify { RemoveIds = changes.Removed.ToList() });
            if (changes.Added.Count > 0)
                Push(new InventoryItemAddNotify { Items = changes.Added.ToList() });
            if (changes.Updated.Count > 0)
                Push(new InventoryItemNotify { Items = changes.Updated.ToList() });
            if (changes.Gained.Count > 0)
                Push(new InventoryItemNewNotify { Items = changes.Gained.ToList() });
            foreach (var type in changes.Currencies)
                Push(new CurrencyNotify { Type = type, Value = Data.CurrencyValues.GetValue(type) });
            if (changes.Gained.Count > 0)
            {
                var got = changes.Gained.Select(g => g.Item).Distinct().ToList();
                NoteItemsGot(got);
                OpenFunctionsFor(got);
            }
            // The coins also travel in the login record apart from the bag.
            MoneyItems.Clear();
            MoneyItems.AddRange(Data.InventoryItems.Where(i => i.Item == MoneyItem));
            changes.Added.Clear();
            changes.Updated.Clear();
            changes.Removed.Clear();
            changes.Gained.Clear();
            changes.Currencies.Clear();
        }

        /// <summary>
        /// Functions that open on getting an item (FuncOpenInfo.ItemGetCondition), through the
        /// player's FunctionOpenManager: their points go out as FuncOpenPointsNotify, their
        /// RewardItems into the bag.
        /// </summary>
        void OpenFunctionsFor(List<string> items)
        {
            var mgr = Data.m_functionOpenMgr ??= new FunctionOpenManager();
            var rewards = new List<PlayerInventoryItem>();
            using (Cache.FuncOpenPointsNotifyUpdated.AddActionListener(n => Push(n)))
            using (Cache.AddFuncOpenRewardHandler.AddActionListener(r => rewards.AddRange(r.Reward.OfType<RewardInfoItem>().Select(i => i.InventoryItem).Where(i => i != null))))
            {
                foreach (var item in items)
                {
                    var exId = ItemInfo(item)?.ExId;
                    if (!string.IsNullOrEmpty(exId))
                        mgr.checkItemGet(Cache, exId);
                }
            }
            if (rewards.Count > 0)
            {
                var more = new BagChanges();
                if (CanAddItems(rewards))
                    AddItems(rewards, more);
                Flush(more);
            }
        }

        /// <summary>
        /// Runs a change to the bag and pushes what it did.
        /// All or nothing: when the change is refused part way, the bag (items, counts, cells,
        /// currencies, slots) is put back as it was and nothing is pushed.
        /// </summary>
        public T ChangeBag<T>(Func<BagChanges, T> change)
        {
            var changes = new BagChanges();
            var items = Data.InventoryItems.Select(i => (item: i, i.Count, i.U, i.V)).ToList();
            var currencies = (AllCurrencyValue)ObjectType.Clone(Data.CurrencyValues, null, true);
            var slots = Data.MaxInventorySlot;
            T result;
            try
            {
                result = change(changes);
            }
            catch
            {
                Data.InventoryItems.Clear();
                foreach (var (item, count, u, v) in items)
                {
                    item.Count = count;
                    item.U = u;
                    item.V = v;
                    Data.InventoryItems.Add(item);
                }
                Data.CurrencyValues = currencies;
                Data.MaxInventorySlot = slots;
                RebuildBagGrid();
                throw;
            }
            Flush(changes);
            return result;
        }

        public void ChangeBag(Action<BagChanges> change) => ChangeBag(c => { change(c); return 0; });
    }
}
