// Stand-in for the game server: the flower meeting, the monster logbook and the
// activity calendar.
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MonsterModel;

namespace GameServer.Features
{
    public static class Pastimes
    {
        static readonly Random Rng = new Random();

        public static void Register(Server server)
        {
            // A meeting with a date character, once per its cooldown (seconds on the server's
            // clock, as the client's card reckons it); drinking costs the drink the character likes.
            // A refused start is an error with its tip, so the client's talk does not go on.
            server.On<RoleFlowerMeetStart>((s, r) =>
            {
                var p = s.Player;
                var (c, ex, info) = Date(p, r.Character);
                var now = (int)TimeHelper.DateTimeToTimeStamp(DateTime.Now);
                if (ex.CDstart != 0 && now - ex.CDstart < info.CDTime)
                    throw Loot.ErrorTip(p, GameStatusCode.TimeIsNotUp, "She is resting");
                if (r.IsDrink)
                {
                    if (string.IsNullOrEmpty(ex.DrinkItem) || Loot.Count(p, ex.DrinkItem) <= 0)
                        throw Loot.ErrorTip(p, GameStatusCode.ItemNotEnought, "No drink to bring");
                    Loot.Take(p, ex.DrinkItem, 1);
                }
                ex.CDstart = now;
                ex.DrinkNum = 0;
                return new RoleFlowerMeetStartResult { IsCan = true, IsEnought = true, exItem = ex };
            });

            // How much was drunk (a sip, a gulp, a cup).
            server.On<RoleFlowerDrinkAdd>((s, r) =>
            {
                var p = s.Player;
                var (c, ex, info) = Date(p, r.Character);
                var n = info.DrinkNum;
                ex.DrinkNum += r.AddType switch
                {
                    FlowerDrinkActionType.Toothful => Math.Max(1, n?.Little ?? 1),
                    FlowerDrinkActionType.Gulp => Math.Max(1, n?.More ?? 2),
                    _ => Math.Max(1, (n?.More ?? 2) + (n?.Little ?? 1)),
                };
                return new RoleFlowerDrinkAddResult();
            });

            // The meeting's end: affection and what the player learned about the character; a
            // drinking meeting (something drunk since it started) ends with the drink's reward.
            server.On<RoleFlowerAdd>((s, r) =>
            {
                var p = s.Player;
                var (c, ex, info) = Date(p, r.Character);
                if (ex.DrinkNum > 0)
                    Loot.Give(p, info.DrinkReward);
                ex.Favorability = Math.Max(0, ex.Favorability + r.AddNum);
                foreach (var u in r.UnLockInfo ?? new List<DateCharacterInfoType>())
                    if (!ex.UnLockInfo.Contains(u))
                        ex.UnLockInfo.Add(u);
                p.Push(new CharacterUpsertNotify { Character = c });
                return new RoleFlowerAddResult { exItem = ex };
            });

            // Today's logbook: MonsterLogbookMax monsters by weight, each at one of its
            // places; a new list each day.
            server.On<GenMonsterLogbook>((s, r) =>
            {
                var p = s.Player;
                var today = (int)(DateTime.UtcNow - DateTime.UnixEpoch).TotalDays;
                if (p.Cache.GetKeyData("LogbookDay") != today || p.Data.MonsterLogbook.Count == 0)
                {
                    p.Cache.SetKeyData("LogbookDay", today);
                    var pool = DataStorage.GetObjects<MonsterLogbookInfo>().Select(o => Tuple.Create(o, DataStorage.GetDataId(o))).Where(o => o.Item2 != null).ToList();
                    var list = new List<PlayerMonsterLogbookItem>();
                    var max = Math.Max(1, ZalreRen.Models.CoreModels.GameConfigInfo.Default.MonsterLogbookMax);
                    while (list.Count < max && pool.Count > 0)
                    {
                        var pick = RewardRolls.Pick(pool, o => o.Item1.Weight);
                        pool.Remove(pick);
                        list.Add(new PlayerMonsterLogbookItem
                        {
                            Info = pick.Item2,
                            ItemIndex = list.Count,
                            PosIndex = pick.Item1.PosList.Count > 0 ? Rng.Next(pick.Item1.PosList.Count) : 0,
                        });
                    }
                    p.Data.MonsterLogbook = list;
                }
                return new GenMonsterLogbookResult { MonsterLogbook = p.Data.MonsterLogbook.ToList() };
            });

            // The compass turned on a logbook entry (its special item is used up when it is first
            // turned on).
            server.On<SetMonsterLogbookActive>((s, r) =>
            {
                var p = s.Player;
                var spec = ZalreRen.Models.CoreModels.GameConfigInfo.Default.MonsterLogbookSpecitem;
                foreach (var want in r.MonsterLogbook ?? new List<PlayerMonsterLogbookItem>())
                {
                    var have = p.Data.MonsterLogbook.FirstOrDefault(o => o.Info == want.Info && o.ItemIndex == want.ItemIndex)
                        ?? throw Loot.Error(GameStatusCode.DataNotFound, "Not in today's logbook: " + want.Info);
                    if (want.IsActive && !have.IsActive && !string.IsNullOrEmpty(spec))
                    {
                        if (Loot.Count(p, spec) <= 0)
                            throw Loot.Error(GameStatusCode.ItemNotEnought, "The compass needs " + spec);
                        Loot.Take(p, spec, 1);
                    }
                    have.IsActive = want.IsActive;
                }
                return new SetMonsterLogbookActiveResult { MonsterLogbook = p.Data.MonsterLogbook.ToList() };
            });

            // The calendar shows the game data's activities; it opens at the level of the
            // first of them.
            server.On<SendActivityValendar>((s, r) =>
            {
                var p = s.Player;
                var lv = p.MainRole?.Lv ?? 0;
                var activities = DataStorage.GetObjects<ActivityValendarInfo>().ToList();
                if (activities.Count > 0 && lv < activities.Min(a => a.LimitLevel))
                    throw Loot.Error(GameStatusCode.NotEnoughRoleLv, "Main character level too low");
                return new GetActivityValendarResult();
            });
        }

