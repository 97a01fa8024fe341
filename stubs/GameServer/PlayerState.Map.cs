// Stand-in for the game server: the player's maps (blocks, fog, position), game clock and stamina.
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.ViewModels;
using ZalreRen.Models.ZoneModel;

namespace GameServer
{
    public partial class PlayerState
    {
        static readonly Random MapRandom = new Random();

        /// <summary>
        /// Items a collect gave that the client has not yet laid on the ground as drops.
        /// </summary>
        /// <summary>
        /// Maps whose blocks have been laid out from their config.
        /// </summary>
        public readonly HashSet<string> LaidOutMaps = new HashSet<string>();

        public readonly List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> OwedDrops = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();

        /// <summary>
        /// Puts a new player on the first map of the game data (and on the first node of the main
        /// story); a player who has a map keeps it. Safe to call more than once.
        /// </summary>
        public void EnsureWorldStart()
        {
            if (string.IsNullOrEmpty(Data.CurrentMap) || DataStorage.GetObject<MapConfigInfo>(Data.CurrentMap) == null)
            {
                var first = DataStorage.GetObjects<MapConfigInfo>().FirstOrDefault();
                if (first == null)
                    return;
                Data.CurrentMap = DataStorage.GetDataId(first);
            }
            if (Cache.MapData == null)
                Cache.SetMapData(new PlayerMapStorageData { Id = Id });
            EnterMap(Data.CurrentMap);
            foreach (var city in DataStorage.GetObjects<ZalreRen.Models.CityModel.CityInfo>().Select(DataStorage.GetDataId).Where(k => k != null))
                EnsureCity(city);
            if (string.IsNullOrEmpty(Data.DeadBackPos))
                Data.DeadBackPos = DataStorage.GetObjects<HotelInfo>().Where(h => h.IsCanBack).Select(DataStorage.GetDataId).FirstOrDefault() ?? "";
            if (string.IsNullOrEmpty(Data.CurrMainNode))
            {
                // The first node is the one no other node leads to.
                var nodes = DataStorage.GetObjects<MainNode>().ToList();
                var next = new HashSet<string>(nodes.Select(n => n.NextNode).Where(n => n != null));
                var root = nodes.FirstOrDefault(n => !next.Contains(DataStorage.GetDataId(n)));
                if (root != null)
                    Data.CurrMainNode = DataStorage.GetDataId(root);
            }
        }

        /// <summary>
        /// Makes the map the current one; a map entered for the first time gets its blocks from
        /// the map config. Returns its data.
        /// </summary>
        public PlayerMapData EnterMap(string mapKey)
        {
            var config = DataStorage.GetObject<MapConfigInfo>(mapKey) ?? throw Loot.Error(GameStatusCode.DataNotFound, "No map " + mapKey);
            if (Cache.MapData == null)
            {
                Data.CurrentMap = mapKey;
                Cache.SetMapData(new PlayerMapStorageData { Id = Id });
            }
            var map = Cache.EnsureMapData(mapKey);
            if (LaidOutMaps.Add(mapKey))
            {
                map.Width = config.Width;
                map.Height = config.Height;
                map.MapArea = config.MapArea.Select(a => new MapAreaData { Type = a.Type, IsCreate = true }).ToList();
                map.CityArea = config.CityArea.Select(c => new CityAreaData { City = c.City }).ToList();
                map.MapBlocks = BuildBlocks(config);
                map.LastRefreshCheckAP = Data.CurrentAP;
            }
            Data.CurrentMap = mapKey;
            Cache.CurrentMapData = map;
            return map;
        }

        /// <summary>
        /// The player's record of a city (Features.Cities.City), with the arena at its first
        /// opponent when it has not been entered yet.
        /// </summary>
        public ZalreRen.Models.CityModel.PlayerCityItem EnsureCity(string cityKey)
        {
            var city = Features.Cities.City(this, cityKey) ?? throw Loot.Error(GameStatusCode.DataNotFound, "No city " + cityKey);
            var arena = DataStorage.GetObjects<ZalreRen.Models.CityModel.CityChallengeInfo>().Where(o => o.City == cityKey).ToList();
            if (arena.Count > 0 && city.GetCityChallengeInfo() == null)
            {
                city.ArenaLv = arena.Min(o => o.Level);
                city.EventsRecorded = arena.Where(o => o.Level == city.ArenaLv).Min(o => o.Recorded);
            }
            return city;
        }

