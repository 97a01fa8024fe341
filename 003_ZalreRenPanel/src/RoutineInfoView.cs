/*
 * Shows the routines fitted to the current manual for the current character. SetData stores the
 * item and character, and UpdateDisplay hands them to RoutineSkillItemList. It then builds the
 * description from each listed routine's skill name and short description. The view button opens
 * RoutineBagPanel with the same item and character.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

public class RoutineInfoView : RexBehaviour
{
#pragma warning disable 0649
	public Text DescTxt;
	public RoutineSkillItemList skillItemList;

	public Button ViewBtn;

	PlayerInventoryItem curItem;
	PlayerCharacterItem curCharacter;

	protected override void Awake()
	{
		base.Awake();

		Listeners += ViewBtn.AsRexListener()
			.Subscribe(_ =>
			{
				UIManager.Instance.Show(RoutineBagPanel.Name, new OpenParam { characterItem = curCharacter, item = curItem });
			});
		// A routine fitted or taken off (the server's routine bag) shows at once.
		Listeners += Rexes.RoutineSkillDataUpdate.AsRexListener().Subscribe(_ => UpdateDisplay());
	}

	public void UpdateDisplay()
	{
		if (curItem == null || curCharacter == null)
		{
			ClearDisplayer();
			return;
		}

		// The character has to be set before SetData, because the list's UpdateDisplay filters the
		// routine bag by this character's Info.
		skillItemList.CharacterItem = curCharacter;
		skillItemList.SetData(curItem);

		string txt = "";

		List<PlayerRoutineInfo> infoList = skillItemList.InfoList;
		for (int i = 0; i < infoList.Count; i++)
		{
			SkillInfo skillInfo = infoList[i].GetSkilldObject();
			txt += skillInfo.Name + "\n" + skillInfo.EasyDesc + "\n";
		}

		DescTxt.text = txt;
		// Turns literal backslash-n sequences in the data text into real line breaks.
		DescTxt.text = DescTxt.text.Replace(@"\n", "\n");
	}

	public void ClearDisplayer()
	{
		skillItemList.ClearDisplay();
	}
	#pragma warning restore 0649

	public void SetData(PlayerInventoryItem item, PlayerCharacterItem character)
	{
		curItem = item;
		curCharacter = character;

		if (curItem == null || curCharacter == null)
		{
			ClearDisplayer();
			return;
		}

		UpdateDisplay();
	}
}
