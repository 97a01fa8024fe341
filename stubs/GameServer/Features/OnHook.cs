// Stand-in for the game server: idle dispatch orders. Orders run in real time.
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;

namespace GameServer.Features
{
    /// <summary>
    /// The dispatch office (PlayerData.OnHookDispatch): a worker level (OnHookDispatchInfo), a list
    /// of offered orders refilled every RefreshOrder, one order running at a time (CellIndex, its
    /// finish time), rerolls (free RefreshNum a day, then RefreshCost). Every change is pushed as
    /// OnHookDispatchUpsertNotify.
    /// </summary>
    public static class OnHook
    {
        static readonly Random Rng = new Random();

        static long Now => TimeHelper.DateTimeToTimeStamp(DateTime.Now);

        static OnHookDispatchInfo Level(PlayerState p) => DataStorage.GetObjects<OnHookDispatchInfo>().FirstOrDefault(o => o.Level == p.Data.OnHookDispatch.Lv);

        public static void Register(Server server)
        {
            // Opening the office (level 1) or raising its level with the experience of finished
            // orders; both need the main character's level.
            server.On<SendOnHookWorker>((s, r) =>
            {
                var p = s.Player;
                var d = p.Data.OnHookDispatch ??= new PlayerOnHookDispatch();
                var next = DataStorage.GetObjects<OnHookDispatchInfo>().FirstOrDefault(o => o.Level == d.Lv + 1)
                    ?? throw Loot.Error(GameStatusCode.MaxLv, "Highest level");
                if ((p.MainRole?.Lv ?? 0) < next.limitLevel)
                    throw Loot.Error(GameStatusCode.NotEnoughRoleLv, "Main character level too low");
                var current = Level(p);
                if (d.Lv > 0 && d.Exp < (current?.Exp ?? 0))
                    throw Loot.Error(GameStatusCode.NotEnoughRoleLv, "Not enough dispatch experience");
                if (d.Lv > 0)
                    d.Exp -= current?.Exp ?? 0;
                d.Lv = next.Level;
                Refill(p, true);
                Push(p);
                return new GetOnHookWorkerResult();
            });

            // IsRefresh: the offer is refilled when its time is up. Otherwise an order starts: it
            // must be on offer, nothing else may run, and it costs its stamina (the fast way more).
            server.On<SendOnHookDispatch>((s, r) =>
            {
                var p = s.Player;
                var d = p.Data.OnHookDispatch;
                if (d == null || d.Lv <= 0)
                    throw Loot.Error(GameStatusCode.NotEnoughRoleLv, "No dispatch office yet");
                if (r.IsRefresh)
                {
                    Refill(p, false);
                    Push(p);
                    return new GetOnHookDispatchResult();
                }
                if (d.CellIndex > 0)
                    throw Loot.Error(GameStatusCode.TimeIsNotComplete, "An order is running");
                var order = Loot.Need<OnHookDispatchOrderInfo>(r.Cell);
                if (r.CellIndex <= 0 || r.CellIndex > d.OrderList.Count || d.OrderList[r.CellIndex - 1] != r.Cell)
                    throw Loot.Error(GameStatusCode.DataNotFound, "Not on offer: " + r.Cell);
                p.SpendStamina(r.IsSpeed ? order.SpeedCost : order.DefaultCost);
                var seconds = (r.IsSpeed ? order.SpeedTime : order.DefaultTime)?.Time ?? 0;
                d.CellIndex = r.CellIndex;
                d.OrderFinishTime = Now + Math.Max(0, seconds);
                Push(p);
                return new GetOnHookDispatchResult();
            });

            // A finished order's reward; it leaves the offer and gives its experience.
            server.On<SendOnHookDispatchReward>((s, r) =>
            {
                var p = s.Player;
                var d = p.Data.OnHookDispatch;
                if (d == null || d.CellIndex <= 0 || d.CellIndex != r.CellIndex || d.CellIndex > d.OrderList.Count || d.OrderList[d.CellIndex - 1] != r.Cell)
                    throw Loot.Error(GameStatusCode.DataNotFound, "Not running: " + r.Cell);
                if (d.OrderFinishTime > Now)
                    throw Loot.Error(GameStatusCode.TimeIsNotComplete, "The order is not finished");
                var order = Loot.Need<OnHookDispatchOrderInfo>(r.Cell);
                var items = (order.RewardItems ?? new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>()).ToList();
                foreach (var key in new[] { order.RewardPool, order.RewardPools })
                    items.AddRange(Loot.Items(RewardRolls.Roll(p, key)));
                Loot.Give(p, items);
                d.OrderList.RemoveAt(d.CellIndex - 1);
                d.CellIndex = 0;
                d.OrderFinishTime = 0;
                d.Exp += order.AddExp;
                Push(p);
                return new GetOnHookDispatchRewardResult();
            });

            // One offered order swapped for another: free RefreshNum times, then for RefreshCost.
            server.On<SendOnHookrRefresh>((s, r) =>
            {
                var p = s.Player;
                var d = p.Data.OnHookDispatch;
                var info = d == null ? null : Level(p);
                if (info == null || r.Index < 0 || r.Index >= d.OrderList.Count)
                    throw Loot.Error(GameStatusCode.DataNotFound, "No order " + r.Index);
                if (d.CellIndex == r.Index + 1)
                    throw Loot.Error(GameStatusCode.TimeIsNotComplete, "The order is running");
                if (d.RefreshNum >= info.RefreshNum)
                {
                    if (!Loot.Has(p, info.RefreshCost))
                        throw Loot.Error(GameStatusCode.NotEnoughGold, "Cannot pay the reroll");
                    Loot.Take(p, info.RefreshCost);
                }
                d.RefreshNum++;
                var pick = Offer(p, d.OrderList).FirstOrDefault() ?? d.OrderList[r.Index];
                d.OrderList[r.Index] = pick;
                Push(p);
                return new GetOnHookRefreshResult();
            });
        }

