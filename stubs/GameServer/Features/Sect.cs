// Stand-in for the game server: sect life: entrance test, joining and leaving, rank,
// monthly salary and the sect's quest list.
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.SectModels;
using ZalreRen.Models.AttributeModel;

namespace GameServer.Features
{
    public static class Sect
    {
        public static void Register(Server server)
        {
            // The entrance test: the main character's attributes against the sect's JoinLimit; a
            // pass gives the sect's ticket.
            server.On<GetJoinInSectTicket>((s, r) =>
            {
                var p = s.Player;
                var sect = Loot.Need<SectInfo>(r.Sect);
                var pass = Meets(p, sect.JoinLimit);
                if (pass && !p.Data.SectTestTickets.Contains(r.Sect))
                    p.Data.SectTestTickets.Add(r.Sect);
                return new GetJoinInSectTicketResult { SectTestTickets = p.Data.SectTestTickets.ToList(), IsPass = pass };
            });

            // Joining needs the ticket and no other sect; one starts at the lowest rank, its
            // salary for the month waiting (SectStatusReward) unless this month's is taken.
            server.On<JoinInSect>((s, r) =>
            {
                var p = s.Player;
                Loot.Need<SectInfo>(r.Sect);
                var main = p.MainRole;
                var pass = p.Data.SectTestTickets.Contains(r.Sect) && string.IsNullOrEmpty(main.CurSect);
                if (pass)
                {
                    main.CurSect = r.Sect;
                    main.CurSectStatus = Ranks(r.Sect).Select(DataStorage.GetDataId).FirstOrDefault();
                    p.Data.SectTestTickets.Remove(r.Sect);
                    if (!p.Data.KeyNum.Exists(o => o.Key == "SectSalaryMonth" && o.Value >= Month(p)))
                        p.Data.SectStatusReward = main.GetCurSectStatusObject().MonthlySalary.ToList();
                    RefreshQuests(p, true);
                }
                return new JoinInSectResult { IsPass = pass, CurSectStatus = main.CurSectStatus, SectTestTickets = p.Data.SectTestTickets.ToList() };
            });

            server.On<QuitSect>((s, r) =>
            {
                var p = s.Player;
                var main = p.MainRole;
                if (string.IsNullOrEmpty(main.CurSect))
                    return new QuitSectResult { IsPass = false };
                main.CurSect = null;
                main.CurSectStatus = null;
                p.Data.SectTestTickets.Clear();
                p.Data.SectStatusReward.Clear();
                p.Data.SectHasQuests.Clear();
                p.Data.SectQuestExp = 0;
                p.Push(new SectHasQuestsRefreshNotify { SectHasQuests = new List<string>() });
                return new QuitSectResult { IsPass = true };
            });

            // A rank up: the next rank's attribute limits and, when it has one, its trial fight won.
            server.On<GetSectStatusUp>((s, r) =>
            {
                var p = s.Player;
                var main = p.MainRole;
                if (string.IsNullOrEmpty(main.CurSect))
                    throw Loot.Error(GameStatusCode.NotEnoughSectJobLv, "In no sect");
                var sort = main.GetCurSectStatusObject()?.Sort ?? int.MinValue;
                var next = Ranks(main.CurSect).FirstOrDefault(o => o.Sort > sort);
                if (next == null)
                    return new GetSectStatusUpResult { IsPass = false };
                var pass = Meets(p, next.Limit) && (string.IsNullOrEmpty(next.UpFight) || p.Data.TrialZone.Contains(next.UpFight));
                if (pass)
                {
                    main.CurSectStatus = DataStorage.GetDataId(next);
                    p.PushRole(main);
                }
                return new GetSectStatusUpResult { IsPass = pass };
            });

            // The rank's salary, once per game month: what waits (SectStatusReward), else the
            // rank's when this month's is not taken yet.
            server.On<GetSectStatusReward>((s, r) =>
            {
                var p = s.Player;
                var status = p.MainRole.GetCurSectStatusObject();
                if (status == null)
                    return new GetSectStatusRewardResult { IsPass = false };
                var month = Month(p);
                if (p.Cache.GetKeyData("SectSalaryMonth") >= month && p.Data.SectStatusReward.Count == 0)
                    return new GetSectStatusRewardResult { IsPass = false };
                var salary = p.Data.SectStatusReward.Count > 0 ? p.Data.SectStatusReward.ToList() : status.MonthlySalary.ToList();
                Loot.Give(p, salary);
                p.Data.SectStatusReward.Clear();
                p.Cache.SetKeyData("SectSalaryMonth", month);
                p.Push(new SectStatusRewardRefreshNotify { MonthlySalary = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>() });
                return new GetSectStatusRewardResult { IsPass = true };
            });

            // The sect's quests on offer (a fresh draw each game month).
            server.On<GetSectQuestHas>((s, r) =>
            {
                RefreshQuests(s.Player, false);
                return Melvitor.EmptyResult.Empty;
            });
        }

        static IEnumerable<SectStatus> Ranks(string sect) => DataStorage.GetObjects<SectStatus>().Where(o => o.Sect == sect).OrderBy(o => o.Sort);

        static int Month(PlayerState p) => ActionPointHelper.Month > 0 ? p.Data.CurrentAP / ActionPointHelper.Month : 0;

        static bool Meets(PlayerState p, List<AttrItem> limits)
        {
            var attr = p.MainRole.AllAttr;
            return (limits ?? new List<AttrItem>()).All(l => attr.GetValue(l.Type) >= l.Value);
        }

        /// <summary>
        /// Draws the sect's quest offer from its pools (each pool gives its count of quests by
        /// weight) and pushes it (SectHasQuestsRefreshNotify).
        /// </summary>
        static void RefreshQuests(PlayerState p, bool force)
        {
            var sect = p.MainRole.GetCurSectObject();
            if (sect == null)
            {
                p.Push(new SectHasQuestsRefreshNotify { SectHasQuests = new List<string>() });
                return;
            }
            var month = Month(p);
            if (force || p.Cache.GetKeyData("SectQuestMonth") != month || p.Data.SectHasQuests.Count == 0)
            {
                p.Cache.SetKeyData("SectQuestMonth", month);
                var offer = new List<string>();
                foreach (var pool in sect.SectQuestPool)
                {
                    var count = RewardRolls.Pick(pool.Count, c => c.Weight)?.Count ?? 1;
                    var cells = pool.Cells.Where(c => !offer.Contains(c.Quest) && Quests.CanTake(p, c.Quest)).ToList();
                    for (int i = 0; i < count && cells.Count > 0; i++)
                    {
                        var cell = RewardRolls.Pick(cells, c => c.Weight);
                        cells.Remove(cell);
                        offer.Add(cell.Quest);
                    }
                }
                p.Data.SectHasQuests = offer;
            }
            p.Push(new SectHasQuestsRefreshNotify { SectHasQuests = p.Data.SectHasQuests.ToList() });
        }
    }
}
