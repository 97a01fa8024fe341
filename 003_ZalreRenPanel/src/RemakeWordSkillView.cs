/*
 * Shows one skill's description and tints its icon with the colour for the skill's quality;
 * displaying data switches the object on and clearing switches it off.
 */
using Melvitor.UnityRex;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;

public class RemakeWordSkillView : ViewBehaviour<SkillInfo>
{
#pragma warning disable 0649
	public Toggle LockToggle;
	public Image Icon;
	public Text DescTxt;
#pragma warning restore 0649

	public override void UpdateDisplay()
	{
		base.UpdateDisplay();
		gameObject.SetActive(true);

		DescTxt.text = DisplayedData.Desc;

		Icon.color = ColorHelper.GetQualityColor(DisplayedData.Quality);
	}

	public override void ClearDisplay()
	{
		base.ClearDisplay();
		gameObject.SetActive(false);
	}

}
