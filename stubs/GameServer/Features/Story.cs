// Stand-in for the game server: what dialogs do, the main story, adventure events and
// companions.
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.QuestModels;
using ZalreRen.Models.ViewModels;

namespace GameServer.Features
{
    public static class Story
    {
        static readonly Random Rng = new Random();

        public static void Register(Server server)
        {
            // Dialog gifts (DialogAddItem, the arena's weekly reward): all or nothing.
            server.On<AddItems>((s, r) =>
            {
                var items = (r.Items ?? new List<ItemOperatorAgr>()).Where(i => i != null && i.Count > 0)
                    .Select(i => Loot.Item(i.Item, i.Count)).ToList();
                foreach (var i in items)
                    Loot.ItemInfo(i.Item);
                Loot.Give(s.Player, items);
                // The arena's weekly reward (sent as AddItems by its dialog) is taken once.
                foreach (var city in s.Player.Data.Citys.Where(c => c.IsGetChallengeReward))
                {
                    var week = city.GetCityChallengeInfo()?.Reward;
                    if (week != null && week.Count > 0 && week.All(w => items.Any(i => i.Item == w.Item && i.Count == w.Count)))
                    {
                        city.IsGetChallengeReward = false;
                        s.Player.Push(new ZalreRen.Models.CityModel.CityUpsertNotify { City = city });
                    }
                }
                return new AddItemsResult();
            });

            // Story flags; flag groups that listen to them switch theirs, and quests that wait on
            // flags move on.
            server.On<SetKeyValue>((s, r) =>
            {
                var p = s.Player;
                foreach (var kv in r.Values ?? new List<KeyValue>())
                    p.Cache.SetKeyData(kv.Key, kv.Value);
                var switched = p.Cache.ReCheckKeyData();
                Quests.OnEvent(p, CoreFunction.KeyValueUpdate);
                p.RefreshMapBlocks();
                var all = (r.Values ?? new List<KeyValue>()).Concat(switched).GroupBy(kv => kv.Key)
                    .Select(g => new KeyValue { Key = g.Key, Value = p.Cache.GetKeyData(g.Key) }).ToList();
                return new SetKeyValueResult { Values = all };
            });

            // One-time rewards: each can be taken Count times (once when Count is 0).
            server.On<GetLimitReward>((s, r) =>
            {
                var p = s.Player;
                var limit = Loot.Need<LimitRewardItem>(r.LimitReward);
                var key = "LimitReward:" + r.LimitReward;
                var taken = p.Cache.GetKeyData(key);
                if (taken >= Math.Max(1, limit.Count))
                    return new GetLimitRewardResult { IsGet = false };
                Loot.Give(p, limit.Items);
                p.Cache.SetKeyData(key, taken + 1);
                return new GetLimitRewardResult { IsGet = true };
            });

            // The main story moves to its next node once the node's quest (if any) is handed in.
            server.On<MainStoryToNext>((s, r) =>
            {
                var p = s.Player;
                var node = p.Data.GetCurrMainNodeObject();
                if (node == null)
                    throw Loot.Error(GameStatusCode.DataNotFound, "No current story node");
                if (!string.IsNullOrEmpty(node.CheckQuest) && !p.Data.Quests.Any(q => q.Quest == node.CheckQuest && q.IsGetReward))
                    throw Loot.Error(GameStatusCode.QuestPreConditionNotMet, "Story waits for " + node.CheckQuest);
                p.Data.LastMainNode = p.Data.CurrMainNode;
                p.Data.CurrMainNode = node.NextNode;
                p.Push(new MainNodeUpdate { Last = p.Data.LastMainNode, Curr = p.Data.CurrMainNode });
                return EmptyResult.Empty;
            });

            // Companions join the party; the first three fight.
            server.On<JoinInCharacters>((s, r) =>
            {
                var p = s.Player;
                var joined = new List<PlayerCharacterItem>();
                foreach (var id in r.Characters ?? new List<string>())
                {
                    var had = p.Data.PlayerCharacters.Contains(id);
                    var c = p.JoinParty(id);
                    if (!had)
                        joined.Add(c);
                    p.Data.AssistPlayerCharacters.Remove(id);
                    if (p.Data.OnBattleRoles.Count < 3 && !p.Data.OnBattleRoles.Contains(id))
                        p.Data.OnBattleRoles.Add(id);
                }
                if (joined.Count > 0)
                {
                    s.PushAfterReply(new CharactersUpsertNotify { Characters = joined });
                    // The records carry no computed attributes (as PlayerState.PushRole sends them).
                    s.PushAfterReply(new CharacterAttrAllNotify { roleAllAttrs = joined.Select(c => c.GetPlayerAttrAll()).ToList() });
                }
                return new JoinInCharactersResult { Characters = p.Data.PlayerCharacters.ToList(), OnBattleRoles = p.Data.OnBattleRoles.ToList() };
            });

            // Assistants travel with the party without fighting.
            server.On<JoinInApcCharacters>((s, r) =>
            {
                var p = s.Player;
                var joined = new List<PlayerCharacterItem>();
                foreach (var id in r.Characters ?? new List<string>())
                {
                    var c = p.GetOrMakeCharacter(id);
                    if (!p.Data.AssistPlayerCharacters.Contains(id) && !p.Data.PlayerCharacters.Contains(id))
                    {
                        p.Data.AssistPlayerCharacters.Add(id);
                        joined.Add(c);
                    }
                }
                if (joined.Count > 0)
                    s.PushAfterReply(new CharactersUpsertNotify { Characters = joined });
                return new JoinInApcCharactersResult { Characters = p.Data.AssistPlayerCharacters.ToList() };
            });

            // Companions leave (the main character stays); the main character fights when nobody
            // else is left to.
            server.On<RemoveCharacters>((s, r) =>
            {
                var p = s.Player;
                var left = new List<PlayerCharacterItem>();
                foreach (var id in r.Characters ?? new List<string>())
                {
                    if (id == p.Data.Charater?.Info)
                        continue;
                    var c = p.GetCharacter(id);
                    if (c != null && (p.Data.PlayerCharacters.Contains(id) || p.Data.AssistPlayerCharacters.Contains(id)))
                        left.Add(c);
                    p.Data.PlayerCharacters.Remove(id);
                    p.Data.AssistPlayerCharacters.Remove(id);
                    p.Data.OnBattleRoles.Remove(id);
                }
                if (p.Data.OnBattleRoles.Count == 0 && p.Data.Charater?.Info != null)
                    p.Data.OnBattleRoles.Add(p.Data.Charater.Info);
                // The client takes the lists from the reply and redraws its party on the push.
                if (left.Count > 0)
                    s.PushAfterReply(new CharactersUpsertNotify { Characters = left });
                return new RemoveCharactersResult
                {
                    PlayerCharacters = p.Data.PlayerCharacters.ToList(),
                    AssistPlayerCharacters = p.Data.AssistPlayerCharacters.ToList(),
                    OnBattleRoles = p.Data.OnBattleRoles.ToList(),
                };
            });

            // The battle party, one to three fighters from the party.
            server.On<ActiveCharacterFight>((s, r) =>
            {
                var p = s.Player;
                if (p.GetCharacter(r.Character) == null || (r.Character != p.Data.Charater?.Info && !p.Data.PlayerCharacters.Contains(r.Character)))
                    throw Loot.Error(GameStatusCode.NotFindCharater, "Not in the party: " + r.Character);
                if (!p.Data.OnBattleRoles.Contains(r.Character))
                {
                    if (p.Data.OnBattleRoles.Count >= 3)
                        throw Loot.Error(GameStatusCode.ExinfError, "At most three fight");
                    p.Data.OnBattleRoles.Add(r.Character);
                }
                return new ActiveCharacterFightResult { Character = p.Data.OnBattleRoles.ToList() };
            });

            server.On<UnActiveCharacterFight>((s, r) =>
            {
                var p = s.Player;
                if (p.Data.OnBattleRoles.Contains(r.Character))
                {
                    if (p.Data.OnBattleRoles.Count <= 1)
                        throw Loot.Error(GameStatusCode.ExinfError, "At least one fights");
                    p.Data.OnBattleRoles.Remove(r.Character);
                }
                return new UnActiveCharacterFightResult { Character = p.Data.OnBattleRoles.ToList() };
            });
        }

