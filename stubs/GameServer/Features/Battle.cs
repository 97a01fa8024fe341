// Stand-in for the game server: battles, the city arena and the timber pile.
// The fight itself runs on the client (BattleFeatures); the server admits it, takes
// what it costs, records its outcome and gives its rewards.
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.MonsterModel;
using ZalreRen.Models.ZoneModel;

namespace GameServer.Features
{
    public static class Battle
    {
        public static void Register(Server server)
        {
            // A fight starts: the zone must exist, the player must have its stamina and tickets.
            // The client is told to set the fight up (onChallengeNotify) before the stamina is taken
            // and pushed: the client checks the cost against the stamina it holds.
            server.On<OnChallenge>((s, r) =>
            {
                var p = s.Player;
                var zone = Loot.Need<ZoneInfo>(r.FbId);
                if (p.Fight != null && p.Fight.FbId == r.FbId && (DateTime.UtcNow - p.Fight.Started).TotalSeconds < 1)
                    throw Loot.Error(GameStatusCode.ChallengeTooFast, "Already starting");
                var stamina = zone.PlCost == null ? 0 : zone.GetPlCostValue(zone.PlCost.GetCost(p.Cache));
                if (p.Data.Stamina.Value < stamina)
                    throw Loot.ErrorTip(p, GameStatusCode.ChallengeStaminaNotFound, "Not enough stamina to fight");
                var tickets = zone.Ticket.Where(t => t.Item != null && t.Type != ZoneTicketType.NotCost).Select(t => t.Item).ToList();
                if (!Loot.Has(p, tickets))
                    throw Loot.ErrorTip(p, GameStatusCode.ChallengeTicketNotFound, "No ticket");
                Loot.Take(p, zone.Ticket.Where(t => t.Item != null && t.Type == ZoneTicketType.Alway).Select(t => t.Item));
                p.Fight = new PlayerState.FightRecord { FbId = r.FbId, MapMonster = r.MapMonster, Started = DateTime.UtcNow };
                p.Push(new onChallengeNotify { FbId = r.FbId, DemonizingSkills = r.DemonizingSkills ?? new List<string>(), TacticsLv = r.TacticsLv });
                p.SpendStamina(stamina, false);
                return new OnChallengeResult { FbId = r.FbId, DemonizingSkills = r.DemonizingSkills ?? new List<string>(), TacticsLv = r.TacticsLv };
            });

            // Items used in the fight (potions, skill consumables) leave the bag.
            server.On<UseSkillCostItem>((s, r) =>
            {
                var p = s.Player;
                if (p.Fight == null)
                    throw Loot.Error(GameStatusCode.ChallengeNotFight, "Not fighting");
                foreach (var a in (r.list ?? new List<ItemOperatorAgr>()).Where(a => a != null && a.Count > 0))
                {
                    var stack = a.NumRid != 0 ? Loot.FindByRid(p, a.NumRid) : null;
                    if (stack != null && stack.Count >= a.Count)
                        Loot.TakeFrom(p, stack, a.Count);
                    else
                        Loot.Take(p, a.Item, a.Count);
                }
                return new UseSkillCostItemResult();
            });

            server.On<OnGetChallengeReward>((s, r) => Finish(s.Player, r));

            // A city arena bout reported by the arena dialogs. A win moves to the next
            // opponent (or, past the last, up an arena level with the week's reward earned, once a
            // week); a loss starts the ladder again. Either ends the day's run (NewDay).
            server.On<ChallengeChallenges>((s, r) =>
            {
                var p = s.Player;
                var city = p.EnsureCity(r.City);
                if (city.GetCityChallengeInfo() == null)
                    throw Loot.Error(GameStatusCode.DataNotFound, "No arena in " + r.City);
                if (r.IsWin)
                {
                    if (!city.IsCityChallengeMaxRecorded())
                    {
                        city.EventsRecorded++;
                        city.IsChallengeContinue = true;
                    }
                    else
                    {
                        var week = Board.Week();
                        if (p.Cache.GetKeyData("ArenaRewardWeek") != week)
                        {
                            p.Cache.SetKeyData("ArenaRewardWeek", week);
                            city.IsGetChallengeReward = true;
                        }
                        city.IsChallengeContinue = false;
                        if (!city.IsCityChallengeMaxLevel())
                        {
                            city.ArenaLv++;
                            city.EventsRecorded = FirstRecord(city.Info, city.ArenaLv);
                        }
                    }
                }
                else
                {
                    city.IsChallengeContinue = false;
                    city.EventsRecorded = FirstRecord(city.Info, city.ArenaLv);
                }
                p.Push(new CityUpsertNotify { City = city });
                return new ChallengeResult { Item = city };
            });

            // Timber-pile bouts done (counted when their fight is reported).
            // The count is asked for as an ended bout's scene is left: a bout that took the last stamina faints now
            // (a fled bout asks for none; it faints with the first position report from the map, UpdatePosition).
            server.On<GetTimberPileCount>((s, r) =>
            {
                s.Player.FaintAfterFight();
                return new GetTimberPileCountResult { TimberPileCount = s.Player.Data.TimberPileCount };
            });
        }

