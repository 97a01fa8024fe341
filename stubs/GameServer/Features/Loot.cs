// Stand-in for the game server: giving and taking the player's items (bag grid, stacks, the
// notifications the client's bag follows). Shared by the features that reward or cost items.
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using GameServer.Features;

namespace GameServer
{
    /// <summary>
    /// The player's items: counts, gifts and costs. Items live in PlayerData.InventoryItems and,
    /// when shown, on PlayerDataCache.InventoryGridState (the same grid logic the client uses).
    /// Every change is pushed: InventoryItemAddNotify (new stacks), InventoryItemNotify (changed
    /// stacks), InventoryItemRemoveNotify (gone stacks) and InventoryItemNewNotify (the gain tip).
    /// </summary>
    public static class Loot
    {
        public const string Money = "ItemConfig.moneny";
        public const string TalentPoint = "ItemConfig.talentPoint";

        /// <summary>
        /// A refusal with a game status code (the client's future fails with it).
        /// </summary>
        public static GameError Error(GameStatusCode code, string message = null) => new GameError(code.ToString(), message);

        /// <summary>
        /// A refusal the client shows through GameStatusCodeNotify (TipMgr.ShowErrorCode) as well.
        /// </summary>
        public static GameError ErrorTip(PlayerState player, GameStatusCode code, string message = null)
        {
            player.Push(new GameStatusCodeNotify { ErrorCode = code });
            return Error(code, message);
        }

        public static T Config<T>(string key) where T : class => string.IsNullOrEmpty(key) ? null : DataStorage.GetObject<T>(key);

        /// <summary>
        /// The config record, or a DataNotFound refusal.
        /// </summary>
        public static T Need<T>(string key) where T : class
            => Config<T>(key) ?? throw Error(GameStatusCode.DataNotFound, typeof(T).Name + " " + key);

        public static InventoryItemInfo ItemInfo(string item) => Config<InventoryItemInfo>(item) ?? throw Error(GameStatusCode.ItemError, "No item " + item);

        public static int Count(PlayerState player, string item) => player.Data.InventoryItems.Where(o => o.Item == item).Sum(o => o.Count);

        /// <summary>
        /// Count of the items of the same kind (ExId), as the client's CheckCostExId counts.
        /// </summary>
        public static int CountExId(PlayerState player, string exId)
            => exId == null ? 0 : player.Data.InventoryItems.Where(o => Config<InventoryItemInfo>(o.Item)?.ExId == exId).Sum(o => o.Count);

        public static bool Has(PlayerState player, IEnumerable<PlayerInventoryItem> cost)
            => cost == null || cost.Where(c => c != null && c.Count > 0).GroupBy(c => c.Item).All(g => Count(player, g.Key) >= g.Sum(c => c.Count));

        public static PlayerInventoryItem Item(string item, int count) => new PlayerInventoryItem { Item = item, Count = count };

