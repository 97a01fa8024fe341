// Stand-in for the game server: the gourd's anima wine (filled over time, faster with wine
// herbs in its slots).
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.AnimaWineModels;
using ZalreRen.Models.CoreModels;

namespace GameServer
{
    public partial class PlayerState
    {
        /// <summary>
        /// What the gourd holds at most (the data has no capacity of its own).
        /// </summary>
        public const float AnimaWineCapacity = 1000;

        /// <summary>
        /// Slots the gourd starts with, and at most (the data holds no slot counts either).
        /// </summary>
        public const int AnimaWineSlotsStart = 1, AnimaWineSlotsMax = 2;

        /// <summary>
        /// The gourd's slots, made on first use (a slot with no item is empty).
        /// </summary>
        public List<AnimaWineEffectInfo> AnimaWineSlots
        {
            get
            {
                if (Data.AnimaWineSlots.Count == 0)
                    for (int i = 0; i < AnimaWineSlotsStart; i++)
                        Data.AnimaWineSlots.Add(new AnimaWineEffectInfo { IsLock = false });
                if (Data.AnimaWine.MaxValue <= 0)
                    Data.AnimaWine.MaxValue = AnimaWineCapacity;
                if (Data.LastFetchTime.Ticks == 0 || Data.LastFetchTime > World.Now)
                    Data.LastFetchTime = World.Now;
                return Data.AnimaWineSlots;
            }
        }

        public static bool SlotActive(AnimaWineEffectInfo slot, DateTime at) =>
            slot.Item != null && !string.IsNullOrEmpty(slot.Item.Item) && slot.EndTime > at;

        /// <summary>
        /// Fills the gourd up to now: per minute (the gourd's panel shows the rate times 60 as
        /// "/小时") GameConfig.AnimaWine.Value / 10000 plus each active herb's ratio, counted piece
        /// by piece between the herbs' end times. The gourd holds whole points (one is drunk as one
        /// point of experience); the part of a point still brewing stays in the time not yet counted.
        /// </summary>
        public void BrewAnimaWine()
        {
            var slots = AnimaWineSlots;
            var now = World.Now;
            var from = Data.LastFetchTime;
            var baseRate = (GameConfigInfo.Default.AnimaWine?.Value ?? 0) / 10000f;
            var marks = slots.Where(o => SlotActive(o, from) && o.EndTime < now).Select(o => o.EndTime).Append(now).OrderBy(t => t).ToList();
            var wine = Data.AnimaWine;
            var rate = baseRate;
            foreach (var until in marks)
            {
                if (until <= from)
                    continue;
                rate = baseRate + slots.Where(o => SlotActive(o, from)).Sum(o => o.Item.GetAnimaWineRatio());
                wine.Value = Math.Min(wine.MaxValue, wine.Value + (float)(until - from).TotalMinutes * rate);
                from = until;
            }
            var part = wine.Value - MathF.Floor(wine.Value);
            wine.Value -= part;
            Data.LastFetchTime = rate > 0 && wine.Value < wine.MaxValue ? now - TimeSpan.FromMinutes(part / rate) : now;
        }

        /// <summary>
        /// Empties the slots whose herb has run out; true when one did.
        /// </summary>
        public bool ClearSpentHerbs()
        {
            var now = World.Now;
            var any = false;
            foreach (var slot in AnimaWineSlots)
            {
                if (slot.Item != null && !string.IsNullOrEmpty(slot.Item.Item) && slot.EndTime <= now)
                {
                    slot.Item = null;
                    slot.UseTime = default;
                    slot.EndTime = default;
                    any = true;
                }
            }
            return any;
        }
    }
}