        public static int FirstRecord(string city, int level)
            => DataStorage.GetObjects<CityChallengeInfo>().Where(o => o.City == city && o.Level == level).Select(o => o.Recorded).DefaultIfEmpty(0).Min();

        /// <summary>
        /// The fight's outcome: HP as the fight left it, skill experience, kills and the zone's
        /// rewards for a win (the first clear adds the first-clear reward), the monster on the
        /// map put to rest; a party wiped out wakes at the inn (GameOverNotify), as does one whose
        /// fight took the last stamina, fainting (won or lost: a lost fight's wake-up restores no
        /// stamina; at the timber pile and the logbook's place once back on the map, FaintPending).
        /// </summary>
        static OnGetChallengeRewardResult Finish(PlayerState p, OnGetChallengeReward r)
        {
            var info = r.ResultInfo ?? throw Loot.Error(GameStatusCode.ChallengeNotFight, "No result");
            if (p.Fight == null || p.Fight.FbId != info.FbId)
                throw Loot.Error(GameStatusCode.ChallengeNotFight, "No fight in " + info.FbId);
            var fight = p.Fight;
            p.Fight = null;
            var zone = Loot.Need<ZoneInfo>(info.FbId);

            var hpChanges = new List<HpChanged>();
            foreach (var unit in info.UnitData ?? new List<UnitHp>())
            {
                var c = p.GetCharacter(unit.Id);
                if (c == null) continue;
                var max = p.MaxHp(c);
                var hp = r.IsGameOver ? max : Math.Clamp(unit.Hp, 1, max);
                if (hp != c.CurHp)
                    hpChanges.Add(new HpChanged { RoleId = c.Info, curHp = hp, addHp = hp - c.CurHp });
                c.CurHp = hp;
                if (r.IsWin && unit.Exp != null)
                    Growth.AddSkillExp(p, c, unit.Exp);
            }
            if (hpChanges.Count > 0)
                p.Push(new HpChangedNotify { hpChangeds = hpChanges });
            // Every unit carries the whole list of pills used from the skills' slots.
            foreach (var drug in info.UnitData?.LastOrDefault()?.UseSkillDrugData ?? new List<UseSkillDrugData>())
                Growth.UseSlotItems(p, drug.RoleId, drug.itemId, drug.Count);

            var rewards = new List<RewardInfo>();
            if (r.IsWin)
            {
                var strategies = new List<RewardStrategyInfo>();
                if (!p.Data.TrialZone.Contains(info.FbId))
                {
                    strategies.AddRange(zone.GetFirstReward());
                    p.Data.TrialZone.Add(info.FbId);
                }
                strategies.AddRange(zone.GetPassReward());
                strategies.AddRange(zone.GetRewardIdList(r.MonsterInfoId));
                foreach (var strategy in strategies)
                {
                    var got = RewardRolls.Roll(p, strategy);
                    if (got?.Reward?.Count > 0)
                        rewards.Add(got);
                }
                GiveFightRewards(p, rewards);

                if (zone.ZoneType == ZoneTypeEnum.TimberPile)
                {
                    NewDay(p);
                    p.Data.TimberPileCount++;
                }
                PutMonsterToRest(p, info.MapMonster ?? fight.MapMonster);
                Pastimes.OnMonsterBeaten(p, Monsters(zone, r.MonsterInfoId).Select(m => m.key));
                foreach (var monster in Monsters(zone, r.MonsterInfoId))
                    Quests.OnEvent(p, CoreFunction.KillMonster, ("MonsterId", monster.key), ("Race", monster.info?.Race ?? ""), ("Count", 1));
                if (r.BeDemFight && p.Cache.CurrentMapData != null)
                {
                    var map = p.Cache.CurrentMapData;
                    map.DemonizationNum = Math.Max(0, map.DemonizationNum - 1);
                    p.Push(new MapDemNotify
                    {
                        Map = map.Map, DemonizationLocations = map.DemonizationLocations, DemonizationSortId = map.DemonizationSortId,
                        DemonizationNum = map.DemonizationNum, DemonizationMapBlocks = map.DemonizationMapBlocks,
                        LastDemonizationTime = map.LastDemonizationTime, DemonizationLv = map.DemonizationLv, DemonizationSkill = map.DemonizationSkill,
                    });
                }
            }
            Quests.OnEvent(p, CoreFunction.BattelFinish, ("FbId", info.FbId), ("MonsterId", Monsters(zone, r.MonsterInfoId).Select(m => m.key).FirstOrDefault() ?? ""), ("IsWin", r.IsWin));
            if (p.Data.Stamina.Value <= 0 && (zone.ZoneType == ZoneTypeEnum.TimberPile || zone.ZoneType == ZoneTypeEnum.MonsterLogBook))
                p.FaintPending = true;
            else if (p.Data.Stamina.Value <= 0)
                p.GameOver(GameOverType.Stamin);
            else if (r.IsGameOver && !r.IsWin)
                p.GameOver(GameOverType.Fight);
            return new OnGetChallengeRewardResult { FbId = info.FbId, Rewards = rewards };
        }

