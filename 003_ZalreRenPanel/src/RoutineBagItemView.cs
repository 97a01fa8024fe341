/*
 * Displays one routine from the routine bag as a clickable skill icon. A click opens the routine
 * skill tip with the routine's skill id, plus the character and item that the owning panel passes
 * through SetEqItem. The tip opens in look-only mode unless SetUseModel(true) was called. Both
 * setters are called by RoutineBagPanel after SetData for each row.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

public class RoutineBagItemView : ViewBehaviour<PlayerRoutineInfo>
{
	public Image IconImg;
	public CanvasGroup InfoIconGp;
	public Text UserTxt;
	public Image UseItemIcon;

	private PlayerInventoryItem curItem;
	private PlayerCharacterItem curCharacter;

	/// <summary>
	/// Defaults to false, so a click before SetUseModel opens the tip in look-only mode.
	/// </summary>
	bool isCanUse;

	protected override void Awake()
	{
		base.Awake();

		Listeners += GetComponent<Button>().AsRexListener()
			.Subscribe(_ =>
			{
				UIManager.Instance.Show(ZalreRenPanel.RoutineBagSkillTip.Name, new OpenParam { keyStr = DisplayedData.Skilld,characterItem = curCharacter, item = curItem, isLook = !isCanUse });
			});
	}

	public override void UpdateDisplay()
	{
		base.UpdateDisplay();
		SkillInfo skillInfo = DisplayedData.GetSkilldObject();

		// A routine whose skill id resolves to no SkillInfo is cleared rather than left showing a
		// stale icon.
		if (skillInfo == null)
		{
			ClearDisplay();
			return;
		}

		TextureLoadHelper.SetSprite(IconImg, skillInfo.Icon);
		PlayerCharacterItem player = Get<DataManager>().GetPlayerCharacter(DisplayedData.UserId);

		// No character matches the routine's UserId, so the info icon group is faded out.
		if (player == null)
		{
			InfoIconGp.alpha = 0;
		}
		else
		{
			// Green when the user's SkillActive list contains the manual this routine is fitted to
			// (UseSkillEqItem), gray otherwise.
			UseItemIcon.color = player.SkillActive.Contains(DisplayedData.UseSkillEqItem) ? Color.green : Color.gray;
		}

	}

	public void SetUseModel(bool isUse)
	{
		// Grays the icon when the routine is not usable with the current item.
		IconImg.GetComponent<ImageGray>().SetGray(!isUse);
		isCanUse = isUse;
	}

	public void SetEqItem(PlayerCharacterItem character, PlayerInventoryItem item)
	{
		curCharacter = character;
		curItem = item;
	}
}
