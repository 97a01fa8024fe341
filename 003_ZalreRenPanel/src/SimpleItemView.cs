/*
 * Shows one inventory item's icon, name and count. Each of these is optional, and the name and
 * count pass through editable format strings. GetResPath uses the item's ResourcePath, or
 * "UI/item/" plus its Id when ResourcePath is empty, then strips that folder prefix in either
 * letter case, so "UI/item/1001" becomes "1001". Clearing the view makes the icon transparent and
 * empties both texts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Melvitor;
using Melvitor.Rex;
using Melvitor.Helpers;
using Melvitor.UnityRex;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.CoreModels;

/// <summary>
/// 物品图标UI显示
/// </summary>
public class SimpleItemView : ViewBehaviour<PlayerInventoryItem>
{
    public Image IconImg;
    public Text NameTxt;
    public Text NumTxt;
    public string NameStrFormat = "{0}";
    public string NumStrFormat = "{0}";
    /// <summary>
    /// 获取资源资源名称
    /// 默认返回物品id，可以处理部分返回名称，最后返回资源地址
    /// </summary>
    /// <returns></returns>
    public string GetResPath()
    {
        // Null data or an empty item id returns null.
        if (DisplayedData == null || String.IsNullOrEmpty(DisplayedData.Item))
        {
            return null;
        }

        //取物品信息
        var path = String.IsNullOrEmpty(DisplayedData.GetItemObject().ResourcePath) ? "UI/item/" + DisplayedData.GetItemObject().Id : DisplayedData.GetItemObject().ResourcePath;
        path = path.Replace("UI/item/", "");
        path = path.Replace("ui/item/", "");


        return path;
    }
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        //取物品信息
        var displayDataItem = DisplayedData.GetItemObject();
        // An item with no definition clears the view instead of leaving stale values.
        if (displayDataItem == null)
        {
            ClearDisplay();
            return;
        }

        //取资源
        if (IconImg != null)
        {
            var path = GetResPath();
            TextureLoadHelper.SetSprite(IconImg, path);
        }

        //设置名字
        if (NameTxt != null)
        {
            NameTxt.text = string.Format(NameStrFormat, displayDataItem.Name);
        }

        //设置数量
        if (NumTxt != null)
        {
            NumTxt.text = string.Format(NumStrFormat, DisplayedData.Count);
        }
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        if (IconImg != null)
        {
            // Only the colour is cleared; the sprite stays assigned.
            IconImg.color = Color.clear;
        }

        if (NameTxt != null)
        {
            NameTxt.text = "";
        }

        if (NumTxt != null)
        {
            NumTxt.text = "";
        }
    }
}
