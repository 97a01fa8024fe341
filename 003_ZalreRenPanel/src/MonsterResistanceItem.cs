/*
 * Shows one monster resistance attribute as its name with a base percentage, plus a bonus line,
 * using values stored in ten-thousandths.
 */
using Melvitor.UnityRex;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.AttributeModel;
using UnityEngine;
using UnityEngine.UI;

public class MonsterResistanceItem : ViewBehaviour<MonsterResistanceAttrNode>
{
    public Text attrTxt;
    public Text addAttrTxt;
    public Image Icon;

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        string SubRateName = EnumDataHelper.GetDataByEnumValue<BaseAttrInfo>(DisplayedData.type).Name;
        string icon = EnumDataHelper.GetDataByEnumValue<BaseAttrInfo>(DisplayedData.type)?.Icon;
        // If base plus bonus reaches 10000, the bonus line shows the immunity label instead of a
        // percentage; for example, Value 3000 with a bonus of 2000 gives 0.5, so the line shows
        // +20%, while Value 8000 with a bonus of 2000 reaches 1.0.
        string addValue = ((DisplayedData.Value + BattleHelper.GetSubRateAddHuangTiaoSubRate(DisplayedData.attr, DisplayedData.type)) * 0.0001)>=1? "免疫" : (BattleHelper.GetSubRateAddHuangTiaoSubRate(DisplayedData.attr, DisplayedData.type) * 0.0001).ToString("P0");
        

        // The P0 format rounds to a whole percent, so a Value of 3000 shows as 30%.
        string odValue = (DisplayedData.Value * 0.0001).ToString("P0");
        string attr = SubRateName + "  " + odValue;
        string addattr = "+" + addValue;

        attrTxt.text = attr;
        addAttrTxt.text = addattr;
        if (icon != null && icon.Length > 0) 
        {
            Icon.SetSprite(icon);
        }
    }
}

public class MonsterResistanceAttrNode 
{
    public AttrTypes type;
    public AllAttrValue attr;
    public int Value;
    public int AddValue;

}
