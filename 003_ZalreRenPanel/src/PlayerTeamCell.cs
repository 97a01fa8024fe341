/*
 * A selectable team-member cell for applying a potion. It shows the head icon, shape icon and
 * current HP, plus a second slider that previews HP after the potion. SetIndex and
 * SetPlayerInventoryItem must be called before use, because the selection check compares cellIndex
 * with DataManager.SelectedIndex, and both the preview and click handlers read the potion's
 * PotionEffectExInfo. A click stores the index as the selection and raises PlayerTeamUpdate; a
 * PlayerTeamValueUpdate broadcast supplies the potion count for the preview.
 */
using System;
using System.Numerics;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;

public class PlayerTeamCell : ViewBehaviour<PlayerCharacterItem>
{
	public Image icon;
	public Button selectBtn;
	public Transform selectBg;
	public Slider HpSlider;
	public Slider addSlider;
	private int cellIndex;
	private PlayerInventoryItem playerInventoryItem;
	public RoleShapeIconView RoleIcon;
	protected override void Awake()
	{
		base.Awake();
		Listeners += selectBtn.AsRexListener().Subscribe(_ =>
		{
			OnClickItem();
		});
		Listeners += Rexes.PlayerTeamValueUpdate.AsRexListener().Subscribe((a) =>
		{
			int value = playerInventoryItem.GetPropertiesExInfo<PotionEffectExInfo>().Value;
			int potionCount = a.Arg1;
			int PlayerInventoryItemCount = Get<DataManager>().NewBag.GetBagItemCountByItemId(playerInventoryItem.Item);
			// Preview is current HP plus per-potion value times count, e.g. CurHp 100, value 50,
			// count 2 gives 200, which the slider clamps to HpMax; a count of 0 or less gives 0
			// and empties the preview bar.
			int value2 = (potionCount) > 0 ? DisplayedData.CurHp + value * potionCount : 0;
			// At full HP the preview is cleared whatever the selection.
			if (DisplayedData.CurHp >= DisplayedData.Uint.Attr.HpMax)
			{
				addSlider.value = 0;
				return;
			}
			else if (Get<DataManager>().isAllSelected)
			{
				addSlider.value = value2;
			}
			else
			{
				// Without select-all only the selected cell updates; other cells keep their
				// previous preview value.
				if (cellIndex == Get<DataManager>().SelectedIndex)
				{
					addSlider.value = value2;
				}
			}
		});
	}

	public override void UpdateDisplay()
	{
		base.UpdateDisplay();

		var dynamicAttr = GetDynamicAttr(DisplayedData);
		if (dynamicAttr != null)
		{
			var icon_ = dynamicAttr.HeadIcon;
			// The head sprite arrives asynchronously through the callback and is skipped when
			// HeadIcon is null or empty.
			if (icon_ != null && icon_.Length > 0)
			{
				ResHelper.GetHeadIcon(icon_, (Sprite Result) =>
				{
					icon.sprite = Result;
				});
			}

		}
		var Data = Get<DataManager>();
		RoleIcon.SetMode(ShapeIconViewType.Half, DisplayedData.Info == Data.dataCache.Data.Charater.Info);
		RoleIcon.SetData(DisplayedData.RoleShape);
		addSlider.maxValue = DisplayedData.Uint.Attr.HpMax;
		addSlider.minValue = 0;
		HpSlider.maxValue = DisplayedData.Uint.Attr.HpMax;
		HpSlider.minValue = 0;
		HpSlider.value = DisplayedData.CurHp;
		// Select-all highlights every cell regardless of its index.
		if (Get<DataManager>().isAllSelected)
		{
			selectBg.gameObject.SetActive(true);
			return;
		}
		selectBg.gameObject.SetActive(cellIndex == Get<DataManager>().SelectedIndex);
	}
	private CharacterDynamicAttr GetDynamicAttr(PlayerCharacterItem character)
	{
		CharacterBaseInfo baseInfo = character.GetInfoObject().BaseInfo;
		CharacterExInfo exInfo = character.GetInfoObject().ExInfo;
		if (exInfo is MainPlayerExInfo)
		{
			return baseInfo.DynamicAttr.Count > 0 ? baseInfo.DynamicAttr[0] : new CharacterDynamicAttr();
		}
		NpcCharacterExInfo npcCharacterExInfo = exInfo as NpcCharacterExInfo;
		if (npcCharacterExInfo != null)
		{
			var result = npcCharacterExInfo.GetCurrCharacterDynamicAttr(baseInfo, 0);
			return result;
		}
		PartnerCharacterExInfo partnerExInfo = exInfo as PartnerCharacterExInfo;
		if (partnerExInfo != null)
		{
			int Lv = character.Lv;
			return partnerExInfo.GetCurrCharacterDynamicAttr(baseInfo, Lv);
		}
		return null;
	}
	public void SetIndex(int index)
	{
		this.cellIndex = index;
	}

	/// <summary>
	/// 点击item
	/// </summary>
	private void OnClickItem()
	{
		var ptionEffect = playerInventoryItem.GetPropertiesExInfo<PotionEffectExInfo>();
		// When the potion effect has IsAll set, clicks change no selection and raise no event.
		if (ptionEffect.IsAll)
		{
			return;
		}
		Get<DataManager>().SelectedIndex = cellIndex;
		Rexes.PlayerTeamUpdate.Invoke(DisplayedData);
	}
	public void SetPlayerInventoryItem(PlayerInventoryItem InventoryItem)
	{
		playerInventoryItem = InventoryItem;
	}
}
