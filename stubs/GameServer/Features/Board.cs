// Stand-in for the game server: the community board and city bounty quests.
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.ViewModels;

namespace GameServer.Features
{
    /// <summary>
    /// The board offers up to CommunityBoardMaxNum bounty quests (QuestType.Bounty) of the levels
    /// the config lists, drawn from the quests the player could take; the stock
    /// (CommunityBoradQuestNum) and the rerolls (CommunityBoradQuestRefreshCount) are per day.
    /// Handed-in bounties count toward the weekly rewards.
    /// </summary>
    public static class Board
    {
        static readonly Random Rng = new Random();

        public static void Register(Server server)
        {
            server.On<GenCommunityBoardQuests>((s, r) =>
            {
                var p = s.Player;
                NewDay(p);
                Fill(p);
                return new GenCommunityBoardQuestsResult
                {
                    CommunityBoradWeekFinishCount = p.Data.CommunityBoradWeekFinishCount,
                    CommunityBoradWeekFinishReward = p.Data.CommunityBoradWeekFinishReward.ToList(),
                    CommunityBoradQuestNum = p.Data.CommunityBoradQuestNum,
                    CommunityBoardQuest = p.Data.CommunityBoardQuest.ToList(),
                    CommunityBoradQuestRefreshCount = p.Data.CommunityBoradQuestRefreshCount,
                };
            });

            // One quest on the board swapped for another (not one taken); uses a reroll.
            server.On<RefreshCommunityBoradQuest>((s, r) =>
            {
                var p = s.Player;
                NewDay(p);
                var old = p.Data.CommunityBoardQuest.FirstOrDefault(o => o.Quest == r.Quest) ?? throw Loot.Error(GameStatusCode.DataNotFound, "Not on the board: " + r.Quest);
                if (old.IsGet)
                    throw Loot.Error(GameStatusCode.ExinfError, "Taken quests stay");
                if (p.Data.CommunityBoradQuestRefreshCount <= 0)
                    throw Loot.ErrorTip(p, GameStatusCode.ExinfError, "No rerolls left today");
                var pick = Draw(p, 1, p.Data.CommunityBoardQuest).FirstOrDefault() ?? throw Loot.Error(GameStatusCode.DataNotFound, "No other quest to offer");
                p.Data.CommunityBoradQuestRefreshCount--;
                p.Data.CommunityBoardQuest[p.Data.CommunityBoardQuest.IndexOf(old)] = pick;
                return new RefreshCommunityBoradQuestResult { CommunityBoradQuestNum = p.Data.CommunityBoradQuestNum, CommunityBoardQuest = p.Data.CommunityBoardQuest.ToList() };
            });

            // A taken board quest given up: it leaves the log and the board (one not taken stays).
            server.On<AbortCommunityBoradQuest>((s, r) =>
            {
                var p = s.Player;
                var entry = p.Data.CommunityBoardQuest.FirstOrDefault(o => o.Quest == r.Quest) ?? throw Loot.Error(GameStatusCode.DataNotFound, "Not on the board: " + r.Quest);
                if (!entry.IsGet)
                    throw Loot.Error(GameStatusCode.DataNotFound, "Not taken: " + r.Quest);
                p.Data.Quests.RemoveAll(q => q.Quest == r.Quest && !q.IsGetReward);
                p.Data.CommunityBoardQuest.Remove(entry);
                p.Push(new QuestsUpdateNotify { Quests = p.Data.Quests.ToList() });
                Fill(p);
                return new AbortCommunityBoradQuestResult { CommunityBoradQuestNum = p.Data.CommunityBoradQuestNum, CommunityBoardQuest = p.Data.CommunityBoardQuest.ToList() };
            });

            // A weekly reward tier once enough bounties are handed in this week (once each).
            server.On<GetComminityWeekReward>((s, r) =>
            {
                var p = s.Player;
                NewWeek(p);
                var tier = Loot.Need<CommunityBoradWeekInfo>(r.CommunityBoradWeekId);
                if (p.Data.CommunityBoradWeekFinishReward.Contains(r.CommunityBoradWeekId))
                    throw Loot.Error(GameStatusCode.ExinfError, "Already taken");
                if (p.Data.CommunityBoradWeekFinishCount < tier.Num)
                    throw Loot.Error(GameStatusCode.QuestPreConditionNotMet, "Not enough bounties this week");
                Loot.Give(p, tier.RewardItems);
                p.Data.CommunityBoradWeekFinishReward.Add(r.CommunityBoradWeekId);
                return new GetComminityWeekRewardResult();
            });

            // A city's posted bounty taken.
            server.On<GetCityQuest>((s, r) =>
            {
                var p = s.Player;
                var city = p.EnsureCity(r.City);
                var entry = city.Quests.FirstOrDefault(o => o.Quest == r.Quest) ?? throw Loot.Error(GameStatusCode.DataNotFound, "Not posted in " + r.City + ": " + r.Quest);
                if (entry.EndTime <= p.Data.CurrentAP && entry.EndTime > 0)
                    throw Loot.Error(GameStatusCode.TimeIsNotUp, "The bounty ran out");
                Quests.Take(p, r.Quest, r.City);
                entry.IsGet = true;
                p.Push(new CityUpsertNotify { City = city });
                return new GetCityQuestResult();
            });
        }

