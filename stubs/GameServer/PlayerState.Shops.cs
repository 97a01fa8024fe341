// Stand-in for the game server: the player's view of the NPC shops (stock bought per item) and
// the items sold to shops that can be bought back.
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Helpers;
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
        /// by weight; each item restocked when its cycle has turned (Restock).
        /// </summary>
        public PlayerShopDataCell GetShop(string shopKey)
        {
            if (!Shops.TryGetValue(shopKey, out var shop))
            {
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
            }
            shop.ShopItemList.ForEach(Restock);
            return shop;
        }

        /// <summary>
        /// Sets an item's BuyNum back to 0 once the game clock (CurrentAP; the real clock in
        /// seconds for RefreshType RealTime) reaches its RefreshTime, the start of its ShopItem's
        /// next cycle of Cycle x CycleUnits (a cycle of Date 1 turns at each game midnight). An
        /// item without a cycle is never restocked.
        /// </summary>
        void Restock(ShopItemData entry) => Restock(entry.Info, ref entry.BuyNum, ref entry.RefreshTime);

        /// <summary>
        /// The same for a city shop's goods (Features.Cities), telling whether the good was restocked.
        /// </summary>
        public bool Restock(CityShopItemData entry) => Restock(entry.Info, ref entry.BuyNum, ref entry.RefreshTime);

        bool Restock(ShopItem info, ref int buyNum, ref int refreshTime)
        {
            var real = info.RefreshType == ShopRefreshType.RealTime;
            var units = GameConfigInfo.Default.ActionPointUnils;
            var unit = info.CycleUnits switch
            {
                DateType2.Sec => 1,
                DateType2.Min => real ? 60 : units.Min,
                DateType2.Hour => real ? 3600 : units.Hour,
                DateType2.Date => real ? 86400 : units.Day,
                DateType2.EveryWeek => real ? 7 * 86400 : units.Week,
                DateType2.Month => real ? 30 * 86400 : units.Month,
                DateType2.Year => real ? 365 * 86400 : units.Year,
                _ => 0,
            };
            var cycle = unit * info.Cycle;
            var now = real ? (int)TimeHelper.DateTimeToTimeStamp(World.Now) : Data.CurrentAP;
            if (cycle <= 0 || now < refreshTime)
                return false;
            buyNum = 0;
            refreshTime = (now / cycle + 1) * cycle;
            return true;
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
