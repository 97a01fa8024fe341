namespace ZalreRen.Models.ViewModels
{
    /// <summary>
    /// 镜头移动目标类型
    /// </summary>
    public enum CameraTargetType
    {
        /// <summary>
        /// 主角
        /// </summary>
        MainPlayer,
        /// <summary>
        /// Npc
        /// </summary>
        Npc,
        /// <summary>
        /// 关键点
        /// </summary>
        KeyPoint,
    }

    /// <summary>
    /// 镜头移动动画类型
    /// </summary>
    public enum ChangeCameraAnimType
    {
        /// <summary>
        /// 无
        /// </summary>
        None,
        /// <summary>
        /// 缩放
        /// </summary>
        BeforeScale,
        /// <summary>
        /// 缩放
        /// </summary>
        AfterScale,
    }
}
