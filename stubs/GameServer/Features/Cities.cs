// Stand-in for the game server: the player's cities (black-market shops, prosperity, courier
// station).
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Helpers;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace GameServer.Features
{
    /// <summary>
    /// BuyCityShopItem, BuyOutCityShopItem, CityDonate; the city records (CityInfo) the player
    /// has, made on first use and pushed with the login flow (CitysUpsertNotify).
    /// </summary>
    public static class Cities
    {
        public static void Register(Server server)
        {
            // Buying from a city shop: count of the item at ItemIndex for its (volatile) Cost.
            server.On<BuyCityShopItem>((s, r) =>
            {
                var p = s.Player;
                var shop = Shop(p, r.City, r.Shop);
                if (r.ItemIndex < 0 || r.ItemIndex >= shop.ShopItemList.Count)
                    throw p.Refuse(GameStatusCode.DataNotFound, "No item " + r.ItemIndex);
                var entry = shop.ShopItemList[r.ItemIndex];
                if (r.Item != null && r.Item != entry.Info.Item.Item)
                    throw p.Refuse(GameStatusCode.DataNotFound, $"Item {r.ItemIndex} is {entry.Info.Item.Item}, not {r.Item}");
                if (r.Count <= 0)
                    throw p.Refuse(GameStatusCode.ItemError, "Nothing chosen");
                if (entry.Count > 0 && entry.BuyNum + r.Count > entry.Count)
                    throw p.Refuse(GameStatusCode.ItemNotEnought, $"Only {entry.Count - entry.BuyNum} left");
                p.ChangeBag(c =>
                {
                    p.Pay(entry.Cost, c, r.Count);
                    p.AddItem(entry.Info.Item.Item, entry.Info.Item.Count * r.Count, c);
                });
                entry.BuyNum += r.Count;
                return new BuyCityShopItemResult { ShopData = shop };
            });

            // The shop buying from the player: count of its wanted item, paid at its Cost.
            server.On<BuyOutCityShopItem>((s, r) =>
            {
                var p = s.Player;
                var shop = Shop(p, r.City, r.Shop);
                if (r.ItemIndex < 0 || r.ItemIndex >= shop.BuyoutShopItemList.Count)
                    throw p.Refuse(GameStatusCode.DataNotFound, "No wanted item " + r.ItemIndex);
                var entry = shop.BuyoutShopItemList[r.ItemIndex];
                if (r.Item != null && r.Item != entry.Info.Item.Item)
                    throw p.Refuse(GameStatusCode.DataNotFound, $"Wanted item {r.ItemIndex} is {entry.Info.Item.Item}, not {r.Item}");
                if (r.Count <= 0)
                    throw p.Refuse(GameStatusCode.ItemError, "Nothing chosen");
                if (entry.Count > 0 && entry.BuyNum + r.Count > entry.Count)
                    throw p.Refuse(GameStatusCode.ItemNotEnought, $"The shop wants only {entry.Count - entry.BuyNum} more");
                p.ChangeBag(c =>
                {
                    p.TakeItems(entry.Info.Item.Item, Math.Max(1, entry.Info.Item.Count) * r.Count, c);
                    p.AddItems(entry.Cost.Select(o => new PlayerInventoryItem { Item = o.Item, Count = o.Count * r.Count }), c);
                });
                entry.BuyNum += r.Count;
                return new BuyOutCityShopItemResult { ShopData = shop };
            });

            // A donation with gold (GoledValue coins) and/or items (their worth, ItemWorth) raises the
            // city's prosperity (Exp; levels from CityLvInfo). A donation of neither upgrades the
            // courier station (cost and experience from CourierStation) as far as the city's level
            // allows its next level (that row's LimitLevel).
            server.On<CityDonate>((s, r) =>
            {
                var p = s.Player;
                var city = City(p, r.City) ?? throw p.Refuse(GameStatusCode.DataNotFound, "No city " + r.City);
                var items = (r.Items ?? new List<ItemOperatorAgr>()).Where(i => i != null && i.Count > 0).ToList();
                var upgraded = false;
                if (r.GoledValue <= 0 && items.Count == 0)
                {
                    var station = city.GetCourierStationInfoInfo() ?? throw p.Refuse(GameStatusCode.DataNotFound, "No courier station in " + r.City);
                    if (DataStorage.GetObjects<CourierStation>().FirstOrDefault(o => o.City == city.Info && o.Level == city.CourierStationLv + 1)?.LimitLevel > city.Lv)
                        throw p.Refuse(GameStatusCode.MaxLv, "The city's level allows the courier station no higher");
                    if (station.Exp == 0)
                        throw p.Refuse(GameStatusCode.MaxLv, "The courier station is at its top level");
                    p.ChangeBag(c => p.Pay(station.Gold, c));
                    city.CourierStationExp += station.AddExp;
                    if (city.CourierStationExp >= station.Exp)
                    {
                        city.CourierStationExp -= station.Exp;
                        city.CourierStationLv++;
                        upgraded = true;
                    }
                }
                else
                {
                    var value = Math.Max(0, r.GoledValue);
                    var itemWorth = ItemWorth(p, city, items, value);
                    p.ChangeBag(c =>
                    {
                        p.PayMoney(value, c);
                        foreach (var i in items)
                        {
                            var stack = i.NumRid != 0 ? p.FindBagItem(i.NumRid) : null;
                            if (stack != null)
                                p.TakeFromStack(stack, i.Count, c);
                            else
                                p.TakeItems(i.Item, i.Count, c);
                        }
                    });
                    var worth = value + itemWorth;
                    city.Exp += worth;
                    city.TodayProsperous += worth;
                    upgraded = LevelUp(city);
                }
                p.Push(new CityUpsertNotify { City = city });
                return new CityDonateResult { Item = city, IsUpgrade = upgraded };
            });
        }

        /// <summary>
        /// The prosperity the donated items add, as the client's ProsperousData.GetDonateValue
        /// reckons it (the client's ItemValue is not taken on trust): each one its item's
        /// DonateCardinalNum at the odds of the day's elements (BullOdds or BadOdds where more of
        /// its types are the day's favoured or disfavoured ones, else 100) and of the prosperity
        /// tier reached (ItemOdds). An item of no donation value is refused.
        /// </summary>
        static int ItemWorth(PlayerState p, PlayerCityItem city, List<ItemOperatorAgr> items, int gold)
        {
            var day = DateTime.Now.DayOfWeek;
            var five = DataStorage.GetObjects<CityFiveElementsInfo>().FirstOrDefault(o => o.City == city.Info && o.Week == "周" + "日一二三四五六"[(int)day]);
            var weekend = day == DayOfWeek.Saturday || day == DayOfWeek.Sunday;
            var tiers = DataStorage.GetObjects<CityMaterialNeedInfo>().Where(o => o.City == city.Info && o.IsWeek == weekend).ToList();
            var worth = 0.0;
            foreach (var i in items)
            {
                var info = Loot.ItemInfo(i.Item);
                if (info.DonateCardinalNum <= 0)
                    throw p.Refuse(GameStatusCode.ItemError, i.Item + " is worth nothing to the city");
                var types = info.GetItemTypeList();
                int bull = types.Sum(t => five?.BullItemTypes.Count(o => o == t) ?? 0), bad = types.Sum(t => five?.BadItemTypes.Count(o => o == t) ?? 0);
                var odds = bull > bad ? five.BullOdds : bull < bad ? five.BadOdds : 100;
                for (var n = 0; n < i.Count; n++)
                    worth += Math.Round(info.DonateCardinalNum * odds * (tiers.LastOrDefault(o => o.ProsperousNum <= worth + gold + city.TodayProsperous)?.ItemOdds ?? 0) * 0.0001, 0);
            }
            return (int)worth;
        }

        /// <summary>
        /// Raises the city's level while its prosperity reaches its level's Exp (what the next
        /// level needs, as the prosperity panel shows it; 0 at the top level); a new level brings
        /// its shops' groups and its sell limit.
        /// </summary>
        static bool LevelUp(PlayerCityItem city)
        {
            var up = false;
            while (true)
            {
                var need = city.GetLvInfo()?.Exp ?? 0;
                var next = DataStorage.GetObjects<CityLvInfo>().FirstOrDefault(o => o.City == city.Info && o.Level == city.Lv + 1);
                var max = city.GetInfoObject()?.MaxLv ?? 0;
                if (need <= 0 || next == null || (max > 0 && next.Level > max) || city.Exp < need)
                    return up;
                city.Exp -= need;
                city.Lv = next.Level;
                city.ShopSoldLimit = Math.Max(city.ShopSoldLimit, next.ShopSoldMax?.Count ?? 0);
                up = true;
            }
        }

        /// <summary>
        /// Every city of the game data, as the player knows it (its bounties posted), pushed as one
        /// CitysUpsertNotify.
        /// </summary>
        public static void PushAll(PlayerState p)
        {
            foreach (var key in AllCityKeys())
                Board.Post(p, City(p, key));
            p.Push(new CitysUpsertNotify { Citys = p.Data.Citys.ToList() });
        }

        static IEnumerable<string> AllCityKeys() =>
            DataStorage.GetObjects<CityInfo>().Select(DataStorage.GetDataId).Where(k => k != null);

        /// <summary>
        /// The player's record of a city, made on first use at level 1 with its shops stocked.
        /// </summary>
        public static PlayerCityItem City(PlayerState p, string cityKey)
        {
            if (string.IsNullOrEmpty(cityKey))
                return null;
            var city = p.Data.Citys.FirstOrDefault(o => o.Info == cityKey);
            if (city != null)
                return city;
            var info = DataStorage.GetObject<CityInfo>(cityKey);
            if (info == null)
                return null;
            city = new PlayerCityItem
            {
                Info = cityKey,
                Lv = 1,
                CourierStationLv = 1,
                LimitTime = new DonateLimit(),
                CityMarket = new CityMarketItem { ShopList = new List<PlayerCityShopDataCell>() },
                FlowerCharacters = info.FlowerCharacters.ToList(),
            };
            city.ShopSoldLimit = city.GetLvInfo()?.ShopSoldMax?.Count ?? 0;
            foreach (var cell in info.ShopPool)
            {
                var shop = Stock(p, city, cell.Shop);
                if (shop != null)
                    city.CityMarket.ShopList.Add(shop);
            }
            p.Data.Citys.Add(city);
            return city;
        }

        /// <summary>
        /// The city of an NPC shop (ShopInfo.City), or null for a shop of no city.
        /// </summary>
        public static PlayerCityItem ShopCity(PlayerState p, string shopKey)
        {
            var info = shopKey == null ? null : DataStorage.GetObject<ShopInfo>(shopKey);
            return string.IsNullOrEmpty(info?.City) ? null : City(p, info.City);
        }

        /// <summary>
        /// As the game clock moves on by ap: the city shops' goods are restocked by their ShopItem's
        /// cycle (PlayerState.Restock), and each game day turned adds the city level's
        /// ShopDaySoldGoldUp to the shops' sell limit (ShopSoldLimit), up to its ShopSoldMax; a city
        /// that changed is pushed (CityUpsertNotify).
        /// </summary>
        public static void AdvanceTime(PlayerState p, int ap)
        {
            var days = p.Data.CurrentAP / ActionPointHelper.Day - (p.Data.CurrentAP - ap) / ActionPointHelper.Day;
            foreach (var city in p.Data.Citys)
            {
                // Every good is restocked (Count runs Restock on each); a city with one restocked is pushed.
                var restocked = city.CityMarket.ShopList.SelectMany(o => o.ShopItemList).Count(p.Restock) > 0;
                var lv = city.GetLvInfo();
                var limit = Math.Min(city.ShopSoldLimit + days * (lv?.ShopDaySoldGoldUp?.Count ?? 0), lv?.ShopSoldMax?.Count ?? 0);
                var grown = limit > city.ShopSoldLimit;
                if (grown)
                    city.ShopSoldLimit = limit;
                if (grown || restocked)
                    p.Push(new CityUpsertNotify { City = city });
            }
        }

        static PlayerCityShopDataCell Shop(PlayerState p, string cityKey, string shopKey)
        {
            var city = City(p, cityKey) ?? throw p.Refuse(GameStatusCode.DataNotFound, "No city " + cityKey);
            return city.CityMarket.ShopList.FirstOrDefault(o => o.Info == shopKey) ?? throw p.Refuse(GameStatusCode.DataNotFound, $"No shop {shopKey} in {cityKey}");
        }

        /// <summary>
        /// Stocks a city shop: for each item group open at the city's level one ShopItem (and one
        /// BuyOutShopItem) drawn by weight, with a stock from the group's CountRange and a price
        /// moved by its CostVolatility (percent); the goods start their first cycle (Restock).
        /// </summary>
        static PlayerCityShopDataCell Stock(PlayerState p, PlayerCityItem city, string shopKey)
        {
            var info = DataStorage.GetObject<CityShopInfo>(shopKey);
            if (info == null)
                return null;
            var shop = new PlayerCityShopDataCell { Info = shopKey, ShopItemList = new List<CityShopItemData>(), BuyoutShopItemList = new List<CityShopBuyoutItemData>() };
            var groups = info.GroupPool.Where(g => g.CityLv <= city.Lv).SelectMany(g => g.Group).Distinct();
            foreach (var groupId in groups)
            {
                var group = DataStorage.GetObjects<CityShopItemGroupInfo>().FirstOrDefault(g => g.GroupId == groupId);
                var sell = At(group?.Item, city.Lv);
                var item = p.PickByWeight(p.Cache.GetShopItemsByGroup(groupId), o => o.Weight);
                if (item != null)
                {
                    var rate = Roll(p, sell?.CostVolatility, 100);
                    shop.ShopItemList.Add(new CityShopItemData
                    {
                        Info = item,
                        Count = Roll(p, sell?.CountRange, item.Limit),
                        Cost = item.BaseCost.Select(c => new PlayerInventoryItem { Item = c.Item, Count = Math.Max(1, c.Count * rate / 100) }).ToList(),
                    });
                }
                var want = At(group?.BuyoutItems, city.Lv);
                var buyout = p.PickByWeight(DataStorage.GetObjects<BuyOutShopItem>().Where(o => o.GroupId == groupId).ToList(), o => o.Weight);
                if (buyout != null)
                {
                    var rate = Roll(p, want?.CostVolatility, 100);
                    shop.BuyoutShopItemList.Add(new CityShopBuyoutItemData
                    {
                        Info = buyout,
                        Count = Roll(p, want?.CountRange, buyout.Limit),
                        Cost = buyout.BaseCost.Select(c => new PlayerInventoryItem { Item = c.Item, Count = Math.Max(1, c.Count * rate / 100) }).ToList(),
                    });
                }
            }
            shop.ShopItemList.ForEach(o => p.Restock(o));
            return shop;
        }

        static CityShopItemGroupLvCell At(List<CityShopItemGroupLvCell> cells, int lv) =>
            cells?.Where(c => c.Lv <= lv).OrderByDescending(c => c.Lv).FirstOrDefault();

        static int Roll(PlayerState p, NumRangeInfo range, int fallback) =>
            range == null || range.Max <= 0 ? fallback : p.Random.Next(range.Min, Math.Max(range.Min, range.Max) + 1);
    }
}