        public MapConfigInfo CurrentMapConfig => DataStorage.GetObject<MapConfigInfo>(Data.CurrentMap);

        /// <summary>
        /// The blocks of a map as its config places them: materials (one per collect point of each
        /// area, indexed in config order, as the client's collect point manager counts them),
        /// NPCs, monsters, key points, doors to other maps and scene points.
        /// </summary>
        List<MapBlockInfo> BuildBlocks(MapConfigInfo config)
        {
            var blocks = new List<MapBlockInfo>();
            int index = 0;
            foreach (var location in config.MaterialLocations)
                foreach (var area in location.MaterialArea)
                    for (int p = 0; p < location.PointCount; p++)
                        blocks.Add(new MapBlockInfo { LocationType = MapLocationType.Material, LocationIndex = index++, ExInfo = NewMaterial(area) });
            for (int i = 0; i < config.MapKeyLocations.Count; i++)
                blocks.Add(new MapBlockInfo { LocationType = MapLocationType.Key, LocationIndex = i, ExInfo = new MapBlockKeyExInfo { Key = config.MapKeyLocations[i].Key } });
            for (int i = 0; i < config.MapNormalLocation.Count; i++)
            {
                var n = config.MapNormalLocation[i];
                blocks.Add(new MapBlockInfo
                {
                    LocationType = MapLocationType.Normal,
                    LocationIndex = i,
                    ExInfo = new MapBlockNormalExInfo
                    {
                        IsObstable = n.IsObstable,
                        IsUnClick = n.IsUnClick,
                        Icon = n.Icon,
                        Light = n.Light,
                        Action = n.Action,
                        AnimResCount = n.AnimResCount,
                        Event = n.Event.ToList(),
                        NpcList = n.NpcList.Where(o => Shows(o.ShowCondition, o.UnShowCondition)).Select(o => o.Npc).ToList(),
                    },
                });
            }
            blocks.AddRange(ConditionalBlocks(config));
            return blocks;
        }

        MapBlockMaterialExInfo NewMaterial(string area)
        {
            var info = DataStorage.GetObject<MaterialAreaInfo>(area)?.GetMaterialObject();
            var min = Math.Max(1, info?.MinCount ?? 1);
            var max = Math.Max(min, info?.MaxCount ?? min);
            return new MapBlockMaterialExInfo { Area = area, Count = MapRandom.Next(min, max + 1) };
        }

        /// <summary>
        /// NPCs, monsters and doors whose show conditions (quests, game time) hold now.
        /// </summary>
        IEnumerable<MapBlockInfo> ConditionalBlocks(MapConfigInfo config)
        {
            for (int i = 0; i < config.MapNpcLocation.Count; i++)
            {
                var n = config.MapNpcLocation[i];
                if (Shows(n.ShowCondition, n.UnShowCondition))
                    yield return new MapBlockInfo { LocationType = MapLocationType.Npc, LocationIndex = i, ExInfo = new MapBlockNpcExInfo { Npc = n.Npc, Light = n.Light } };
            }
            for (int i = 0; i < config.MapMonterLocation.Count; i++)
            {
                var m = config.MapMonterLocation[i];
                if (Shows(m.ShowCondition, m.UnShowCondition))
                    yield return new MapBlockInfo
                    {
                        LocationType = MapLocationType.Monster,
                        LocationIndex = i,
                        ExInfo = new MapBlockMonsterExInfo { MapMonster = m.MapMonster, Fight = ZoneForLv(m.MapMonster) ?? m.Monster, Light = m.Light },
                    };
            }
            for (int i = 0; i < config.MapNextMapPointLocations.Count; i++)
            {
                var d = config.MapNextMapPointLocations[i];
                if (Shows(d.ShowCondition, d.UnShowCondition))
                    yield return new MapBlockInfo { LocationType = MapLocationType.NextMap, LocationIndex = i, ExInfo = new MapBlockNextMapPointExInfo { Map = d.Map, Key = d.Key, PointName = d.PointName } };
            }
        }

