// Stand-in for the game server: entering maps, moving, vehicles, fast travel, gathering, drops and
// inns.
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Helpers;
using ZalreRen.Models;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.RefineEffectModel;

namespace GameServer.Features
{
    public static class Map
    {
        static readonly Random Rng = new Random();

        public static void Register(Server server)
        {
            // The map the client enters; a map entered for the first time is laid out from
            // its config. Entering another map than the one the player is on counts as changing map.
            server.On<GenMap>((s, r) =>
            {
                var p = s.Player ?? throw Loot.Error(GameStatusCode.NotFindCharater, "Not signed in");
                var from = p.Data.CurrentMap;
                var map = p.EnterMap(r.Map);
                p.RefreshMapBlocks();
                p.RegrowMaterials(false);
                if (from != r.Map)
                    Quests.OnEvent(p, CoreFunction.MapChanged, ("Map", r.Map));
                return new GenMapResult { MapData = map };
            });

            server.On<GetTrafficPos>((s, r) =>
            {
                var t = s.Player.Data.Traffics ??= new PlayerTraffic();
                return new GetTrafficPosResult { X = t.X, Y = t.Y, Type = t.Type };
            });

            // Boarding or leaving a vehicle records where it stands and which it is.
            server.On<SetTrafficPos>((s, r) =>
            {
                var t = s.Player.Data.Traffics ??= new PlayerTraffic();
                t.X = r.X;
                t.Y = r.Y;
                t.Type = r.Type;
                // Riding shows on the main role as its "vehicle outside the scene" attribute (the
                // main panel offers to leave the vehicle while it is set) and as the append attribute
                // of kind 2 (after a login the client asks for the vehicle's place only while it is
                // set); leaving clears both.
                var role = s.Player.MainRole;
                role.BuffAppendAttr.RemoveAll(a => a.U == (int)ZalreRen.Models.AttributeModel.AttrTypes.OutsideScene || a.U == (int)AppendAttrType.TrafficShip);
                if (r.Type != TrafficType.OutsideScene)
                {
                    role.BuffAppendAttr.Add(new Int2 { U = (int)ZalreRen.Models.AttributeModel.AttrTypes.OutsideScene, V = (int)r.Type });
                    role.BuffAppendAttr.Add(new Int2 { U = (int)AppendAttrType.TrafficShip, V = (int)r.Type });
                }
                s.Player.Push(new CharacterAttrAllNotify { roleAllAttrs = new List<CharacterAttrChanged> { role.GetPlayerAttrAll() } });
                return new SetTrafficPosResult { X = t.X, Y = t.Y };
            });

            server.On<UpdateMapPosition>((s, r) => UpdatePosition(s.Player, r));

            // Poison clouds take a share of every party member's HP.
            server.On<EnterPoisonCloud>((s, r) =>
            {
                var p = s.Player;
                if (r.Map != null && r.Map != p.Data.CurrentMap)
                    throw Loot.Error(GameStatusCode.NotInMap, "Not on " + r.Map);
                var percent = GameConfigInfo.Default.PoisonCloudHpDownPercent;
                var changes = new List<HpChanged>();
                foreach (var c in p.PartyCharacters())
                {
                    var max = p.MaxHp(c);
                    var down = Math.Min(c.CurHp - 1, max * percent / 100);
                    if (down <= 0) continue;
                    c.CurHp -= down;
                    changes.Add(new HpChanged { RoleId = c.Info, curHp = c.CurHp, addHp = -down });
                }
                if (changes.Count > 0)
                    p.Push(new HpChangedNotify { hpChangeds = changes });
                return new EnterPoisonCloudResult();
            });

            // The courier's fare (the client works it out from the distance) is paid in
            // items; the client moves the player once paid.
            server.On<MapTransfer>((s, r) =>
            {
                var p = s.Player;
                var cost = (r.ItemCost ?? new List<PlayerInventoryItem>()).Where(i => i != null && i.Count > 0).ToList();
                if (!Loot.Has(p, cost))
                    throw Loot.ErrorTip(p, GameStatusCode.NotEnoughGold, "Fare not paid");
                Loot.Take(p, cost);
                return new MapTransferResult();
            });

            server.On<CollectMapMaterial>((s, r) => Collect(s.Player, r));

            // The client scatters a collect's reward as drop blocks; only items still owed from
            // collects are accepted.
            server.On<MakeMapRewardBlocks>((s, r) =>
            {
                var p = s.Player;
                var map = p.Cache.CurrentMapData ?? throw Loot.Error(GameStatusCode.NotInMap);
                var made = new List<MapBlockInfo>();
                foreach (var block in r.blocks ?? new List<MapBlockInfo>())
                {
                    if (block?.ExInfo is not MapBlockRewardItemExInfo ex)
                        continue;
                    var items = new List<PlayerInventoryItem>();
                    foreach (var item in ex.Items.Where(i => i != null && i.Count > 0))
                    {
                        var owed = p.OwedDrops.FirstOrDefault(o => o.Item == item.Item);
                        var n = Math.Min(item.Count, owed?.Count ?? 0);
                        if (n <= 0) continue;
                        owed.Count -= n;
                        if (owed.Count <= 0) p.OwedDrops.Remove(owed);
                        items.Add(Loot.Item(item.Item, n));
                    }
                    var old = map.FindBlock(MapLocationType.Drop, block.LocationIndex);
                    if (old?.ExInfo is MapBlockRewardItemExInfo oldEx)
                    {
                        // Items added to a drop already on the ground.
                        foreach (var i in items)
                        {
                            var same = oldEx.Items.FirstOrDefault(o => o.Item == i.Item);
                            if (same != null) same.Count += i.Count; else oldEx.Items.Add(i);
                        }
                        made.Add(old);
                        continue;
                    }
                    if (items.Count == 0) continue;
                    var drop = new MapBlockInfo
                    {
                        LocationType = MapLocationType.Drop,
                        LocationIndex = block.LocationIndex,
                        ExInfo = new MapBlockRewardItemExInfo { U = ex.U, V = ex.V, TargetPos = ex.TargetPos, Items = items },
                    };
                    map.UpsertBlock(drop);
                    made.Add(drop);
                }
                // The client shows drops as the map's block notifications bring them.
                if (made.Count > 0)
                    p.Push(new MapBlocksUpsertNotify { Map = map.Map, MapBlocks = made });
                return new MakeMapRewardBlocksResult { blocks = made };
            });

            // Picking up a drop puts its items in the bag (all or nothing) and clears it.
            server.On<PickMapReward>((s, r) =>
            {
                var p = s.Player;
                var map = p.Cache.CurrentMapData ?? throw Loot.Error(GameStatusCode.NotInMap);
                var block = map.FindBlock(r.LocationType, r.LocationIndex);
                if (block?.ExInfo is not MapBlockRewardItemExInfo ex)
                    throw Loot.Error(GameStatusCode.MapBlockNotFound, "No drop " + r.LocationIndex);
                Loot.Give(p, ex.Items);
                map.RemoveBlock(block);
                p.Push(new MapBlocksRemoveNotify { Map = map.Map, MapBlocks = new List<MapBlockInfo> { block } });
                return new PickMapRewardResult();
            });

            // A night at the inn (one of three rooms) costs its price, restores HP and
            // stamina and passes the night.
            server.On<SleepInHotel>((s, r) =>
            {
                var p = s.Player;
                var hotel = Loot.Need<HotelInfo>(r.Hotel);
                var (cost, health, stamina) = r.TypeNum switch
                {
                    1 => (hotel.SleepCost1, hotel.Health1, hotel.Stamina1),
                    2 => (hotel.SleepCost2, hotel.Health2, hotel.Stamina2),
                    _ => (hotel.SleepCost, hotel.Health, hotel.Stamina),
                };
                if (cost != null && cost.Count > 0)
                {
                    if (Loot.Count(p, cost.Item) < cost.Count)
                        throw Loot.Error(GameStatusCode.NotEnoughGold, "Cannot pay the room");
                    Loot.Take(p, cost.Item, cost.Count);
                }
                var changes = new List<HpChanged>();
                foreach (var c in p.PartyCharacters())
                {
                    var max = p.MaxHp(c);
                    var add = Math.Min(max - c.CurHp, max * health / 100);
                    if (add <= 0) continue;
                    c.CurHp += add;
                    changes.Add(new HpChanged { RoleId = c.Info, curHp = c.CurHp, addHp = add });
                }
                if (changes.Count > 0)
                    p.Push(new HpChangedNotify { hpChangeds = changes });
                p.GainStamina(stamina);
                p.AdvanceTime(GameConfigInfo.Default.HotelSleepApCost);
                Quests.OnEvent(p, r.TypeNum == 1 ? CoreFunction.SleptInHotel1 : r.TypeNum == 2 ? CoreFunction.SleptInHotel2 : CoreFunction.SleptInHotel, ("Hotel", r.Hotel));
                return new SleepInHotelResult { Characters = p.PartyCharacters().ToList() };
            });

            server.On<BindBackPos>((s, r) =>
            {
                var hotel = Loot.Need<HotelInfo>(r.Hotel);
                if (!hotel.IsCanBack)
                    throw Loot.Error(GameStatusCode.ExinfError, "Cannot bind " + r.Hotel);
                s.Player.Data.DeadBackPos = r.Hotel;
                return new BindBackPosResult();
            });
        }

