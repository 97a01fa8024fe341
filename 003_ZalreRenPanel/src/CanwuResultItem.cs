/*
 * Shows an item as its icon plus a quality mark, and hides the whole object when the item's config
 * object cannot be found or the display is cleared.
 */
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

public class CanwuResultItem : ViewBehaviour<PlayerInventoryItem>
{
    public Image ItemIcon;
    public Image QualityIcon;

    public Button Btn;

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        var itemInfo = DisplayedData.GetItemObject();
        if (itemInfo == null)
        {
            ClearDisplay();
            return;
        }
        gameObject.SetActive(true);
        TextureLoadHelper.SetSprite(ItemIcon, ResHelper.GetItemIconResPath(itemInfo.ResourcePath), true);
        TextureLoadHelper.SetSprite(QualityIcon, ResHelper.GetItemQualityMarkResPath(itemInfo.QualityLv), true);
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        gameObject.SetActive(false);
    }
}