        /// <summary>
        /// Walking spends stamina; every StaminaUnit spent gives a chance (Pro percent) of an
        /// adventure event on this map: one of the events whose preconditions, cooldown and count
        /// allow it, by weight. The client is told (AdventureEventsUpdateNotify).
        /// </summary>
        public static void OnStaminaSpent(PlayerState p, int spent)
        {
            var probs = GameConfigInfo.Default.AdventureEventProb;
            if (spent <= 0 || probs == null || probs.Count == 0)
                return;
            p.Data.AdventureEventStaminaLog += spent;
            var prob = probs.FirstOrDefault(o => p.Data.CurrAdventureEvent.Count >= o.MinCount && p.Data.CurrAdventureEvent.Count <= o.MaxCount) ?? probs[0];
            if (prob.StaminaUnit <= 0 || p.Data.AdventureEventStaminaLog < prob.StaminaUnit)
                return;
            p.Data.AdventureEventStaminaLog -= prob.StaminaUnit;
            var max = GameConfigInfo.Default.AdventureEventMaxLimitCount;
            if (max > 0 && p.Data.CurrAdventureEvent.Count >= max)
                return;
            if (Rng.Next(100) >= prob.Pro)
                return;
            var candidates = DataStorage.GetObjects<AdventureEventInfo>()
                .Where(e => !e.IsNotRandom && (e.TriggerPoint?.Map == null || e.TriggerPoint.Map == p.Data.CurrentMap))
                .Select(e => (info: e, key: DataStorage.GetDataId(e)))
                .Where(e => e.key != null && !p.Data.CurrAdventureEvent.Contains(e.key) && Allowed(p, e.info, e.key))
                .ToList();
            if (candidates.Count == 0)
                return;
            var pick = RewardRolls.Pick(candidates.Select(c => new Tuple<AdventureEventInfo, string>(c.info, c.key)).ToList(), t => t.Item1.Weight);
            Trigger(p, pick.Item2);
        }

        static bool Allowed(PlayerState p, AdventureEventInfo e, string key)
        {
            var log = p.Data.AdventureEvents.FirstOrDefault(o => o.Info == key);
            if (log != null && e.LimitCount > 0 && log.Count >= e.LimitCount)
                return false;
            if (log != null && e.CD != null && p.Data.CurrentAP - log.LastAp < e.CD.Time)
                return false;
            return Quests.PreconditionsHold(p, e.PreConditionItems, e.PreConditionExclusiveItems, e.PreConditionQuests,
                e.PreConditionExclusiveQuests, e.PreConditionNegativeQuests, e.PreConditionLv, e.PreConditionTime);
        }

        public static void Trigger(PlayerState p, string key)
        {
            var log = p.Data.AdventureEvents.FirstOrDefault(o => o.Info == key);
            if (log == null)
                p.Data.AdventureEvents.Add(log = new PlayerAdventureEventItem { Info = key });
            log.Count++;
            log.LastAp = p.Data.CurrentAP;
            p.Data.CurrAdventureEvent.Add(key);
            p.Push(new AdventureEventsUpdateNotify { AdventureEvents = p.Data.AdventureEvents.ToList(), TriggerEvent = key });
        }
    }
}
