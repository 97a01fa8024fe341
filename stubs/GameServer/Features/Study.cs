// Stand-in for the game server: studying at a place (参悟), studying with an NPC
// (研习) and sect meditation. These run in real time.
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.SectModels;

namespace GameServer.Features
{
    public static class Study
    {
        /// <summary>The NPC study's roll (a test may set it).</summary>
        public static Random Rng = new Random();

        public static void Register(Server server)
        {
            server.On<GetStudyAchievementData>((s, r) => new GetStudyAchievementDataResult { StudyAchievementItems = s.Player.Data.StudyAchievementItems.ToList() });

            // Study at a place: MinCost..MaxCost of its item; the amount picks the study tier
            // (its wait and its rewards, rolled now and given when the wait is over).
            server.On<StartStudyAchievement>((s, r) =>
            {
                var p = s.Player;
                var place = DataStorage.GetObjects<StudyAchievementPlaceInfo>().FirstOrDefault(o => o.GroupId == r.GroupId)
                    ?? throw Loot.Error(GameStatusCode.DataNotFound, "No study place " + r.GroupId);
                var count = r.CostItem?.Count ?? 0;
                if (r.CostItem?.Item != place.CostItem || count < place.MinCost || (place.MaxCost > 0 && count > place.MaxCost))
                    throw Loot.Error(GameStatusCode.ExinfError, "Study takes " + place.MinCost + ".." + place.MaxCost + " " + place.CostItem);
                var running = p.Data.StudyAchievementItems.FirstOrDefault(o => o.GroupId == r.GroupId);
                if (running != null && !running.IsSucess)
                    throw Loot.Error(GameStatusCode.TimeIsNotComplete, "Already studying here");
                var tier = DataStorage.GetObjects<StudyAchievementPointInfo>().Where(o => o.GroupId == r.GroupId)
                    .FirstOrDefault(o => o.MinCost < count && count < o.MaxCost)
                    ?? DataStorage.GetObjects<StudyAchievementPointInfo>().Where(o => o.GroupId == r.GroupId).OrderBy(o => Math.Abs(o.MinCost - count)).FirstOrDefault()
                    ?? throw Loot.Error(GameStatusCode.DataNotFound, "No study tier for " + count);
                if (Loot.Count(p, place.CostItem) < count)
                    throw Loot.Error(GameStatusCode.ItemNotEnought, "Not enough " + place.CostItem);
                Loot.Take(p, place.CostItem, count);
                var reward = new RewardInfo();
                foreach (var key in new[] { tier.Reward, tier.Reward2 })
                {
                    var got = RewardRolls.Roll(p, key);
                    if (got != null) reward.Add(got);
                }
                p.Data.StudyAchievementItems.RemoveAll(o => o.GroupId == r.GroupId);
                p.Data.StudyAchievementItems.Add(new PlayerStudyAchievementItem
                {
                    GroupId = r.GroupId,
                    StartTime = DateTime.UtcNow,
                    WaitTime = tier.BaseWaitTime,
                    Reward = Loot.Items(reward),
                    IsSucess = false,
                });
                return new StartStudyAchievementResult { StudyAchievementItems = p.Data.StudyAchievementItems.ToList() };
            });

            // The study's rewards once its wait is over; the claimed study is dropped, so the client
            // (which reads a kept record as running or ended) offers the place's study again.
            server.On<GetStudyAchievementReward>((s, r) =>
            {
                var p = s.Player;
                var item = p.Data.StudyAchievementItems.FirstOrDefault(o => o.GroupId == r.GroupId)
                    ?? throw Loot.Error(GameStatusCode.DataNotFound, "Not studying at " + r.GroupId);
                if (item.IsSucess)
                    throw Loot.Error(GameStatusCode.ExinfError, "Already rewarded");
                if (DateTime.UtcNow < item.StartTime.AddSeconds(item.WaitTime))
                    throw Loot.Error(GameStatusCode.TimeIsNotUp, "Still studying");
                Loot.Give(p, item.Reward);
                p.Data.StudyAchievementItems.Remove(item);
                return new GetStudyAchievementRewardResult { StudyAchievementItems = p.Data.StudyAchievementItems.ToList() };
            });

            // Items handed to an NPC to study; each record handed in (a picked bag stack) is
            // one item, which takes its time and adds its chance as the client's preview reckons
            // them (CanwuInfoView.UpdateInfoState); the NPC keeps the study (CharacterUpsertNotify
            // of the NPC); a success teaches the recipe studied (CanwuItemInfo.RewardItem names a recipe).
            server.On<StartCanwu>((s, r) =>
            {
                var p = s.Player;
                var npc = p.GetOrMakeCharacter(r.Npc);
                var ex = NpcState(npc);
                if (ex.CanwuResult != null)
                    throw Loot.Error(GameStatusCode.WouldNotCanwu, "Already studying with " + r.Npc);
                var items = (r.SubmissionItems ?? new List<PlayerInventoryItem>()).Where(i => i != null && i.Count > 0).ToList();
                if (items.Count == 0)
                    throw Loot.Error(GameStatusCode.WouldNotCanwu, "Nothing handed in");
                var infos = items.Select(i => DataStorage.GetObjects<CanwuItemInfo>().FirstOrDefault(c => c.ItemId == i.Item)).ToList();
                if (infos.Any(i => i == null))
                    throw Loot.Error(GameStatusCode.WouldNotCanwu, "Cannot be studied");
                var city = infos[0].City == null ? null : p.Data.Citys.FirstOrDefault(c => c.Info == infos[0].City);
                if (infos.Any(i => i.CityLvLimit > 0 && (city?.Lv ?? 0) < i.CityLvLimit))
                    throw Loot.Error(GameStatusCode.WouldNotCanwu, "City level too low");
                var cost = infos.Where(i => i.Cost != null && i.Cost.Count > 0).Select(i => i.Cost).ToList();
                var handed = items.Select(i => Loot.Item(i.Item, 1)).ToList();
                if (!Loot.Has(p, handed) || !Loot.Has(p, cost))
                    throw Loot.Error(GameStatusCode.NotEnoughCanwuCost, "Cannot pay the study");
                Loot.Take(p, handed);
                Loot.Take(p, cost);
                // The preview shows the time in game minutes (ActionPointHelper.GetMin): the wait is as many minutes.
                var minutes = infos.Sum(i => (double)(i.AddTime?.Time ?? 0)) / ZalreRen.Helpers.ActionPointHelper.Min;
                var chance = infos.Skip(1).Aggregate((double)infos[0].Per, (c, i) => c * (10000 + i.Per) / 10000);
                var config = GameConfigInfo.Default;
                ex.CanwuResult = new CanwuResultInfo
                {
                    RewardItem = infos.OrderByDescending(i => i.Per).First().RewardItem,
                    StartTime = DateTime.UtcNow,
                    EndTime = minutes > 0 ? DateTime.UtcNow.AddMinutes(minutes) : DateTime.UtcNow.AddSeconds(config.CanwuUnitTime),
                    IsSucess = Rng.Next(100) < chance,
                    SelectItems = handed,
                    MsgList = config.CanwuIngMsg.ToList(),
                };
                p.Push(new CharacterUpsertNotify { Character = npc });
                return new StartCanwuResult();
            });

            server.On<GetCanwuReward>((s, r) =>
            {
                var p = s.Player;
                var npc = p.GetOrMakeCharacter(r.Npc);
                var ex = NpcState(npc);
                var result = ex.CanwuResult ?? throw Loot.Error(GameStatusCode.WouldNotCanwu, "Not studying with " + r.Npc);
                if (DateTime.UtcNow < result.EndTime)
                    throw Loot.Error(GameStatusCode.TimeIsNotComplete, "Study not finished");
                if (result.IsSucess && !string.IsNullOrEmpty(result.RewardItem))
                {
                    Refine.LearnRecipe(p, result.RewardItem);
                    if (!ex.CanwuItems.Contains(result.RewardItem))
                        ex.CanwuItems.Add(result.RewardItem);
                }
                ex.CanwuResult = null;
                p.Push(new CharacterUpsertNotify { Character = npc });
                return new GetCanwuRewardResult { IsSucess = result.IsSucess, RewardItem = result.RewardItem, SelectItems = result.SelectItems };
            });

            // A meditation gives a party member experience for its cost; each member can
            // meditate MeditationMaxCount times a day, and at most the meditation power of the
            // level's experience at once.
            server.On<MeditationComplete>((s, r) =>
            {
                var p = s.Player;
                var c = p.GetCharacter(r.Character) ?? throw Loot.Error(GameStatusCode.NotFindCharater, "No character " + r.Character);
                NewDay(p);
                var max = GameConfigInfo.Default.MeditationMaxCount;
                if (p.Data.MeditationDaliyLog.Count(o => o == r.Character) >= max)
                    throw Loot.Error(GameStatusCode.MeditationMax, "No more meditation today");
                var cost = (r.Cost ?? new List<ItemOperatorAgr>()).Where(a => a != null && a.Count > 0).Select(a => Loot.Item(a.Item, a.Count)).ToList();
                var need = c.GetLvInfo()?.LvExp ?? 0;
                var power = DataStorage.GetObjects<MeditationPlaceInfo>()
                    .Select(m => m.LvInfo?.GetMeditationInfo((CharacterBreakLvType)Math.Max(0, c.BreakLv - 1)))
                    .Where(m => m != null).ToList();
                if (power.Count > 0 && !power.Any(m => m.Cost.All(k => cost.Any(o => o.Item == k.Item && o.Count >= k.Count))))
                    throw Loot.Error(GameStatusCode.ItemNotEnought, "Meditation cost not paid");
                if (!Loot.Has(p, cost))
                    throw Loot.Error(GameStatusCode.ItemNotEnought, "Not enough items");
                var cap = power.Count > 0 ? need * power.Max(m => m.Power) / 10000 : need;
                Loot.Take(p, cost);
                p.GiveExp(new[] { c }, Math.Clamp(r.AddExp, 0, Math.Max(0, cap)));
                p.Data.MeditationDaliyLog.Add(r.Character);
                // The meditated role's record and attributes go out again (the panel redraws it with its cost).
                p.PushRole(c);
                return new MeditationCompleteResult();
            });

            server.On<GetMeditationUseLog>((s, r) =>
            {
                NewDay(s.Player);
                return new GetMeditationUseLogResult { MeditationDaliyLog = s.Player.Data.MeditationDaliyLog.ToList() };
            });
        }

        static PlayerNpcItem NpcState(PlayerCharacterItem npc)
        {
            if (npc.ExInfo is not PlayerNpcItem ex)
                npc.ExInfo = ex = new PlayerNpcItem();
            return ex;
        }

        /// <summary>
        /// The meditation log is daily.
        /// </summary>
        static void NewDay(PlayerState p)
        {
            var today = (int)(DateTime.UtcNow - DateTime.UnixEpoch).TotalDays;
            if (p.Cache.GetKeyData("MeditationDay") != today)
            {
                p.Cache.SetKeyData("MeditationDay", today);
                p.Data.MeditationDaliyLog.Clear();
            }
        }
    }
}
