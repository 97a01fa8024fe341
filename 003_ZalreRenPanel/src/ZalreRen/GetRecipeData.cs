using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RecipeModel;

namespace ZalreRen
{
    /// <summary>
    /// A recipe reached through a material loop of another recipe: the recipe, and the loop whose
    /// material it is (null when the recipe stands alone).
    /// </summary>
    public class GetRecipeData
    {
        public RecipeInfo RecipeInfo;
        public MaterialLoop RecipeLoop;

        public GetRecipeData(RecipeInfo recipeInfo, MaterialLoop recipeLoop = null)
        {
            RecipeInfo = recipeInfo;
            RecipeLoop = recipeLoop;
        }

        public string RecipeResPath => RecipeInfo?.ResourcePath;

        /// <summary>
        /// The item the recipe gives at the lowest quality.
        /// </summary>
        public PlayerInventoryItem GetRewardItem()
        {
            return RecipeInfo?.GetReward(1);
        }
    }
}
