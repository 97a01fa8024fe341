/*
 * Lists the routine bag split for one manual. Open takes the character and item from the
 * OpenParam, and closes if either one, or the item's definition, is missing. It then hides every
 * pooled row and sorts each routine whose skill resolves: it goes to the active list when the
 * skill's SkillEqExId equals the item's ExId, and to the inactive list otherwise. ShowList then
 * fills rows under ActiveGp and UnActiveGp, reusing pooled rows and instantiating RoutineBagItem
 * only when a pool is short.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZalreRen;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

public class RoutineBagPanel : BasePanel
{
	public static string Name = "Panel_RoutineList";

	public RectTransform ActiveGp;
	public RectTransform UnActiveGp;

	public GameObject RoutineBagItem;

	List<PlayerRoutineInfo> curActiveList = new List<PlayerRoutineInfo>();
	List<PlayerRoutineInfo> curUnActiveList = new List<PlayerRoutineInfo>(); 

	/// <summary>
	/// Row pools grown by ShowList and kept across opens; rows past the current list count stay
	/// inactive.
	/// </summary>
	private List<GameObject> curActiveGpObjs = new List<GameObject>();
	private List<GameObject> curUnActiveGpObjs = new List<GameObject>();

	private PlayerInventoryItem curItem;
	private PlayerCharacterItem curCharacter;

	public override void AddListeners()
	{
		base.AddListeners();
	}

	public override void Open(OpenParam openParam = null)
	{
		base.Open(openParam);

		curCharacter = openParam.characterItem;
		curItem = openParam.item;

		if (curCharacter == null || curItem == null || curItem.GetItemObject() == null)
		{
			Close();
			return;
		}

		// Hiding every pooled row first means a shorter list leaves no stale rows from the
		// previous open.
		for (int i = 0; i < curActiveGpObjs.Count; i++)
		{
			curActiveGpObjs[i].SetActive(false);
		}

		for (int i = 0; i < curUnActiveGpObjs.Count; i++)
		{
			curUnActiveGpObjs[i].SetActive(false);
		}

		curActiveList.Clear();
		curUnActiveList.Clear();

		List<PlayerRoutineInfo> activeList = Data.dataCache.Data.RoutineBag;
		for (int i = 0; i < activeList.Count; i++)
		{
			PlayerRoutineInfo info = activeList[i];

			SkillInfo skillInfo = info.GetSkilldObject();
			// Routines whose skill id resolves to nothing are dropped from both lists.
			if (skillInfo != null)
			{
				if (skillInfo.SkillEqExId.Equals(curItem.GetItemObject().ExId))
				{
					curActiveList.Add(info);
				}
				else
				{
					curUnActiveList.Add(info);
				}
			}
		}

		StartCoroutine(ShowList());
	}

	IEnumerator ShowList()
	{
		for (int i = 0; i < curActiveList.Count; i++)
		{
			GameObject obj;
			// Slot i reuses pool entry i; e.g. with 3 pooled rows and 5 routines, rows 3 and 4 are
			// instantiated and appended.
			if (i < curActiveGpObjs.Count)
			{
				obj = curActiveGpObjs[i];
			}
			else
			{
				obj = Instantiate(RoutineBagItem, ActiveGp, false);

				curActiveGpObjs.Add(obj);
			}

			obj.SetActive(true);

			RoutineBagItemView view = obj.GetComponent<RoutineBagItemView>();
			view.SetData(curActiveList[i]);
			
			view.SetEqItem(curCharacter, curItem);
			// Active rows are usable; inactive rows get SetUseModel(false), so their tips open
			// look-only.
			view.SetUseModel(true);

			// One row per frame spreads the instantiation cost over several frames.
			yield return null;
		}

		yield return null;

		for (int i = 0; i < curUnActiveList.Count; i++)
		{
			GameObject obj;
			if (i < curUnActiveGpObjs.Count)
			{
				obj = curUnActiveGpObjs[i];
			}
			else
			{
				obj = Instantiate(RoutineBagItem, UnActiveGp, false);

				curUnActiveGpObjs.Add(obj);
			}

			obj.SetActive(true);

			RoutineBagItemView view = obj.GetComponent<RoutineBagItemView>();
			view.SetData(curUnActiveList[i]);
			
			view.SetEqItem(curCharacter, curItem);
			view.SetUseModel(false);

			yield return null;
		}
	}
}
