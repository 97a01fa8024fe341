// Stand-in for the game server: rolling the game data's reward strategies into concrete rewards.
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace GameServer
{
    /// <summary>
    /// Turns a reward strategy (RewardStrategyInfo in the data) into the items and currencies one
    /// draw gives: fixed rewards as they are, pools by their count and item weights.
    /// </summary>
    public static class RewardRolls
    {
        static readonly Random Rng = new Random();

        public static RewardInfo Roll(PlayerState player, string strategyKey)
            => Roll(player, string.IsNullOrEmpty(strategyKey) ? null : DataStorage.GetObject<RewardStrategyInfo>(strategyKey))
               ?? FromPool(strategyKey);

        public static RewardInfo Roll(PlayerState player, RewardStrategyInfo info) => Roll(player, info?.Strategy);

        public static RewardInfo Roll(PlayerState player, RewardStrategy strategy)
        {
            switch (strategy)
            {
                case null:
                    return null;
                case RewardStrategyFixed f:
                    return f.Reward == null ? new RewardInfo() : ObjectType.Clone(f.Reward, null, false);
                case RewardStrategyCommonInfo c:
                    return Draw(c.GetRewardObject(), c.CountWeight, c.IsRe);
                case RewardStrategYonHookInfo h:
                    return Draw(h.GetRewardObject() ?? DataStorage.GetObject<RewardPool>(h.DefaultReward), h.CountWeight, h.IsRe);
                case RewardStrategyCommon list:
                    var all = new RewardInfo();
                    foreach (var part in list.Reward)
                    {
                        var got = Roll(player, part);
                        if (got != null) all.Add(got);
                    }
                    return all;
                case RewardStrategyCollectAction collect:
                    return Roll(player, collect.GetBaseRewardPoolObject(CollectToolLv.Lv1));
                default:
                    return new RewardInfo();
            }
        }

        /// <summary>
        /// A plain reward pool key (RewardPool): one draw by weight.
        /// </summary>
        static RewardInfo FromPool(string key)
        {
            var pool = string.IsNullOrEmpty(key) ? null : DataStorage.GetObject<RewardPool>(key);
            return pool == null ? null : Draw(pool, null, false);
        }

        /// <summary>
        /// Draws from the pool: the number of draws is picked by CountWeight (one when it has none);
        /// each draw picks an entry by Weight, with or without putting it back (IsRe).
        /// </summary>
        public static RewardInfo Draw(RewardPool pool, List<CommonCountInfo> countWeight, bool withReplacement)
        {
            var reward = new RewardInfo();
            if (pool?.Reward == null || pool.Reward.Count == 0)
                return reward;
            var draws = 1;
            if (countWeight != null && countWeight.Count > 0)
                draws = Pick(countWeight, c => c.Weight)?.Count ?? 1;
            var left = pool.Reward.ToList();
            for (int i = 0; i < draws && left.Count > 0; i++)
            {
                var entry = Pick(left, e => e.Weight);
                if (entry == null) break;
                if (!withReplacement) left.Remove(entry);
                if (string.IsNullOrEmpty(entry.Item) || entry.Count <= 0) continue;
                reward.AddInventoryItem(new RewardInfoItem { InventoryItem = new PlayerInventoryItem { Item = entry.Item, Count = entry.Count } });
            }
            return reward;
        }

        public static T Pick<T>(IList<T> list, Func<T, int> weight) where T : class
        {
            var total = list.Sum(o => Math.Max(0, weight(o)));
            if (total <= 0)
                return list.FirstOrDefault();
            var roll = Rng.Next(total);
            foreach (var o in list)
            {
                roll -= Math.Max(0, weight(o));
                if (roll < 0) return o;
            }
            return list.Last();
        }
    }
}
