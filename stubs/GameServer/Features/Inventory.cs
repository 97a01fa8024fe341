// Stand-in for the game server: the bag, its pockets and timed items.
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RecipeModel;
using ZalreRen.Models.RefineEffectModel;

namespace GameServer.Features
{
    /// <summary>
    /// GetAllItems, MoveInventoryItem, UnlockInventorySlot, ExtendInventorySlot,
    /// UseInventoryItem, UseLightItem, LightPlusEndLog, UseRemovePoisonCloudInventoryItem,
    /// RemoveInventoryItem(s), CheckItem.
    /// </summary>
    public static class Inventory
    {
        /// <summary>
        /// Number of extension pockets the bag panel shows.
        /// </summary>
        public const int PocketCount = 4;

        public static void Register(Server server)
        {
            server.On<GetAllItems>((s, r) =>
            {
                var p = s.Player;
                _ = p.BagGrid;
                return new GetAllItemsResult
                {
                    MaxInventorySlot = p.Data.MaxInventorySlot,
                    InventoryExtensionMax = p.Data.InventoryExtensionMax,
                    InventoryExtensionItemIds = p.Data.InventoryExtensionItemIds.ToList(),
                    items = p.Data.InventoryItems.ToList(),
                };
            });

            // Dragging an item to other cells. A refused move sends the item's record back so the
            // bag redraws it where it still is.
            server.On<MoveInventoryItem>((s, r) =>
            {
                var p = s.Player;
                var item = p.FindBagItem(r.NumRid) ?? throw p.Refuse(GameStatusCode.InventoryItemInvalid, "No item " + r.NumRid);
                try
                {
                    p.ChangeBag(c => p.MoveBagItem(item, r.NewU, r.NewV, c));
                }
                catch (GameError)
                {
                    p.Push(new InventoryItemNotify { Items = new List<PlayerInventoryItem> { item } });
                    throw;
                }
                return null;
            });

            // Buying the next extension pocket with coins (cost from InventoryGridUnlockCosts).
            server.On<UnlockInventorySlot>((s, r) =>
            {
                var p = s.Player;
                var costs = GameConfigInfo.Default.InventoryGridUnlockCosts;
                if (r.Index < p.Data.InventoryExtensionMax)
                    throw p.Refuse(GameStatusCode.UnlockInventoryExtension, "Pocket " + r.Index + " is already unlocked", false);
                if (r.Index != p.Data.InventoryExtensionMax || r.Index >= PocketCount)
                    throw p.Refuse(GameStatusCode.UnlockInventoryInvalid, "Pocket " + r.Index + " cannot be unlocked now", false);
                var cost = costs.Count == 0 ? 0 : costs[Math.Min(r.Index, costs.Count - 1)];
                return p.ChangeBag(c =>
                {
                    p.PayMoney(cost, c);
                    p.Data.InventoryExtensionMax = r.Index + 1;
                    return new UnlockInventorySlotResult { Coin = p.Money, UnlockInventory = p.Data.InventoryExtensionMax };
                });
            });

            // Putting a bag (an item with GridInventoryExInfo) into an unlocked pocket: the bag
            // grows by its slots; a bag already in the pocket is replaced and disappears.
            server.On<ExtendInventorySlot>((s, r) =>
            {
                var p = s.Player;
                var ids = p.Data.InventoryExtensionItemIds;
                if (r.Index < 0 || r.Index >= PocketCount || r.Index >= p.Data.InventoryExtensionMax)
                    throw p.Refuse(GameStatusCode.UnlockInventoryInvalid, "Pocket " + r.Index + " is locked", false);
                var item = p.RequireBagItem(r.NumRid);
                var grid = item.GetPropertiesExInfo<GridInventoryExInfo>() ?? throw p.Refuse(GameStatusCode.ItemError, item.Item + " is not a bag", false);
                while (ids.Count < PocketCount)
                    ids.Add(null);
                var old = string.IsNullOrEmpty(ids[r.Index]) ? 0 : PlayerState.ItemInfo(ids[r.Index])?.GetExInfo<GridInventoryExInfo>()?.SlotCount ?? 0;
                if (grid.SlotCount <= old)
                    throw p.Refuse(GameStatusCode.UnlockInventoryInvalid, "The pocket already holds a bag as big", false);
                var largest = GameConfigInfo.Default.InventoryGrids.Max(g => g.Width * g.Height);
                return p.ChangeBag(c =>
                {
                    p.TakeFromStack(item, 1, c);
                    ids[r.Index] = item.Item;
                    p.Data.MaxInventorySlot = Math.Min(largest, p.Data.MaxInventorySlot + grid.SlotCount - old);
                    p.RebuildBagGrid();
                    return new ExtendInventorySlotResult { UnlockInventoryItemIds = ids.ToList(), MaxInventorySlot = p.Data.MaxInventorySlot };
                });
            });

            server.On<UseInventoryItem>((s, r) => Use(s.Player, r));

            // Discarding (a whole stack or part of it); items marked Nothorw stay.
            server.On<RemoveInventoryItem>((s, r) =>
            {
                var p = s.Player;
                var item = p.RequireBagItem(r.NumRid, r.Count);
                if (PlayerState.ItemInfo(item.Item)?.Nothorw == true)
                    throw p.Refuse(GameStatusCode.ItemError, item.Item + " cannot be thrown away");
                p.ChangeBag(c => p.TakeFromStack(item, r.Count, c));
                return new RemoveInventoryItemResult();
            });

            // Paying items to a dialog or the arena (the caller handles the refusal itself).
            server.On<RemoveInventoryItems>((s, r) =>
            {
                var p = s.Player;
                var list = (r.Items ?? new List<ItemOperatorAgr>()).Where(i => i != null && i.Count > 0).ToList();
                if (list.Count == 0)
                    throw p.Refuse(GameStatusCode.ItemNotEnought, "Nothing to pay", false);
                // Check everything first: a stack by its NumRid, otherwise by item id.
                var byStack = new Dictionary<PlayerInventoryItem, int>();
                var byId = new Dictionary<string, int>();
                foreach (var i in list)
                {
                    var stack = i.NumRid != 0 ? p.FindBagItem(i.NumRid) : null;
                    if (stack != null)
                        byStack[stack] = (byStack.TryGetValue(stack, out var n) ? n : 0) + i.Count;
                    else if (!string.IsNullOrEmpty(i.Item))
                        byId[i.Item] = (byId.TryGetValue(i.Item, out var n2) ? n2 : 0) + i.Count;
                    else
                        throw p.Refuse(GameStatusCode.InventoryItemInvalid, "No item " + i.NumRid, false);
                }
                foreach (var kv in byStack)
                    if (kv.Key.Count < kv.Value)
                        throw p.Refuse(GameStatusCode.ItemNotEnought, $"Only {kv.Key.Count} of {kv.Key.Item}", false);
                foreach (var kv in byId)
                    if (p.CountItem(kv.Key) < kv.Value)
                        throw p.Refuse(GameStatusCode.ItemNotEnought, $"Only {p.CountItem(kv.Key)} of {kv.Key}", false);
                p.ChangeBag(c =>
                {
                    foreach (var kv in byStack)
                        p.TakeFromStack(kv.Key, kv.Value, c);
                    foreach (var kv in byId)
                        p.TakeItems(kv.Key, kv.Value, c);
                });
                return new RemoveInventoryItemsResult();
            });

            // A lamp item: the player's light grows until game time (CurrentAP) passes its Time.
            server.On<UseLightItem>((s, r) =>
            {
                var p = s.Player;
                var item = p.RequireBagItem(r.NumRid);
                var light = item.GetPropertiesExInfo<LightItemEffectExInfo>() ?? throw p.Refuse(GameStatusCode.ItemError, item.Item + " gives no light");
                p.ChangeBag(c => p.TakeFromStack(item, 1, c));
                p.Data.LightPlus = new ZalreRen.Models.ViewModels.LightPlusInfo
                {
                    AddIntensity = light.AddIntensity,
                    AddInnerRadius = light.AddInnerRadius,
                    AddOuterRadius = light.AddOuterRadius,
                    AddPlayerLookAtSize = light.AddPlayerLookAtSize,
                    ColorStr = light.ColorStr,
                    // Game time units come from GameConfig.ActionPointUnils.
                    EndTime = p.Data.CurrentAP + (light.Time == null || GameConfigInfo.Default.ActionPointUnils == null ? 0 : light.Time.Time),
                };
                p.Data.LightPlusEndLog = item.Item;
                return new UseLightItemResult { LightPlus = p.Data.LightPlus };
            });

            // The light's end: once game time has passed EndTime the light is back to normal.
            server.On<LightPlusEndLog>((s, r) =>
            {
                var p = s.Player;
                p.Data.LightPlus ??= new ZalreRen.Models.ViewModels.LightPlusInfo();
                if (p.Data.LightPlus.EndTime > 0 && p.Data.LightPlus.EndTime <= p.Data.CurrentAP)
                {
                    p.Data.LightPlus = new ZalreRen.Models.ViewModels.LightPlusInfo();
                    p.Data.LightPlusEndLog = "";
                }
                return new LightPlusEndLogResult { LightPlus = p.Data.LightPlus };
            });

            // A poison-cloud remover used inside poison area AreaIndex of the current map: the
            // cloud is gone. Refused: not such an item, no such area, no cloud there.
            server.On<UseRemovePoisonCloudInventoryItem>((s, r) =>
            {
                var p = s.Player;
                var item = p.RequireBagItem(r.NumRid, Math.Max(1, r.Count));
                var action = item.GetPropertiesExInfo<ActionEffectGroupExInfo>();
                if (action == null || action.ActionType != ItemUseActionType.RemovePoisonCloud)
                    throw p.Refuse(GameStatusCode.ItemError, item.Item + " does not clear poison clouds");
                var areas = p.Cache.CurrentMapData?.MapArea;
                if (areas == null || r.AreaIndex < 0 || r.AreaIndex >= areas.Count)
                    throw p.Refuse(GameStatusCode.NotInMap, "No area " + r.AreaIndex + " on this map");
                if (!areas[r.AreaIndex].IsCreate)
                    throw p.Refuse(GameStatusCode.ItemError, "No poison cloud in area " + r.AreaIndex);
                p.ChangeBag(c => p.TakeFromStack(item, Math.Max(1, r.Count), c));
                areas[r.AreaIndex].IsCreate = false;
                return new UseRemovePoisonCloudInventoryItemResult();
            });

            // Timed items whose time is up leave the bag.
            server.On<CheckItem>((s, r) =>
            {
                var p = s.Player;
                p.ChangeBag(c => p.RemoveExpiredItems(c));
                return new CheckItemResult();
            });
        }

