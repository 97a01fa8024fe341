/*
 * Shows one skill icon, loaded through a callback. A type background appears only for three skill
 * types, with its sprite named after the numeric type. ClearDisplay makes the icon transparent and
 * UpdateDisplay restores it.
 */
using UnityEngine;
using UnityEngine.UI;
using Melvitor.UnityRex;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;

public class SkillItemView : ViewBehaviour<SkillInfo>
{
    public Image Icon;
    public Image Iconbg1;

    protected override void Awake()
    {
        base.Awake();
        // Without a Button component the expression yields null and no click is subscribed.
        Listeners += GetComponent<Button>()?
            .AsRexListener()
            .Subscribe(_ => OnClickSkill());
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        // Restores opacity, because ClearDisplay makes the icon transparent.
        Icon.color = Color.white;
        ResHelper.GetSkillIcon(DisplayedData.Icon, (Result) =>
        {
            Icon.sprite = Result;
        });
        if (DisplayedData.Type == (int)BattleSkillType.Common || DisplayedData.Type == (int)BattleSkillType.Shaolin21 || DisplayedData.Type == (int)BattleSkillType.Shaolin22)
        {
            Iconbg1.gameObject.SetActive(true);
            TextureLoadHelper.SetSprite(Iconbg1, "skill_" + DisplayedData.Type.ToString());
        }
        else
        {
            Iconbg1.gameObject.SetActive(false);
        }
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        Icon.color = new Color(255, 255, 255, 0);
    }

    void OnClickSkill() {

    }
}