        /// <summary>
        /// Gives the items. Stackable items fill the stacks the player has, the rest take new grid
        /// places; when they do not all fit nothing is given and NotEnoughBagSpace is refused.
        /// Returns the stacks added or changed.
        /// </summary>
        public static List<PlayerInventoryItem> Give(PlayerState player, IEnumerable<PlayerInventoryItem> items, bool tip = true)
        {
            var list = items?.Where(i => i != null && !string.IsNullOrEmpty(i.Item) && i.Count > 0).ToList() ?? new List<PlayerInventoryItem>();
            var cache = player.Cache;
            var data = player.Data;
            var added = new List<PlayerInventoryItem>();
            var grows = new List<(PlayerInventoryItem stack, int count)>();
            try
            {
                foreach (var gift in list)
                {
                    var info = ItemInfo(gift.Item);
                    var left = gift.Count;
                    var hidden = !info.Display || info.IsTaskItem;
                    if (info.Pileup || hidden)
                    {
                        var max = info.MaxStack > 0 ? info.MaxStack : int.MaxValue;
                        foreach (var stack in data.InventoryItems.Where(o => o.Item == gift.Item).Concat(added.Where(o => o.Item == gift.Item)).ToList())
                        {
                            if (left <= 0) break;
                            var planned = grows.Where(g => g.stack == stack).Sum(g => g.count);
                            var room = hidden ? left : Math.Min(left, max - stack.Count - planned);
                            if (room <= 0) continue;
                            if (added.Contains(stack)) stack.Count += room;
                            else grows.Add((stack, room));
                            left -= room;
                        }
                    }
                    while (left > 0)
                    {
                        var count = info.Pileup || hidden ? Math.Min(left, hidden || info.MaxStack <= 0 ? left : info.MaxStack) : 1;
                        var stack = new PlayerInventoryItem();
                        PlayerInventoryItem.ClonePlayerInventoryItem(gift, stack, true);
                        stack.Count = count;
                        stack.Rid = null;
                        stack.NumRid = 0;
                        if (info.LimtTimeS != 0 && stack.Validtime.Ticks == 0)
                            stack.Validtime = DateTime.UtcNow.AddSeconds(info.LimtTimeS);
                        if (hidden)
                        {
                            cache.SetInventoryGridState(stack, -1, -1, info.SlotW, info.SlotH, false);
                        }
                        else
                        {
                            var rect = cache.FindEmptyInventoryGrid(Math.Max(1, info.SlotW), Math.Max(1, info.SlotH))
                                ?? throw Error(GameStatusCode.NotEnoughBagSpace, "Bag full");
                            cache.SetInventoryGridState(stack, rect.U, rect.V, Math.Max(1, info.SlotW), Math.Max(1, info.SlotH), true);
                        }
                        added.Add(stack);
                        left -= count;
                    }
                }
            }
            catch (GameError)
            {
                foreach (var stack in added)
                    Unplace(player, stack);
                throw;
            }
            foreach (var (stack, count) in grows)
                stack.Count += count;

            var changed = grows.Select(g => g.stack).Distinct().ToList();
            if (added.Count > 0)
                player.Push(new InventoryItemAddNotify { Items = added.ToList() });
            if (changed.Count > 0)
                player.Push(new InventoryItemNotify { Items = changed });
            if (tip && list.Count > 0)
                player.Push(new InventoryItemNewNotify { Items = list.Select(i => Item(i.Item, i.Count)).ToList() });
            foreach (var g in list.GroupBy(i => i.Item))
                Quests.OnEvent(player, ZalreRen.Models.CoreFunction.ItemGot, ("ExId", ItemInfo(g.Key).ExId ?? g.Key), ("Item", g.Key), ("Count", g.Sum(i => i.Count)));
            return added.Concat(changed).ToList();
        }

        public static List<PlayerInventoryItem> Give(PlayerState player, string item, int count, bool tip = true)
            => Give(player, new[] { Item(item, count) }, tip);

        /// <summary>
        /// Takes the items by item id (from any stacks); refuses ItemNotEnought when short.
        /// </summary>
        public static void Take(PlayerState player, IEnumerable<PlayerInventoryItem> cost)
        {
            var list = cost?.Where(c => c != null && c.Count > 0).ToList() ?? new List<PlayerInventoryItem>();
            if (!Has(player, list))
                throw Error(GameStatusCode.ItemNotEnought, "Not enough items");
            foreach (var c in list)
            {
                var left = c.Count;
                foreach (var stack in player.Data.InventoryItems.Where(o => o.Item == c.Item).OrderBy(o => o.Count).ToList())
                {
                    if (left <= 0) break;
                    var n = Math.Min(left, stack.Count);
                    TakeFrom(player, stack, n);
                    left -= n;
                }
            }
        }

        public static void Take(PlayerState player, string item, int count) => Take(player, new[] { Item(item, count) });

