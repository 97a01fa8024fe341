// Stand-in for the game server: the warehouse. Its items live in Data.WarehouseItems
// (coins as a hidden stack, also kept in Data.WarehouseMoney); Data.WarehouseGrid is its slot
// count and Data.WarehouseActivated how many slot packs were bought.
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace GameServer.Features
{
    /// <summary>
    /// GetAllItemsWh, PutinWarehouse, PutUpWarehouse, ActivateWarehouseGrid.
    /// </summary>
    public static class Warehouse
    {
        public static void Register(Server server)
        {
            server.On<GetAllItemsWh>((s, r) =>
            {
                var p = s.Player;
                return new GetAllItemsWhResult
                {
                    items = p.Data.WarehouseItems.ToList(),
                    MaxInventorySlot = p.Data.WarehouseGrid,
                    WarehouseActivated = p.Data.WarehouseActivated,
                };
            });

            // Bag -> warehouse: count of a bag stack (coins by item id when the bag has none).
            // Refused: nothing chosen, too few, no free warehouse slot.
            server.On<PutinWarehouse>((s, r) =>
            {
                var p = s.Player;
                var agr = r.item ?? throw p.Refuse(GameStatusCode.ItemError, "Nothing chosen");
                var stack = agr.NumRid != 0 ? p.FindBagItem(agr.NumRid) : p.Data.InventoryItems.FirstOrDefault(i => i.Item == agr.Item);
                if (stack == null)
                    throw p.Refuse(agr.Item == PlayerState.MoneyItem ? GameStatusCode.NotEnoughGold : GameStatusCode.InventoryItemInvalid, "No item " + (agr.NumRid != 0 ? agr.NumRid.ToString() : agr.Item) + " in the bag");
                if (agr.Count <= 0)
                    throw p.Refuse(GameStatusCode.ItemError, "Nothing chosen");
                if (stack.Count < agr.Count)
                    throw p.Refuse(stack.Item == PlayerState.MoneyItem ? GameStatusCode.NotEnoughGold : GameStatusCode.ItemNotEnought, $"Only {stack.Count} of {stack.Item}");
                var info = PlayerState.ItemInfo(stack.Item);
                if (info.IsTaskItem)
                    throw p.Refuse(GameStatusCode.ItemError, stack.Item + " cannot be stored");
                var target = MergeTarget(p, stack, agr.Count);
                if (target == null && UsedSlots(p) >= p.Data.WarehouseGrid && !PlayerState.IsOffGrid(info))
                    throw p.Refuse(GameStatusCode.NotEnoughInventoryGrid, "The warehouse is full");

                var bagChanged = new List<PlayerInventoryItem>();
                p.ChangeBag(c =>
                {
                    p.TakeFromStack(stack, agr.Count, c);
                    bagChanged.AddRange(c.Updated);
                });
                var result = new PutinWarehouseResult { InventoryItems = bagChanged, WarehouseItems = new List<PlayerInventoryItem>() };
                if (target != null)
                {
                    target.Count += agr.Count;
                    p.Push(new InventoryItemWhNotify { Items = new List<PlayerInventoryItem> { target } });
                    result.WarehouseItems.Add(target);
                }
                else
                {
                    var put = new PlayerInventoryItem();
                    PlayerInventoryItem.ClonePlayerInventoryItem(stack, put, true);
                    put.Count = agr.Count;
                    put.U = put.V = -1;
                    put.Rid = p.Cache.CreatItemRid(out put.NumRid, put.Item);
                    p.Data.WarehouseItems.Add(put);
                    p.Push(new InventoryItemAddWhNotify { Items = new List<PlayerInventoryItem> { put } });
                    result.WarehouseItems.Add(put);
                }
                Sync(p);
                result.money = p.Data.WarehouseMoney;
                return result;
            });

            // Warehouse -> bag (index -1 is the coins). Refused: nothing chosen, too few, a full bag.
            server.On<PutUpWarehouse>((s, r) =>
            {
                var p = s.Player;
                var agr = r.item ?? throw p.Refuse(GameStatusCode.ItemError, "Nothing chosen");
                var stack = p.Data.WarehouseItems.FirstOrDefault(i => agr.NumRid != 0 ? i.NumRid == agr.NumRid : i.Item == agr.Item)
                    ?? throw p.Refuse(GameStatusCode.InventoryItemInvalid, "No item " + agr.NumRid + " in the warehouse");
                if (agr.Count <= 0)
                    throw p.Refuse(GameStatusCode.ItemError, "Nothing chosen");
                if (stack.Count < agr.Count)
                    throw p.Refuse(GameStatusCode.ItemNotEnought, $"Only {stack.Count} of {stack.Item} stored");
                var take = new PlayerInventoryItem();
                PlayerInventoryItem.ClonePlayerInventoryItem(stack, take, true);
                take.Count = agr.Count;
                var bagChanged = new List<PlayerInventoryItem>();
                p.ChangeBag(c =>
                {
                    p.AddItems(new[] { take }, c);
                    bagChanged.AddRange(c.Added);
                    bagChanged.AddRange(c.Updated);
                    c.Gained.Clear();
                });
                stack.Count -= agr.Count;
                if (stack.Count == 0)
                {
                    p.Data.WarehouseItems.Remove(stack);
                    p.Push(new InventoryItemRemoveWhNotify { RemoveIds = new List<int> { stack.NumRid } });
                }
                else
                {
                    p.Push(new InventoryItemWhNotify { Items = new List<PlayerInventoryItem> { stack } });
                }
                Sync(p);
                return new PutupWarehouseResult
                {
                    InventoryItems = bagChanged,
                    WarehouseItems = stack.Count > 0 ? new List<PlayerInventoryItem> { stack } : new List<PlayerInventoryItem>(),
                    money = p.Data.WarehouseMoney,
                };
            });

            // Buying the next pack of warehouse slots (cost and size from GameConfig.Warehouse).
            server.On<ActivateWarehouseGrid>((s, r) =>
            {
                var p = s.Player;
                var config = GameConfigInfo.Default.Warehouse ?? throw p.Refuse(GameStatusCode.WarehouseGridActivateError, "No warehouse config");
                if (p.Data.WarehouseActivated >= config.ActivateGrid.Count || (config.MaxGrid > 0 && p.Data.WarehouseGrid >= config.MaxGrid))
                    throw p.Refuse(GameStatusCode.WarehouseGridActivateMax, "All warehouse slots are open");
                var pack = config.ActivateGrid[p.Data.WarehouseActivated];
                p.ChangeBag(c => p.Pay(pack.Cost, c));
                p.Data.WarehouseActivated++;
                p.Data.WarehouseGrid = config.MaxGrid > 0 ? Math.Min(config.MaxGrid, p.Data.WarehouseGrid + pack.Count) : p.Data.WarehouseGrid + pack.Count;
                return new ActivateWarehouseGridResult { index = p.Data.WarehouseActivated, grid = p.Data.WarehouseGrid };
            });
        }

        /// <summary>
        /// Slots in use: one per shown stack (hidden items such as the coins take none).
        /// </summary>
        static int UsedSlots(PlayerState p) =>
            p.Data.WarehouseItems.Count(i => PlayerState.ItemInfo(i.Item) is InventoryItemInfo info && !PlayerState.IsOffGrid(info));

        /// <summary>
        /// A stored stack of the same plain item with room for count more.
        /// </summary>
        static PlayerInventoryItem MergeTarget(PlayerState p, PlayerInventoryItem stack, int count)
        {
            var info = PlayerState.ItemInfo(stack.Item);
            if (PlayerState.MaxStackOf(info) <= 1 || stack.Validtime.Ticks != 0)
                return null;
            return p.Data.WarehouseItems.FirstOrDefault(i => i.Item == stack.Item && i.Count + count <= PlayerState.MaxStackOf(info));
        }

        static void Sync(PlayerState p)
        {
            p.Data.WarehouseMoney = p.Data.WarehouseItems.FirstOrDefault(i => i.Item == PlayerState.MoneyItem);
        }
    }
}
