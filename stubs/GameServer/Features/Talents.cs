// Stand-in for the game server: the talent tree.
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.RecipeModel;
using ZalreRen.Models.TalentModels;

namespace GameServer.Features
{
    public static class Talents
    {
        public static void Register(Server server)
        {
            server.On<GetTalentAllData>((s, r) =>
            {
                var d = s.Player.Data;
                return new GetTalentAllDataResult
                {
                    GameSystems = d.GameSystems.ToList(),
                    Recipes = d.Recipes.ToList(),
                    Talents = d.Talents.ToList(),
                    UnlockTalents = d.UnlockTalents.ToList(),
                    RecipesCollect = d.RecipesCollect.ToList(),
                    RefineValue = d.RefineValue,
                    AnimaWineSlots = s.Player.AnimaWineSlots.ToList(),
                };
            });

            // A talent needs its parent talent, the main character's realm and its talent points
            // (from the config, whatever the client says it costs); its effect applies at once.
            server.On<UnlockTalent>((s, r) =>
            {
                var p = s.Player;
                var info = Loot.Config<TalentInfo>(r.Talent) ?? throw Loot.Error(GameStatusCode.TalentIdError, "No talent " + r.Talent);
                if (p.Cache.ContainsTalent(r.Talent))
                    throw Loot.Error(GameStatusCode.TalentActivated, "Already unlocked");
                var parent = p.Cache.GetPrecondition(r.Talent);
                if (!string.IsNullOrEmpty(parent) && !p.Cache.ContainsTalent(parent))
                    throw Loot.Error(GameStatusCode.TalentPreconditionActivated, "Parent talent first: " + parent);
                if ((p.Data.Charater?.BreakLv ?? 0) < info.RealmLimit)
                    throw Loot.Error(GameStatusCode.TalentRealm, "Realm too low");
                if (Loot.Count(p, Loot.TalentPoint) < info.CostSp)
                    throw Loot.Error(GameStatusCode.NotEnoughTalentPoint, "Not enough talent points");
                if (info.CostSp > 0)
                    Loot.Take(p, Loot.TalentPoint, info.CostSp);
                Unlock(p, r.Talent, info);
                return new UnlockTalentResult();
            });

            // A talent the player has come to see (revealed on the tree).
            server.On<UnlockTalent2>((s, r) =>
            {
                var p = s.Player;
                if (Loot.Config<TalentInfo>(r.Talent) == null)
                    throw Loot.Error(GameStatusCode.TalentIdError, "No talent " + r.Talent);
                if (!p.Data.UnlockTalents.Contains(r.Talent))
                    p.Data.UnlockTalents.Add(r.Talent);
                return EmptyResult.Empty;
            });
        }

        public static void Unlock(PlayerState p, string talent, TalentInfo info)
        {
            p.Cache.AddTalent(talent);
            switch (info.ExInfo)
            {
                case TalentUnlockRecipe recipe when !string.IsNullOrEmpty(recipe.Recipe):
                    Refine.LearnRecipe(p, recipe.Recipe);
                    break;
                case TalentUnlockGameSystem system:
                    p.Cache.OpenSystem(system.GameSystem);
                    break;
                case TalentUnlockSkill skill when !string.IsNullOrEmpty(skill.Skill):
                    p.Cache.AddSkill(skill.Skill);
                    break;
                case TalentUnlockQuest quest when !string.IsNullOrEmpty(quest.Quest) && Quests.CanTake(p, quest.Quest):
                    Quests.Take(p, quest.Quest);
                    break;
            }
            p.Push(new TalentUnlockNotify { Talents = p.Data.Talents.ToList(), Talent = talent });
            Quests.OnEvent(p, CoreFunction.UnlockTalent, ("Talent", talent));
        }
    }
}
