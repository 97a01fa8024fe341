/*
 * Carries what a count-picking dialog needs: the item, the range from minLimit to maxLimit, the
 * starting count, the title, count-label and confirm texts, and a sale flag. SureAction receives
 * the chosen count.
 */
using System;
using ZalreRen.Models.InventoryModels;

public class SelectCountParam
{
    public PlayerInventoryItem itemVO;

    public int maxLimit;
    public int minLimit;
    public int initCount;
    public Action<int> SureAction;
    public Action CancelAction;
    public bool IsSell;

    public string SureBtnTxt;
    public string TitleTxt;
    public string CountTitleTxt;

    /// <summary>
    /// Only the item, the maximum and the confirm callback are required. The rest default to a
    /// start and minimum of one, no cancel callback, sale mode on and the preset texts.
    /// </summary>
    public SelectCountParam(PlayerInventoryItem itemVO, int maxLimit, Action<int> SureAction, Action CancelAction = null, int initCount = 1, int minLimit = 1, string TitleTxt = "选择数量", string SureBtnTxt = "确定", string CountTitleTxt = "数量", bool IsSell = true)
    {
        this.itemVO = itemVO;
        this.maxLimit = maxLimit;
        this.SureAction = SureAction;
        this.CancelAction = CancelAction;
        this.minLimit = minLimit;
        this.initCount = initCount;
        this.TitleTxt = TitleTxt;
        this.SureBtnTxt = SureBtnTxt;
        this.CountTitleTxt = CountTitleTxt;
        this.IsSell = IsSell;
    }
}
