/*
 * Fills Content with one item per stored shape icon of the current category. The category starts
 * on hats and changes whenever a category button is selected, which redraws the list. Items are
 * tied to IconView, so picking one changes that preview.
 */
using Melvitor.UnityRex;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Models.CoreModels;

public class RoleCreateShapeSelectView : ViewBehaviour<RoleShapeIconView>
{
	public RoleShapeIconView IconView;
	public Text TitleTxt;
	public RectTransform Content;
	public GameObject ShapeItemView;
	RoleShapeButtonIconInfo currLocation = new RoleShapeButtonIconInfo() { Type = RoleShapeSubType.Hat, Name = "帽子" };
	protected override void Awake()
	{
		base.Awake();
		Listeners += Rexes.RoleCreateShapeTypeButtonSelected.AsRexListener().Subscribe(_ =>
		{
			currLocation = _.Arg1;
			UpdateDisplay();
		});
	}
	public override void UpdateDisplay()
	{
		base.UpdateDisplay();
		TitleTxt.text = currLocation.Name;
		var list =Melvitor.DataStorage.GetObjects<RoleShapeIconInfo>().Where(o => o.Type == currLocation.Type).ToList();
		// Covers both the list and the existing children. With 3 icons and 5 children, children 3
		// and 4 get null data; with 7 icons and 5 children, 2 items are instantiated.
		int num = list.Count > Content.childCount ?list.Count: Content.childCount;
		for (int i = 0; i < num; i++)
		{
			var item = i < list.Count ? list[i] : null;
			if (i < Content.childCount)
			{
				var cs = Content.GetChild(i).GetComponent<RoleShapeItemView>();
				cs.SetView(IconView);
				cs.SetData(item);
			}
			else
			{
				var obj = GameObject.Instantiate(ShapeItemView, Content, false);
				var cs = obj.GetComponent<RoleShapeItemView>();
				cs.SetView(IconView);
				cs.SetData(item);
			}
		}
	}
}
