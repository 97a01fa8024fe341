/*
 * Battle item picker with four quick-use slots (DrugItems) and a paged grid of usable bag items
 * (BagItems). SetData takes the quick-use list, then fills the grid with the bag's Usebel-tagged
 * items that are not already in that list. UpdateDisplay lays out both groups, and the page
 * buttons move through the grid. Touching a slot highlights it, clears the other group and shows
 * the item's name, cost and effects. UseBtn checks the count and the action points against Ap,
 * calls onUseItemSkill and closes the panel.
 */
using System.Collections.Generic;
using DG.Tweening;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Models;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using Newtonsoft.Json.Linq;
using ILRuntime.Runtime.Intepreter;
using ZalreRen.Models.RefineEffectModel;

public class FightItemBag : ViewBehaviour<List<PlayerInventoryItem>>
{

	public Button closeBtn;

	public Text DrugTx;

	public RectTransform DrugGroup;
	public List<FightItem> DrugItems;

	public RectTransform BagGroup;
	public List<FightItem> BagItems;

	public Text PageTx;
	public Button UpBtn;
	public Button DownBtn;

	//Info
	public RectTransform InfoGroup;
	public Text itemName;
	public List<RectTransform> AttrObjs;
	public Text ApTx;
	public Button UseBtn;

	public OnUseItemSkill onUseItemSkill;
	public OnComboTouchSkill TouchTips;


	//数据
	int PageNum;
	int MaxPage;

	bool _isShowDrug = false;


	List<PlayerInventoryItem> bagItem = new List<PlayerInventoryItem>();
	List<PlayerInventoryItem> drugItem = new List<PlayerInventoryItem>();

	PlayerInventoryItem selectItem;
	bool isSelectFightItem;

	int _ap;
	int _extraAp;
	/// <summary>
	/// Ap is the number of action points available, checked against an item's cost when Use is
	/// pressed.
	/// </summary>
	public int Ap
	{
		set
		{ _ap = value; }
	}
	public int ExtraAp
    {
        set
        {
            // ExtraAp is stored only while the quick-use row is shown, so SetDrugTx must come
            // first. Otherwise the value is dropped and the previous _extraAp stays.
            if (_isShowDrug)
            {
				_extraAp = value;
			}
		}
    }

	DataManager _data;
	public DataManager Data
	{
		get
		{
			// DataManager is fetched on first use and then cached.
			if (_data == null)
			{ _data = Get<DataManager>(); }
			return _data;
		}
	}

	bool isInit = false;
	void Init()
	{
		if (isInit)
		{
			return;
		}

		// Resetting also hides the panel, and SetData activates it again right after Init.
		ResetView();

		Listeners += UseBtn.AsRexListener().Subscribe(_ =>
		{
			if(selectItem == null)
			{
				return;
			}

			if(selectItem.Count <= 0)
			{
				TouchTips("道具不足");
				return;
			}

			var skillInfo = selectItem.ItemSkill;
			int num = 0;
			// The extra cost applies only to picks from the quick-use slots; isSelectFightItem is
			// true for picks from the bag grid.
			if(!isSelectFightItem)
			{
				num = _extraAp;
			}

			// For example, with ActPoint 2, ExtraActPoint 0, _extraAp 1 and Ap 2, a quick-use pick
			// costs 3 and is refused, while a bag-grid pick costs 2 and is allowed.
			if(skillInfo.ActPoint + skillInfo.ExtraActPoint + num > _ap)
			{
				TouchTips("行动点不足");
				return;
			}

			onUseItemSkill?.Invoke(skillInfo, selectItem.Item, selectItem.NumRid, isSelectFightItem);
			ResetView();
		});

		Listeners += closeBtn.AsRexListener().Subscribe(_ =>
		{
			ResetView();
		});

		Listeners += UpBtn.AsRexListener().Subscribe(_ =>
		{
			PageNum = Mathf.Max(0, PageNum - 1);
			UpdateDisplay();
		});
		Listeners += DownBtn.AsRexListener().Subscribe(_ =>
		{
			// MaxPage comes from the last UpdateDisplay, which keeps PageNum within 0..MaxPage-1.
			PageNum = Mathf.Min(MaxPage - 1, PageNum + 1);
			UpdateDisplay();
		});

		isInit = true;
	}

	public void SetDrugTx(string tx)
	{
		DrugTx.text = tx;
		// Any non-empty text turns the quick-use row on, which also shrinks a grid page from 16
		// slots to 12.
		_isShowDrug = !string.IsNullOrEmpty(tx);
	}

	public override void SetData(List<PlayerInventoryItem> displayedData)
	{
		Init();
		gameObject.SetActive(true);
		drugItem.Clear();
		bagItem.Clear();

		if (displayedData != null && displayedData.Count > 0)
		{
			drugItem.AddRange(displayedData);
		}

		isSelectFightItem = false;
		List<PlayerInventoryItem> BagList = Data.NewBag.GetBagItemByTag(ItemTag.Usebel);
		for (int i = 0; i < BagList.Count; ++i)
		{
			// Bag items whose Item id already appears in the quick-use list are left out of the
			// grid, so no item is offered twice.
			if(drugItem.FindIndex((item)=>item.Item == BagList[i].Item) < 0)
			{
				bagItem.Add(BagList[i]);
			}
		}

		PageNum = 0;
		gameObject.SetActive(true);
		UpdateDisplay();
	}

