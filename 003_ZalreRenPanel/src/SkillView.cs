/*
 * Fills a skill detail view with the title, icon, type label and description. Each field is
 * optional and skipped when unassigned. The view shows itself on UpdateDisplay and hides on
 * ClearDisplay.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;

public class SkillView : ViewBehaviour<SkillInfo>
{
    public Image Icon;
    public Text TitleTxt;
    public Text TypeTxt;
    public Text DescTxt;

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        gameObject.SetActive(true);
        var skill = DisplayedData;
        if (TitleTxt != null)
        {
            TitleTxt.text = skill.Name;
        }
        if (Icon != null)
        {
            // The icon arrives through a callback, possibly after the text is set.
            ResHelper.GetSkillIcon(skill.Icon, (Result) =>
            {
                Icon.sprite = Result;
            });
        }
        if (TypeTxt != null)
        {
            TypeTxt.text = "类型: ";
        }
        if (DescTxt != null)
        {
            DescTxt.text = skill.Desc;
        }
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        gameObject.SetActive(false);
    }
}
