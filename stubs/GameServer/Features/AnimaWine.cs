// Stand-in for the game server: anima wine herbs and the gourd's experience.
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.AnimaWineModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace GameServer.Features
{
    /// <summary>
    /// UseAnimaWineEffect, UpdateAnimaWineData, GetAnimaWineExp, UnlockAnimaWineSlot.
    /// </summary>
    public static class AnimaWine
    {
        public static void Register(Server server)
        {
            // A herb from the bag into slot Index (a herb still working there is replaced): it
            // speeds the brewing until its time (GetAnimaWineTime) is up.
            server.On<UseAnimaWineEffect>((s, r) =>
            {
                var p = s.Player;
                var slots = p.AnimaWineSlots;
                if (r.Index < 0 || r.Index >= slots.Count || slots[r.Index].IsLock)
                    throw p.Refuse(GameStatusCode.ItemError, "Slot " + r.Index + " is locked");
                var item = p.RequireBagItem(r.NumRid);
                if (!item.IsAnimaWine())
                    throw p.Refuse(GameStatusCode.ItemError, item.Item + " is no anima wine herb");
                p.BrewAnimaWine();
                p.ChangeBag(c => p.TakeFromStack(item, 1, c));
                var now = p.World.Now;
                var herb = new PlayerInventoryItem();
                PlayerInventoryItem.ClonePlayerInventoryItem(item, herb, true);
                herb.Count = 1;
                herb.U = herb.V = -1;
                var slot = slots[r.Index];
                slot.Item = herb;
                slot.UseTime = now;
                slot.EndTime = now.AddMilliseconds(herb.GetAnimaWineTime());
                var result = Data(p);
                p.Push(new AddAnimaWineEffectNotify { AnimaWine = result.AnimaWine, AccelerateEffects = result.AccelerateEffects });
                return result;
            });

            // The gourd brought up to now; herbs that ran out leave their slots
            // (RemoveAnimaWineEffectNotify). The client reads no reply here, only a notify, so the
            // brewed store goes out in one either way.
            server.On<UpdateAnimaWineData>((s, r) =>
            {
                var p = s.Player;
                p.BrewAnimaWine();
                var spent = p.ClearSpentHerbs();
                var result = Data(p);
                if (spent)
                    p.Push(new RemoveAnimaWineEffectNotify { AnimaWine = result.AnimaWine, AccelerateEffects = result.AccelerateEffects });
                else
                    p.Push(new AddAnimaWineEffectNotify { AnimaWine = result.AnimaWine, AccelerateEffects = result.AccelerateEffects });
                return result;
            });

            // Drinking the wine: each party role takes what its level still allows (one point of
            // wine, one point of experience); what no one can take stays in the gourd.
            server.On<GetAnimaWineExp>((s, r) =>
            {
                var p = s.Player;
                p.BrewAnimaWine();
                var wine = p.Data.AnimaWine;
                var pool = (int)Math.Floor(wine.Value);
                if (pool <= 0)
                    throw p.Refuse(GameStatusCode.ItemNotEnought, "The gourd is empty");
                var roles = p.PartyRoles();
                var share = Math.Max(1, pool / roles.Count);
                var log = new List<AnimaWineExpResult>();
                var changes = new List<ExpChanged>();
                var used = 0;
                foreach (var role in roles)
                {
                    var change = p.AddExp(role, Math.Min(share, pool - used));
                    used += change.AddExp;
                    changes.Add(change);
                    log.Add(new AnimaWineExpResult { RoleId = role.Info, Exp = change.AddExp, IsFull = change.IsFull });
                }
                wine.Value -= used;
                if (used > 0)
                    p.Push(new CharactersUpsertExpNotify { ExpChangeds = changes });
                return new GetAnimaWineExpResult { AnimaWine = wine, ResultMsg = log, GetValue = used };
            });

            // One more slot, up to AnimaWineSlotsMax (no caller in the client).
            server.On<UnlockAnimaWineSlot>((s, r) =>
            {
                var p = s.Player;
                var slots = p.AnimaWineSlots;
                var locked = slots.FirstOrDefault(o => o.IsLock);
                if (locked != null)
                    locked.IsLock = false;
                else if (slots.Count < PlayerState.AnimaWineSlotsMax)
                    slots.Add(new AnimaWineEffectInfo { IsLock = false });
                else
                    throw p.Refuse(GameStatusCode.MaxLv, "All slots are open", false);
                return new UnlockAnimaWineSlotResult { AccelerateEffects = slots.ToList() };
            });
        }

        static UpdateAnimaWineDataResult Data(PlayerState p) =>
            new UpdateAnimaWineDataResult { AnimaWine = p.Data.AnimaWine, AccelerateEffects = p.AnimaWineSlots.ToList() };
    }
}
