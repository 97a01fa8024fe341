// Stand-in for the game server: quests and the quest progress events every feature raises.
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Helpers;
using ZalreRen.Models;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.QuestModels;

namespace GameServer.Features
{
    /// <summary>
    /// Quest log: taking, giving up, tracing and handing in quests. Progress follows the game
    /// data's own conditions (QuestCondition.CheckCondition, the same code the client shows them
    /// with), fed by <see cref="OnEvent"/> from the features where things happen.
    /// </summary>
    public static class Quests
    {
        public static void Register(Server server)
        {
            // The quest log when a map is entered.
            server.On<GenQuests>((s, r) =>
            {
                var p = s.Player;
                foreach (var q in p.Data.Quests.Where(q => q.IsGet && !q.IsGetReward))
                    Recheck(p, q, false);
                PushCan(p);
                return new GenQuestsResult { Quests = p.Data.Quests.ToList() };
            });

            server.On<GetQuest>((s, r) =>
            {
                var p = s.Player;
                // A quest from the community board belongs to the board's city, and stays there as taken.
                Take(p, r.Quest, p.Data.CommunityBoardQuest.FirstOrDefault(b => b.Quest == r.Quest)?.City);
                foreach (var b in p.Data.CommunityBoardQuest.Where(b => b.Quest == r.Quest))
                    b.IsGet = true;
                return new GetQuestResult();
            });

            // Main story quests cannot be given up; others leave the log.
            server.On<AbortQuest>((s, r) =>
            {
                var p = s.Player;
                var q = Active(p, r.Quest);
                if (q.GetQuestObject()?.Type == QuestType.Main)
                    throw Loot.Error(GameStatusCode.QuestPreConditionNotMet, "Main quests cannot be given up");
                p.Data.Quests.Remove(q);
                foreach (var city in p.Data.Citys)
                    foreach (var b in city.Quests.Where(b => b.Quest == r.Quest))
                        b.IsGet = false;
                p.Push(new QuestsUpdateNotify { Quests = p.Data.Quests.ToList() });
                AfterChange(p);
                return new AbortQuestResult();
            });

            server.On<GetQuestReward>((s, r) =>
            {
                var p = s.Player;
                var q = Active(p, r.Quest);
                var info = q.GetQuestObject();
                if (info.QuestSubmission is SubmissionTakeItems)
                    throw Loot.Error(GameStatusCode.NotSubmissionTakeItem, "Hand the items in with TakeQuestItems");
                HandIn(p, q);
                return new GetQuestRewardResult();
            });

            // Item hand-in quests: the chosen stacks must be of the asked kind and quality.
            server.On<TakeQuestItems>((s, r) =>
            {
                var p = s.Player;
                var q = Active(p, r.Quest);
                if (q.GetQuestObject().QuestSubmission is not SubmissionTakeItems take)
                    throw Loot.Error(GameStatusCode.NotSubmissionTakeItem, "Not an item hand-in quest");
                Recheck(p, q, true);
                if (!q.GetIsCompleted())
                    throw Loot.Error(GameStatusCode.QuestPreConditionNotMet, "Quest not complete: " + q.Quest);
                var exId = take.TargetItem?.GetItemObject()?.ExId;
                var stacks = new List<(PlayerInventoryItem stack, int count)>();
                foreach (var a in r.Items ?? new List<ItemOperatorAgr>())
                {
                    var stack = Loot.FindByRid(p, a.NumRid);
                    if (stack == null || stack.Count < a.Count || a.Count <= 0)
                        throw Loot.Error(GameStatusCode.InventoryItemInvalid, "No such stack " + a.NumRid);
                    if (stack.GetItemObject()?.ExId != exId || stack.Quality < take.TargetQuality)
                        throw Loot.Error(GameStatusCode.NotSubmissionTakeItem, "Wrong item " + stack.Item);
                    stacks.Add((stack, a.Count));
                }
                if (stacks.Sum(o => o.count) < (take.TargetItem?.Count ?? 0))
                    throw Loot.Error(GameStatusCode.QuestItemNotEnought, "Too few items");
                foreach (var (stack, count) in stacks)
                    Loot.TakeFrom(p, stack, count);
                HandIn(p, q);
                return new TakeQuestItemsResult();
            });

            server.On<SetQuestTrace>((s, r) =>
            {
                var q = s.Player.Data.Quests.FirstOrDefault(o => o.Quest == r.Quest) ?? throw Loot.Error(GameStatusCode.DataNotFound, "No quest " + r.Quest);
                q.IsTrace = r.IsTrace;
                return new SetQuestTraceResult();
            });

            server.On<CheckQuestCan>((s, r) => new CheckQuestCanResult
            {
                Quest = (r.Quest ?? new List<string>()).Where(k => CanTake(s.Player, k)).ToList(),
            });

            server.On<FinishQuestMove>((s, r) =>
            {
                OnEvent(s.Player, CoreFunction.CharacterQuestMoved, ("Pos", r.Pos), ("Map", s.Player.Data.CurrentMap));
                return new FinishQuestMoveResult();
            });

            server.On<FinishQuestTalkToNpc>((s, r) =>
            {
                OnEvent(s.Player, CoreFunction.QuestNpcTalk, ("Npc", r.Npc), ("Quest", r.Quest));
                return new FinishQuestTalkToNpcResult();
            });

            // Bounty quests whose time ran out leave the cities' boards and the quest log.
            server.On<CityQuestTimeOut>((s, r) =>
            {
                var p = s.Player;
                var gone = new List<PlayerBountyQuest>();
                foreach (var city in p.Data.Citys.Where(c => r.City != null && r.City.Contains(c.Info)))
                {
                    var expired = city.Quests.Where(b => b.EndTime <= p.Data.CurrentAP).ToList();
                    foreach (var b in expired)
                    {
                        city.Quests.Remove(b);
                        p.Data.Quests.RemoveAll(q => q.Quest == b.Quest && !q.IsGetReward);
                        gone.Add(b);
                    }
                    if (expired.Count > 0)
                        p.Push(new CityUpsertNotify { City = city });
                }
                if (gone.Count > 0)
                    p.Push(new QuestsUpdateNotify { Quests = p.Data.Quests.ToList() });
                return new CityQuestTimeOutResult { Quests = gone };
            });

            // Adventure events the player has dealt with leave the current list.
            server.On<RemoveAdventureEvents>((s, r) =>
            {
                var p = s.Player;
                foreach (var e in r.Quest ?? new List<string>())
                    p.Data.CurrAdventureEvent.Remove(e);
                return new RemoveAdventureEventsResult { CurrAdventureEvents = p.Data.CurrAdventureEvent.ToList() };
            });
        }

