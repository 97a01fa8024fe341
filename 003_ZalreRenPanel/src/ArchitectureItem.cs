/*
 * Fills one list row from a ProsperousInfo record. The name, current effect and icon come from the
 * record itself. The next-level text comes from a search of all stored ProsperousInfo records.
 */
using System.Linq;
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CityModel;

public class ArchitectureItem : ViewBehaviour<ProsperousInfo>
{
    public Text nameTxt;
    public Text nowTxt;
    public Text nextTxt;
    public Image icon;

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        if (DisplayedData == null)
        {
            return;
        }
        var nextStr = "下级:已满级";
        // Looks for the record with the same building name and a level one higher. If there is no
        // such record, the default next-level string stays.
        var next = DataStorage.GetObjects<ProsperousInfo>()
                                .Where(o => o != null && o.ArchitectureName == DisplayedData.ArchitectureName && o.ProsperousLv == DisplayedData.ProsperousLv + 1)
                                .FirstOrDefault();
        if (next != null)
        {
            nextStr = "下级:" + next.EffectDesc;
        }

        nameTxt.text = DisplayedData.ArchitectureName;
        nowTxt.text = "当前:" + DisplayedData.EffectDesc;
        nextTxt.text = nextStr;
        TextureLoadHelper.SetSprite(icon, DisplayedData.Icon);
    }

}
