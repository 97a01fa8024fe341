using Melvitor;
using Melvitor.Rex;

namespace ZalreRen.Models.RecipeModel
{
    /// <summary>
    /// 配方信息
    /// </summary>
    public abstract partial class RecipeExInfo
    { 
    }
}
