using System.Collections.Generic;
using Melvitor.Rex.Mapping;
using ZalreRen.ClientHelper;
using ZalreRen.Features;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RecipeModel;

namespace ZalreRen
{
    /// <summary>
    /// One row of the recipe list: the recipe config and the row's index in the list, with the
    /// values the list cell, the compound panel and the refine view show for it.
    /// </summary>
    public class RecipeCellData
    {
        public RecipeInfo config;
        /// <summary>
        /// Position in the recipe list; the cell passes it back on click.
        /// </summary>
        public int id;

        /// <summary>
        /// The recipe id.
        /// </summary>
        public string Id => config?.Id;

        private DataManager Data => RexMapper.Global.Get<DataManager>();

        /// <summary>
        /// The item the recipe gives at the lowest quality, as DataManager shows it on unlock.
        /// </summary>
        public PlayerInventoryItem GetRewardItem()
        {
            return config?.GetReward(1);
        }

        public string GetResPath()
        {
            return config?.ResourcePath;
        }

        public string GetQualityResPath()
        {
            return ResHelper.GetItemQualityBgResPath(config != null ? config.Quality : 0);
        }

        /// <summary>
        /// How many of the shown item (or else the reward item) the bag holds.
        /// </summary>
        public int GetOwnerItemCount()
        {
            var item = config?.GetShowItem() ?? GetRewardItem();
            if (item == null || string.IsNullOrEmpty(item.Item))
            {
                return 0;
            }
            return Data.NewBag.GetBagItemCountByItemId(item.Item);
        }

        /// <summary>
        /// Recipes named by the recipe's material loops that the player has not got yet.
        /// </summary>
        public List<string> GetUnactivatedRecipe()
        {
            var list = new List<string>();
            if (config == null)
            {
                return list;
            }
            foreach (var recipe in Data.RefineData.FindRecipes(config.Id))
            {
                if (!Data.ContainsRecipes(recipe) && !list.Contains(recipe))
                {
                    list.Add(recipe);
                }
            }
            return list;
        }

        /// <summary>
        /// Whether the bag holds every material of the recipe in the needed count.
        /// </summary>
        public bool IsRecipeCostEnough()
        {
            return IsMaterialEnough(false);
        }

        /// <summary>
        /// Whether the bag holds the materials of the recipe's main loops in the needed count.
        /// </summary>
        public bool IsMainLoopMaterialEnough()
        {
            return IsMaterialEnough(true);
        }

        private bool IsMaterialEnough(bool mainOnly)
        {
            if (config == null)
            {
                return false;
            }
            var bag = Data.NewBag;
            foreach (var item in RecipeFeatures.GetRecipeCostItem(config.Loop))
            {
                if (mainOnly && !item.isMain)
                {
                    continue;
                }
                // Counted as RecipeCostItemCell counts them: by type when the entry is a type,
                // else by ExId.
                int hold = item.Type != ItemType.None
                    ? bag.GetBagItemCountByItemType(item.Type)
                    : bag.GetBagItemCountByItemExId(item.ItemExId);
                if (hold < item.Count || hold <= 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// One entry per material loop of the recipe that names another recipe, in loop order.
        /// </summary>
        public List<GetRecipeData> GetRecipeDataList()
        {
            var list = new List<GetRecipeData>();
            if (config == null)
            {
                return list;
            }
            foreach (var loop in Data.RefineData.FindRecipeLoops(config.Id) ?? new List<string>())
            {
                var loopInfo = Melvitor.DataStorage.GetObject<MaterialLoop>(loop);
                var recipeInfo = loopInfo?.Material.GetrecipeObject();
                if (recipeInfo != null)
                {
                    list.Add(new GetRecipeData(recipeInfo, loopInfo));
                }
            }
            return list;
        }
    }
}