	public override void UpdateDisplay()
	{
		base.UpdateDisplay();

		DrugGroup.gameObject.SetActive(_isShowDrug);
		//药品
		int count = Mathf.Max(4, drugItem.Count);
		// Exactly four quick-use slots are filled, and slots past drugItem.Count get null.
		for (int i = 0; i < 4; ++i)
		{
			PlayerInventoryItem vo = null;
			if (i < drugItem.Count)
			{
				vo = drugItem[i];
			}
			DrugItems[i].SelectFightItem = OnTouchItem;
			// Only the quick-use slots receive the extra cost. It is set before SetData so their
			// shown cost includes it.
			DrugItems[i].ExtraAp = _extraAp;
			DrugItems[i].SetData(vo);
		}


		//背包
		count = 4 * 3;
		// A grid page holds 12 slots when the quick-use row is shown and 16 when it is not.
		if(!_isShowDrug)
		{
			count = 4 * 4;
		}

		for (int i = 0; i < count; ++i)
		{
			PlayerInventoryItem item = null;
			// Slot i on a page shows bagItem[PageNum * count + i]; for example, page 1 at 12 slots
			// per page starts at index 12.
			int index = PageNum * count + i;
			if (index < bagItem.Count)
			{
				item = bagItem[index];
			}
			BagItems[i].SetData(item);
			BagItems[i].SelectFightItem = OnTouchItem;

			// Every slot on the page is activated, empty ones included, which undoes the hiding
			// done by ResetView.
			BagItems[i].gameObject.SetActive(true);
		}

		// For example, 13 items at 12 slots per page give 2 pages, and an empty bag still shows
		// 1/1.
		MaxPage = Mathf.Max(1, Mathf.CeilToInt((float)bagItem.Count / count));
		PageTx.text = (PageNum + 1) + "/"+ MaxPage;
	}

	public override void ClearDisplay()
	{
		base.ClearDisplay();
	}

	public void OnTouchItem(string ItemId, bool isFightItem)
	{
		if (string.IsNullOrEmpty(ItemId))
		{
			return;
		}

		// Bag-grid slots carry IsFightItem true (set in ResetView), so true means the touch came
		// from the grid.
		if (isFightItem)
		{
			ResetSelecItem(DrugItems);
			SetSelectItem(BagItems, ItemId);
			isSelectFightItem = true;

		}
		else
		{
			ResetSelecItem(BagItems);
			SetSelectItem(DrugItems, ItemId);
			isSelectFightItem = false;
		}
		UpdatePreviewItemView();
	}

	void ResetSelecItem(List<FightItem> list)
	{
		foreach(var item in list)
		{
			item.SetSelect(false);
		}
	}

	void SetSelectItem(List<FightItem> list, string ItemId)
	{
		// Every slot with the matching id is highlighted, and selectItem takes the last such
		// match. If no slot matches, selectItem keeps its earlier value.
		foreach (var item in list)
		{
			if(item.DisplayedData != null)
			{
				if (item.DisplayedData.Item == ItemId)
				{
					item.SetSelect(true);
					selectItem = item.DisplayedData;
				}
				else
				{
					item.SetSelect(false);
				}
			}
			else
			{
				item.SetSelect(false);
			}

		}
	}

	void UpdatePreviewItemView()
	{
		if (selectItem == null)
		{
			return;
		}

		InfoGroup.gameObject.SetActive(true);

		List<EffectInfo> effectList = selectItem.GetProperties();
		var skillInfo = selectItem.ItemSkill;
		int num = 0;
		if (!isSelectFightItem)
		{
			num = _extraAp;
		}
		// Uses the same cost formula as the Use check, floored at 0 for display.
		int val = Mathf.Max(skillInfo.ActPoint + skillInfo.ExtraActPoint + num, 0);
		ApTx.text = val.ToString() ?? "";
		itemName.text = skillInfo.Name;

		ResetAttrObjs();
		// Only as many effects are shown as there are AttrObjs rows; further effects are not
		// displayed.
		int AttrCount = Mathf.Min(effectList.Count, AttrObjs.Count);
		for (int j = 0; j < AttrCount; ++j)
		{
			EffectInfo tempEffect = effectList[j];
			AttrObjs[j].gameObject.SetActive(true);
			SetAttrObjTx(AttrObjs[j], tempEffect.Name + ":" + tempEffect.Desc);
		}
	}

	void SetAttrObjTx(RectTransform obj, string desc)
	{
		// The text goes into the first Text component found among the row's children.
		obj.GetComponentInChildren<Text>().text = desc;

	}

	void ResetAttrObjs()
	{
		for (int i = 0; i < AttrObjs.Count; ++i)
		{
			AttrObjs[i].gameObject.SetActive(false);
		}
	}

	void ResetView()
	{
		ResetAttrObjs();
		InfoGroup.gameObject.SetActive(false);
		gameObject.SetActive(false);
		// Quick-use slots stay active but empty and are marked IsFightItem false. Bag slots are
		// marked true and stay hidden until UpdateDisplay activates a page.
		foreach (var item in DrugItems)
		{
			item.SetData(null);
			item.IsFightItem = false;
			item.gameObject.SetActive(true);
		}
		DrugGroup.gameObject.SetActive(false);

		foreach (var item in BagItems)
		{
			item.SetData(null);
			item.IsFightItem = true;
			item.gameObject.SetActive(false);
		}
		
	}
}