        /// <summary>
        /// Sent with the role records after login (the login record lacks the office): a player
        /// whose main character has level 1's level finds the office open at level 1.
        /// </summary>
        public static void PushOffice(PlayerState p)
        {
            var d = p.Data.OnHookDispatch ??= new PlayerOnHookDispatch();
            var first = DataStorage.GetObjects<OnHookDispatchInfo>().FirstOrDefault(o => o.Level == 1);
            if (d.Lv <= 0 && first != null && (p.MainRole?.Lv ?? 0) >= first.limitLevel)
            {
                d.Lv = 1;
                Refill(p, true);
            }
            Push(p);
        }

        static void Push(PlayerState p) => p.Push(new OnHookDispatchUpsertNotify { OnHookPlayer = p.Data.OnHookDispatch });

        /// <summary>
        /// Orders the level offers (by weight), not already on offer.
        /// </summary>
        static IEnumerable<string> Offer(PlayerState p, List<string> have)
        {
            var lv = p.Data.OnHookDispatch.Lv;
            var pool = DataStorage.GetObjects<OnHookDispatchOrderInfo>()
                .Where(o => o.limitLevel <= lv && (o.Level == 0 || o.Level <= lv))
                .Select(o => (o, key: DataStorage.GetDataId(o))).Where(o => o.key != null && !have.Contains(o.key)).ToList();
            while (pool.Count > 0)
            {
                var pick = RewardRolls.Pick(pool.Select(o => Tuple.Create(o.o, o.key)).ToList(), t => Math.Max(1, t.Item1.Weight));
                pool.RemoveAll(o => o.key == pick.Item2);
                yield return pick.Item2;
            }
        }

        static void Refill(PlayerState p, bool now)
        {
            var d = p.Data.OnHookDispatch;
            var info = Level(p);
            if (info == null || (!now && d.OrderRefreshTiem > Now))
                return;
            var max = Math.Max(1, info.MaxShowNum);
            d.OrderList.AddRange(Offer(p, d.OrderList).Take(Math.Max(0, max - d.OrderList.Count)).ToList());
            d.OrderRefreshTiem = Now + Math.Max(60, info.RefreshOrder?.Time ?? 0);
            var today = (int)(DateTime.UtcNow - DateTime.UnixEpoch).TotalDays;
            if (p.Cache.GetKeyData("OnHookDay") != today)
            {
                p.Cache.SetKeyData("OnHookDay", today);
                d.RefreshNum = 0;
            }
        }
    }
}