        /// <summary>
        /// The position and the fog the player opened are kept; every `Value` steps cost
        /// `Cost` stamina (StaminaCostType.Move) and every ActPointMoveRefresh.Steps steps move the
        /// clock on by its Hours. A walk with no stamina left is refused (the client refuses it as
        /// well); a walk that uses the last stamina up knocks the player out (GameOverNotify), as
        /// does the first report after a fight that left its faint pending (FaintAfterFight), with
        /// steps too (the walk up to the fight's, refused once the fight took the last stamina).
        /// </summary>
        static UpdateMapPositionResult UpdatePosition(PlayerState p, UpdateMapPosition r)
        {
            var map = p.Cache.CurrentMapData ?? throw Loot.Error(GameStatusCode.NotInMap);
            var steps = Math.Max(0, r.Steps);
            if (steps > 0 && p.Data.Stamina.Value <= 0 && !p.FaintPending)
                throw Loot.ErrorTip(p, GameStatusCode.NotEnoughStamina, "No stamina to walk");
            map.CharacterU = r.CharacterU;
            map.CharacterV = r.CharacterV;
            p.Data.CurrentMapArea = r.MapArea;
            if (r.FogsOpened != null && r.FogsOpened.Count > 0)
            {
                var fog = map.ReadFogData() ?? new BitArray2(Math.Max(1, map.Width), Math.Max(1, map.Height));
                foreach (var cell in r.FogsOpened.Where(c => c != null && fog.HasCell(c.U, c.V)))
                    fog[cell.U, cell.V] = true;
                map.WriteFogData(fog);
            }

            // Stamina for the steps.
            var move = PlayerState.StaminaConfig(StaminaCostType.Move);
            if (move != null && move.Value > 0 && steps > 0)
            {
                var walked = p.Data.StaminaSteps + steps;
                var cost = walked / move.Value * move.GetCostValue(p.Cache);
                p.Data.StaminaSteps = walked % move.Value;
                if (cost > 0)
                {
                    var paid = Math.Min(cost, p.Data.Stamina.Value);
                    p.Data.Stamina.Value -= paid;
                    p.Data.TodayStamina += paid;
                    p.PushStamina();
                    Story.OnStaminaSpent(p, paid);
                }
            }
            p.Data.TempSteps = p.Data.StaminaSteps;

            // Game time for the steps.
            var refresh = GameConfigInfo.Default.ActPointMoveRefresh;
            if (refresh != null && refresh.Steps > 0 && steps > 0)
            {
                p.Data.RefreshCheckNum += steps;
                var hours = p.Data.RefreshCheckNum / refresh.Steps * refresh.Hours;
                p.Data.RefreshCheckNum %= refresh.Steps;
                p.AdvanceTime(hours * ActionPointHelper.Hour);
            }

            if (steps > 0)
                Quests.OnEvent(p, CoreFunction.CharacterMoved, ("Map", map.Map), ("U", r.CharacterU), ("V", r.CharacterV));
            if (steps > 0 && p.Data.Stamina.Value <= 0)
                p.GameOver(GameOverType.Stamin);
            p.FaintAfterFight();
            return new UpdateMapPositionResult { Steps = p.Data.TempSteps };
        }