        static PlayerQuest Active(PlayerState p, string key)
        {
            var q = p.Data.Quests.FirstOrDefault(o => o.Quest == key);
            if (q == null || !q.IsGet || q.IsGetReward || q.GetQuestObject() == null)
                throw Loot.Error(GameStatusCode.DataNotFound, "Quest not in progress: " + key);
            return q;
        }

        /// <summary>
        /// Whether the quest's preconditions hold and it is not under way (or done, for quests
        /// that do not repeat, and on this game day for daily quests).
        /// </summary>
        public static bool CanTake(PlayerState p, string key)
        {
            var info = DataStorage.GetObject<QuestInfo>(key);
            if (info == null)
                return false;
            var had = p.Data.Quests.FirstOrDefault(o => o.Quest == key);
            if (had != null && (!had.IsGetReward || info.Type == QuestType.Main || (info.Type == QuestType.Daily && p.Cache.GetKeyData("DailyDone:" + key) == GameDay(p))))
                return false;
            return PreconditionsHold(p, info.PreConditionItems, info.PreConditionExclusiveItems, info.PreConditionQuests,
                info.PreConditionExclusiveQuests, info.PreConditionNegativeQuests, info.PreConditionLv, info.PreConditionTime);
        }

        public static bool PreconditionsHold(PlayerState p, PreConditionItems items, PreConditionExclusiveItems exItems, PreConditionQuests quests,
            PreConditionExclusiveQuests exQuests, PreConditionNegativeQuests negQuests, PreConditionLv lv, PreConditionTime time)
        {
            bool Rewarded(string q) => p.Data.Quests.Any(o => o.Quest == q && o.IsGetReward);
            bool Taken(string q) => p.Data.Quests.Any(o => o.Quest == q && o.IsGet);
            if (items != null && !Loot.Has(p, items.PreItems))
                return false;
            if (exItems != null && exItems.PreItems.Any(i => Loot.Count(p, i.Item) > 0))
                return false;
            if (quests != null && !quests.PreQuest.All(Rewarded))
                return false;
            if (exQuests != null && exQuests.PreQuest.Any(Taken))
                return false;
            if (negQuests != null && negQuests.PreQuest.Any(Rewarded))
                return false;
            if (lv != null && lv.Lv.Count > 0)
            {
                var mine = p.Data.Charater?.Lv ?? 1;
                if (mine < lv.Lv[0] || (lv.Lv.Count > 1 && lv.Lv[1] > 0 && mine > lv.Lv[1]))
                    return false;
            }
            if (time != null && time.ApTime.Count > 0 && !time.ApTime.Any(t => InApTime(p, t)))
                return false;
            return true;
        }

