// Stand-in for the game server: the player's view of the NPC shops (stock bought per item) and
// the items sold to shops that can be bought back.
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace GameServer
{
    public partial class PlayerState
    {
        /// <summary>
        /// How many sold entries the buy-back list keeps (oldest drop first).
        /// </summary>
        public const int SoldListMax = 12;

        /// <summary>
        /// Each NPC shop as the player sees it (one item drawn from each of the shop's groups).
        /// </summary>
        public readonly Dictionary<string, PlayerShopDataCell> Shops = new Dictionary<string, PlayerShopDataCell>();

        /// <summary>
        /// Items the player sold, newest last (one entry per item id).
        /// </summary>
        public readonly List<PlayerInventoryItem> SoldList = new List<PlayerInventoryItem>();

        readonly Random _random = new Random();

        public Random Random => _random;

        /// <summary>
        /// The shop's stock, drawn on first visit: for each group of the shop one ShopItem picked
        /// by weight.
        /// </summary>
        public PlayerShopDataCell GetShop(string shopKey)
        {
            if (Shops.TryGetValue(shopKey, out var shop))
                return shop;
            var info = DataStorage.GetObject<ShopInfo>(shopKey);
            if (info == null)
                return null;
            shop = new PlayerShopDataCell { Info = shopKey, ShopItemList = new List<ShopItemData>() };
            foreach (var group in info.GroupPool)
            {
                var pick = PickByWeight(Cache.GetShopItemsByGroup(group), o => o.Weight);
                if (pick != null)
                    shop.ShopItemList.Add(new ShopItemData { Info = pick, BuyNum = 0, RefreshTime = 0 });
            }
            Shops[shopKey] = shop;
            return shop;
        }

        public T PickByWeight<T>(IList<T> list, Func<T, int> weight) where T : class
        {
            var total = list.Sum(o => Math.Max(0, weight(o)));
            if (list.Count == 0)
                return null;
            if (total <= 0)
                return list[0];
            var roll = _random.Next(total);
            foreach (var o in list)
            {
                roll -= Math.Max(0, weight(o));
                if (roll < 0)
                    return o;
            }
            return list[list.Count - 1];
        }

        /// <summary>
        /// Adds a sale to the buy-back list (merged with an earlier sale of the same item).
        /// </summary>
        public void AddSold(string item, int count)
        {
            var entry = SoldList.FirstOrDefault(o => o.Item == item);
            if (entry != null)
            {
                SoldList.Remove(entry);
                entry.Count += count;
            }
            else
            {
                entry = new PlayerInventoryItem { Item = item, Count = count };
            }
            SoldList.Add(entry);
            while (SoldList.Count > SoldListMax)
                SoldList.RemoveAt(0);
        }
    }
}