        /// <summary>
        /// Gathering a material point costs the action's stamina and needs its
        /// tool; the point gives one unit of its material per collect, rolled on the material's
        /// reward pool for the action. Gathering by hand, axe, hoe or pick answers the reward for
        /// the client to scatter as drops (MakeMapRewardBlocks, then PickMapReward); fishing puts
        /// the catch straight into the bag.
        /// </summary>
        static CollectMapMaterialResult Collect(PlayerState p, CollectMapMaterial r)
        {
            var map = p.Cache.CurrentMapData ?? throw Loot.Error(GameStatusCode.NotInMap);
            var block = map.FindBlock(r.LocationType, r.LocationIndex);
            if (block?.ExInfo is not MapBlockMaterialExInfo ex)
                throw Loot.Error(GameStatusCode.MapBlockNotFound, "No material point " + r.LocationIndex);
            if (ex.Count <= 0)
                throw Loot.Error(GameStatusCode.MaterialInvalid, "Nothing left to gather");
            var area = Loot.Need<MaterialAreaInfo>(ex.Area);
            var material = area.GetMaterialObject() ?? throw Loot.Error(GameStatusCode.DataNotFound, "No material " + area.Material);
            var fishing = r.CollectAction == CollectActionType.Fishing;
            if (r.CollectAction != CollectActionType.Hand && !HasTool(p, r.CollectAction))
                throw Loot.Error(GameStatusCode.ToolItemInvalid, "No tool for " + r.CollectAction);
            var staminaType = r.CollectAction switch
            {
                CollectActionType.Axe => StaminaCostType.AxeCollect,
                CollectActionType.Hoe => StaminaCostType.HoeCollect,
                CollectActionType.Pick => StaminaCostType.PickCollect,
                CollectActionType.Fishing => StaminaCostType.FishingCollect,
                _ => StaminaCostType.HandCollect,
            };
            p.SpendStamina(p.StaminaCost(staminaType));

            var reward = RollCollect(p, material, r.CollectAction);
            if (fishing)
                Loot.Give(p, reward);
            else
                p.OwedDrops.AddRange(Loot.Items(reward).Select(i => Loot.Item(i.Item, i.Count)));

            ex.Count--;
            if (ex.Count <= 0)
                p.MarkMaterialEmptied(map, block, ex.Area);
            var lv = p.Data.CollectLv ??= new CollectActionValue();
            lv.SetValue(r.CollectAction, lv.GetValue(r.CollectAction) + Math.Max(1, material.CollectValueAdd));
            map.DemonizationNum += fishing ? 1 : 0;
            Quests.OnEvent(p, CoreFunction.MaterialCollected, ("Material", area.Material), ("Area", ex.Area), ("CollectReward", reward), ("Count", 1));
            return new CollectMapMaterialResult { MapBlock = block, Reward = reward, CollectValue = lv, DemonizationNum = map.DemonizationNum };
        }