        /// <summary>
        /// Uses count of a bag item: a reward item opens its reward, a potion heals (or gives
        /// experience to) the chosen role or the party, an elixir without a game (put in from the
        /// role page's elixir bag; not Usable from the bag) raises the role's attribute
        /// by its effect, a recipe scroll teaches its recipe, a routine book puts its routine into
        /// the routine bag; anything else usable is spent (its use dialog runs on the
        /// client).
        /// </summary>
        static UseInventoryItemResult Use(PlayerState p, UseInventoryItem r)
        {
            var item = p.RequireBagItem(r.NumRid, r.Count);
            var info = PlayerState.ItemInfo(item.Item);
            var attrPotion = item.GetPropertiesExInfo<AttrPotionEffectExInfo>();
            if (info == null || !info.Usable && (attrPotion == null || attrPotion.isGame))
                throw p.Refuse(GameStatusCode.ItemError, item.Item + " cannot be used");
            var count = r.Count;
            var rewardKey = !string.IsNullOrEmpty(info.Reward) ? info.Reward : item.GetPropertiesExInfo<CommonInventoryRewardExInfo>()?.Reward;
            var potion = item.GetPropertiesExInfo<PotionEffectExInfo>();
            var recipe = item.GetPropertiesExInfo<LearnRecipeExInfo>();
            var routine = item.GetPropertiesExInfo<SkillRoutineInventoryExInfo>();
            var used = new PlayerInventoryItem { Item = item.Item, Count = count };

            if (!string.IsNullOrEmpty(rewardKey))
            {
                var reward = Rewards.Roll(p, rewardKey, count);
                // The used items free their cells before the reward goes in; a full bag undoes
                // both.
                p.ChangeBag(c =>
                {
                    p.TakeFromStack(item, count, c);
                    p.AddItems(reward, c);
                });
                Quests.OnItemsGot(p, reward);
                return new UseInventoryItemResult { Item = used };
            }

            if (potion != null)
            {
                var roles = potion.IsAll || string.IsNullOrEmpty(r.RoleId) ? p.PartyRoles() : new List<PlayerCharacterItem> { p.RequireRole(r.RoleId) };
                if (!potion.IsAll && !string.IsNullOrEmpty(r.RoleId))
                {
                    var isMain = r.RoleId == p.Data.Charater.Info;
                    if ((potion.UseRestriction == 1 && !isMain) || (potion.UseRestriction == 2 && isMain))
                        throw p.Refuse(GameStatusCode.PotionDrugRoleError, item.Item + " is not for " + r.RoleId);
                }
                if (potion.Type == ItemPotionTypes.Exp)
                {
                    if (roles.All(o => p.ExpRoom(o) == 0))
                        throw p.Refuse(GameStatusCode.MaxLv, "No experience can be taken now");
                    var changes = roles.Select(o => p.AddExp(o, potion.Value * count)).ToList();
                    p.ChangeBag(c => p.TakeFromStack(item, count, c));
                    p.Push(new CharactersUpsertExpNotify { ExpChangeds = changes });
                }
                else if (potion.Type == ItemPotionTypes.Hp)
                {
                    if (roles.All(o => o.CurHp >= o.AllAttr.Hp))
                        throw p.Refuse(GameStatusCode.PotionDrugRoleError, "Everyone is at full health");
                    var changes = roles.Select(o => p.Heal(o, potion.Value * count)).ToList();
                    p.ChangeBag(c => p.TakeFromStack(item, count, c));
                    p.Push(new HpChangedNotify { hpChangeds = changes });
                }
                else
                {
                    p.ChangeBag(c => p.TakeFromStack(item, count, c));
                }
                return new UseInventoryItemResult { Item = used };
            }

            if (attrPotion != null)
            {
                var role = p.RequireRole(r.RoleId);
                p.ChangeBag(c => p.TakeFromStack(item, count, c));
                role.DrugAddAttr ??= new ZalreRen.Models.AttributeModel.AllAttrValue();
                role.DrugAddAttr.Add(attrPotion.Type, attrPotion.Value * count);
                p.PushRole(role);
                return new UseInventoryItemResult { Item = used };
            }

            if (recipe != null && !string.IsNullOrEmpty(recipe.Recipe))
            {
                if (p.Cache.ContainsRecipes(recipe.Recipe))
                    throw p.Refuse(GameStatusCode.RecipeActivated, "Recipe already known: " + recipe.Recipe);
                p.ChangeBag(c => p.TakeFromStack(item, 1, c));
                p.Cache.AddRecipes(recipe.Recipe);
                p.Push(new UnlockNotifyRecipe { Recipe = recipe.Recipe, Recipes = new List<string> { recipe.Recipe } });
                return new UseInventoryItemResult { Item = new PlayerInventoryItem { Item = item.Item, Count = 1 } };
            }

            if (routine != null && !string.IsNullOrEmpty(routine.RoutineSkill))
            {
                if (p.Data.RoutineBag.Any(o => o.Skilld == routine.RoutineSkill))
                    throw p.Refuse(GameStatusCode.ExinfError, "Routine already known: " + routine.RoutineSkill);
                p.ChangeBag(c => p.TakeFromStack(item, 1, c));
                // The hero's, fitted to no martial skill yet (the routine tip offers only a hero's own).
                p.Data.RoutineBag.Add(new ZalreRen.Models.BattleModels.PlayerRoutineInfo { Skilld = routine.RoutineSkill, UserId = p.Data.Charater.Info, UseSkillEqItem = "" });
                p.Push(new ZalreRen.Models.BattleModels.UpdateSkillRoutineNotify { RoutineBag = p.Data.RoutineBag.ToList() });
                return new UseInventoryItemResult { Item = new PlayerInventoryItem { Item = item.Item, Count = 1 } };
            }

            p.ChangeBag(c => p.TakeFromStack(item, count, c));
            return new UseInventoryItemResult { Item = used };
        }
    }
}
