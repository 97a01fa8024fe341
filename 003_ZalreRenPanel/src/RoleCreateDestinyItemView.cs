/*
 * Shows one skill as a toggle entry whose graphic sprite depends on the skill's quality, with the
 * skill's name as the label; clearing hides it.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;

public class RoleCreateDestinyItemView : ViewBehaviour<SkillInfo>
{
	public Toggle SelectedToggle;
	public Text Txt;

	public override void UpdateDisplay()
	{
		base.UpdateDisplay();
		gameObject.SetActive(true);
		var img = SelectedToggle.targetGraphic as Image;
		if (img != null)
		{
			// Quality 3 gives the sprite name "cj_mg03".
			string path = "cj_mg0" + DisplayedData.Quality;
			img.SetSprite(path); 
		}
		Txt.text=DisplayedData.Name;
	}
	public override void ClearDisplay()
	{
		base.ClearDisplay();
		this.gameObject.SetActive(false);
	}
}
