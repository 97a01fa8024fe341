/*
 * Empty abstract base that LinkExInfoMaterial and LinkExInfoRecipe both derive from.
 */
namespace ZalreRen.Models.RecipeModel
{
    public abstract class MaterialLinkExInfo
    {
        protected MaterialLinkExInfo()
        {
        }
    }
}