        /// <summary>
        /// Takes items of a kind (ExId) from any stacks, as the client's CheckCostExId counts them.
        /// </summary>
        public static void TakeExId(PlayerState player, string exId, int count)
        {
            if (CountExId(player, exId) < count)
                throw Error(GameStatusCode.ItemNotEnought, "Not enough " + exId);
            var left = count;
            foreach (var stack in player.Data.InventoryItems.Where(o => Config<InventoryItemInfo>(o.Item)?.ExId == exId).OrderBy(o => o.Count).ToList())
            {
                if (left <= 0) break;
                var n = Math.Min(left, stack.Count);
                TakeFrom(player, stack, n);
                left -= n;
            }
        }

        /// <summary>
        /// Takes count from one stack (by its NumRid); the stack goes when emptied.
        /// </summary>
        public static void TakeFrom(PlayerState player, PlayerInventoryItem stack, int count)
        {
            if (stack == null || count <= 0 || stack.Count < count)
                throw Error(GameStatusCode.ItemNotEnought, "Not enough " + stack?.Item);
            stack.Count -= count;
            if (stack.Count <= 0)
            {
                Unplace(player, stack);
                player.Push(new InventoryItemRemoveNotify { RemoveIds = new List<int> { stack.NumRid } });
            }
            else
            {
                player.Push(new InventoryItemNotify { Items = new List<PlayerInventoryItem> { stack } });
            }
        }

        public static PlayerInventoryItem FindByRid(PlayerState player, int numRid) => player.Data.InventoryItems.FirstOrDefault(o => o.NumRid == numRid);

        /// <summary>
        /// Takes a stack off the grid and out of the bag list.
        /// </summary>
        public static void Unplace(PlayerState player, PlayerInventoryItem stack)
        {
            player.Data.InventoryItems.Remove(stack);
            var grid = player.Cache.InventoryGridState;
            if (stack.U < 0 || stack.V < 0 || grid == null)
                return;
            var info = Config<InventoryItemInfo>(stack.Item);
            for (int y = 0; y < Math.Max(1, info?.SlotH ?? 1); y++)
                for (int x = 0; x < Math.Max(1, info?.SlotW ?? 1); x++)
                    if (grid.IsInRange(stack.U + x, stack.V + y) && grid[stack.V + y, stack.U + x] == stack)
                        grid[stack.V + y, stack.U + x] = null;
        }

        /// <summary>
        /// Gives a reward config (items and currencies).
        /// </summary>
        public static List<PlayerInventoryItem> Give(PlayerState player, RewardInfo reward, bool tip = true)
        {
            if (reward?.Reward == null)
                return new List<PlayerInventoryItem>();
            var items = reward.Reward.OfType<RewardInfoItem>().Select(r => r.InventoryItem).Where(i => i != null).ToList();
            var result = Give(player, items, tip);
            foreach (var c in reward.Reward.OfType<RewardInfoCurrencyItem>().Select(r => r.CurrencyItem).Where(c => c != null))
                AddCurrency(player, c.Type, c.Value);
            return result;
        }

        /// <summary>
        /// The items of a reward config, without giving them.
        /// </summary>
        public static List<PlayerInventoryItem> Items(RewardInfo reward)
            => reward?.Reward?.OfType<RewardInfoItem>().Select(r => r.InventoryItem).Where(i => i != null).ToList() ?? new List<PlayerInventoryItem>();

        public static void AddCurrency(PlayerState player, CurrencyTypes type, int value)
        {
            var values = player.Data.CurrencyValues ??= new AllCurrencyValue();
            var now = values.GetValue(type) + value;
            if (now < 0)
                throw Error(type == CurrencyTypes.Diamond ? GameStatusCode.NotEnoughDiamond : GameStatusCode.NotEnoughGold);
            values.SetValue(type, now);
            player.Push(new CurrencyNotify { Type = type, Value = now });
        }
    }
}
