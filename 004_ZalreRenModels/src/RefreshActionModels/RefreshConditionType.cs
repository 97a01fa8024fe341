namespace ZalreRen.Models.RefreshActionModels
{
    /// <summary>
    /// 刷新条件类型
    /// </summary>
    public enum RefreshConditionType
    {
        /// <summary>
        /// 采集
        /// </summary>
        Collect,

        /// <summary>
        /// 行走
        /// </summary>
        Move,
    }
}
