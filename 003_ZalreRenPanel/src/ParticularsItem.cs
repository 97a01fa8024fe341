/*
 * Renders one CityMaterialNeedDescInfo as four text cells: prosperity number, state, item odds and
 * money odds. A percent-yield suffix is appended to both odds. A null record leaves the old texts
 * unchanged.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.CityModel;

public class ParticularsItem : ViewBehaviour<CityMaterialNeedDescInfo>
{
    public Text Txt_1;
    public Text Txt_2;
    public Text Txt_3;
    public Text Txt_4;

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        if( DisplayedData == null )
        {
            return;
        }
        Txt_1.text = DisplayedData.ProsperousNumTxt;
        Txt_2.text = DisplayedData.StateTxt;
        Txt_3.text = DisplayedData.ItemOddsTxt + "%收益";
        Txt_4.text = DisplayedData.MoneyOddsTxt + "%收益";
    }
}