        /// <summary>
        /// Tops the board up to its size from the day's stock.
        /// </summary>
        static void Fill(PlayerState p)
        {
            var max = Math.Max(1, GameConfigInfo.Default.CommunityBoardMaxNum);
            var missing = Math.Min(max - p.Data.CommunityBoardQuest.Count, p.Data.CommunityBoradQuestNum);
            if (missing <= 0)
                return;
            var picks = Draw(p, missing, p.Data.CommunityBoardQuest);
            p.Data.CommunityBoardQuest.AddRange(picks);
            p.Data.CommunityBoradQuestNum -= picks.Count;
        }

        /// <summary>
        /// A city's posted bounties (the bounty lobby's) topped up to the board's size, drawn as
        /// the board's are.
        /// </summary>
        public static void Post(PlayerState p, PlayerCityItem city)
        {
            var missing = Math.Max(1, GameConfigInfo.Default.CommunityBoardMaxNum) - city.Quests.Count;
            if (missing > 0)
                city.Quests.AddRange(Draw(p, missing, city.Quests).Select(b => { b.City = city.Info; return b; }));
        }

        /// <summary>
        /// Bounty quests the player could take and that are not posted (on the board or in the
        /// city), drawn at random.
        /// </summary>
        static List<PlayerBountyQuest> Draw(PlayerState p, int count, List<PlayerBountyQuest> posted)
        {
            var levels = GameConfigInfo.Default.CommunityBoardLvList;
            var pool = DataStorage.GetObjects<QuestInfo>()
                .Where(q => q.Type == QuestType.Bounty && (levels.Count == 0 || levels.Contains((q.ExInfo as BountyQuestExInfo)?.Lv ?? 0)))
                .Select(DataStorage.GetDataId)
                .Where(k => k != null && !posted.Any(b => b.Quest == k) && Quests.CanTake(p, k))
                .OrderBy(_ => Rng.Next()).Take(count).ToList();
            return pool.Select(k => new PlayerBountyQuest { Quest = k, StartTime = p.Data.CurrentAP, City = City }).ToList();
        }

        /// <summary>
        /// The city whose board it is: the data's board talk (DialogShowCityQuest) names it. A city's
        /// posted bounties (<see cref="Post"/>) take their own city instead.
        /// </summary>
        static string City => DataStorage.GetObjects<DialogShowCityQuest>().Select(d => d.City).FirstOrDefault();

        /// <summary>
        /// A new day brings a fresh stock and rerolls (kept in the player's key values).
        /// </summary>
        static void NewDay(PlayerState p)
        {
            NewWeek(p);
            var today = (int)(DateTime.UtcNow - DateTime.UnixEpoch).TotalDays;
            if (p.Cache.GetKeyData("BoardDay") == today)
                return;
            p.Cache.SetKeyData("BoardDay", today);
            var config = GameConfigInfo.Default;
            p.Data.CommunityBoradQuestNum = Math.Max(config.CommunityBoardMaxNum, config.CityQuestCheckCount);
            p.Data.CommunityBoradQuestRefreshCount = config.CommunityBoardRefreshInitCount;
            p.Data.CommunityBoardQuest.RemoveAll(b => !b.IsGet);
        }

        /// <summary>
        /// This week's number: weeks start on Monday (UTC), as the client's weekly reward timer counts.
        /// </summary>
        public static int Week()
        {
            var now = DateTime.UtcNow.Date;
            var monday = now.AddDays(-(((int)now.DayOfWeek + 6) % 7));
            return (int)(monday - DateTime.UnixEpoch).TotalDays;
        }

        static void NewWeek(PlayerState p)
        {
            var week = Week();
            if (p.Cache.GetKeyData("BoardWeek") == week)
                return;
            p.Cache.SetKeyData("BoardWeek", week);
            p.Data.CommunityBoradWeekFinishCount = 0;
            p.Data.CommunityBoradWeekFinishReward.Clear();
        }
    }
}
