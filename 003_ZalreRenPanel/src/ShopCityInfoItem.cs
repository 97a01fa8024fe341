/*
 * Fills one row describing a city's shop: its name, the city level, the daily growth count and the
 * current sale limit with its currency icon. When the city has no data, or its shop-sale open
 * points are not reached, the row falls back to placeholder text and a cleared icon.
 */
using UnityEngine;
using UnityEngine.UI;
using Melvitor.UnityRex;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;

public class ShopCityInfoItem : ViewBehaviour<ShopInfo>
{
    public Text ShopNameTxt; // 商店名称
    public Text CityLvTxt; // 城市等级
    public Text DayLvTxt; // 每日增长
    public Image MoneyIcon; // 货币资源
    public Text MoneyNumTxt; // 货币当前金额
    public Text MoneyMaxTxt; // 满数量

    public Color DayLvNumColor = Color.black;
    public Color MoneyNumColor = Color.black;
    public Color MoneyMaxColor = Color.black;

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

        var dataManager = Get<DataManager>();
        var cityInfo = dataManager.GetCityData(DisplayedData.City);
        if (cityInfo == null)
        {
            ClearDisplay();
            return;
        }
        // The city's level info names the open points that must be reached; until then the row
        // stays in its locked state.
        if (!dataManager.functionOpenMgr.GetOpenPointState(cityInfo.GetLvInfo().GetShopSoldOpenObject().OpenPoints))
        {
            ClearDisplay();
            return;
        }
        ShopNameTxt.text = DisplayedData.SubTitle;
        CityLvTxt.text = string.Format("{0}阶", cityInfo.GetLvInfo().Level);
        DayLvTxt.text = string.Format("每日增长: <Color=#{0}>{1}</Color>", ColorUtility.ToHtmlStringRGB(DayLvNumColor), cityInfo.GetLvInfo().ShopDaySoldGoldUp.Count);
        TextureLoadHelper.SetSprite(MoneyIcon, ResHelper.GetItemIconResPath(cityInfo.GetLvInfo().ShopSoldMax.GetItemObject().ResourcePath), true);

        // The amount switches to MoneyMaxColor once ShopSoldLimit reaches ShopSoldMax.Count. With
        // a max of 500, a value of 500 or more uses it and 499 uses MoneyNumColor.
        var numcolor = cityInfo.ShopSoldLimit >= cityInfo.GetLvInfo().ShopSoldMax.Count ? MoneyMaxColor : MoneyNumColor;
        MoneyNumTxt.text = string.Format("<Color=#{0}>{1}</Color>", ColorUtility.ToHtmlStringRGB(numcolor), cityInfo.ShopSoldLimit);
        // The full marker always uses MoneyMaxColor. ToHtmlStringRGB drops alpha, so six hex
        // digits follow the #.
        MoneyMaxTxt.text = "<Color=#"+ColorUtility.ToHtmlStringRGB(MoneyMaxColor)+">(满)</Color>";
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        ShopNameTxt.text = "? ? ? ?";
        CityLvTxt.text = "未解锁";
        DayLvTxt.text = "每日增长: ? ?";
        // A clear colour hides the icon without disabling the Image.
        MoneyIcon.color = Color.clear;
        MoneyNumTxt.text = "?";
        MoneyMaxTxt.text = "";
    }
}