        static bool HasTool(PlayerState p, CollectActionType action)
        {
            var tools = p.Data.ToolItems;
            return tools != null && tools.HasCollectTool(action);
        }

        /// <summary>
        /// One collect's reward: the material's reward pool for the action when it has one, else
        /// its level reward by the player's gathering level (worked out as the client's collect
        /// button does), else nothing (a material names no item of its own).
        /// </summary>
        static RewardInfo RollCollect(PlayerState p, MaterialInfo material, CollectActionType action)
        {
            var pool = material.ActionRewards?.GetValue(action);
            var fromPool = RewardRolls.Roll(p, pool);
            if (fromPool?.Reward?.Count > 0)
                return fromPool;
            var byLv = material.GetLvRewards(CollectLevel(p, action));
            var night = ActionPointHelper.IsNight(p.Data.CurrentAP);
            var fromLv = RewardRolls.Roll(p, (night ? byLv?.NightReward ?? byLv?.DayReward : byLv?.DayReward)?.GetValue(action));
            if (fromLv?.Reward?.Count > 0)
                return fromLv;
            return new RewardInfo();
        }

        /// <summary>
        /// The gathering level of the action: the highest CollectActInfo level whose Exp the
        /// player's gathering exp reaches, the exp capped by the tool's CollectActInfo row (by hand,
        /// by the row of the hand-collect refine value's level); 0 when no row fits.
        /// </summary>
        static int CollectLevel(PlayerState p, CollectActionType action)
        {
            var rows = DataStorage.GetObjects<CollectActInfo>().Where(o => o.CollectAction == action).ToList();
            var exp = p.Data.CollectLv?.GetValue(action) ?? 0;
            var handLv = (int)Math.Floor(p.Data.RefineValue?.GetValue(RefineTypes.HandCollect) ?? 0) + 1;
            var cap = action != CollectActionType.Hand ? p.Data.ToolItems?.GetCollectToolExpMax(action) ?? 0
                : rows.FirstOrDefault(o => o.Level == handLv)?.Exp ?? 0;
            return rows.Where(o => o.Exp <= Math.Min(exp, cap)).Select(o => o.Level).DefaultIfEmpty(0).Max();
        }
    }
}
