/*
 * A button for one shape icon. Turning its toggle on applies the icon to the linked
 * RoleShapeIconView. After every redraw of that view, each item re-checks whether it is the
 * current pick for its subtype.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;

public class RoleShapeItemView : ViewBehaviour<RoleShapeIconInfo>
{
	public Image Icon;

	public Toggle toggle => GetComponent<Toggle>();
	RoleShapeIconView currIconView;
	protected override void Awake()
	{
		base.Awake();
		Listeners += toggle.AsRexListener().Subscribe(isOn =>
		{
			if (isOn && currIconView!=null)
			{
				currIconView.SetData(DisplayedData);
			}
			UpdateIsOn();
		});
		Listeners += Rexes.RoleShapeUpdate.AsRexListener().Subscribe(_ =>
		{
			UpdateIsOn();
		});
	}
	public void SetView(RoleShapeIconView view)
	{
		currIconView = view;
	}
	public override void UpdateDisplay()
	{
		base.UpdateDisplay();
		gameObject.SetActive(true);
		Icon.SetSprite(DisplayedData.ButtonIcon);
		UpdateIsOn();
	}
	public override void ClearDisplay()
	{
		base.ClearDisplay();
		this.gameObject.SetActive(false);
	}

	void UpdateIsOn()
	{
		if (DisplayedData == null) return;
		// Compared by reference, so only the exact info object stored for the subtype counts.
		// SetView must be called before data is shown here.
		bool thisInfoSelected =currIconView.GetCurrSelectedIcon(DisplayedData.Type) == DisplayedData;
		if ( !toggle.isOn && thisInfoSelected) toggle.isOn = true;
		if ( toggle.isOn && !thisInfoSelected) toggle.isOn = false;
	}
}
