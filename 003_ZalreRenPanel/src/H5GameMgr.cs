/*
 * Two parameter objects for a quantity-selection panel. Each extends SelectCountParam with a list
 * of cost items and passes everything else to the base constructor. They differ only in their
 * default texts and in how the final base flag is set.
 */
using Melvitor.UnityRex;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

public class SelectBuyCountParam : SelectCountParam
{
    /// <summary>
    /// Cost items shown alongside the chosen item, stored exactly as the caller passes them, with
    /// no copy and no null check.
    /// </summary>
    public List<PlayerInventoryItem> costItemVO;
    public SelectBuyCountParam(PlayerInventoryItem itemVO, List<PlayerInventoryItem> costItemVO, int maxLimit, Action<int> SureAction, Action CancelAction = null, int initCount = 0, int minLimit = 0,
        string TitleTxt = "购买数量", string SureBtnTxt = "确定", string CountTitleTxt = "购买数量:", bool IsSell = true) : base(itemVO, maxLimit, SureAction, CancelAction, initCount, minLimit, TitleTxt, SureBtnTxt, CountTitleTxt, IsSell)
    {
        this.costItemVO = costItemVO;
    }

}

public class SelectBuyOutCountParam : SelectCountParam
{
    public List<PlayerInventoryItem> costItemVO;
    /// <summary>
    /// Unlike the buy variant, this one always passes true as the last base argument, and callers
    /// cannot change it.
    /// </summary>
    public SelectBuyOutCountParam(PlayerInventoryItem itemVO, List<PlayerInventoryItem> costItemVO, int maxLimit, Action<int> SureAction, Action CancelAction = null, int initCount = 0, int minLimit = 0, 
        string TitleTxt = "提交数量", string SureBtnTxt = "确定", string CountTitleTxt = "提交数量") : base(itemVO, maxLimit, SureAction, CancelAction, initCount, minLimit, TitleTxt, SureBtnTxt, CountTitleTxt, true)
    {
        this.costItemVO = costItemVO;
    }
}
