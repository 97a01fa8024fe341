/*
 * Lays out a recipe's material loops as pooled cells on a scrollable, zoomable grid, lets the
 * player pick a loop and fill it from the bag view, and runs the refine request with its effect
 * and timeout. SetData resets state and calls AddListeners, whose subscriptions feed reward
 * updates, unlocks, open/close values and button clicks back into UpdateDisplay, CloseAction and
 * the refine chain. UpdateDisplay rebuilds cells and connecting lines only when DisplayedData
 * differs from curData, then refreshes line images and the remaining put count on every call. A
 * compound click fills CostitemList and RefineLoopData, then runs SendCheckRefineItem,
 * HideRefineViewAndPlayEffect, PlayHCTXEnd and SendGetRefineItem in turn. _isCompounding blocks
 * repeat clicks, and a 15-second Invoke closes the panel if no reply arrives. Selection and refine
 * progress live in the shared DataManager, reached through Data.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Features;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RecipeModel;
using ZalreRen.Models.RefineEffectModel;
using ZalreRen.Refine;

public class RefineViewPanel : Melvitor.UnityRex.ViewBehaviour<RecipeCellData>
{
	/// <summary>
	/// Resolves the DataManager through Get on first access and caches it in _data for later calls.
	/// </summary>
	public DataManager Data
	{
		get
		{
			if (_data == null)
			{
				_data = Get<DataManager>();
			}

			return _data;
		}
	}

	[Header("Panel控件组件")]
	public RectTransform lineLayer;

	public RectTransform dirLayer;
	public RectTransform cellLayer;

	public RectTransform LoopEffectLayer; //循环成功特效层

	public Transform effectLayer;

	public RefineRewardView reward; //奖励预览
	public RefineBagView bagView; //背包
	public Button CompoundBtn; //炼制
	public Text putCount; //支持放入的次数


	// 滚动视图相关的引用
	public ScrollRect scroll;
	public RectTransform Content;
	public Button CloseBtn;
	public Button CloseBagBtn;

	//变形对象
	public RectTransform RewardPreviewObj; //预览奖励
	public RectTransform TipsControlObj; //提示和降星控制
	public RectTransform CompoundObj; //炼制奖励
	public RectTransform putCountObj; //可投入次数

	/// <summary>
	/// GetLoopCell picks one of these three cell prefabs by the loop's isMain and isStar flags.
	/// </summary>
	[Header("指定预设")] [Header("主材料环")] public MaterialLoopCell MainLoopPrefab;
	[Header("主材料环")] public MaterialLoopCell StarLoopPrefab;
	[Header("其他材料环")] public MaterialLoopCell OtherLoopPrefab;
	[Header("方向预设")] public TalentDir dirPrefab;
	[Header("线预设")] public RefineDirLine LinePrefab;

	/// <summary>
	/// Copied from Data.MaxPutIn on every UpdateDisplay and used only for the remaining-put label.
	/// </summary>
	private int MaxPut = 0; //所有创造的总材料数量

	/// <summary>
	/// Line keys are "fromName_toName"; cell names equal loop Ids, so the key for loop A to loop B
	/// is "A_B".
	/// </summary>
	private Dictionary<string, TalentDir> dirItems = new Dictionary<string, TalentDir>();
	private Dictionary<string, RefineDirLine> lineItems = new Dictionary<string, RefineDirLine>();
	/// <summary>
	/// Pixel distance per grid step; with U = 2 and CentreGridU = 0.5 a cell lands at x = (2 - 0.5)
	/// * 300 + 100 = 550.
	/// </summary>
	private int LoopDis = 300;

	/// <summary>
	/// Keyed by loop Id, filled by GetLoopCell and emptied by ClearDisplay; most lookups below
	/// index it directly and throw on an unknown Id.
	/// </summary>
	private Dictionary<string, MaterialLoopCell> LoopCells = new Dictionary<string, MaterialLoopCell>();
	private DataManager _data;
	/// <summary>
	/// Set true at the end of UpdateDisplay and false by ResetScale; it gates the zoom gesture and
	/// decides whether UpdateDisplay recenters the view.
	/// </summary>
	private bool isOpen = false;
	/// <summary>
	/// The data the grid was last built for; when it differs from DisplayedData, UpdateDisplay
	/// tears the grid down and rebuilds it.
	/// </summary>
	private RecipeCellData curData;

	/// <summary>
	/// Starting the bounds at zero keeps every Min at or below 0 and every Max at or above 0, which
	/// GetCentreGrid depends on.
	/// </summary>
	void Start()
	{
		MinGridU = 0;
		MinGridV = 0;
		MaxGridU = 0;
		MaxGridV = 0;
		CentreGridU = 0;
		CentreGridV = 0;
	}

	// 记录锚点的初始位置
	Vector2 anchoredPos = Vector2.zero;

	/// <summary>
	/// TouchScale clamps the zoom to this range; the panel also uses 0.6 for its reset or closed
	/// size and 0 to hide the layers.
	/// </summary>
	float MinScale = 0.4f;
	float MaxScale = 2.0f;
	private float CurScale = 1f;

	/// <summary>
	/// Overwritten with the entry loop's position when the grid is built; CloseAction scrolls back
	/// to it.
	/// </summary>
	Vector3 MainCellPos = new Vector3(600, -300);

	Vector3 ScalePos = new Vector3(600, -300);

	/// <summary>
	/// SetData calls this every time, so isInit lets the subscriptions be added once until
	/// RemoveListeners clears the flag and disposes them.
	/// </summary>
	public void AddListeners()
	{
		if (isInit)
		{
			return;
		}

		Listeners +=
			Rexes.UpdateRefineRewardInfo.AsRexListener()
				.Subscribe(result =>
				{
					//品质提升 词条激活
					{
						// The old reward is read before reward.SetData below overwrites it, so
						// this comparison must stay ahead of the state updates.
						if (reward.DisplayedData != null)
						{
							if (result != null)
							{
								var oldQuality = reward.DisplayedData.Item.GetItemObject().QualityLv;
								var newQuality = result.Item.GetItemObject().QualityLv;
								string tips = "";
								if (newQuality > oldQuality)
								{
									tips = "制作物“品质“提升！";
								}
								else if (newQuality < oldQuality)
								{
									tips = "制作物“品质“下降！";
								}

								if (!string.IsNullOrEmpty(tips))
								{
									TipMgr.ShowMsg(tips);
								}

								//------------------------------

								var OldPropertie = reward.DisplayedData.Item.GetProperties();
								var NewPropertie = result.Item.GetProperties();
								tips = "";
								// A property counts as activated only when the old list holds the
								// same ExId at a lower Lv: old Lv 1 and new Lv 2 shows a tip,
								// equal levels do not, and an ExId missing from the old list shows
								// nothing here.
								if (NewPropertie.Count > 0 && OldPropertie.Count > 0)
								{
									for (int i = 0; i < NewPropertie.Count; i++)
									{
										var item = NewPropertie[i];
										int index = OldPropertie.FindIndex(o => o.ExId == item.ExId && item.Lv > o.Lv);
										if (index >= 0)
										{
											TipMgr.ShowMsg($"激活效果：{item.Name}！");
										}
									}
								}
								else if (NewPropertie.Count > 0 && OldPropertie.Count <= 0)
								{
									for (int i = 0; i < NewPropertie.Count; i++)
									{
										var item = NewPropertie[i];
										TipMgr.ShowMsg($"激活效果：{item.Name}！");
									}
								}
							}
						}
					}

					// playPutEffect reads Data.isLastCompound before it is updated on the next
					// line, so the burst steps play only on the change into compound-ready.
					reward.SetData(result);
					Data.RefineItem = result;
					ResultData = result.Item;
					TalentPoint = result.TalentPoint;
					UpdateDisplay();
					UpdateMaterialLoop(Data.SelectLoop);
					playPutEffect(Data.SelectLoop);
					Data.isLastCompound = Data.IsRefineCompound();
				});
		Listeners +=
			Rexes.UnlockMaterialLoopInfo.AsRexListener()
				.Subscribe(result =>
				{
					UnlockLoop(result.Loops, result.AllLoops, result.IsUnlock);
				});
		Listeners +=
			Rexes.DeselectLoop.AsRexListener()
				.Subscribe(result =>
				{
					foreach (var loopCell in LoopCells.Values)
					{
						if (loopCell != null)
						{
							loopCell.UpdateSelectLoop();
						}
					}
				});
		// Passes loop effect info to the bag's effect view, ignoring results with no LoopData.
		ProvideHandler<LoopEffectInfo>(result =>
		{
			if (result.LoopData != null)
			{
				bagView.LoopEffect.SetData(result.LoopData);
			}
		});
		Listeners +=
			Rexes.DiscoverRecipeTips.AsRexListener()
				.Subscribe(Recipe =>
				{
					DiscoverRecipe(Recipe);
				});
		Listeners +=
			CompoundBtn.AsRexListener().Subscribe(_ =>
			{
				// Refining needs Data.IsRefineCompound; otherwise only a tip is shown and nothing
				// is sent.
				if (Data.IsRefineCompound())
				{
					//计算需消耗的材料和循环
					RefineLoopData.Clear();
					CostitemList.Clear();
					RefineRecipe = Data.SelectedRecipe;
					// Both lists are rebuilt on each click and later sent unchanged by
					// SendGetRefineItem; two loops each holding two of NumRid "a" give one cost
					// entry with Count 4.
					RefineLoopData.AddRange(Data.RefineData.GetRefineLoopPutItemData());
					for (int i = 0; i < RefineLoopData.Count; i++)
					{
						var loop = RefineLoopData[i];
						for (int j = 0; j < loop.ItemList.Count; j++)
						{
							var citem = loop.ItemList[j];
							// Merges entries with the same NumRid into one cost entry, a copy of the
							// first occurrence, so the loop's own items keep their counts.
							int index = CostitemList.FindIndex(t => t.NumRid == citem.NumRid);
							if (index >= 0)
							{
								CostitemList[index].Count += citem.Count;
							}
							else
							{
								CostitemList.Add((PlayerInventoryItem)PlayerInventoryItem.ClonePlayerInventoryItem(citem, null, true));
							}
						}
					}

					SendCheckRefineItem();
				}
				else
				{
					TipMgr.ShowMsg("主环材料未放齐,炼制失败");
				}
			});
		Listeners +=
			Rexes.RefineOpenClose.AsRexListener()
				.Subscribe(result =>
				{
					// Value 1 opens at scale 1, and any other value closes at 0.6; OnlyRefineClose
					// below uses 0, which also hides the layers through SetWinScale.
					if (result == 1)
					{
						// 打开
						CurScale = 1;
						OpenAction();
					}
					else
					{
						// 关闭
						CurScale = 0.6f;
						CloseAction();
					}

					SetWinScale(CurScale);
				});
		Listeners +=
			Rexes.OnlyRefineClose.AsRexListener()
				.Subscribe(result =>
				{
					//纯关闭
					// 关闭
					CurScale = 0;
					CloseAction();
					SetWinScale(CurScale);
				});
		Listeners +=
			CloseBtn.AsRexListener().Subscribe(_ =>
			{
				// Closing is ignored while the refine effect is running, between
				// HideRefineViewAndPlayEffect and PlayHCTXEnd.
				if (isRefineing)
				{
					return;
				}

				if (bagView.IsShow)
				{
					bagView.Closebtn.onClick.Invoke();
				}

				// Closing goes through the RefineOpenClose subscription above, which runs
				// CloseAction and scales to 0.6.
				Rexes.RefineOpenClose.Value = 0;
			});
		Listeners +=
			Rexes.UpdateRefineAdvanceItem.AsRexListener().Subscribe(_ =>
			{
				reward.SetAdvanceItem(Data.AdvanceItem);
			});
		Listeners +=
			CloseBagBtn.AsRexListener().Subscribe(_ =>
			{
				if (bagView.IsShow)
				{
					bagView.Closebtn.onClick.Invoke();
					reward.ResetAdvanceItemAction();
				}
			});
		// This listener sits outside Listeners, so RemoveListeners has to remove it separately.
		scroll.onValueChanged.AddListener(ScrollRect_OnValueChanged);

		isInit = true;
	}

	/// <summary>
	/// Closes the bag when the user drags the content. It only does so once the bag has finished
	/// showing and no GotoLoopPos tween is running, so scripted scrolling leaves the bag open.
	/// </summary>
	void ScrollRect_OnValueChanged(Vector2 pos)
	{
		if (anchoredPos == Vector2.zero)
		{
			anchoredPos = Content.anchoredPosition;
		}

		Vector2 curr = Content.anchoredPosition;
		if (anchoredPos == curr)
		{
			return;
		}

		anchoredPos = Content.anchoredPosition;
		if (bagView.IsShow && bagView.IsShowEnd && !isPlaying)
		{
			bagView.Closebtn.onClick.Invoke();
			reward.ResetAdvanceItemAction();
		}
	}

	//移除通知
	public void RemoveListeners()
	{
		isInit = false;
		if (Listeners != null)
		{
			Listeners.Dispose();
		}

		scroll.onValueChanged.RemoveListener(ScrollRect_OnValueChanged);
	}

	/// <summary>
	/// Each frame hands TickMgr a callback that runs TouchScale while the panel is open.
	/// </summary>
	void Update()
	{
		Get<TickMgr>().AddTick(() =>
		{
			if (!isOpen)
			{
				return;
			}

			TouchScale();
		});
	}

	/// <summary>
	/// Resets the selection and recipe, restores scroll inertia and cancels any pending timeout.
	/// ResetScale sets isOpen false so the next UpdateDisplay recenters. The preview reward uses an
	/// empty key and is stored before base.SetData.
	/// </summary>
	public override void SetData(RecipeCellData displayedData)
	{
		Data.SelectLoop = "";
		RefineRecipe = "";

		scroll.decelerationRate = 0.135f;
		scroll.inertia = true;
		if (IsInvoking("OnSendRefineTimeoutCall"))
		{
			CancelInvoke("OnSendRefineTimeoutCall");
		}

		ResetScale();
		AddListeners();
		TalentPoint = 0;
		Data.MaterialSort.Clear();

		if (displayedData != null)
		{
			var data = Data.RefineData.GetPreviewReward("");
			reward.SetData(data);
			Data.RefineItem = data;
			ResultData = data.Item;
			TalentPoint = data.TalentPoint;
		}

		base.SetData(displayedData);

		// Aligning curData after base.SetData makes a following UpdateDisplay skip the rebuild
		// branch.
		curData = DisplayedData;
		if (displayedData != null)
		{
			bagView.Closebtn.onClick.Invoke();
			reward.ResetAdvanceItemAction();
		}

		// Matches the default centre (600, -300) that UpdateDisplay starts from.
		scroll.content.localPosition = new Vector3(600, -300);
		Data.IsTouchRefineObj = false;
	}


	Vector3 offPos;
	bool isPlaying = false;

	/// <summary>
	/// Rebuilds the grid only when the shown recipe changed, then refreshes lines, the compound
	/// button and the put count every time.
	/// </summary>
	public override void UpdateDisplay()
	{
		base.UpdateDisplay();
		//---------------设置中心位置--------------
		Vector3 pos = new Vector3(600, -300); //起始主环位置

		MaxPut = Data.MaxPutIn;
		bool IsFirstLoad = false;
		//--------第一次加载时候的初始化------------
		if (curData != DisplayedData)
		{
			IsFirstLoad = true;
			// ClearDisplay calls ResetScale, which sets isOpen false, so a rebuild always ends by
			// scrolling to the entry loop.
			ClearDisplay();
			LoopIds = RecipeFeatures.GetRecipeAllLoop(DisplayedData.config.Id);
			LoopInfoList = RecipeFeatures.GetRecipeAllLoopInfo(DisplayedData.config.Id);
			foreach (MaterialLoop item in LoopInfoList)
			{
				// GetLoopCell adds each loop to LoopCells, so a duplicate Id in LoopInfoList makes
				// Dictionary.Add throw.
				MaterialLoopCell loopCell = GetLoopCell(item);
				//找到最大最小U、V来找到中央数据
				MinGridU = Mathf.Min(MinGridU, item.U);
				MinGridV = Mathf.Min(MinGridV, item.V);
				MaxGridU = Mathf.Max(MaxGridU, item.U);
				MaxGridV = Mathf.Max(MaxGridV, item.V);

				loopCell.SetData(new MaterialLoopData()
				{
					Loop = item.Id,
				});
				loopCell.onClickCell = OnClickMaterialLoop;
			}

			GetCentreGrid();
			foreach (var item in LoopCells.Values)
			{
				if (item != null)
				{
					MaterialLoop loopInfo = item.DisplayedData.LoopInfo;
					// With bounds U -2..4 and V 0..2 the centre is (1, 1); a loop at U = 3, V = 0
					// goes to (2 * 300 + 100, 1 * 300 - 100) = (700, 200), and V grows downward on
					// screen.
					Vector3 loopPos = new Vector3((loopInfo.U - CentreGridU) * LoopDis + 100,
						(CentreGridV - loopInfo.V) * LoopDis - 100);
					item.transform.localPosition = loopPos;
					if (loopInfo.IsEnterPos)
					{
						pos = MainCellPos = loopPos;
					}
				}
			}

			//创建环之间的连线
			List<string> starLoops = Data.RefineData.GetStarLoops();
			// A line is drawn from each loop to every NextLoop target that has a cell and is not a
			// star loop, so star loops never get incoming lines.
			foreach (var item in LoopInfoList)
			{
				MaterialLoopCell cell = LoopCells[item.Id];
				foreach (var loop in item.NextLoop)
				{
					if (LoopCells.ContainsKey(loop) && !starLoops.Contains(loop))
					{
						MaterialLoopCell nextCell = LoopCells[loop];
						CreateLineItem(cell.name + "_" + nextCell.name, cell.transform.localPosition, nextCell.transform.localPosition);
					}
				}
			}

			curData = DisplayedData;
		}

		UpdateDirLine(IsFirstLoad);
		CompoundBtn.gameObject.SetActive(Data.IsRefineCompound());

		//--------计算可投入次数已投入数--------
		putCount.text = "可放入次数:" + Mathf.Max(0, MaxPut - Data.GetTotalPutCount()).ToString();
		// Recentering happens only right after a reset, so later refreshes keep the player's
		// scroll position.
		if (!isOpen)
		{
			GotoLoopPos(pos);
		}

		isOpen = true;
	}

	/// <summary>
	/// Refreshes every cell and its tip view against ResultData, then updates each existing line by
	/// whether its target loop is unlocked; the second ChangeImg argument is 0 on a first build and
	/// 1 otherwise.
	/// </summary>
	private void UpdateDirLine(bool isInitView)
	{
		List<string> starLoops = Data.RefineData.GetStarLoops();
		foreach (var item in LoopCells.Values)
		{
			item.UpdateDisplay();
			item.SetTipView(ResultData);
			foreach (var loop in item.DisplayedData.LoopInfo.NextLoop)
			{
				if (LoopCells.ContainsKey(loop) && !starLoops.Contains(loop))
				{
					MaterialLoopCell nextCell = LoopCells[loop];
					string key = item.name + "_" + nextCell.name;
					if (lineItems.ContainsKey(key))
					{
						lineItems[key].ChangeImg(LoopCells[loop].DisplayedData.IsUnlock() ? 1 : 0,
							isInitView ? 0 : 1);
					}
				}
			}
		}
	}

	//===============清除所有对象状态===========
	public override void ClearDisplay()
	{
		// Each cell's data is set to null before it goes back to the pool, and all three
		// dictionaries are emptied along with the grid bounds.
		base.ClearDisplay();
		//---------------清除循环控件---------------
		foreach (var item in LoopCells.Values)
		{
			item.SetData(null);
			ObjectPool.Instance.RecycleObj(item.gameObject);
		}

		LoopCells.Clear();

		//=================清除控件中的方向================
		foreach (var item in dirItems.Values)
		{
			ObjectPool.GetInstance().RecycleObj(item.gameObject);
		}

		dirItems.Clear();

		foreach (var item in lineItems.Values)
		{
			ObjectPool.GetInstance().RecycleObj(item.gameObject);
		}

		MinGridU = 0;
		MinGridV = 0;
		MaxGridU = 0;
		MaxGridV = 0;
		lineItems.Clear();

		ResetScale();
		Data.MaterialSort.Clear();
		// A null curData makes the next UpdateDisplay with data rebuild the grid.
		curData = null;
	}


	//获取制作核心环
	/// <summary>
	/// 获取核心循环
	/// </summary>
	/// <param name="LoopInfo"></param>
	/// <returns></returns>
	public MaterialLoopCell GetLoopCell(MaterialLoop LoopInfo)
	{
		// Picks the prefab by type and gives every non-main loop the big lock. A star loop
		// matching the pending action key starts hidden and is queued in actObjs for PlayStarLoop
		// to pop in. The cell name is set to the loop Id, which line keys rely on.
		bool tip = true;
		GameObject GetLoopObj;
		if (LoopInfo.isMain)
		{
			GetLoopObj = ObjectPool.Instance.GetObj(MainLoopPrefab.gameObject, null);
		}
		else if (LoopInfo.isStar)
		{
			GetLoopObj = ObjectPool.Instance.GetObj(StarLoopPrefab.gameObject, null);
			if (Data.GetActionStarLoopKey(DisplayedData.config.Id) == LoopInfo.Id)
			{
				tip = false;
			}
		}
		else
		{
			GetLoopObj = ObjectPool.Instance.GetObj(OtherLoopPrefab.gameObject, null);
		}

		MaterialLoopCell loopCell = GetLoopObj.GetComponent<MaterialLoopCell>();
		loopCell.name = LoopInfo.Id;
		loopCell.IsMain = LoopInfo.isMain;
		loopCell.transform.SetParent(cellLayer, false);

		loopCell.transform.localRotation = Quaternion.identity;
		loopCell.transform.localScale = Vector3.one;

		loopCell.SetBigLock(!LoopInfo.isMain);
		LoopCells.Add(LoopInfo.Id, loopCell);
		GetLoopObj.gameObject.SetActive(tip);
		if (!tip)
		{
			actObjs.Add(GetLoopObj);
		}

		return loopCell;
	}

	
	/// <summary>
	/// Hidden star-loop objects waiting for PlayStarLoop, which shows them and clears the list.
	/// </summary>
	private List<GameObject> actObjs = new List<GameObject>();

	/// <summary>
	/// 从对象池获取循环上的方向点
	/// </summary>
	/// <param name="key"></param>
	/// <param name="pos1"></param>
	/// <param name="pos2"></param>
	/// <returns></returns>
	private TalentDir CreateDirItem(string key, Vector3 pos1, Vector3 pos2)
	{
		// Reuses the direction point already stored under the key, otherwise takes one from the
		// pool; either way it is reparented, reset and aimed from pos1 to pos2.
		TalentDir item;
		if (!dirItems.ContainsKey(key))
		{
			item = ObjectPool.GetInstance().GetObj(dirPrefab.gameObject, null).GetComponent<TalentDir>();
			dirItems.Add(key, item);
		}
		else
		{
			item = dirItems[key];
		}

		item.transform.SetParent(dirLayer.transform, false);
		item.transform.localScale = Vector3.one;
		item.transform.localRotation = Quaternion.identity;
		item.transform.localPosition = pos1;
		item.gameObject.SetActive(true);
		item.ChangeImg(0);
		item.SetTargetPos(pos1, pos2);
		return item;
	}

	/// <summary>
	/// 从对象池获取循环之间的连线
	/// </summary>
	/// <param name="key"></param>
	/// <param name="pos1"></param>
	/// <param name="pos2"></param>
	/// <returns></returns>
	private RefineDirLine CreateLineItem(string key, Vector3 pos1, Vector3 pos2)
	{
		// Same reuse-or-pool pattern for lines; ChangeImg(0, 0) is a neutral start that
		// UpdateDirLine then corrects.
		RefineDirLine item;
		if (!lineItems.ContainsKey(key))
		{
			item = ObjectPool.GetInstance().GetObj(LinePrefab.gameObject, null).GetComponent<RefineDirLine>();
			lineItems.Add(key, item);
		}
		else
		{
			item = lineItems[key];
		}

		item.transform.SetParent(lineLayer.transform, false);
		item.transform.localScale = new Vector3(1, 1, 1);
		item.transform.localPosition = pos1;
		item.gameObject.SetActive(true);
		item.ChangeImg(0, 0);
		item.SetTargetPos(pos1, pos2);
		return item;
	}

	/// <summary>
	/// 材料环的点击逻辑
	/// </summary>
	/// <param name="data"></param>
	private void OnClickMaterialLoop(MaterialLoopData data)
	{
		// The previous selection is kept before it is overwritten so its cell can drop its
		// highlight. Setting IsTouchRefineObj tells the touch handling that this press was on a
		// loop. The view scrolls to the loop plus an offset of (200, -80).
		if (data == null)
		{
			return;
		}

		offPos.x = 200;
		offPos.y = -80;
		string newLoop = Data.SelectLoop;
		Data.SelectLoop = data.Loop;
		//对上一个高亮的材料环进行刷新
		if (!string.IsNullOrEmpty(newLoop))
		{
			LoopCells[newLoop].UpdateSelectLoop();
		}

		//刷新到刚选择的高亮环上
		bagView.SetData(data);
		bagView.gameObject.SetActive(true);
		bagView.OnPutUpdate = OnPutUpdate;
		LoopCells[data.Loop].UpdateDisplay();
		bagView.LoopEffect.SetData(data); //先传环上效果
		Vector3 pos = LoopCells[data.Loop].transform.localPosition;
		Data.IsTouchRefineObj = true;
		GotoLoopPos(pos + offPos);
	}

	/// <summary>
	/// 滚到坐标的位置 逻辑处理
	/// </summary>
	/// <param name="pos"></param>
	private void GotoLoopPos(Vector3 pos)
	{
		// Both branches of each check give the negated coordinate: pos (600, -300) becomes (-600,
		// 300), and at CurScale 0.6 the tween targets (-360, 180).
		Content.DOKill();
		Vector2 v2 = Vector2.zero;
		if (pos.x > 0)
		{
			v2.x = 0 - pos.x;
		}
		else
		{
			v2.x = Mathf.Abs(pos.x);
		}

		if (pos.y > 0)
		{
			v2.y = 0 - pos.y;
		}
		else
		{
			v2.y = Mathf.Abs(pos.y);
		}

		// Inertia stays off for the 0.4-second tween. isPlaying is cleared 0.3 seconds after it
		// ends by GotoActionEnd, which keeps ScrollRect_OnValueChanged from closing the bag in
		// that window.
		isPlaying = true;
		scroll.inertia = false;
		scroll.decelerationRate = 0;
		Content.DOKill();
		//播放时候禁用左右移动，要不然会有放大卡住的情况，播放放大后，开启
		Content.DOAnchorPos(v2 * CurScale, 0.4f, false).OnComplete(() =>
		{
			scroll.inertia = true;
			scroll.decelerationRate = 0.135f;
			Content.DOKill();

			Invoke("GotoActionEnd", 0.3f);
		});
	}

	void GotoActionEnd()
	{
		LogHelperClient.Log("GotoActionEnd");
		isPlaying = false;
	}

	/// <summary>
	/// 刷新方向中的高亮
	/// </summary>
	/// <param name="Loop"></param>
	private void UpdateMaterialLoop(string Loop)
	{
		// Unknown or empty Ids do nothing. A put plays the put effect; otherwise the big lock is
		// refreshed only while the recipe is not compound-ready and the loop is not a main loop.
		if (LoopCells.ContainsKey(Loop))
		{
			LoopCells[Loop].UpdateDisplay(); //创建界面
			LoopCells[Loop].ShowEffectInfo();
			var isMainLoop = Data.MainLoops.Contains(Loop);
			if (Data.isPutItem)
			{
				LoopCells[Loop].PutbEffect();
			}
			else
			{
				if (!Data.isPutItem && !Data.IsRefineCompound() && !isMainLoop)
				{
					LoopCells[Loop].UpdateBigLook();
				}
			}
		}
	}

	/// <summary>
	/// Grid bounds gathered while building; reset to zero by Start and ClearDisplay.
	/// </summary>
	int MinGridU; //找到最小U
	int MinGridV;
	int MaxGridU;
	int MaxGridV;
	float CentreGridU;
	float CentreGridV;
	List<string> LoopIds;
	List<MaterialLoop> LoopInfoList;
	PlayerInventoryItem ResultData;
	int TalentPoint;

	/// <summary>
	/// 计算出居中的数据
	/// </summary>
	private void GetCentreGrid()
	{
		//计算起始偏移量
		CentreGridV = (Mathf.Abs(MaxGridV) - Mathf.Abs(MinGridV)) * 0.5f;
		// Because Min is at or below 0 and Max at or above 0, Abs(Max) - Abs(Min) equals Max +
		// Min, so this is the midpoint: U from -2 to 4 gives (4 - 2) * 0.5 = 1.
		CentreGridU = (Mathf.Abs(MaxGridU) - Mathf.Abs(MinGridU)) * 0.5f;
	}

	/// <summary>
	/// The bag view calls this after a put. It adds the item to the loop's data and refreshes the
	/// whole panel; LoopCells[Loop] throws before the null check if the Id is missing.
	/// </summary>
	private void OnPutUpdate(string Loop, ItemVO item)
	{
		MaterialLoopCell targetCell = LoopCells[Loop];
		if (targetCell != null)
		{
			targetCell.DisplayedData.AddMaterial(item);
		}

		UpdateDisplay();
	}

	/// <summary>
	/// 1,解锁循环时，会调用这个方法
	/// </summary>
	/// <param name="Loops"></param>
	/// <param name="IsUnlock"></param>
	private void UnlockLoop(List<string> Loops, List<string> AllLoop, bool IsUnlock)
	{
		// Each listed loop with a cell gets its unlock flag set to IsUnlock and is refreshed, and
		// unknown Ids are skipped; line images update on the next UpdateDirLine.
		foreach (string loop in Loops)
		{
			if (LoopCells.ContainsKey(loop))
			{
				if (IsUnlock)
				{
					LoopCells[loop].DisplayedData.SetUnlock(true);
				}
				else
				{
					LoopCells[loop].DisplayedData.SetUnlock(false);
				}

				LoopCells[loop].UpdateDisplay();
			}
		}
	}

	/// <summary>
	/// IsZoom makes the first pinch frame take its own distance as the last one, so that frame adds
	/// no zoom.
	/// </summary>
	private bool IsZoom;
	private float DoubleTouchCurrDis;
	private float DoubleTouchLastDis;

	/// <summary>
	/// 科研缩放手势
	/// </summary>
	public void TouchScale()
	{
		if (!isOpen)
		{
			return;
		}

		bool canScale = false;
		//双指
		if (Input.touchCount > 1 && (Input.GetTouch(0).phase == TouchPhase.Moved ||
		                             Input.GetTouch(1).phase == TouchPhase.Moved))
		{
			Touch TouchZero = Input.GetTouch(0);
			Touch TouchOne = Input.GetTouch(1);

			//2.2）计算出当前两点触摸点的位置；
			Vector2 TouchZeroLastPos = TouchZero.position;
			Vector2 TouchOneLastPos = TouchOne.position;

			//3）计算出当前连个触点的距离;
			DoubleTouchCurrDis = Vector2.Distance(TouchZeroLastPos, TouchOneLastPos); //计算此时双点之间的距离
			if (!IsZoom)
			{
				DoubleTouchLastDis = DoubleTouchCurrDis;
				IsZoom = true;
			}

			//判断两次双点击距离之间的差值
			float dis = DoubleTouchCurrDis - DoubleTouchLastDis;
			// Each pixel of change in finger distance moves the scale by 0.1: a 2-pixel spread
			// adds 0.2.
			CurScale += dis* 0.1f;
			DoubleTouchLastDis = DoubleTouchCurrDis;
			canScale = true;
		}
		else if (Input.GetKey(KeyCode.LeftAlt) && Input.GetMouseButton(0))
		{
			// In the editor or on desktop, holding Alt with the left mouse button zooms by the sum
			// of both mouse axes times 0.1.
			CurScale += (Input.GetAxis("Mouse X") + Input.GetAxis("Mouse Y")) * 0.10f;
			canScale = true;
		}

		if (canScale)
		{
			// The result is clamped to MinScale..MaxScale, 0.4 to 2.0, before being applied.
			if (CurScale <= MinScale)
			{
				CurScale = MinScale;
			}
			else if (CurScale >= MaxScale)
			{
				CurScale = MaxScale;
			}

			SetWinScale(CurScale);
		}
	}

	private float touchTime = 0;

	/// <summary>
	/// Acts at most once every 0.3 seconds while a press is held. It closes the bag unless the
	/// press started on a loop, a hold is active or a guide step is running, then clears
	/// IsTouchRefineObj for the next press.
	/// </summary>
	private void TouchCatch()
	{
		if (isOpen)
		{
			if (Input.GetMouseButton(0) || Input.touchCount == 1)
			{
				var curTime = Time.time;
				if (curTime - touchTime > 0.3)
				{
					touchTime = curTime;
					if (bagView.IsShow && !Data.IsTouchRefineObj && !Data.IsTouchHold &&
					    Data.Guide.GetCurGuide() == null)
					{
						bagView.Closebtn.onClick.Invoke();
						reward.ResetAdvanceItemAction();
					}

					Data.IsTouchRefineObj = false;
				}
			}
		}
	}

	/// <summary>
	/// ReSet
	/// </summary>
	void ResetScale()
	{
		// 0.6 is the resting size; clearing isOpen makes the next UpdateDisplay recenter on the
		// entry loop.
		CurScale = 0.6f;
		SetWinScale(CurScale);
		isOpen = false;
	}

	/// <summary>
	/// 发现新配方
	/// </summary>
	/// <param name="recipe"></param>
	void DiscoverRecipe(string recipe)
	{
		// Opens a confirm dialog whose confirm action gets the recipe Id through ActionParam and
		// whose cancel runs OnCancelRecipe.
		var title = StringHelper.GetRyanTextLine("发现了新配方！");
		var info = StringHelper.GetRyanTextLine("是否消耗放入的素材研发新配方");
		var info1 = "";

		UIManager.Instance.Show("Panel_ConfirmTips", new OpenParam()
		{
			Title = title,
			msgStr = info,
			msgStr2 = info1,
			ActionParam = recipe,
			actionCall = OnConfirmRecipe,
			callBack = OnCancelRecipe
		});
	}

	protected void OnConfirmRecipe(string recipe)
	{
		RecipeModelSender recipeModelSender = Get<RecipeModelSender>();
		if (recipeModelSender == null)
		{
			return;
		}

		// On a result the panel closes and the new recipe Id is published; the success tip below
		// shows as soon as the request is sent.
		RefineRecipe refineRecipe = new RefineRecipe();
		// The loop that revealed the recipe (put in last, as OnCancelRecipe takes it back) and its items.
		refineRecipe.Loop = Data.RefineData.GetMaterialLoopSort()[0];
		refineRecipe.ItemList = Data.RefineData.GetRefineCostItemByLoop(refineRecipe.Loop);
		recipeModelSender.SendRefineRecipe(refineRecipe)
			.OnResult(r =>
			{
				Rexes.RefineOpenClose.Value = 0;
				Rexes.UpdateRefineRecipe.Value = r.RecipeId;
			});

		TipMgr.ShowMsg("恭喜，成功研发了新配方");
	}


	protected void OnCancelRecipe()
	{
		// The callback gives back the material from the revealing loop, replaces MaterialSort and
		// updates the cell and the open bag. A non-null reward is republished, which runs the
		// reward subscription with its tips, refresh and effects.
		Data.RefineData.CancelActivateRecipe(
			(Reward, Loop, AddMaterialLoopSort) =>
			{
				Data.FetchMaterialResult(Loop);
				Data.MaterialSort = AddMaterialLoopSort;
				if (LoopCells.ContainsKey(Loop))
				{
					LoopCells[Loop].DisplayedData.RemoveMaterial();
					LoopCells[Loop].UpdateDisplay();
					if (bagView.gameObject.activeSelf)
					{
						bagView.UpdateView(LoopCells[Loop].DisplayedData);
					}
				}


				if (Reward != null)
				{
					Rexes.UpdateRefineRewardInfo.Value = Reward;
				}
			});
	}

	/// <summary>
	/// 显示对应id的图纸视图
	/// </summary>
	/// <param name="loopId"></param>
	public void SelectCell(string loopId)
	{
		// Behaves like tapping the loop; unknown Ids are ignored.
		if (LoopCells.ContainsKey(loopId))
		{
			OnClickMaterialLoop(LoopCells[loopId].DisplayedData);
		}
	}

	/// <summary>
	/// 设置显示大小
	/// </summary>
	/// <param name="scale"></param>
	private void SetWinScale(float scale)
	{
		// Layers are shown or hidden at once by the sign of scale, while the size tweens over 0.25
		// seconds.
		lineLayer.gameObject.SetActive(scale > 0);
		dirLayer.gameObject.SetActive(scale > 0);
		cellLayer.gameObject.SetActive(scale > 0);
		lineLayer.transform.DOScale(scale, 0.25f);
		dirLayer.transform.DOScale(scale, 0.25f);
		cellLayer.transform.DOScale(scale, 0.25f);
	}

	/// <summary>
	///打开的动画，让预览和控制对象出现
	/// </summary>
	void OpenAction()
	{
		RewardPreviewObj.gameObject.SetActive(true);
		TipsControlObj.gameObject.SetActive(true);
		CompoundObj.gameObject.SetActive(true);
		putCountObj.gameObject.SetActive(true);

		RewardPreviewObj.DOKill();
		TipsControlObj.DOKill();
		CompoundObj.DOKill();
		putCountObj.DOKill();

		RewardPreviewObj.DOAnchorPosX(6, 0.25f);
		TipsControlObj.DOAnchorPosY(23, 0.25f);
		CompoundObj.DOAnchorPosX(-117, 0.25f);
		putCountObj.DOAnchorPosX(-120, 0.25f);
		// The preview is recomputed and _isCompounding cleared. A pending star-loop key clears
		// curData so UpdateDisplay rebuilds and GetLoopCell hides the new star loop; the view then
		// scrolls to it and pops it in after 0.5 seconds.
		if (DisplayedData != null)
		{
			var data = Data.RefineData.GetPreviewReward("");
			reward.SetData(data);
			Data.RefineItem = data;
			ResultData = data.Item;
			TalentPoint = data.TalentPoint;
			_isCompounding = false;
			if (!string.IsNullOrEmpty(Data.GetActionStarLoopKey(DisplayedData.config.Id)))
			{
				curData = null;
			}

			UpdateDisplay();
			if (actObjs.Count > 0)
			{
				Vector3 pos = actObjs[0].transform.localPosition;
				GotoLoopPos(pos);
				Invoke("PlayStarLoop", 0.5f);
			}

			// The key is removed after use so the next open does not replay the star-loop reveal.
			Data.RemoveActionStarLoopKey(DisplayedData.config.Id);
		}
	}

	void PlayStarLoop()
	{
		// Each object snaps to scale 0, grows to 1.25 in 0.35 seconds, then settles to 0.8 and 1
		// in 0.15 seconds each, 0.65 seconds in all, under tween id 11212 plus its index.
		for (int i = 0; i < actObjs.Count; i++)
		{
			Sequence sequence = DOTween.Sequence();
			var tip = actObjs[i];
			tip.SetActive(true);
			sequence.SetId(11212 + i);
			sequence.SetAutoKill(true);
			sequence.Append(tip.transform.DOScale(0, 0));
			sequence.Append(tip.transform.DOScale(1.25f, 0.35f));
			sequence.Append(tip.transform.DOScale(0.8f, 0.15f));
			sequence.Append(tip.transform.DOScale(1f, 0.15f));
			sequence.OnComplete(() => { });
		}

		actObjs.Clear();
	}

	void CloseAction()
	{
		RewardPreviewObj.DOKill();
		TipsControlObj.DOKill();
		CompoundObj.DOKill();
		putCountObj.DOKill();

		TipsControlObj.DOAnchorPosY(-400, 0.25f);
		CompoundObj.DOAnchorPosX(1000, 0.25f);
		putCountObj.DOAnchorPosX(1000, 0.25f);

		// The four objects are deactivated only after the preview has slid out, 0.25 seconds
		// later.
		RewardPreviewObj.DOAnchorPosX(-1000, 0.25f).OnComplete(() =>
		{
			RewardPreviewObj.gameObject.SetActive(false);
			TipsControlObj.gameObject.SetActive(false);
			CompoundObj.gameObject.SetActive(false);
			putCountObj.gameObject.SetActive(false);
		});
		// Clears the refine data and the selection and resets every loop's contents, then cancels
		// any pending timeout and scrolls back to the entry loop.
		Data.ResetRefine();
		Data.SelectLoop = "";
		foreach (MaterialLoopCell item in LoopCells.Values)
		{
			item.DisplayedData.ResetLoop();
			item.UpdateDisplay();
			item.DeselectLoop();
		}

		UpdateDirLine(false);
		CancelInvoke("OnSendRefineTimeoutCall");
		GotoLoopPos(MainCellPos);
	}

	/// <summary>
	/// Steps for EffectEnumerator: "1" bursts the main loops, "2" small-bursts every loop, "3"
	/// refreshes every big lock, and "4" activates the selected loop.
	/// </summary>
	private List<string> sortList = new List<string>();

	void playPutEffect(string putLoop)
	{
		sortList.Clear();
		// Steps 1 to 3 are added only on the change from not ready to compound-ready; step 4 is
		// always added.
		if (!Data.isLastCompound && Data.IsRefineCompound())
		{
			sortList.Add("1");
			sortList.Add("2");
			sortList.Add("3");
		}

		sortList.Add("4");

		// The coroutine is started by name, so renaming EffectEnumerator needs this string changed
		// too.
		QueuedAction.Do(() => { StartCoroutine("EffectEnumerator"); });
	}

	IEnumerator EffectEnumerator()
	{
		// Steps run 0.5 seconds apart; with all four queued the sequence takes about 2 seconds.
		for (int i = 0; i < sortList.Count; i++)
		{
			switch (sortList[i])
			{
				case "1":
				{
					foreach (var loop in Data.MainLoops)
					{
						LoopCells[loop].BigBombEffect();
					}
				}
					break;
				case "2":
				{
					foreach (var loop in LoopCells.Keys)
					{
						LoopCells[loop].SamllBombEffect();
					}
				}
					break;
				case "3":
				{
					foreach (var loop in LoopCells.Keys)
					{
						LoopCells[loop].UpdateBigLook();
					}
				}
					break;
				case "4":
				{
					if (LoopCells.ContainsKey(Data.SelectLoop))
					{
						LoopCells[Data.SelectLoop].ActivateLoopEffect();
					}
				}
					break;
			}

			yield return new WaitForSeconds(0.5f);
		}

		yield return null;
	}

	private GameObject HCTX;
	/// <summary>
	/// True from the start of the pooled refine effect until PlayHCTXEnd finishes; the close button
	/// checks it.
	/// </summary>
	private bool isRefineing = false;

	IEnumerator HideRefineViewAndPlayEffect()
	{
		// After the 0.25-second close slide, the pooled "LZ_HCTX" effect is placed under
		// effectLayer and given the "play" trigger.
		CloseAction();
		lineLayer.gameObject.SetActive(false);
		dirLayer.gameObject.SetActive(false);
		cellLayer.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.25f);
		ObjectPool.Instance.GetObj("LZ_HCTX", (obj) =>
		{
			if (obj != null)
			{
				HCTX = obj;
				Animator anim = HCTX.GetComponent<Animator>();
				if (anim != null)
				{
					anim.SetTrigger("play");
				}
			}
		}, effectLayer);
		isRefineing = true;
		QueuedAction.Do(() => { StartCoroutine("PlayHCTXEnd"); });
	}

	IEnumerator PlayHCTXEnd()
	{
		// The request is sent 2.5 seconds after the effect starts, once the pooled effect has been
		// returned.
		yield return new WaitForSeconds(2.5f);
		if (HCTX != null)
		{
			ObjectPool.Instance.RecycleObj(HCTX);
			HCTX = null;
		}

		yield return null;
		isRefineing = false;
		SendGetRefineItem();
	}

	/// <summary>
	/// Set by SendCheckRefineItem and cleared on a result, an error, the timeout or OpenAction.
	/// </summary>
	private bool _isCompounding; //防止重复点击炼制

	/// <summary>
	/// 获取炼制结果
	/// </summary>
	void SendCheckRefineItem()
	{
		// Only guards and starts the effect; the request itself goes out later from PlayHCTXEnd
		// through SendGetRefineItem.
		if (_isCompounding)
		{
			return;
		}

		RecipeModelSender recipeModelSender = Get<RecipeModelSender>();
		if (recipeModelSender == null)
		{
			return;
		}

		_isCompounding = true;
		if (bagView.IsShow)
		{
			bagView.Closebtn.onClick.Invoke();
		}

		StartCoroutine("HideRefineViewAndPlayEffect");
	}

	void SendGetRefineItem()
	{
		RecipeModelSender recipeModelSender = Get<RecipeModelSender>();
		if (recipeModelSender == null)
		{
			return;
		}

		// Sends the cost list, loop data and recipe captured at the compound click.
		GetRefineItem Item = new GetRefineItem();
		Item.ItemList = CostitemList;
		Item.LoopDatas = RefineLoopData;
		Item.Recipe = RefineRecipe;

		recipeModelSender.SendGetRefineItem(Item)
			.OnResult(result =>
			{
				_isCompounding = false;
				//消耗材料
				int old_Exp = Data.GetRecipesExp(result.RecipeId);
				int old_StarLv = Data.GetRecipesStarLv(result.RecipeId);
				Data.AddRecipesExp(result.RecipeId, result.Exp);
				string msgStr2 = $"{old_StarLv}_{old_Exp}_{result.Exp}";

				Rexes.RefineOpenClose.Value = 0;
				UIManager.Instance.Show("Panel_RefineResult", new OpenParam()
				{
					itemData = result.Item,
					msgStr = result.Talent.ToString(),
					keyStr = result.RecipeId,
					msgStr2 = msgStr2
				});

				//关闭，用户将会看见获得的道具
				var tempItem = result.Item;
				var QLv = tempItem.GetItemObject().QualityLv;
				var properties = tempItem.GetProperties();
				var properlv = 0;
				// Property levels are summed for logging: levels 2 and 3 give 5.
				for (int i = 0; i < properties.Count; i++)
				{
					properlv += properties[i].Lv;
				}

				SendMsgHelper.SendServerStateLog(ServerStateLogType.推炉的炼制事件, QLv, properlv, 1, 0, 0, 0,
					tempItem.Item);
				// -------发送sdk统计------
				Dictionary<string, string> data = new Dictionary<string, string>();
				data.Add("Id", result.RecipeId);
				data.Add("Exp", result.Exp.ToString());
				data.Add("Count", "1");
				data.Add("Star", Data.GetRecipData(result.RecipeId).StarLv.ToString());
				data.Add("ItemId", tempItem.Item);
				data.Add("ItemQLv", QLv.ToString());
				data.Add("PropertieLv", properlv.ToString());
				GSdk.Statistic.RecipeUse(data);

				isSendRet = true;
				CancelInvoke("OnSendRefineTimeoutCall");
			}).OnError(e => //连接超时，能恢复
			{
				Rexes.RefineOpenClose.Value = 0;
				_isCompounding = false;
				TipMgr.ShowMsg("炼制失败");
				isSendRet = true;
				CancelInvoke("OnSendRefineTimeoutCall");
			});
		// Every child of effectLayer goes back to the pool, walking backwards by index.
		for (int i = effectLayer.childCount - 1; i >= 0; i--)
		{
			GameObject go = effectLayer.GetChild(i).gameObject;
			ObjectPool.Instance.RecycleObj(go);
		}

		// isSendRet marks whether a reply has come back; the timeout is rescheduled for 15 seconds
		// after each send.
		isSendRet = false;
		CancelInvoke("OnSendRefineTimeoutCall");
		Invoke("OnSendRefineTimeoutCall", 15);
	}

	void OnSendRefineTimeoutCall()
	{
		// Does nothing if a reply or error already arrived; otherwise closes the panel, allows
		// another compound and shows a timeout tip.
		if (isSendRet)
		{
			return;
		}

		Rexes.RefineOpenClose.Value = 0;
		_isCompounding = false;

		TipMgr.ShowMsg("炼制返回超时");
	}

	bool isInit = false;
	private string RefineRecipe = "";

	private List<LoopData> RefineLoopData = new List<LoopData>();
	private List<PlayerInventoryItem> CostitemList = new List<PlayerInventoryItem>();
	/// <summary>
	/// Starts true so no timeout reports anything before the first send.
	/// </summary>
	bool isSendRet = true;
}
