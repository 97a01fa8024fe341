/*
 * Displays one skill manual for a character with two tabs, basic info and routines, switched by
 * CanvasGroup state. UpdateDisplay fills the quality, level and description, the routine slots and
 * word-skill slots, and the level-up exp sliders with their costs. It also sets the activate
 * button's sprite from the character's SkillActive list. It then starts a one-second timer that
 * picks the level-up, waiting or max panel. Buttons are wired only when the owner calls
 * AddListener; Dispose kills the timer and the listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;

public class SkillInfoView : ViewBehaviour<PlayerInventoryItem>
{

#pragma warning disable 0649
	public Text InfoTxt;
	public Button ActBtn;

	public Button[] ViewBtns;
	public GameObject[] ObjBtns;

	#region SkillInfo

	[Header("基础信息")]
	public CanvasGroup SkillInfoGp;
	public Text DescTxt;
	public SkillItemList skillItemList;
	public CanvasGroup LvUpGp;
	public CanvasGroup WaitLvUpGp;
	public CanvasGroup LvUpMax;
	public Button LvUpBtn;
	public Button SpeedUpBtn;
	public Slider WaitSlider;
	public Slider TotalPerSlider;
	public Slider AddPerSlider;
	public Text CurrPerTxt;
	public Text TotalPerTxt;

	public GameObject WordSkillViewPreb;

	public RectTransform WordSkillParent;

	List<WordSkillView> wordSkillViews = new List<WordSkillView>();			// 现有文字技能
	public Button WordSkillRemakeBtn;

	/// <summary>
	/// Cost slots; SetCurrAddPer fills slot i from the current level's i-th UpCost entry, scaled by
	/// the chosen exp amount.
	/// </summary>
	public CostItemView[] costItems = new CostItemView[2];                                   //消耗道具



	public Sprite ActiveImg;
	public Sprite UnActiveImg;

	#endregion

	#region RoutineInfo

	[Header("套路信息")]
	public CanvasGroup RoutineInfoGp;
	public RoutineInfoView RoutineInfoV;

#pragma warning restore 0649

	#endregion

	protected override void Awake()
	{
		base.Awake();
	}

	/// <summary>
	/// Awake does not call this, so the owner calls it once after creating the view.
	/// </summary>
	public void AddListener()
	{
		Listeners += ActBtn.AsRexListener()
			.Subscribe(_ =>
			{
				SendActive();
			});
		
		Listeners += LvUpBtn.AsRexListener()
			.Subscribe(_ =>
			{
				SendLvUp();
			});
		
		Listeners += SpeedUpBtn.AsRexListener()
			.Subscribe(_ =>
			{
				OnClickSpeedUp();
			});

		Listeners += WordSkillRemakeBtn.AsRexListener()
			.Subscribe(_ =>
			{
				UIManager.Instance.Show(ZalreRenPanel.WordSkillRemakePanel.Name, new OpenParam { itemData = DisplayedData, characterItem = curCharacter });
			});

		Listeners += ViewBtns[0].AsRexListener()
			.Subscribe(_ =>
			{
				ShowSkillInfo();
			});
		
		Listeners += ViewBtns[1].AsRexListener()
			.Subscribe(_ =>
			{
				ShowRoutineInfo();
			});
		
		AddPerSlider.onValueChanged.AddListener((float num) =>
		{
			SetCurrAddPer(num);
		});
	}

	/// <summary>
	/// Set through SetCharacter; while it is null the activate button keeps its last sprite and
	/// SendActive does nothing.
	/// </summary>
	PlayerCharacterItem curCharacter;



	public override void UpdateDisplay()
	{
		base.UpdateDisplay();
		gameObject.SetActive(true);

		ShowInfo();

		if(curCharacter != null)
		{
			bool IsActive = curCharacter.SkillActive.Contains(DisplayedData.Item);
			ActBtn.GetComponent<Image>().sprite = IsActive ? ActiveImg : UnActiveImg;
		}

		// The previous timer, and the one DoSecUpdate schedules while waiting, are killed before a
		// new one starts, so switching manuals never leaves two ticking loops.
		currTween?.Kill();
		DoSecUpdate();
		currTween?.Kill();
		currTween = DOVirtual.DelayedCall(1, DoSecUpdate, true);

		// If the routine tab is already open it is refreshed in place; otherwise the view returns
		// to the basic tab.
		if (!SkillInfoGp.interactable && RoutineInfoGp.interactable)
		{
			RoutineInfoV.SetData(DisplayedData, curCharacter);
			ObjBtns[1].SetActive(false);
			ObjBtns[0].SetActive(true);
		}
		else
		{
			ShowSkillInfo();
		}

	}

	#region Tip

	public void SetRedPoint(int index)
	{
		// The red-point key is ROLE_INDEX_INTERVAL times the character index plus 15; e.g. an
		// interval of 100 and index 2 give key 215.
		bool isShowPoint = Get<DataManager>().redPointMgr.GetOpenPointStateByInt(GlobalData.Inst.ROLE_INDEX_INTERVAL * index + 15);
		UIHelper.SetBtnRedPoint(LvUpBtn.GetComponent<RectTransform>(), isShowPoint, new Vector2(-15, -15));
	}
	#endregion


	#region SkillInfo

	void ShowInfo()
	{
		SkillEquipInventoryExInfo exInfo = DisplayedData.GetPropertiesExInfo<SkillEquipInventoryExInfo>();

		InfoTxt.text = "品阶: " + exInfo.QualityName + "\n所属: " + exInfo.Subordinate + "\n修为: " + DisplayedData.GetLvInfo()?.LvName;
		DescTxt.text = DisplayedData.GetItemObject().Desc;

		skillItemList.CharacterItem = curCharacter;
		skillItemList.SetData(DisplayedData);

		WordSkillRemakeBtn.gameObject.SetActive(exInfo.ChongZhuGF);

		SkillEquipLvInfo currInfo = DisplayedData.GetLvInfo();

		// Without a level row the sliders and word skills cannot be computed, so the manual's item
		// and every level row are logged and the rest is skipped.
		if (currInfo == null)
		{
			LogHelperClient.LogError(DisplayedData.Item);
			foreach (SkillEquipLvInfo v in DataStorage.GetObjects<SkillEquipLvInfo>())
			{
				LogHelperClient.LogError(v);
			}
			return;
		}

		SkillEquipEffectExInfo effectInfo = DisplayedData.GetPropertiesExInfo<SkillEquipEffectExInfo>();

		// The slider spans from the previous level's exp to this level's TotalExp. Example: min
		// 100, max 300 and Exp 250 give a value of 150, and CurrPerTxt shows "150/".
		TotalPerSlider.maxValue = currInfo != null ? currInfo.TotalExp : 100;
		TotalPerSlider.minValue = DisplayedData.GetLastLvExp();
		TotalPerSlider.value = TotalPerSlider.maxValue - effectInfo.Exp + TotalPerSlider.minValue;

		CurrPerTxt.text = (effectInfo.Exp - TotalPerSlider.minValue).ToString() + "/";

		// The add slider runs from 0 to max minus Exp, which is 50 in the example above; it is
		// reset to 0 so no cost is shown at first.
		AddPerSlider.maxValue = TotalPerSlider.maxValue - effectInfo.Exp;
		AddPerSlider.minValue = 0;
		AddPerSlider.value = 0;
		SetCurrAddPer(0);

		ShowWordSkill();
	}

	void ShowWordSkill()
	{
		// Unlocked word slots are the sum of WordCount over the level rows up to the current
		// level. Views are grown to one per id in WordSkills.
		List<SkillEquipLvInfo> infos = Melvitor.DataStorage.GetObjects<SkillEquipLvInfo>().Where(o => o.Item.Equals(DisplayedData.Item)).ToList();
		
		SkillEquipLvInfo currInfo = DisplayedData.GetLvInfo();

		List<string> skillIds = DisplayedData.GetPropertiesExInfo<SkillEquipEffectExInfo>().WordSkills;

		int currCount = 0;
		for(int i = 0; i < infos.Count; i++)
		{
			SkillEquipLvInfo info = infos[i];
			if(info.Lv <= currInfo.Lv)
			{
				currCount += info.WordCount;
			}
		}
		
		for(int i = 0; i < skillIds.Count; i++)
		{
			if (wordSkillViews.Count <= i)
			{
				GameObject wordGo = GameObject.Instantiate(WordSkillViewPreb, WordSkillParent, false);

				wordSkillViews.Add(wordGo.GetComponent<WordSkillView>());
			}
			wordSkillViews[i].SetData(Melvitor.DataStorage.GetObject<ZalreRen.Models.BattleModels.SkillInfo>(skillIds[i]));
		}

		// Views from currCount on are emptied, so locked or surplus slots show nothing.
		for (int i = currCount; i < wordSkillViews.Count; i++)
		{
			wordSkillViews[i].SetData(null);
		}

		// Each level row with word skills titles the first view of its group; e.g. WordCount 2, 0
		// and 1 put titles on views 0 and 2.
		int currViewIndex = 0;
		for (int i = 0; i < infos.Count; i++)
		{
			if(currViewIndex >= wordSkillViews.Count)
			{
				break;
			}

			SkillEquipLvInfo info = infos[i];
			if (info.WordCount > 0)
			{
				wordSkillViews[currViewIndex].SetLvTitle(info.LvName);
				currViewIndex += info.WordCount;
			}
		}
	}

	int currAddPer;

	void SetCurrAddPer(float num)
	{
		SkillEquipLvInfo currInfo = DisplayedData.GetLvInfo();
		
		// The slider value is truncated to a whole exp amount.
		currAddPer = (int)num;
		// The exp span of the current level, shown with a green "+amount" when an amount is
		// chosen.
		float TotalPer = TotalPerSlider.maxValue - TotalPerSlider.minValue;

		if (currAddPer > 0)
		{
			TotalPerTxt.text = string.Format("{0} <color=#439e72>+{1}</color>", TotalPer, currAddPer);
		}
		else
		{
			TotalPerTxt.text = string.Format("{0}", TotalPer);
		}

		for (int i = 0; i < costItems.Length; i++)
		{
			if (i < currInfo.UpCost.Count)
			{
				PlayerInventoryItem itemInv = currInfo.UpCost[i];

				// Each cost is the per-unit count times the chosen amount; e.g. 3 per unit with
				// amount 20 gives 60.
				costItems[i]?.SetData(new PlayerInventoryItem { Item = itemInv.Item, Count = (int)itemInv.Count * currAddPer });
			}
			else
			{
				costItems[i].SetData(null);
			}
		}
	}

	public void SetCharacter(PlayerCharacterItem character)
	{
		if (character != null)
		{
			// The character is looked up again by Info, so the view uses the instance DataManager
			// returns rather than the one passed in.
			curCharacter = Get<DataManager>().GetPlayerCharacter(character.Info);
		}
		else
		{
			curCharacter = null;
		}
	}

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        gameObject.SetActive(false);
    }

	void SendLvUp()
	{
		// Nothing is sent for a zero amount; any filled cost slot whose IsEnought is false stops
		// the send and shows a message.
		if (currAddPer > 0)
		{
			for (int i = 0; i < costItems.Length; i++)
			{
				PlayerInventoryItem itemInv = costItems[i].DisplayedData;
				if (itemInv != null)
				{
					if (!costItems[i].IsEnought)
					{
						TipMgr.ShowMsg("道具不足");
						return;
					}
				}
			}

			Get<BattleModelSender>().SendLvUpSkillEquip(new LvUpSkillEquip { Character = curCharacter.Info,Item = DisplayedData.Item, AddPer = currAddPer }, default(Melvitor.Networking.NetworkDeliveryMethods), 1);
		}
	}

	void SendActive()
	{
		if (curCharacter == null)
			return;
		Get<BattleModelSender>().SendActiveSkillEquip(new ActiveSkillEquip { Character = curCharacter.Info, Item = DisplayedData.Item }, default(Melvitor.Networking.NetworkDeliveryMethods), 1);
	}


	#endregion

	#region tip
	/// <summary>
	/// Alpha, interactable and raycast blocking switch together, so a hidden group cannot take
	/// clicks.
	/// </summary>
	void SetModelActive(CanvasGroup canvasGroup, bool isActive)
	{
		canvasGroup.alpha = isActive ? 1 : 0;
		canvasGroup.interactable = isActive;
		canvasGroup.blocksRaycasts = isActive;
	}

	private Tween currTween;

	/// <summary>
	/// With no data, or no UpCost on the current level, the max panel shows. Otherwise the level-up
	/// panel shows once LastEndTime has passed on the server clock. Before then the wait panel
	/// shows progress from LastStartTime and the remaining time.
	/// </summary>
	void DoSecUpdate()
	{
		if (DisplayedData == null || DisplayedData.GetLvInfo().UpCost == null || DisplayedData.GetLvInfo().UpCost.Count <= 0)
		{
			SetModelActive(LvUpMax, true);
			SetModelActive(LvUpGp, false);
			SetModelActive(WaitLvUpGp, false);

			return;
		}

		SkillEquipEffectExInfo currInfo = DisplayedData.GetPropertiesExInfo<SkillEquipEffectExInfo>();

		long netTime = Get<DataManager>().ServerTimeStamp;

		if (currInfo.LastEndTime <= netTime)
		{
			SetModelActive(LvUpMax, false);
			SetModelActive(LvUpGp, true);
			SetModelActive(WaitLvUpGp, false);
		}
		else
		{
			SetModelActive(LvUpMax, false);
			SetModelActive(LvUpGp, false);
			SetModelActive(WaitLvUpGp, true);

			// Example: start 1000, end 1600 and server time 1300 give a slider at 300 of 600, with
			// 300 shown as remaining.
			WaitSlider.maxValue = (float)(currInfo.LastEndTime - currInfo.LastStartTime);
			WaitSlider.minValue = 0;

			WaitSlider.value = (float)(netTime - currInfo.LastStartTime);

			Text txt = WaitSlider.GetComponentInChildren<Text>();
			if (txt != null)
			{
				txt.text = TimeHelper.TimeStampToStr(currInfo.LastEndTime - netTime);
			}


			// Rescheduling happens only while waiting, so the loop stops on its own once the wait
			// is over.
			currTween = DOVirtual.DelayedCall(1, DoSecUpdate, true);
		}
	}

	/// <summary>
	/// Kills the timer, drops the button subscriptions and removes every slider value listener.
	/// </summary>
	public void Dispose()
	{
		currTween?.Kill();
		Listeners?.Dispose();
		AddPerSlider.onValueChanged.RemoveAllListeners();
	}

	public void OnClickSpeedUp()
	{
	}
	#endregion

	void ShowSkillInfo()
	{
		// The routine tab button shows only when the routine bag has any entries.
		ViewBtns[1].gameObject.SetActive(Get<DataManager>().dataCache.Data.RoutineBag.Count > 0);

		// Already on the basic tab: nothing else to change.
		if(SkillInfoGp.interactable && !RoutineInfoGp.interactable)
		{
			return;
		}

		SkillInfoGp.alpha = 1;
		SkillInfoGp.interactable = true;
		SkillInfoGp.blocksRaycasts = true;

		RoutineInfoGp.alpha = 0;
		RoutineInfoGp.interactable = false;
		RoutineInfoGp.blocksRaycasts = false;

		ObjBtns[0].SetActive(true);

		ViewBtns[0].interactable = false;
		ViewBtns[1].interactable = true;
		ObjBtns[1].SetActive(false);
	}

	/// <summary>
	/// If the routine tab is already up, only its contents are refreshed; otherwise the
	/// CanvasGroups and tab buttons are swapped before the refresh.
	/// </summary>
	void ShowRoutineInfo()
	{
		if (!SkillInfoGp.interactable && RoutineInfoGp.interactable)
		{
			RoutineInfoV.SetData(DisplayedData, curCharacter);
			return;
		}

		RoutineInfoGp.alpha = 1;
		RoutineInfoGp.interactable = true;
		RoutineInfoGp.blocksRaycasts = true;

		SkillInfoGp.alpha = 0;
		SkillInfoGp.interactable = false;
		SkillInfoGp.blocksRaycasts = false;

		ViewBtns[1].interactable = false;
		ObjBtns[1].SetActive(true);

		ViewBtns[0].interactable = true;
		ObjBtns[0].SetActive(false);

		RoutineInfoV.SetData(DisplayedData, curCharacter);
	}
}