        /// <summary>
        /// Fight rewards into the bag (experience items become experience, Loot.Give). What does
        /// not fit in the bag is left out (the fight is over either way).
        /// </summary>
        static void GiveFightRewards(PlayerState p, List<RewardInfo> rewards)
        {
            foreach (var reward in rewards)
            {
                foreach (var item in Loot.Items(reward))
                {
                    try { Loot.Give(p, new[] { Loot.Item(item.Item, item.Count) }); }
                    catch (GameError) { }
                }
                foreach (var c in reward.Reward.OfType<RewardInfoCurrencyItem>().Select(o => o.CurrencyItem).Where(c => c != null))
                    Loot.AddCurrency(p, c.Type, c.Value);
            }
        }

        /// <summary>
        /// The timber-pile count is daily (sent at login, GetTimberPileCount), and so is the arena's
        /// run: each day it opens again (IsChallengeContinue, which its entry ShowDialogPlayChallenge
        /// reads) at the first opponent of its level.
        /// </summary>
        public static void NewDay(PlayerState p)
        {
            var today = (int)(DateTime.UtcNow - DateTime.UnixEpoch).TotalDays;
            if (p.Cache.GetKeyData("TimberPileDay") != today)
            {
                p.Cache.SetKeyData("TimberPileDay", today);
                p.Data.TimberPileCount = 0;
            }
            if (p.Cache.GetKeyData("ArenaDay") != today)
            {
                p.Cache.SetKeyData("ArenaDay", today);
                foreach (var city in p.Data.Citys.Where(c => c.GetCityChallengeInfo() != null))
                {
                    city.IsChallengeContinue = true;
                    city.EventsRecorded = FirstRecord(city.Info, city.ArenaLv);
                }
            }
        }

        static IEnumerable<(string key, MonsterInfo info)> Monsters(ZoneInfo zone, string randId)
        {
            var rand = string.IsNullOrEmpty(randId) ? null : DataStorage.GetObject<ZoneRandMonsterInfo>(randId);
            var keys = rand != null
                ? new[] { rand.Monster0, rand.Monster1, rand.Monster2, rand.Monster3, rand.Monster4 }
                : new[] { zone.Monster0, zone.Monster1, zone.Monster2, zone.Monster3, zone.Monster4 };
            return keys.Where(k => !string.IsNullOrEmpty(k)).Select(k => (k, DataStorage.GetObject<MonsterInfo>(k)));
        }

        /// <summary>
        /// A beaten map monster stays down for its cooldown (the client reads the death times).
        /// </summary>
        static void PutMonsterToRest(PlayerState p, string mapMonster)
        {
            var map = p.Cache.CurrentMapData;
            if (map == null || string.IsNullOrEmpty(mapMonster))
                return;
            foreach (var block in map.MapBlocks.Where(b => b.LocationType == MapLocationType.Monster && (b.ExInfo as MapBlockMonsterExInfo)?.MapMonster == mapMonster))
            {
                var ex = (MapBlockMonsterExInfo)block.ExInfo;
                ex.DeadApTime = Math.Max(1, p.Data.CurrentAP);
                ex.DeadRealTime = DateTime.UtcNow;
                p.Push(new MapBlockNotify { Map = map.Map, MapBlock = block });
            }
        }
    }
}
