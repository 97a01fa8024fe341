// Stand-in for the game server: giving the rewards the game data describes (RewardInfo records).
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace GameServer.Features
{
    /// <summary>
    /// Reads RewardInfo records (items and currencies) and gives them to a player.
    /// </summary>
    public static class Rewards
    {
        /// <summary>
        /// The items of the reward, times over (currencies not included).
        /// </summary>
        public static List<PlayerInventoryItem> Items(string rewardKey, int times = 1)
        {
            var reward = DataStorage.GetObject<RewardInfo>(rewardKey);
            if (reward == null)
                return new List<PlayerInventoryItem>();
            return reward.Reward.OfType<RewardInfoItem>().Where(r => r.InventoryItem != null)
                .Select(r => new PlayerInventoryItem { Item = r.InventoryItem.Item, Count = r.InventoryItem.Count * times }).ToList();
        }

        /// <summary>
        /// Gives the reward's items and currencies, times over; a full bag is refused.
        /// </summary>
        public static void Give(PlayerState p, string rewardKey, int times, BagChanges changes)
        {
            var reward = DataStorage.GetObject<RewardInfo>(rewardKey) ?? throw p.Refuse(GameStatusCode.RewardInfoError, "No reward " + rewardKey);
            p.AddItems(Items(rewardKey, times), changes);
            foreach (var currency in reward.Reward.OfType<RewardInfoCurrencyItem>().Where(r => r.CurrencyItem != null))
                p.AddCurrency(currency.CurrencyItem.Type, currency.CurrencyItem.Value * times, changes);
        }
    }
}
