/*
 * Shows one inventory item as a battle item slot with its icon, count and action-point cost, and
 * forwards clicks to whichever callback the owner has set. Init subscribes the button only once
 * while isInit is set. ResetView disposes Listeners and clears the flag, so the next SetData
 * subscribes again. ExtraAp has to be set before the display refreshes for the shown cost to
 * include it.
 */
using DG.Tweening;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models;
using ZalreRen.Models.RefineEffectModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using Newtonsoft.Json.Linq;
using ZalreRen.Models.BattleModels;
using ILRuntime.Runtime.Intepreter;
using ZalreRen;

public class FightItem : ViewBehaviour<PlayerInventoryItem>
{
	public Text ApTx;
	public RectTransform ItemGroup;
	public Image Quality;
	public Image icon;
	public Text num;

	public Image GridBg;
	public Image selectImg;

	public Button btn;

    int _cellIndex;

	int _extraAp;
	public int ExtraAp
    {
        set { _extraAp = value; }
    }

    public OnSelectFightItem SelectFightItem;
	public OnClickCellDelegateByItemVO OnClickCall;

	bool _isFightItem;

	public bool IsFightItem
    {
        get { return _isFightItem; }
        set { _isFightItem = value; }
    }


    public int CellIndex
    {
        get { return _cellIndex; }
        set { _cellIndex = value; }
    }

    bool isInit;
	void Init()
	{
		if(isInit)
		{
			return;
		}
        Listeners += btn.AsRexListener().Subscribe(_ =>
        {
            // Empty slots ignore clicks.
            if(DisplayedData == null)
            {
                return;
            }

			
            // OnClickCall takes priority: when it is set, SelectFightItem is not called for that
            // click.
            if (OnClickCall != null)
            {
                OnClickCall(DisplayedData, _cellIndex);
                return;
            }

			if (SelectFightItem != null)
			{
                // Only the item id and this slot's IsFightItem flag are passed, and the owner uses
                // the flag to tell which slot group was touched.
                SelectFightItem(DisplayedData.Item, _isFightItem);
            }
        });
        Quality.gameObject.SetActive(false);
        isInit = true;
	}
    public override void SetData(PlayerInventoryItem displayedData)
    {
        Init();
		base.SetData(displayedData);
    }


    public override void UpdateDisplay()
    {
        base.UpdateDisplay();

		ItemGroup.gameObject.SetActive(true);
		TextureLoadHelper.SetSprite(icon, DisplayedData.GetItemObject().ResourcePath);
		num.text = DisplayedData.Count + "";
        // The cost is the base ActPoint plus ExtraActPoint plus the owner's extra, floored at 0.
        // For example, ActPoint 3, ExtraActPoint 0 and an extra of 2 give 5.
        int val = Mathf.Max(DisplayedData.ItemSkill.ActPoint + DisplayedData.ItemSkill.ExtraActPoint + _extraAp, 0);
        string num2 = val + "";
        // A cost below the base is tinted green, above it red, and an equal cost stays plain. With
        // ActPoint 3, the 5 above is red, while ExtraActPoint -5 gives max(-2, 0) = 0, which is
        // green.
        if (val < DisplayedData.ItemSkill.ActPoint)
        {
            num2 = "<color=#008000ff>" + val + "</color>";
        }
        else if (val > DisplayedData.ItemSkill.ActPoint)
        {
            num2 = "<color=#FF0000ff>" + val + "</color>";
        }
        ApTx.text = num2;
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        ItemGroup.gameObject.SetActive(false);
		selectImg.gameObject.SetActive(false);
	}

	public void SetSelect(bool b)
	{
		selectImg.gameObject.SetActive(b);
	}

	public void ResetView()
	{
		Quality.gameObject.SetActive(false);
		ItemGroup.gameObject.SetActive(false);
		selectImg.gameObject.SetActive(false);
		// Clearing isInit along with disposing Listeners lets Init subscribe the button again on
		// the next SetData.
		isInit = false;
		Listeners?.Dispose();
	}
}