        /// <summary>
        /// The game clock's day, counted from 1 (0 is a key value never set).
        /// </summary>
        static int GameDay(PlayerState p) => p.Data.CurrentAP / Math.Max(1, ActionPointHelper.Day) + 1;

        static bool InApTime(PlayerState p, DuringApTime t)
        {
            if (t?.Start == null || t.End == null) return true;
            var ap = p.Data.CurrentAP;
            if (t.IsLoop && t.LoopUnits > 0) ap %= t.LoopUnits;
            return ap >= t.Start.Time && ap < t.End.Time;
        }

        /// <summary>
        /// Puts the quest in the player's log (refusing when its preconditions do not hold) and
        /// pushes it; conditions already met (items held, levels, flags) count at once.
        /// </summary>
        public static PlayerQuest Take(PlayerState p, string key, string city = null)
        {
            var info = DataStorage.GetObject<QuestInfo>(key) ?? throw Loot.Error(GameStatusCode.DataNotFound, "No quest " + key);
            if (!CanTake(p, key))
                throw Loot.Error(GameStatusCode.QuestPreConditionNotMet, "Quest cannot be taken: " + key);
            p.Data.Quests.RemoveAll(o => o.Quest == key);
            var q = new PlayerQuest { Quest = key, StartTime = p.Data.CurrentAP, IsGet = true, City = city };
            q.EnsureProgressValid();
            p.Data.Quests.Add(q);
            Recheck(p, q, false);
            if (q.GetIsCompleted())
                p.Push(new QuestFinishNotify { Quest = q });
            else
                p.Push(new QuestUpsertNotify { Quest = q });
            AfterChange(p);
            return q;
        }

        /// <summary>
        /// Hands a completed quest in: costs the items its "get item" conditions use up, gives
        /// its rewards (all or nothing: a full bag refuses NotEnoughBagSpace), and unlocks what
        /// follows it (the next main quest is taken when the client asks for it: the hand-in
        /// talk's GetQuest).
        /// </summary>
        public static void HandIn(PlayerState p, PlayerQuest q)
        {
            var info = q.GetQuestObject();
            Recheck(p, q, true);
            if (!q.GetIsCompleted())
                throw Loot.Error(GameStatusCode.QuestPreConditionNotMet, "Quest not complete: " + q.Quest);
            var cost = info.Items.SelectMany(i => i.Conditions.OfType<ConditionGetItem>().Where(c => c.IsCost).Select(c => Loot.Item(c.TargetItem, i.ValueMax))).ToList();
            if (!Loot.Has(p, cost))
                throw Loot.Error(GameStatusCode.QuestItemNotEnought, "Quest items missing");
            var reward = new RewardInfo();
            if (info.Reward != null) reward.Add(info.Reward);
            var pool = RewardRolls.Roll(p, info.GetRewardPoolObject());
            if (pool != null) reward.Add(pool);
            var items = Loot.Items(reward).Concat(info.RewardItems ?? new List<PlayerInventoryItem>()).ToList();
            Loot.Give(p, items);
            foreach (var c in reward.Reward.OfType<RewardInfoCurrencyItem>().Select(o => o.CurrencyItem).Where(c => c != null))
                Loot.AddCurrency(p, c.Type, c.Value);
            Loot.Take(p, cost);

            q.IsGetReward = true;
            q.IsTrace = false;
            if (info.Type == QuestType.Daily)
                p.Cache.SetKeyData("DailyDone:" + q.Quest, GameDay(p));
            switch (info.Type)
            {
                case QuestType.Sect:
                case QuestType.SectBiography:
                    p.Data.SectQuestExp += GameConfigInfo.Default.SectQuestExp;
                    p.Data.SectHasQuests.Remove(q.Quest);
                    break;
                case QuestType.Bounty:
                    p.Data.CommunityBoradWeekFinishCount++;
                    p.Data.CommunityBoardQuest.RemoveAll(b => b.Quest == q.Quest);
                    foreach (var city in p.Data.Citys)
                        if (city.Quests.RemoveAll(b => b.Quest == q.Quest) > 0)
                            p.Push(new CityUpsertNotify { City = city });
                    break;
            }
            p.Push(new QuestUpsertNotify { Quest = q });
            OnEvent(p, CoreFunction.QuestFinish, ("Quest", q.Quest));
            AfterChange(p);
        }

