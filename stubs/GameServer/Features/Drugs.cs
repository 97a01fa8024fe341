// Stand-in for the game server: taking elixirs. The mini-game runs on the client; its
// counts decide the gain through the same TakingDrugsInfo maths.
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.RefineEffectModel;

namespace GameServer.Features
{
    /// <summary>
    /// TakingDrugs: one elixir from the bag raises the role's element attributes
    /// (DrugAddAttr) by TakingDrugsInfo.GetTakingElementAttr, capped by GetDrugMaxLimitByRole.
    /// </summary>
    public static class Drugs
    {
        public static void Register(Server server)
        {
            server.On<TakingDrugs>((s, r) =>
            {
                var p = s.Player;
                var role = p.RequireRole(r.RoleId);
                var drug = p.RequireBagItem(r.NumRid);
                if (drug.GetPropertiesExInfos<AttrPotionEffectExInfo>().Count == 0)
                    throw p.Refuse(GameStatusCode.EffectExInfoError, drug.Item + " is no elixir");
                if (role.BreakLv < (PlayerState.ItemInfo(drug.Item)?.RealmLv ?? 0))
                    throw p.Refuse(GameStatusCode.RealmLvNotEnought, "The role's realm is too low");
                var info = DataStorage.GetObject<TakingDrugsInfo>(drug.GetTakingDrugsQuality().ToString())
                    ?? throw p.Refuse(GameStatusCode.DrugsQualityLvError, "No taking rule for quality " + drug.GetTakingDrugsQuality());
                var o = r.O_Count ?? new List<AttrItem>();
                var oo = r.OO_Count ?? new List<AttrItem>();
                var x = r.X_Count ?? new List<AttrItem>();
                if (o.Concat(oo).Concat(x).Any(a => a.Value < 0) || o.Concat(oo).Concat(x).Sum(a => a.Value) > info.GameCount)
                    throw p.Refuse(GameStatusCode.ExinfError, $"More hits than the game's {info.GameCount} rounds");
                var gain = info.GetDrugMaxLimitByRole(info.GetTakingElementAttr(o, oo, x, r.Matrix), role);
                p.ChangeBag(c => p.TakeFromStack(drug, 1, c));
                role.DrugAddAttr ??= new AllAttrValue();
                foreach (var a in gain.Where(a => a.Value > 0))
                    role.DrugAddAttr.Add(a.Type, a.Value);
                p.PushRole(role);
                return new TakingDrugsResult();
            });
        }
    }
}
