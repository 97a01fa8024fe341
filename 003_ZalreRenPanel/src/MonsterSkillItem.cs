/*
 * Shows a SkillInfo's Name in TitleTxt and its Desc in skillTxt each time the display refreshes.
 */
using UnityEngine;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using DG.Tweening;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Models;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.MapModels;
public class MonsterSkillItem : ViewBehaviour<SkillInfo>
{
    public Text TitleTxt;
    public Text skillTxt;

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        // With no data, both texts keep whatever they showed before.
        if (DisplayedData==null)
        {
            return;
        }
        TitleTxt.text = DisplayedData.Name;
        skillTxt.text = DisplayedData.Desc;
    }
}