        /// <summary>
        /// The asked date characters (a city's flower meeting) are sent whole, with their meeting
        /// record (CharacterUpsertNotify; the base records lack it).
        /// </summary>
        public static void PushDates(PlayerState p, IEnumerable<string> ids)
        {
            foreach (var id in ids ?? Enumerable.Empty<string>())
                if (DataStorage.GetObject<CharacterInfo>(id)?.ExInfo is DateCharacterExInfo)
                    p.Push(new CharacterUpsertNotify { Character = Date(p, id).c });
        }

        static (PlayerCharacterItem c, PlayerDateCharacterItem ex, DateCharacterExInfo info) Date(PlayerState p, string id)
        {
            var c = p.GetOrMakeCharacter(id);
            var info = c.GetInfoObject()?.ExInfo as DateCharacterExInfo ?? throw Loot.Error(GameStatusCode.NotFindCharater, "Not a date character: " + id);
            if (c.ExInfo is not PlayerDateCharacterItem ex)
            {
                c.ExInfo = ex = new PlayerDateCharacterItem { DrinkItem = info.DrinkLike.FirstOrDefault() };
            }
            return (c, ex, info);
        }

        /// <summary>
        /// A logbook monster beaten while its compass is on finishes its entry.
        /// </summary>
        public static void OnMonsterBeaten(PlayerState p, IEnumerable<string> monsters)
        {
            var set = new HashSet<string>(monsters);
            foreach (var item in p.Data.MonsterLogbook.Where(o => o.IsActive && !o.IsFinish))
                if (set.Contains(DataStorage.GetObject<MonsterLogbookInfo>(item.Info)?.Monster))
                    item.IsFinish = true;
        }
    }
}