        static void AfterChange(PlayerState p)
        {
            PushCan(p);
            p.RefreshMapBlocks();
        }

        /// <summary>
        /// The quests the player could take now (the client marks their givers).
        /// </summary>
        public static void PushCan(PlayerState p)
        {
            var can = DataStorage.GetObjects<QuestInfo>().Select(DataStorage.GetDataId).Where(k => k != null && CanTake(p, k)).ToList();
            p.Push(new QuestsCanUpdateNotify { Quests = can });
        }

        /// <summary>
        /// Items came into the bag (any way): quests that count items got or held move on. For
        /// every feature that gives items (PlayerState.Flush's Gained would be the one place).
        /// </summary>
        public static void OnItemsGot(PlayerState p, IEnumerable<PlayerInventoryItem> gained)
        {
            foreach (var g in gained.Where(i => i != null && i.Item != null).GroupBy(i => i.Item))
                OnEvent(p, CoreFunction.ItemGot, ("ExId", Loot.Config<InventoryItemInfo>(g.Key)?.ExId ?? g.Key), ("Item", g.Key), ("Count", g.Sum(i => i.Count)));
        }

        /// <summary>
        /// Something happened (CoreFunction key, with the arguments the conditions read): every
        /// quest under way whose condition listens to it moves on. Changed quests are pushed
        /// (QuestUpsertNotify), newly completed ones too (QuestFinishNotify).
        /// </summary>
        public static void OnEvent(PlayerState p, string eventKey, params (string name, object value)[] args)
        {
            var context = new FunctionContext();
            foreach (var (name, value) in args)
                context.SetArgument(name, value);
            foreach (var q in p.Data.Quests.Where(q => q.IsGet && !q.IsGetReward).ToList())
                Advance(p, q, context, c => c.EventKeys.Contains(eventKey), true);
        }

        /// <summary>
        /// Re-reads the conditions that measure the present state (items held, flags, levels,
        /// quests done) for one quest.
        /// </summary>
        static void Recheck(PlayerState p, PlayerQuest q, bool push)
            => Advance(p, q, new FunctionContext(), c => c.ActualValueMode, push);

        static void Advance(PlayerState p, PlayerQuest q, FunctionContext context, Func<QuestCondition, bool> listens, bool push)
        {
            var info = q.GetQuestObject();
            if (info?.Items == null || q.GetIsCompleted())
                return;
            q.EnsureProgressValid();
            var changed = false;
            for (int i = 0; i < info.Items.Count; i++)
            {
                var item = info.Items[i];
                var progress = q.Progress[i];
                if (item == null || progress.Completed)
                    continue;
                foreach (var condition in item.Conditions.Where(c => c != null && listens(c)))
                {
                    int value;
                    try { value = Check(p, condition, context, q.Quest); }
                    catch (Exception) { continue; }
                    var before = progress.Progress;
                    if (condition.ActualValueMode)
                        progress.Progress = Math.Max(progress.Progress, value);
                    else
                        progress.Progress += Math.Max(0, value);
                    changed |= progress.Progress != before;
                }
            }
            if (!changed)
                return;
            q.EnsureProgressValid();
            if (!push)
                return;
            // A completed quest comes as its finish alone: the client takes either notify in and
            // hands a quest that hands itself in over on each (SubmissionAuto).
            if (q.GetIsCompleted())
                p.Push(new QuestFinishNotify { Quest = q });
            else
                p.Push(new QuestUpsertNotify { Quest = q });
        }

        /// <summary>
        /// The condition's own check; the ones that count the bag count the server's bag (the
        /// shared cache has none).
        /// </summary>
        static int Check(PlayerState p, QuestCondition condition, FunctionContext context, string quest)
        {
            switch (condition)
            {
                case ConditionHaveItem have:
                    return Loot.CountExId(p, have.GetTargetItemObject()?.ExId);
                case ConditionMonsterReward reward:
                    return Loot.CountExId(p, Loot.Config<InventoryItemInfo>(reward.TargetItem)?.ExId);
                default:
                    return condition.CheckCondition(p.Cache, context, quest);
            }
        }
    }
}
