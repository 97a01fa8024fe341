namespace ZalreRen.Models.SectModels
{
    /// <summary>
    /// 门派任务子类型
    /// </summary>
    public enum SectQustSubType
    {

        /// <summary>
        /// 打怪
        /// </summary>
        Monster,

        /// <summary>
        /// Boss
        /// </summary>
        Boss,

        /// <summary>
        /// 召唤
        /// </summary>
        Skill,

        /// <summary>
        /// 材料
        /// </summary>
        Material,

    }
}
