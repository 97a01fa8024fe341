/*
 * Shows one inventory item as an icon, a quality mark and a count, and opens an item tip when its
 * Button is clicked. UpdateDisplay reloads the two images only when the item id differs from the
 * one kept in LastItemId. The count text refreshes on every call. GetResPath turns the item's
 * resource path into a name relative to the item folder for the texture loader.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.InventoryModels;

/// <summary>
/// 通用道具样式
/// </summary>
public class FightEndItemView : Melvitor.UnityRex.ViewBehaviour<PlayerInventoryItem>
{
    public Image iconImg;
    public Image qualityImg;
    public Text txNum;

    /// <summary>
    /// Starts empty, so the first item with a non-empty id always loads its images.
    /// </summary>
    string LastItemId = "";

    bool isQualityShow = true;


    void Start()
    {
        Listeners += GetComponent<Button>().AsRexListener().Subscribe(o =>
    {
        OnClickBtn();
    });
    }

    public string GetResPath()
    {
        // Returns null when the data is null, the item id is empty, or the item object cannot be resolved.
        if (DisplayedData == null || string.IsNullOrEmpty(DisplayedData.Item))
        {
            return null;
        }
        var itemObj = DisplayedData.GetItemObject();
        if (itemObj == null)
        {
            return null;
        }
        // Falls back to the item id under the item folder, then strips that prefix in either
        // letter case. For example, no ResourcePath and id "1001" gives "1001".
        string path = string.IsNullOrEmpty(itemObj.ResourcePath) ? "UI/item/" + itemObj.Id : itemObj.ResourcePath;

        path = path.Replace("UI/item/", "");
        path = path.Replace("ui/item/", "");
        return path;
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        if (LastItemId != DisplayedData.Item)
        {
            string resPath = GetResPath();
            // An unresolved path is passed as an empty string rather than null.
            TextureLoadHelper.SetSprite(iconImg, resPath ?? "");

            LastItemId = DisplayedData.Item;

            // Quality 1 is the default when the item object cannot be resolved.
            int qualityLv = 1;
            if (DisplayedData.GetItemObject() != null)
            {
                qualityLv = DisplayedData.GetItemObject().QualityLv;
            }

            if (qualityImg != null)
            {
                TextureLoadHelper.SetSprite(qualityImg, ResHelper.GetItemQualityMarkResPath(qualityLv), isSetNativeSize: true);
                qualityImg.gameObject.SetActive(isQualityShow);
            }
        }

        // Counts of 0 or 1 show no number.
        if (DisplayedData.Count > 1)
        {
            txNum.text = DisplayedData.Count + "";
        }
        else
        {
            txNum.text = "";
        }
    }


    #region 功能方法

    void OnClickBtn()
    {
        // Clicks do nothing when there is no data or the item cannot be resolved.
        if (DisplayedData?.GetItemObject() != null)
        {
            TipMgr.ShowItem(DisplayedData);
        }
    }
    #endregion
}
