using Melvitor.Rex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZalreRen.Models.ViewModels;

/// <summary>
/// 新手引导制作用脚本
/// </summary>
public class GuideInfoMaker : MonoBehaviour
{
    /// <summary>
    /// 引导ID
    /// </summary>
    [InspectorShow("引导ID")]
    public string GuideID;

    /// <summary>
    /// 引导组id
    /// </summary>
    [InspectorShow("引导组ID")]
    public int GroupID;

    /// <summary>
    ///  排序ID
    /// </summary>
    [InspectorShow("序号")]
    public int SortID;

    /// <summary>
    /// 引导类型
    /// </summary>
    [InspectorShow("引导类型")]
    public GuideType Type;

    /// <summary>
    /// 黑色遮罩的显示
    /// </summary>
    [InspectorShow("黑色遮罩")]
    public bool IsMask = true;

    /// <summary>
    /// 全屏点击
    /// </summary>
    [InspectorShow("全屏点击")]
    public bool IsMaskClick;

    /// <summary>
    /// 手指箭头的显示
    /// </summary>
    [InspectorShow("手指显示")]
    public bool IsShowFinger = true;

    /// <summary>
    /// 点击触发事件
    /// </summary>
    [InspectorShow("点击触发事件")]
    public GuideFunc Func;

    /// <summary>
    /// 下一个引导ID
    /// </summary>
    [InspectorShow("下一个引导ID")]
    public string NextGuideID;

    /// <summary>
    /// 下一个引导的推进延时
    /// </summary>
    [InspectorShow("结束延时:毫秒")]
    public int DelayToNext = 0;
    
    /// <summary>
    /// 背包类型引导目标道具
    /// </summary>
    [InspectorShow("背包类型引导目标道具")]
    public string BagItem;
}
