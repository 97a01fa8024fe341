/*
 * Shows the routines fitted to one manual for one character, plus lock icons for how many routine
 * slots the manual's level has opened. UpdateDisplay sums LockCount over this manual's level rows
 * up to the current level. It filters the routine bag by character Info and manual item, and fills
 * the fixed skillItems slots in order. InfoList exposes that filtered list to RoutineInfoView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;

public class RoutineSkillItemList : ViewBehaviour<PlayerInventoryItem>
{
#pragma warning disable 0649
	public Material GrayMaterial;
	public List<SkillItemView> skillItems;
	public List<Image> LockImgs;

	PlayerCharacterItem _characterItem;

	public PlayerCharacterItem CharacterItem
	{
		set
		{
			_characterItem = value;
		}
	}

#pragma warning restore 0649

	protected override void Awake()
	{
		base.Awake();

		for(int i = 0; i < skillItems.Count; i++)
		{
			// Copies the loop index so each click handler keeps its own slot number instead of the
			// final value of i.
			int index = i;
			Listeners += skillItems[i].GetComponent<Button>().AsRexListener()
				.Subscribe(_ =>
				{
					onShowTip(index);
				});
		}
	}

	int currCount;
	List<PlayerRoutineInfo> currInfoList;

	public List<PlayerRoutineInfo> InfoList
	{
		get
		{
			return currInfoList;
		}
	}

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

		List<SkillEquipLvInfo> infos = Melvitor.DataStorage.GetObjects<SkillEquipLvInfo>().Where(o => o.Item.Equals(DisplayedData.Item)).ToList();

		SkillEquipLvInfo currInfo = DisplayedData.GetLvInfo();

		currCount = 0;
		for(int i = 0; i < infos.Count; i++)
		{
			SkillEquipLvInfo info = infos[i];
			// Example: level rows 1, 2 and 3 with LockCount 1, 0 and 2 at current level 2 give
			// currCount 1.
			if(info.Lv <= currInfo.Lv)
			{
				currCount += info.LockCount;
			}
		}

		currInfoList = Get<DataManager>().dataCache.Data.RoutineBag.Where(o => o.UserId.Equals(_characterItem.Info) && o.UseSkillEqItem.Equals(DisplayedData.Item)).ToList();

		for (int i = 0; i < skillItems.Count; i++)
		{
			if (i < currInfoList.Count)
			{
				skillItems[i].gameObject.SetActive(true);
				skillItems[i].SetData(currInfoList[i].GetSkilldObject());
			}
			else
			{
				// Slots past the filtered list are hidden and emptied, so a shorter list leaves no
				// stale skills.
				skillItems[i].gameObject.SetActive(false);
				skillItems[i].SetData(null);
			}
		}

		for (int i = 0; i < LockImgs.Count; i++)
		{
			LockImgs[i].gameObject.SetActive(i < currCount);
		}
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
		for (int i = 0; i < skillItems.Count; i++)
		{
			skillItems[i].SetData(null);
		}
    }

	void onShowTip(int index)
	{
		SkillEquipInventoryExInfo exInfo = DisplayedData?.GetPropertiesExInfo<SkillEquipInventoryExInfo>();

		// Clicks on slots the level has not unlocked, or slots with no routine, open nothing.
		if (index >= currCount || DisplayedData == null || exInfo == null)
		{
			return;
		}

		if (index >= currInfoList.Count)
		{
			return;
		}

		int currSkillIndex = _characterItem.SkillActive.IndexOf(DisplayedData.Item);

		UIManager.Instance.Show(ZalreRenPanel.SkillTip.Name, new OpenParam { item = DisplayedData,characterItem = _characterItem });
	}
}
