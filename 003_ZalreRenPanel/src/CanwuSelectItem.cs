/*
 * Fills a selection slot with an item's icon and quality mark. When there is no resolvable item,
 * it hides both images and shows the question-mark image, which gives the empty-slot look used for
 * unfilled slots.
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

public class CanwuSelectItem : ViewBehaviour<PlayerInventoryItem>
{
    public Image ItemIcon;
    public Image WenhaoIcon;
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
        // The question-mark image is made transparent rather than deactivated, and ClearDisplay
        // sets it back to white.
        WenhaoIcon.color = Color.clear;
        ItemIcon.gameObject.SetActive(true);
        QualityIcon.gameObject.SetActive(true);
        TextureLoadHelper.SetSprite(ItemIcon, ResHelper.GetItemIconResPath(itemInfo.ResourcePath), true);
        TextureLoadHelper.SetSprite(QualityIcon, ResHelper.GetItemQualityMarkResPath(itemInfo.QualityLv), true);
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        WenhaoIcon.color = Color.white;
        ItemIcon.gameObject.SetActive(false);
        QualityIcon.gameObject.SetActive(false);
    }
}
