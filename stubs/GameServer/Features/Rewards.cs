// Stand-in for the game server: giving the rewards the game data describes (RewardStrategyInfo
// and RewardPool records).
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace GameServer.Features
{
    /// <summary>
    /// Reads reward records and turns them into items for a player.
    /// </summary>
    public static class Rewards
    {
        /// <summary>
        /// Every entry of a RewardPool (a fixed list of items).
        /// </summary>
        public static List<PlayerInventoryItem> Pool(string poolKey)
        {
            var pool = poolKey == null ? null : DataStorage.GetObject<RewardPool>(poolKey);
            if (pool == null)
                return new List<PlayerInventoryItem>();
            return pool.Reward.Where(r => !string.IsNullOrEmpty(r.Item) && r.Count > 0)
                .Select(r => new PlayerInventoryItem { Item = r.Item, Count = r.Count }).ToList();
        }

        public static bool Exists(string strategyKey) => strategyKey != null && DataStorage.GetObject<RewardStrategyInfo>(strategyKey) != null;

        /// <summary>
        /// Draws what a RewardStrategyInfo gives, times over: a common strategy draws a weighted
        /// count of entries from its pool by weight (IsRe: the same entry may come again), a fixed
        /// one gives its RewardInfo items.
        /// </summary>
        public static List<PlayerInventoryItem> Roll(PlayerState p, string strategyKey, int times = 1)
        {
            var info = DataStorage.GetObject<RewardStrategyInfo>(strategyKey ?? "") ?? throw p.Refuse(GameStatusCode.RewardInfoError, "No reward " + strategyKey);
            var got = new List<PlayerInventoryItem>();
            for (int t = 0; t < times; t++)
            {
                switch (info.Strategy)
                {
                    case RewardStrategyCommonInfo common:
                        got.AddRange(Draw(p, common));
                        break;
                    case RewardStrategyFixed fixedReward:
                        got.AddRange((fixedReward.Reward?.Reward ?? new List<RewardExInfo>()).OfType<RewardInfoItem>()
                            .Where(r => r.InventoryItem != null).Select(r => new PlayerInventoryItem { Item = r.InventoryItem.Item, Count = r.InventoryItem.Count }));
                        break;
                    default:
                        throw p.Refuse(GameStatusCode.RewardPoolError, "Reward " + strategyKey + " has no strategy the stand-in knows");
                }
            }
            // One entry per item.
            return got.GroupBy(i => i.Item).Select(g => new PlayerInventoryItem { Item = g.Key, Count = g.Sum(i => i.Count) }).ToList();
        }

        static IEnumerable<PlayerInventoryItem> Draw(PlayerState p, RewardStrategyCommonInfo common)
        {
            var pool = common.GetRewardObject() ?? throw p.Refuse(GameStatusCode.RewardPoolError, "No reward pool " + common.Reward);
            var count = common.CountWeight.Count == 0 ? 1 : p.PickByWeight(common.CountWeight, c => c.Weight).Count;
            var left = pool.Reward.Where(r => !string.IsNullOrEmpty(r.Item) && r.Count > 0).ToList();
            for (int i = 0; i < count && left.Count > 0; i++)
            {
                var pick = p.PickByWeight(left, r => r.Weight);
                yield return new PlayerInventoryItem { Item = pick.Item, Count = pick.Count };
                if (!common.IsRe)
                    left.Remove(pick);
            }
        }
    }
}
