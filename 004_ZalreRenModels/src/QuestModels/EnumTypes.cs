namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// 任务状态类型
    /// </summary>
    public enum QuestStateType
    {

        /// <summary>
        /// 未领取
        /// </summary>
        UnGet,
        /// <summary>
        /// 进行中
        /// </summary>
        Ing,
        /// <summary>
        /// 已完成，待提交
        /// </summary>
        Completed,
        /// <summary>
        /// 已提交
        /// </summary>
        Submitted,

    }

    /// <summary>
    /// 任务类型
    /// </summary>
    public enum QuestType
    {

        /// <summary>
        /// 主线/引导
        /// </summary>
        Main,
        /// <summary>
        /// 日常
        /// </summary>
        Daily,
        /// <summary>
        /// 门派悬赏/功法
        /// </summary>
        Sect,
        /// <summary>
        /// 门派试炼/传记
        /// </summary>
        SectBiography,

        /// <summary>
        /// 赏金榜
        /// </summary>
        Bounty,

        /// <summary>
        /// 不显示
        /// </summary>
        UnShow,
        /// <summary>
        /// 特殊支线
        /// </summary>
        SpSide,
        /// <summary>
        /// 藏书
        /// </summary>
        StackBook,
        /// <summary>
        /// 延时任务
        /// </summary>
        DelayTimeTask,
        /// <summary>
        /// 委托
        /// </summary>
        Task,
        /// <summary>
        /// 随机
        /// </summary>
        随机,
        /// <summary>
        /// Names the quest panels use for the types above.
        /// </summary>
        MainLine = Main,
        MainQuest = Main,
        主线 = Main,
        Side = Daily,
        Tutorial = UnShow,
    }
}
