/*
 * Shows a list of required items, with one pooled CostItemView per entry placed under ObjGp. Each
 * rebuild first returns every previous view to ObjectPool under ObjKey and then fetches new views.
 * The bag-count and sell flags are copied onto each view as it is created.
 */
using System.Collections.Generic;
using UnityEngine;
using Melvitor.UnityRex;
using ZalreRen;
using ZalreRen.Models.InventoryModels;

public class CostItemList : ViewBehaviour<List<PlayerInventoryItem>>
{
	public RectTransform ObjGp;
	public GameObject CostObj;
	public string ObjKey = "CostObj";
	private List<CostItemView> CostItems = new List<CostItemView>();
	private bool isShowBagCount = true;
	private bool IsSell = true;
	public override void UpdateDisplay()
	{
		base.UpdateDisplay();
		var rewards = DisplayedData;
		ClearRewardList();

		foreach (var item in rewards)
		{			
			var CostItemObj = ObjectPool.GetInstance().GetObj(ObjKey, CostObj);			
			CostItemObj.transform.SetParent(ObjGp, false);
			var CostItem = CostItemObj.GetComponent<CostItemView>();
			CostItem.IsShowBagCount = isShowBagCount;
			CostItem.IsSell = IsSell;
			CostItem.SetData(item);			
			CostItems.Add(CostItem);
			
		}
	}

	/// <summary>
	/// The flags reach the item views only while UpdateDisplay builds them, so the current data is
	/// set again to rebuild the list with the new value.
	/// </summary>
	public void SetShowBagCount(bool isShow)
	{
		isShowBagCount = isShow;
		this.SetData(base.DisplayedData);
	}

	public void SetIsSell(bool isSell)
	{
		IsSell = isSell;
		this.SetData(base.DisplayedData);
	}

	public override void ClearDisplay()
	{
		base.ClearDisplay();
		ClearRewardList();
	}

	private void ClearRewardList()
	{
		// The loop runs backwards so that indices stay valid while Remove shrinks the list.
		for (int index = CostItems.Count - 1; index >= 0; index--)
		{
			var item = CostItems[index];
			ObjectPool.GetInstance().RecycleObj(item.gameObject, ObjKey);
			CostItems.Remove(item);
			ObjGp.DetachChildren();
		}
	}
}
