// Stand-in for the game server: short forms for giving and taking items, over the bag
// (PlayerState.Bag), for the map, quest, battle and growth features.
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
    /// Short forms over the bag (PlayerState.Bag: ChangeBag, AddItems, Pay, TakeFromStack) for
    /// the map, quest, battle and growth features: each call is one all-or-nothing change,
    /// pushed at once. Items got also count for quests (CoreFunction.ItemGot).
    /// </summary>
    public static class Loot
    {
        public const string Money = "ItemConfig.moneny";
        public const string TalentPoint = "ItemConfig.talentPoint";
        public const string Exp = "ItemConfig.exp", MainRoleExp = "ItemConfig.exp_zj";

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

        public static int Count(PlayerState player, string item) => player.CountItem(item);

        /// <summary>
        /// Count of the items of the same kind (ExId), as the client's CheckCostExId counts them.
        /// </summary>
        public static int CountExId(PlayerState player, string exId)
            => exId == null ? 0 : player.Data.InventoryItems.Where(o => Config<InventoryItemInfo>(o.Item)?.ExId == exId).Sum(o => o.Count);

        public static bool Has(PlayerState player, IEnumerable<PlayerInventoryItem> cost)
            => cost == null || cost.Where(c => c != null && c.Count > 0).GroupBy(c => c.Item).All(g => Count(player, g.Key) >= g.Sum(c => c.Count));

        public static PlayerInventoryItem Item(string item, int count) => new PlayerInventoryItem { Item = item, Count = count };

        /// <summary>
        /// Gives the items through the bag (PlayerState.AddItems: stacks, then free grid places;
        /// all or nothing, a full bag is refused NotEnoughBagSpace) and pushes the change; quests
        /// that count items got move on. Experience items become experience once the rest is in:
        /// 灵气 (exp) the fighting party's, 心得 (exp_zj) the main role's.
        /// </summary>
        public static void Give(PlayerState player, IEnumerable<PlayerInventoryItem> items, bool tip = true)
        {
            var all = items?.Where(i => i != null && !string.IsNullOrEmpty(i.Item) && i.Count > 0).ToList() ?? new List<PlayerInventoryItem>();
            var exp = all.Where(i => i.Item == Exp || i.Item == MainRoleExp).ToList();
            var list = all.Except(exp).ToList();
            if (list.Count > 0)
            {
                player.ChangeBag(ch =>
                {
                    player.AddItems(list, ch);
                    if (!tip)
                        ch.Gained.Clear();
                });
                Quests.OnItemsGot(player, list);
            }
            foreach (var e in exp)
                player.GiveExp(e.Item == MainRoleExp ? new[] { player.MainRole } : player.PartyRoles(), e.Count);
        }

        public static void Give(PlayerState player, string item, int count, bool tip = true)
            => Give(player, new[] { Item(item, count) }, tip);

        /// <summary>
        /// Takes the items by item id (from any stacks); refuses ItemNotEnought when short.
        /// </summary>
        public static void Take(PlayerState player, IEnumerable<PlayerInventoryItem> cost)
        {
            var list = cost?.Where(c => c != null && c.Count > 0).ToList() ?? new List<PlayerInventoryItem>();
            if (list.Count == 0)
                return;
            if (!Has(player, list))
                throw Error(GameStatusCode.ItemNotEnought, "Not enough items");
            player.ChangeBag(ch => player.Pay(list, ch));
        }

        public static void Take(PlayerState player, string item, int count) => Take(player, new[] { Item(item, count) });

        /// <summary>
        /// Takes count from one stack (by its NumRid); the stack goes when emptied.
        /// </summary>
        public static void TakeFrom(PlayerState player, PlayerInventoryItem stack, int count)
        {
            if (stack == null || count <= 0 || stack.Count < count)
                throw Error(GameStatusCode.ItemNotEnought, "Not enough " + stack?.Item);
            player.ChangeBag(ch => player.TakeFromStack(stack, count, ch));
        }

        public static PlayerInventoryItem FindByRid(PlayerState player, int numRid) => player.FindBagItem(numRid);

        /// <summary>
        /// Gives a reward config (items and currencies).
        /// </summary>
        public static void Give(PlayerState player, RewardInfo reward, bool tip = true)
        {
            if (reward?.Reward == null)
                return;
            Give(player, Items(reward), tip);
            foreach (var c in reward.Reward.OfType<RewardInfoCurrencyItem>().Select(r => r.CurrencyItem).Where(c => c != null))
                AddCurrency(player, c.Type, c.Value);
        }

        /// <summary>
        /// The items of a reward config, without giving them.
        /// </summary>
        public static List<PlayerInventoryItem> Items(RewardInfo reward)
            => reward?.Reward?.OfType<RewardInfoItem>().Select(r => r.InventoryItem).Where(i => i != null).ToList() ?? new List<PlayerInventoryItem>();

        public static void AddCurrency(PlayerState player, CurrencyTypes type, int value)
            => player.ChangeBag(ch => player.AddCurrency(type, value, ch));
    }
}
