// Stand-in for the game server: NPC and sect shops, selling to shops and buying back.
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace GameServer.Features
{
    /// <summary>
    /// GetShopData, BuyShopItem, SoldBagItem, BuySoldItem.
    /// </summary>
    public static class Shops
    {
        /// <summary>
        /// Buying back costs this many times the sell price (as SoldItemView shows).
        /// </summary>
        public const int BuyBackRate = 2;

        public static void Register(Server server)
        {
            server.On<GetShopData>((s, r) =>
            {
                var p = s.Player;
                var shop = p.GetShop(r.Shop ?? "") ?? throw p.Refuse(GameStatusCode.DataNotFound, "No shop " + r.Shop, false);
                return new GetShopDataResult { ShopData = shop, SoldList = p.SoldList.ToList() };
            });

            // Buying count of the item at ItemIndex: refused when nothing is chosen, the sect
            // position or level (AccessLevel) is too low, the stock (Limit) is short, the price (BaseCost x count) cannot be paid or the bag is full.
            server.On<BuyShopItem>((s, r) =>
            {
                var p = s.Player;
                var shop = p.GetShop(r.Shop ?? "") ?? throw p.Refuse(GameStatusCode.DataNotFound, "No shop " + r.Shop);
                if (r.ItemIndex < 0 || r.ItemIndex >= shop.ShopItemList.Count)
                    throw p.Refuse(GameStatusCode.DataNotFound, "No item " + r.ItemIndex + " in " + r.Shop);
                var entry = shop.ShopItemList[r.ItemIndex];
                if (r.Item != null && r.Item != entry.Info.Item.Item)
                    throw p.Refuse(GameStatusCode.DataNotFound, $"Item {r.ItemIndex} of {r.Shop} is {entry.Info.Item.Item}, not {r.Item}");
                if (r.Count <= 0)
                    throw p.Refuse(GameStatusCode.ItemError, "Nothing chosen");
                foreach (var access in entry.Info.AccessLevel ?? new List<ShopItemAccessLevelInfo>())
                {
                    if (access.Type == ShopItemAccessLevelType.SectJobTitle && (p.MainRole.GetCurSectStatusObject()?.AccessLevel ?? 0) < access.Level)
                        throw p.Refuse(GameStatusCode.NotEnoughSectJobLv, "Sect position too low");
                    if (access.Type == ShopItemAccessLevelType.RoleLv && p.MainRole.Lv < access.Level)
                        throw p.Refuse(GameStatusCode.NotEnoughRoleLv, "Level too low");
                }
                if (entry.Info.Limit > 0 && entry.BuyNum + r.Count > entry.Info.Limit)
                    throw p.Refuse(GameStatusCode.ItemNotEnought, $"Only {entry.Info.Limit - entry.BuyNum} left");
                p.ChangeBag(c =>
                {
                    p.Pay(entry.Info.BaseCost, c, r.Count);
                    p.AddItem(entry.Info.Item.Item, entry.Info.Item.Count * r.Count, c);
                });
                entry.BuyNum += r.Count;
                return new BuyShopItemResult { ShopData = shop };
            });

            // Selling part of a bag stack for its UnitSellPrice. A shop of a city pays only what
            // the city's shops still hold (ShopSoldLimit): the rest stays in the bag and
            // IsSoldFinish is false.
            server.On<SoldBagItem>((s, r) =>
            {
                var p = s.Player;
                var item = p.RequireBagItem(r.NumRid, r.Count);
                var info = PlayerState.ItemInfo(item.Item);
                var price = info.UnitSellPrice;
                if (price == null || string.IsNullOrEmpty(price.Item) || price.Count <= 0 || info.IsTaskItem)
                    throw p.Refuse(GameStatusCode.ItemError, item.Item + " cannot be sold");
                var city = Cities.ShopCity(p, r.ShopId);
                var count = r.Count;
                if (city != null && price.Item == PlayerState.MoneyItem)
                    count = Math.Min(count, city.ShopSoldLimit / price.Count);
                if (count > 0)
                {
                    p.ChangeBag(c =>
                    {
                        p.TakeFromStack(item, count, c);
                        p.AddItem(price.Item, price.Count * count, c);
                    });
                    if (city != null && price.Item == PlayerState.MoneyItem)
                    {
                        city.ShopSoldLimit -= price.Count * count;
                        p.Push(new ZalreRen.Models.CityModel.CityUpsertNotify { City = city });
                    }
                    p.AddSold(item.Item, count);
                }
                return new SoldBagItemResult { SoldList = p.SoldList.ToList(), IsSoldFinish = count == r.Count };
            });

            // Buying back sold items at twice their sell price.
            server.On<BuySoldItem>((s, r) =>
            {
                var p = s.Player;
                var entry = p.SoldList.FirstOrDefault(o => o.Item == r.Item) ?? throw p.Refuse(GameStatusCode.DataNotFound, "Nothing sold of " + r.Item);
                if (r.Count <= 0)
                    throw p.Refuse(GameStatusCode.ItemError, "Nothing chosen");
                if (r.Count > entry.Count)
                    throw p.Refuse(GameStatusCode.ItemNotEnought, $"Only {entry.Count} sold");
                var price = PlayerState.ItemInfo(r.Item).UnitSellPrice;
                p.ChangeBag(c =>
                {
                    p.Pay(new[] { new PlayerInventoryItem { Item = price.Item, Count = price.Count * BuyBackRate } }, c, r.Count);
                    p.AddItem(r.Item, r.Count, c);
                });
                entry.Count -= r.Count;
                if (entry.Count == 0)
                    p.SoldList.Remove(entry);
                return new BuySoldItemResult { SoldList = p.SoldList.ToList() };
            });
        }
    }
}