        /// <summary>
        /// The zone of a map monster for the main character's level (as the dialog fights pick it).
        /// </summary>
        public string ZoneForLv(string mapMonster)
        {
            var info = DataStorage.GetObject<MapMonsterZoneInfo>(mapMonster);
            if (info == null)
                return null;
            var lv = Data.Charater?.Lv ?? 1;
            var zone = info.ZoneList.LastOrDefault(z => z.LvLimit == null || (z.LvLimit.Value <= lv && (z.LvLimit.MaxValue == 0 || lv <= z.LvLimit.MaxValue)));
            return zone?.ZoneID ?? info.ZoneID ?? info.ZoneList.FirstOrDefault()?.ZoneID;
        }

        /// <summary>
        /// Whether a map thing shows: its show condition holds (or it has none) and its hide
        /// condition does not.
        /// </summary>
        public bool Shows(MapLimitInfo show, MapLimitInfo hide) => Holds(show, true) && !Holds(hide, false);

        bool Holds(MapLimitInfo limit, bool whenEmpty)
        {
            if (limit == null || (limit.FinishQuest.Count == 0 && limit.InQuest.Count == 0 && limit.Time.Count == 0))
                return whenEmpty;
            if (limit.FinishQuest.Any(q => !Data.Quests.Any(o => o.Quest == q && o.IsGetReward)))
                return false;
            if (limit.InQuest.Count > 0 && !limit.InQuest.Any(q => Data.Quests.Any(o => o.Quest == q && o.IsGet && !o.IsGetReward)))
                return false;
            if (limit.Time.Count > 0 && !limit.Time.Any(t => InTime(t)))
                return false;
            return true;
        }

        bool InTime(DuringApTime t)
        {
            if (t?.Start == null || t.End == null)
                return true;
            var ap = Data.CurrentAP;
            var loop = t.IsLoop ? t.LoopUnits : 0;
            if (loop > 0)
                ap %= loop;
            var start = t.Start.Time;
            var end = t.End.Time;
            return start <= end ? ap >= start && ap < end : ap >= start || ap < end;
        }

        /// <summary>
        /// Brings the NPCs, monsters and doors of the current map in line with their show
        /// conditions (after quests or the clock change) and pushes what came and went.
        /// </summary>
        public void RefreshMapBlocks()
        {
            var map = Cache.CurrentMapData;
            var config = CurrentMapConfig;
            if (map == null || config == null)
                return;
            var kinds = new[] { MapLocationType.Npc, MapLocationType.Monster, MapLocationType.NextMap };
            var want = ConditionalBlocks(config).ToList();
            var gone = map.MapBlocks.Where(b => kinds.Contains(b.LocationType) && !want.Any(w => w.LocationType == b.LocationType && w.LocationIndex == b.LocationIndex)).ToList();
            var come = want.Where(w => map.FindBlock(w.LocationType, w.LocationIndex) == null).ToList();
            foreach (var b in gone)
                map.RemoveBlock(b);
            foreach (var b in come)
                map.UpsertBlock(b);
            if (gone.Count > 0)
                Push(new MapBlocksRemoveNotify { Map = map.Map, MapBlocks = gone });
            if (come.Count > 0)
                Push(new MapBlocksUpsertNotify { Map = map.Map, MapBlocks = come });
        }

