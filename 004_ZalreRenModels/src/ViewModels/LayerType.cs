namespace ZalreRen.Models.ViewModels
{
    /// <summary>
    /// Declaration order gives each layer its numeric value, rising from bottom to top; a new layer
    /// inserted mid-list renumbers every layer after it.
    /// </summary>
    public enum LayerType
    {
        AlwayBottom,
        Bg,               // 游戏背景
        AnimationUnder,   //动效底层
        Common,           // 游戏底图，界面，UI动效
        AnimationOn,      //动效上层
        PopUI,            // 弹窗
        Guide,     //新手指引（遮功能区域）
        Const,            // 移动领域，游戏提示
        Toast,
        Tip,    //文本提示层（界面）
        AlwayTop,
        // Names the UI manager uses: the main interface layer, the panel layer and the two effect
        // layers. They are the same layers, so they have the same values.
        Low = Common,
        Mid = PopUI,
        TopEffCenter = AnimationOn,
        BottomEffCenter = AnimationUnder,
    }

}
