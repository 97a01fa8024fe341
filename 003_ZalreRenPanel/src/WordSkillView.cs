/*
 * Shows a skill's description and an icon chosen by its quality. UpdateDisplay always hides the
 * level badge, so SetLvTitle must run after the data is set for the badge to stay visible.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;

public class WordSkillView : ViewBehaviour<SkillInfo>
{
    public GameObject LvIconObj;
    public Text LvIconTxt;
    public Image Icon;
    public Text DescTxt;

    public void SetLvTitle(string title)
    {
        LvIconObj.SetActive(true);
        LvIconTxt.text = title;
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        gameObject.SetActive(true);
        var word = DisplayedData;
        DescTxt.text = word.Desc;
        // The sprite name is a fixed prefix followed by the Quality number.
        TextureLoadHelper.SetSprite(Icon, "GF_CZ_QD" + word.Quality, false);
        LvIconObj.SetActive(false);
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        gameObject.SetActive(false);
    }
}
