/*
 * Category button for shape editing: when its toggle turns on, it broadcasts its own category
 * info, which RoleCreateShapeSelectView uses to switch the listed icons.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;

public class RoleCreateShapeTypeButtonView : ViewBehaviour<RoleShapeButtonIconInfo>
{
	public Image Icon;
	public Text NameTxt;
	public Toggle TypeToggle;

	void OnEnable()
	{
		// Subscribed on enable and disposed on disable, so a hidden button broadcasts nothing.
		Listeners += TypeToggle.AsRexListener().Subscribe(isOn =>
		{
			if (isOn && DisplayedData != null)
			{
				Rexes.RoleCreateShapeTypeButtonSelected.Invoke(DisplayedData);
			}
		});
	}
	void OnDisable()
	{
		Listeners?.Dispose();
	}
	public override void UpdateDisplay()
	{
		base.UpdateDisplay();
		gameObject.SetActive(true);
		Icon.SetSprite(DisplayedData.Icon);
		NameTxt.text = DisplayedData.Name;
	}
	public override void ClearDisplay()
	{
		base.ClearDisplay();
		this.gameObject.SetActive(false);
	}
}
