// Stand-in for the game server: refining with recipes. The furnace is worked on the
// client (ClientRefineFeatures); the server takes the materials put in and gives the recipe's
// product for their quality.
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RecipeModel;

namespace GameServer.Features
{
    public static class Refine
    {
        public static void Register(Server server)
        {
            // A refine: the recipe must be known; the materials put in (ItemList, all the loops' items
            // summed; LoopDatas names the same items loop by loop) are used up; their total quality
            // picks the product, the talent points and the recipe experience (RecipeInfo's reward tiers).
            server.On<GetRefineItem>((s, r) =>
            {
                var p = s.Player;
                var recipe = Loot.Config<RecipeInfo>(r.Recipe) ?? throw Loot.Error(GameStatusCode.RecipeIdError, "No recipe " + r.Recipe);
                if (!p.Cache.ContainsRecipes(r.Recipe))
                    throw Loot.Error(GameStatusCode.RecipeIdError, "Recipe not known: " + r.Recipe);
                var materials = (r.ItemList ?? new List<PlayerInventoryItem>())
                    .Where(i => i != null && i.Count > 0).ToList();
                if (materials.Count == 0)
                    throw Loot.Error(GameStatusCode.RefineMaterialNotenough, "Nothing put in");
                var take = new List<(PlayerInventoryItem stack, int count)>();
                foreach (var m in materials)
                {
                    var stack = (m.NumRid != 0 ? Loot.FindByRid(p, m.NumRid) : null) ?? p.Data.InventoryItems.FirstOrDefault(o => o.Item == m.Item && o.Count >= m.Count);
                    var planned = take.Where(t => t.stack == stack).Sum(t => t.count);
                    if (stack == null || stack.Count - planned < m.Count)
                        throw Loot.Error(GameStatusCode.RefineMaterialNotenough, "Material missing: " + m.Item);
                    take.Add((stack, m.Count));
                }
                if (recipe.MaxPutIn > 0 && take.Sum(t => t.count) > recipe.MaxPutIn)
                    throw Loot.Error(GameStatusCode.MaterialLoopCountMax, "Too much put in");
                var quality = take.Sum(t => Math.Max(1, t.stack.Quality) * t.count);
                var product = recipe.GetReward(quality);
                if (string.IsNullOrEmpty(product?.Item))
                    product = recipe.GetShowItem();
                if (string.IsNullOrEmpty(product?.Item))
                    throw Loot.Error(GameStatusCode.RewardInfoError, "Recipe makes nothing");
                product = Loot.Item(product.Item, Math.Max(1, product.Count));
                foreach (var (stack, count) in take)
                    Loot.TakeFrom(p, stack, count);
                Loot.Give(p, new[] { product }, false);
                var talent = recipe.GetTalentValue(quality);
                if (talent > 0)
                    Loot.Give(p, Loot.TalentPoint, talent, false);
                var exp = recipe.GetExpValue(quality);
                p.Cache.AddRecipesExp(r.Recipe, exp);
                return new GetRefineItemResult { Item = product, Talent = talent, Exp = exp, RecipeId = r.Recipe };
            });

            // Researching: the materials put in one recipe's material loop reveal that recipe.
            server.On<RefineRecipe>((s, r) =>
            {
                var p = s.Player;
                if (string.IsNullOrEmpty(r.Loop))
                    throw Loot.Error(GameStatusCode.MaterialLoopError, "No material loop named");
                // The research loop names the recipe it reveals (MaterialLoop.Material.recipe, as the client's discovery reads it).
                var loop = Loot.Config<MaterialLoop>(r.Loop);
                var key = loop?.Material?.recipe;
                if (string.IsNullOrEmpty(key) || Loot.Config<RecipeInfo>(key) == null)
                    throw Loot.Error(GameStatusCode.MaterialLoopError, "No recipe from loop " + r.Loop);
                if (p.Cache.ContainsRecipes(key))
                    throw Loot.Error(GameStatusCode.RecipeActivated, "Already known");
                var items = (r.ItemList ?? new List<PlayerInventoryItem>()).Where(i => i != null && i.Count > 0).Select(i => Loot.Item(i.Item, i.Count)).ToList();
                // The items must be the loop's material (its item kind, else its item type).
                if (items.Any(i => Loot.Config<InventoryItemInfo>(i.Item) is not { } info || (string.IsNullOrEmpty(loop.Material.ItemExId) ? !info.HasType(loop.Material.itemType) : info.ExId != loop.Material.ItemExId)))
                    throw Loot.Error(GameStatusCode.MaterialLoopError, "Items do not fit loop " + r.Loop);
                if (items.Count == 0 || !Loot.Has(p, items))
                    throw Loot.Error(GameStatusCode.RefineMaterialNotenough, "Materials missing");
                Loot.Take(p, items);
                LearnRecipe(p, key);
                return new RefineRecipeResult { RecipeId = key };
            });

            server.On<RecipesCollect>((s, r) =>
            {
                var p = s.Player;
                if (!p.Cache.ContainsRecipes(r.Recipe))
                    throw Loot.Error(GameStatusCode.RecipeIdError, "Recipe not known: " + r.Recipe);
                p.Data.RecipesCollect.Remove(r.Recipe);
                if (r.IsPut)
                    p.Data.RecipesCollect.Add(r.Recipe);
                return new RecipesCollectResult { Recipe = p.Data.RecipesCollect.ToList() };
            });

            // A recipe a function opening gives (FuncOpenInfo.RecipeId).
            server.On<UnlockRecipe>((s, r) =>
            {
                var p = s.Player;
                if (Loot.Config<RecipeInfo>(r.Recipe) == null)
                    throw Loot.Error(GameStatusCode.RecipeIdError, "No recipe " + r.Recipe);
                if (!DataStorage.GetObjects<FuncOpenInfo>().Any(f => f.RecipeId == r.Recipe))
                    throw Loot.Error(GameStatusCode.RecipeIdError, "No function opens " + r.Recipe);
                LearnRecipe(p, r.Recipe);
                return new UnlockRecipeResult();
            });
        }

        /// <summary>
        /// The recipe is known from now on; the client is told (UnlockNotifyRecipe).
        /// </summary>
        public static void LearnRecipe(PlayerState p, string recipe)
        {
            if (p.Cache.AddRecipes(recipe))
            {
                if (!p.Data.RecipesNew.Contains(recipe))
                    p.Data.RecipesNew.Add(recipe);
                p.Push(new UnlockNotifyRecipe { Recipes = p.Data.Recipes.Select(o => o.RecipeId).ToList(), Recipe = recipe });
            }
        }
    }
}