        /// <summary>
        /// Grows back the material points whose area refresh time has passed since they were last
        /// refreshed (game time), and pushes them.
        /// </summary>
        public void RegrowMaterials(bool push)
        {
            var map = Cache.CurrentMapData;
            if (map == null)
                return;
            var changed = new List<MapBlockInfo>();
            foreach (var block in map.MapBlocks.Where(b => b.LocationType == MapLocationType.Material))
            {
                if (block.ExInfo is not MapBlockMaterialExInfo ex || ex.Count > 0)
                    continue;
                var area = DataStorage.GetObject<MaterialAreaInfo>(ex.Area);
                var every = area == null ? ActionPointHelper.Day : Math.Max(1, (int)(area.OutputRefresh * ActionPointHelper.Hour));
                var state = map.MaterialArea.FirstOrDefault(a => a.Info == ex.Area + "#" + block.LocationIndex);
                if (state == null || Data.CurrentAP - state.LastRefreshCheckAP < every)
                    continue;
                map.MaterialArea.Remove(state);
                block.ExInfo = NewMaterial(ex.Area);
                changed.Add(block);
            }
            if (push && changed.Count > 0)
                Push(new MapBlocksUpsertNotify { Map = map.Map, MapBlocks = changed });
        }

        /// <summary>
        /// Records that a material point was emptied (for its regrowth).
        /// </summary>
        public void MarkMaterialEmptied(PlayerMapData map, MapBlockInfo block, string area)
        {
            var key = area + "#" + block.LocationIndex;
            map.MaterialArea.RemoveAll(a => a.Info == key);
            map.MaterialArea.Add(new MaterialAreaData { Info = key, LastRefreshCheckAP = Data.CurrentAP });
        }

        /// <summary>
        /// The first stamina cost config of the type (null when the data has none).
        /// </summary>
        public static StaminaCostConfigInfo StaminaConfig(StaminaCostType type)
            => GameConfigInfo.Default?.StaminaCostInfo?.FirstOrDefault(o => o.Type == type);

        /// <summary>
        /// The stamina one use of the kind costs (scaled by today's fatigue, as the client works it
        /// out); 0 when the data sets no cost.
        /// </summary>
        public int StaminaCost(StaminaCostType type, int count = 1)
        {
            var config = StaminaConfig(type);
            return config == null ? 0 : config.GetCostValue(Cache) * count;
        }

        /// <summary>
        /// Spends stamina; refuses NotEnoughStamina (nothing spent) when the player has too little.
        /// Spending the last point knocks the player out (GameOver), unless faint is false: a fight
        /// entered with the last point is fought out and knocks out at its end (Battle.Finish).
        /// </summary>
        public void SpendStamina(int cost, bool faint = true)
        {
            if (cost <= 0)
                return;
            if (Data.Stamina.Value < cost)
                throw Loot.Error(GameStatusCode.NotEnoughStamina, "Not enough stamina");
            Data.Stamina.Value -= cost;
            Data.TodayStamina += cost;
            PushStamina();
            if (faint && Data.Stamina.Value <= 0)
                GameOver(GameOverType.Stamin);
        }

        /// <summary>
        /// The stamina cap as the client reckons it (DataManager.MaxStamina): the stored maximum
        /// and each party member's PsMax.
        /// </summary>
        public int MaxStamina => Data.Stamina.MaxValue + Data.PlayerCharacters.Sum(id => FindRole(id)?.AllAttr.PsMax ?? 0);

        public void GainStamina(int value)
        {
            Data.Stamina.Value = Math.Clamp(Data.Stamina.Value + value, 0, Math.Max(MaxStamina, Data.Stamina.Value));
            PushStamina();
        }

        public void PushStamina() => Push(new ActionPointStaminaNotify { Stamina = Data.Stamina.Value, TodayStamina = Data.TodayStamina });

        /// <summary>
        /// Moves the game clock on; pushes ActionPointNotify, then shows or hides the map things
        /// whose time conditions changed, regrows materials, moves the cities' shops on
        /// (Features.Cities.AdvanceTime: goods restocked, the sell limit grown each new day) and
        /// pushes the quests that can now be taken (a new day's daily quests, quests of a time span).
        /// </summary>
        public void AdvanceTime(int ap)
        {
            if (ap <= 0)
                return;
            Data.CurrentAP += ap;
            Push(new ActionPointNotify { CurrentAP = Data.CurrentAP });
            RefreshMapBlocks();
            RegrowMaterials(true);
            Features.Cities.AdvanceTime(this, ap);
            Features.Quests.PushCan(this);
        }
    }
}
