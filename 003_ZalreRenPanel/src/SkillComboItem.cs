/*
 * Fills one combo row from a skill. A null skill leaves the row unchanged, and Combo "99" shows a
 * fixed label instead of a number. Other values get a suffix, and literal backslash-n in the
 * description become line breaks.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;

public class SkillComboItem : ViewBehaviour
{
#pragma warning disable 0649
	public HyperlinkText TextView;
    public Text num;
#pragma warning restore 0649

    void Start()
	{
	}

	public void SetSkillData(SkillInfo skillInfo, int index)
    {
        if (skillInfo == null)
        {
            return;
        }

       
        if (skillInfo.Combo == "99")
        {
            num.text = "爆发式";
        }
        else
        {
            num.text = skillInfo.Combo + "式";
        }
        TextView.text = skillInfo.Desc;
        TextView.text = TextView.text.Replace(@"\n", "\n");
	}
}
