/*
 * Draws one retrospect entry as its tag icon and tag name.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;

// 可回顾标签条目
public class RetrospectTagItem : ViewBehaviour<RetrospectInfo>
{
	public Image Icon;
	public Text Title;

	public override void UpdateDisplay()
	{
		base.UpdateDisplay();
		// A refresh with no bound entry leaves the icon and title as they were.
		if (DisplayedData == null) return;
		Icon.SetSprite(DisplayedData.TagIcon);
		Title.text = DisplayedData.TagName;
	}
}
