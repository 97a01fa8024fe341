/*
 * Shows one EmergencyShow entry as a row. The title and the icon come from the entry, and the lock
 * label is emptied on every refresh.
 */
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;

public class EmergencyItem : ViewBehaviour<EmergencyShow>
{
    public Text nameTxt;
    public Image icon;
    public Text lockTxt;

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        lockTxt.text = "";
        nameTxt.text = DisplayedData.Title;
        TextureLoadHelper.SetSprite(icon, DisplayedData.Icon);
    }
}
