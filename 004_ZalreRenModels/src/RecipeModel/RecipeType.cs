namespace ZalreRen.Models.RecipeModel
{
    /// <summary>
    /// 配方类型
    /// </summary>
    public enum RecipeType
    {
        /// <summary>
        /// 食物
        /// </summary>
        Food,
        /// <summary>
        /// 道具
        /// </summary>
        Tool,
        /// <summary>
        /// 药剂
        /// </summary>
        Drug,
    }
}
