namespace ZalreRen.Models.ViewModels
{
    /// <summary>
    /// MapDem1 and MapDem2 differ from MapDem only in the lit layer count given in their comments.
    /// </summary>
    public enum ViewEffType
    {
        None,
        Twinkle, //闪烁
        Shanke,  //震动
        MapDem,  //地图覆盖
        MapDem1, //地图覆盖 - 4层照亮
        MapDem2, //地图覆盖 - 3层照亮
        PoisonCloud, //毒瘴
        Input,       //输入
    }
}
