/*
 * Keeps per-player client state for several screens: a polled queue of skill items waiting for a
 * level-up notice, "new" markers for recipes, items and handbook entries, the working state of the
 * refine screen, the main-story node trigger and per-tile map events. Most values live in
 * dataCache.Data or in private collections declared elsewhere in the class. The refine methods
 * expect EnterRefine to run first, so that RefineData, the unlocked loops and the per-loop
 * material lists all belong to the selected recipe. Later calls place or take back materials, and
 * GetAllRefineMaterial subtracts what is already placed from bag items. CheckSkillLvUp re-runs
 * itself once a second through Invoke while items remain queued.
 */
using ZalreRen.Models;
using BattleModels = ZalreRen.Models.BattleModels;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.ViewModels;
using System.Collections.Generic;
using Melvitor.Networking;
using Melvitor;
using ZalreRen.Models.CoreModels;
using Melvitor.Rex;
using Melvitor.UnityRex;
using ZalreRen.Models.RefineEffectModel;
using System.Linq;
using System;
using UnityEngine;
using IxmeNo;


public partial class DataManager : RexSubSystem
{

	/// <summary>
	/// Two cases announce an item: one whose LastStartTime is 0 and whose IsShowed is false is
	/// announced at once; a timed item is announced only after its window has ended. Each
	/// announcement sends ShowedSkillEquipLvUp to the server.
	/// </summary>
	private void CheckSkillLvUp()
	{
		if (!berunCheckSkillLvUp)
		{
			return;
		}
		// The flag is cleared before the loop and set again only when items remain, so polling
		// stops once the queue is empty until some other code sets the flag and calls in again.
		berunCheckSkillLvUp = false;
		// Walks from the end so that RemoveAt(i) only shifts items that have already been visited.
		for (int i = skillClockItems.Count - 1; i >= 0; i--)
		{
			SkillEquipEffectExInfo skillEquipEffectExInfo = skillClockItems[i].GetPropertiesExInfo<SkillEquipEffectExInfo>();
			if (skillEquipEffectExInfo != null)
			{
				if (skillEquipEffectExInfo.LastStartTime == 0L && !skillEquipEffectExInfo.IsShowed)
				{
					// The character sent with the notice is looked up in skillItemPlayerDic, keyed
					// by the queued inventory item.
					string character = skillItemPlayerDic[skillClockItems[i]];
					Get<BattleModels.BattleModelSender>().SendShowedSkillEquipLvUp(new BattleModels.ShowedSkillEquipLvUp
					{
						Character = character,
						Item = skillClockItems[i].Item
					});
					// The tip is shown and the item removed only while the character is active.
					// Otherwise the item stays queued, and the notice is sent again on a later
					// pass unless IsShowed has become true by then.
					if (dataCache.Data.IsCharacterActive)
					{
						string msg = "";
						// The level name comes from GetLvInfo and falls back to GetLvInfoByXinfa.
						// If both are null, the tip ends with an empty name.
						if (skillClockItems[i].GetLvInfo() != null)
						{
							msg = skillClockItems[i].GetLvInfo().LvName;
						}
						else if (skillClockItems[i].GetLvInfoByXinfa() != null)
						{
							msg = skillClockItems[i].GetLvInfoByXinfa().LvName;
						}
						TipMgr.ShowMsg("领悟：" + skillClockItems[i].GetItemObject().Name + " " + msg);
						skillClockItems.RemoveAt(i);
					}
				}
				else
				{
					long serverTimeStamp = ServerTimeStamp;
					// The window LastEndTime - LastStartTime must be positive and server time must
					// be at or past its end. Example: with start 1000 and end 1600, a server time
					// of 1599 waits and 1600 announces.
					if (skillEquipEffectExInfo.LastEndTime - skillEquipEffectExInfo.LastStartTime > 0 && serverTimeStamp >= skillEquipEffectExInfo.LastEndTime && !skillEquipEffectExInfo.IsShowed)
					{
						string character2 = skillItemPlayerDic[skillClockItems[i]];
						Get<BattleModels.BattleModelSender>().SendShowedSkillEquipLvUp(new BattleModels.ShowedSkillEquipLvUp
						{
							Character = character2,
							Item = skillClockItems[i].Item
						});
						if (dataCache.Data.IsCharacterActive)
						{
							// This branch guards each step with null-conditionals and has no Xinfa
							// fallback, so a missing level info gives an empty name.
							TipMgr.ShowMsg("领悟：" + skillClockItems[i]?.GetItemObject()?.Name + " " + skillClockItems[i]?.GetLvInfo()?.LvName);
							skillClockItems.RemoveAt(i);
						}
						// The break handles at most one timed item per pass; the items still
						// queued are polled again by the rescheduling below.
						break;
					}
				}
			}
		}
		// Re-arms the flag and polls again in one second while anything is left. An empty queue
		// ends the polling.
		if (skillClockItems.Count > 0)
		{
			berunCheckSkillLvUp = true;
			Invoke("CheckSkillLvUp", 1f);
		}
	}

	/// <summary>
	/// Sums Fitness and the five element attributes, then counts the WordSkillLockLimit thresholds
	/// that the sum strictly exceeds. Example: a sum of 35 against [10, 30, 35] gives 2. Every
	/// entry is compared, so their order does not matter.
	/// </summary>
	public int GetWordSkillLockLimit()
	{
		int value = dataCache.Data.Charater.AllAttr.Fitness + dataCache.Data.Charater.AllAttr.EleGold + dataCache.Data.Charater.AllAttr.EleWood + dataCache.Data.Charater.AllAttr.EleWater + dataCache.Data.Charater.AllAttr.EleFire + dataCache.Data.Charater.AllAttr.EleSoil;
		int maxNum = 0;
		for (int i = 0; i < GameConfigInfo.Default.WordSkillLockLimit.Count; i++)
		{
			if (value > GameConfigInfo.Default.WordSkillLockLimit[i])
			{
				maxNum++;
			}
		}
		return maxNum;
	}

	public bool GetWordSkillReMakeFreePermission()
	{
		return true;
	}

    #region 图鉴数据
    /// <summary>
    /// Only when _recipes.Add reports the id as newly added does the recipe get a RecipData in the
    /// saved list and a "new" marker. A duplicate id changes nothing and returns false.
    /// </summary>
    protected bool AddRecipes(string recipes)
    {
        if (_recipes.Add(recipes))
        {
            dataCache.Data.Recipes.Add(new RecipData(recipes));
            _newRecipes.Add(recipes);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Looks the recipe up by RecipeId in the saved list. An unknown id is ignored rather than
    /// created.
    /// </summary>
    public void AddRecipesExp(string recipes, int exp)
    {
        int index = dataCache.Data.Recipes.FindIndex(o => o.RecipeId == recipes);
        if (index >= 0)
        {
            dataCache.Data.Recipes[index].AddExp(exp);
        }
    }

    /// <summary>
    /// Returns 0 for an unknown recipe, the same value a known recipe with no experience gives.
    /// </summary>
    public int GetRecipesExp(string recipes)
    {
        int index = dataCache.Data.Recipes.FindIndex(o => o.RecipeId == recipes);
        if (index >= 0)
        {
            return dataCache.Data.Recipes[index].Exp;
        }
        return 0;
    }

    /// <summary>
    /// Returns 0 for an unknown recipe, so callers cannot tell that case from a star level of 0.
    /// </summary>
    public int GetRecipesStarLv(string recipes)
    {
        int index = dataCache.Data.Recipes.FindIndex(o => o.RecipeId == recipes);
        if (index >= 0)
        {
            return dataCache.Data.Recipes[index].StarLv;
        }
        return 0;
    }

    /// <summary>
    /// Returns the stored RecipData itself, so changes made through it show up in
    /// dataCache.Data.Recipes. Returns null when the recipe is absent.
    /// </summary>
    public RecipData GetRecipData(string recipes)
    {
        int index = dataCache.Data.Recipes.FindIndex(o => o.RecipeId == recipes);
        if (index >= 0)
        {
            return dataCache.Data.Recipes[index];
        }
        return null;
    }

    /// <summary>
    /// Answers from _recipes rather than the saved list. AddRecipes keeps the two in step.
    /// </summary>
    public bool ContainsRecipes(string recipes)
    {
        if (string.IsNullOrEmpty(recipes))
        {
            return false;
        }
        return _recipes.Contains(recipes);
    }

    /// <summary>
    /// A recipe counts as new from AddRecipes until RemoveNewRecipe clears it. Null or empty ids
    /// are never new.
    /// </summary>
    public bool IsNewRecipe(string recipe)
    {
        if (string.IsNullOrEmpty(recipe))
        {
            return false;
        }
        return _newRecipes.Contains(recipe);
    }
    public void RemoveNewRecipe(string recipe)
    {
        if (string.IsNullOrEmpty(recipe))
        {
            return;
        }
        _newRecipes.Remove(recipe);
    }


    #endregion

    #region 筑器

    /// <summary>
    /// The getter adds the Compound refine value, cast to int, to the stored base, while the setter
    /// stores only the base. Example: base 5 with Compound 2 reads back as 7.
    /// </summary>
    public int MaxPutIn
    {
        get
        {
            int v = (int)dataCache.Data.RefineValue.Compound;
            return _maxPutIn + v;
        }
        set
        {
            _maxPutIn = value;
        }
    }

    //额外每按键的存入次数
    public int GetAddLoopPutCount()
    {
        // Extra puts per key press come from RingInto in the refine values, cast to int.
        return (int)dataCache.Data.RefineValue.RingInto;
    }


    /// <summary>
    /// Reads true for one second after any set, or for as long as the flag is true. Setting false
    /// still stamps Time.time, so it reads true until a second has passed. Example: set false at
    /// 10.0, it reads true at 10.5 and false at 11.0.
    /// </summary>
    public bool RefineSendCd
    {
        get
        {
            return (Time.time - _fRefineSendCd < 1) || _refineSendCd;
        }
        set
        {
            _refineSendCd = value;
            _fRefineSendCd = Time.time;
        }
    }

    /// <summary>
    /// 打开筑器界面需要初始化数据
    /// </summary>
    /// <param name="recipe"></param>
    public void EnterRefine(string recipe)
    {
        // The recipe is stored and the per-loop state cleared before RefineData.EnterRefine. The
        // recipe's main and star loops then start out unlocked.
        SelectedRecipe = recipe;
        _refinePutMaterialItemList.Clear();
        LoopPutNum.Clear();
        _unlockLoop.Clear();
        RefineItem = null;
        RefineData.EnterRefine(SelectedRecipe);
        List<string> mainLoops = RefineData.GetMainLoops();
        for (int i = 0; i < mainLoops.Count; i++)
        {
            _unlockLoop.Add(mainLoops[i]);
        }
        var starL= RefineData.GetStarLoops();
        for (int i = 0; i < starL.Count; i++)
        {
            _unlockLoop.Add(starL[i]);
        }
        isLastCompound = false;
        isPutItem = false;
        _maxPutIn = RefineData.MaxPutIn;
        // Zeroing the timestamp ends the send cooldown once Time.time is at least one second.
        _refineSendCd = false;
        _fRefineSendCd = 0f;
    }

    /// <summary>
    /// 重置筑器
    /// </summary>
    public void ResetRefine()
    {
        // Does nothing without a selected recipe. Unlike EnterRefine, it also clears MaterialSort
        // and SelectLoop, and it leaves _unlockLoop empty instead of re-adding the main and star
        // loops.
        if (string.IsNullOrEmpty(SelectedRecipe))
        {
            return;
        }
        _refinePutMaterialItemList.Clear();
        LoopPutNum.Clear();
        _unlockLoop.Clear();
        isLastCompound = false;
        MaterialSort.Clear();
        SelectLoop = "";
        RefineItem = null;
        RefineData.ResetRefineData();
        isPutItem = false;
        _maxPutIn = RefineData.MaxPutIn;
        _refineSendCd = false;
        _fRefineSendCd = 0f;
    }

    /// <summary>
    /// Unlocks every loop in both lists. _unlockLoop is a set, as the UnlockLoop property shows, so
    /// duplicates collapse into one entry.
    /// </summary>
    public void AddUnlockLoop(List<string> Loops, List<string> AllLoop)
    {
        foreach (string loop in Loops)
        {
            _unlockLoop.Add(loop);

        }
        foreach (string loop in AllLoop)
        {
            _unlockLoop.Add(loop);
        }
    }

    /// <summary>
    /// Locks each listed loop again. Loops that are not unlocked are skipped.
    /// </summary>
    public void RemoveUnlockLoop(List<string> Loops)
    {
        foreach (string loop in Loops)
        {
            if (_unlockLoop.Contains(loop))
            {
                _unlockLoop.Remove(loop);
            }
        }
    }
    public void AddUnlockLoop(string Loop)
    {
        this._unlockLoop.Add(Loop);
    }

    public bool ContainsUnlockLoop(string Loop)
    {
        return this._unlockLoop.Contains(Loop);
    }
    /// <summary>
    /// 添加筑器材料
    /// </summary>
    /// <param name="Loop"></param>
    /// <param name="item"></param>
    public void PutRefineMaterial(string Loop, PlayerInventoryItem item)
    {
        // The first material for a loop creates its list and its counter together, so LoopPutNum
        // mirrors the list length.
        if (!_refinePutMaterialItemList.ContainsKey(Loop))
        {
            _refinePutMaterialItemList[Loop] = new List<PlayerInventoryItem>();
            LoopPutNum[Loop] = 0;
        }
        _refinePutMaterialItemList[Loop].Add(item);
        LoopPutNum[Loop] += 1;
    }

    /// <summary>
    /// Takes back the most recently placed material in the loop. The loop's list must hold at least
    /// one item.
    /// </summary>
    public void FetchMaterialResult(string Loop)
    {
        if (_refinePutMaterialItemList.ContainsKey(Loop))
        {
            _refinePutMaterialItemList[Loop].RemoveAt(_refinePutMaterialItemList[Loop].Count - 1);
            LoopPutNum[Loop] -= 1;
        }
    }

    /// <summary>
    /// 获取筑器指定环放入的材料所带元素
    /// </summary>
    /// <param name="Loop"></param>
    /// <returns></returns>
    public AllElementValue GetLoopMaterialElement(string Loop)
    {
        // Adds the ElementValue of each placed entry's item object, one Add per entry. A loop with
        // nothing placed gives a fresh AllElementValue.
        AllElementValue value = new AllElementValue();
        if (!_refinePutMaterialItemList.ContainsKey(Loop))
        {
            return value;
        }
        List<PlayerInventoryItem> items = _refinePutMaterialItemList[Loop];
        for (int i = 0; i < items.Count; i++)
        {
            value.Add(items[i].GetItemObject().ElementValue);
        }
        return value;
    }

    /// <summary>
    /// List.Remove drops the first entry equal to the given item, and the loop's counter is lowered
    /// by one.
    /// </summary>
    public void RemoveRefineMaterial(string Loop, PlayerInventoryItem item)
    {
        if (_refinePutMaterialItemList.ContainsKey(Loop))
        {
            _refinePutMaterialItemList[Loop].Remove(item);
            LoopPutNum[Loop] -= 1;
        }
    }

    /// <summary>
    /// Reading an unknown loop stores a 0 counter for it as a side effect, so LoopPutNum can hold
    /// keys that have no material list.
    /// </summary>
    public int GetPutMaterialCount(string Loop)
    {
        if (!LoopPutNum.ContainsKey(Loop))
        {
            LoopPutNum[Loop] = 0;
        }
        return LoopPutNum[Loop];
    }

    /// <summary>
    /// Totals the put counters across all loops of the current recipe.
    /// </summary>
    public int GetTotalPutCount()
    {
        int count = 0;
        foreach (int item in LoopPutNum.Values)
        {
            count += item;
        }
        return count;
    }

    /// <summary>
    /// Each overload picks a different subset of the bag, then passes it to IgnoreItemList, which
    /// hides what is already placed in the refine loops.
    /// </summary>
    public List<PlayerInventoryItem> GetAllRefineMaterial()
    {
        List<PlayerInventoryItem> list = NewBag.GetBagAllItemList();
        List<PlayerInventoryItem> ignorelist = new List<PlayerInventoryItem>();
        foreach (var value in _refinePutMaterialItemList.Values)
        {
            ignorelist.AddRange(value);
        }
        list = IgnoreItemList(list, ignorelist);
        return list;
    }

    public List<PlayerInventoryItem> GetAllRefineMaterial(string itemExId)
    {
        List<PlayerInventoryItem> list = NewBag.GetBagItemByItemExId(itemExId);
        List<PlayerInventoryItem> ignorelist = new List<PlayerInventoryItem>();
        foreach (var value in _refinePutMaterialItemList.Values)
        {
            ignorelist.AddRange(value);
        }
        list = IgnoreItemList(list, ignorelist);
        return list;
    }

    public List<PlayerInventoryItem> GetAllRefineMaterial(ItemType tyep)
    {
        List<PlayerInventoryItem> list = NewBag.GetBagItemByType(tyep);
        List<PlayerInventoryItem> ignorelist = new List<PlayerInventoryItem>();
        foreach (var value in _refinePutMaterialItemList.Values)
        {
            ignorelist.AddRange(value);
        }
        list = IgnoreItemList(list, ignorelist);
        return list;
    }

    /// <summary>
    /// Works on items returned by Melvitor.ObjectType.Clone for each bag entry and adjusts their
    /// Count. Returns an empty list for a null or empty bag subset.
    /// </summary>
    private List<PlayerInventoryItem> IgnoreItemList(List<PlayerInventoryItem> list, List<PlayerInventoryItem> ignoreList)
    {
        List<PlayerInventoryItem> newList = new List<PlayerInventoryItem>();
        if (list == null || list.Count <= 0)
        {
            return newList;
        }
        foreach (var item in list)
        {
            newList.Add(Melvitor.ObjectType.Clone(item));
        }
        foreach (var blist in _refinePutMaterialItemList.Values)
        {
            foreach (var item in blist)
            {
                if (item == null)
                {
                    continue;
                }
                
                // A placed item matches a bag entry when both U and V are equal. Example: a bag
                // entry of Count 5 minus a placed entry of Count 2 leaves 3, while a placed Count
                // of 5 or more drops the entry.
                int index = newList.FindIndex(o => o.U == item.U && o.V == item.V);
                if (index >= 0)
                {
                    var itemx = newList[index];
                    if (itemx.Count > item.Count)
                    {
                        itemx.Count -= item.Count;
                        newList[index] = itemx;
                    }
                    else
                    {
                        newList.RemoveAt(index);
                    }
                }
            }
        }
        return newList;
    }

    /// <summary>
    /// 材料是否放満
    /// </summary>
    /// <returns></returns>
    public bool IsRefineCompound()
    {
        // True only when every main loop has at least one placed material. A main loop with no
        // list yet, or an empty list, gives false. A recipe with no main loops gives true.
        bool compound = true;
        foreach (string item in RefineData.GetMainLoops())
        {
            if (_refinePutMaterialItemList.ContainsKey(item))
            {
                compound = _refinePutMaterialItemList[item].Count > 0;
                if (compound)
                {
                    continue;
                }
                break;
            }
            compound = false;
            break;
        }
        return compound;
    }

    public string SelectLoop
    {
        get
        {
            return this.selectLoop;
        }
        set
        {
            this.selectLoop = value;
        }
    }

    public List<string> MaterialSort
    {
        get
        {
            return _materialSort;
        }
        set
        {
            _materialSort = value;
        }
    }

    /// <summary>
    /// 获取主环
    /// </summary>
    /// <returns></returns>
    public HashSet<string> MainLoops
    {
        // Asks RefineData again on each read, so the set follows whatever recipe RefineData
        // currently holds.
        get
        {
            return RefineData.GetMainLoopsByHasSet();
        }
    }
    /// <summary>
    ///获取星环
    /// </summary>
    /// <returns></returns>
    public HashSet<string> StarLoops
    {
        get
        {
            return RefineData.GetStarLoopsByHasSet();
        }
    }
    /// <summary>
    /// 获取已解锁
    /// </summary>
    public HashSet<string> UnlockLoop
    {
        // Returns the live set, so callers that change it change the refine state directly.
        get
        {
            return _unlockLoop;
        }
    }
    public List<string> GetNextLoop(string Loop)
    {
        return RefineData.GetNextLoop(Loop);
    }
    public List<string> GetLastLoop(string Loop)
    {
        return RefineData.GetLastLoop(Loop);
    }

    /// <summary>
    /// Keeps one active star loop per recipe id, and a second call overwrites the first.
    /// </summary>
    public void SetActionStarLoopKey(string recipeId, string loopId)
    {
        if (_actLoops.ContainsKey(recipeId))
        {
            _actLoops[recipeId] = loopId;
        }
        else
        {
            _actLoops.Add(recipeId, loopId);
        }
    }
    public void RemoveActionStarLoopKey(string recipeId)
    {
        if (_actLoops.ContainsKey(recipeId))
        {
            _actLoops.Remove(recipeId);
        }
    }
    /// <summary>
    /// Returns an empty string when the recipe has no active star loop.
    /// </summary>
    public string GetActionStarLoopKey(string recipeId)
    {
        if (_actLoops.ContainsKey(recipeId))
        {
            return _actLoops[recipeId];
        }
        return "";
    }

    /// <summary>
    /// For each cost item found in the bag, the owned count is divided by that item's required
    /// count. For example, with 10 owned and 3 required, the value is 10/3 = 3. The smallest value
    /// wins. Cost items missing from the bag are skipped rather than forcing 0.
    /// </summary>
    public int GetCostLimitCount(List<PlayerInventoryItem> costItems)
    {
        List<int> count = new List<int>();
        for (int i = 0; i < costItems.Count; i++)
        {
            // The owned total is taken by the item id of the first matching bag entry.
            List<PlayerInventoryItem> items = NewBag.GetBagItemListByItemId(costItems[i].Item);
            if (items.Count > 0)
            {
                count.Add(NewBag.GetBagItemCountByItemId(items[0].Item) / costItems[i].Count);
            }
        }
        // An empty cost list, or one whose items are all absent from the bag, gives 0.
        if (count.Count <= 0)
        {
            return 0;
        }
        return count.Min();
    }
    #endregion

    #region ZalreRen.Models.CoreModels.PlayerDataCache
    /// <summary>
    /// Returns null when no city has the given Info key. Otherwise List.Find returns the matching
    /// shop, or null when there is none.
    /// </summary>
    public PlayerCityShopDataCell GetCityShop(string cityKey, string cityShopKey)
    {
        PlayerCityItem item = dataCache.Data.Citys.Find(o => o.Info.Equals(cityKey));
        if (item == null)
        {
            return null;
        }
        return item.CityMarket.ShopList.Find(o => o.Info.Equals(cityShopKey));
    }

    /// <summary>
    /// Stores the last and current main nodes, then rebuilds the trigger for the new current node.
    /// </summary>
    private void UpdateMainStoryNode(ZalreRen.Models.CoreModels.MainNodeUpdate data)
    {
        dataCache.Data.LastMainNode = data.Last;
        dataCache.Data.CurrMainNode = data.Curr;
        InitMainStoryNodeEvent();
    }
    //进行一次主线初始化
    public void InitMainStoryNodeEvent()
    {
        // Removing the move listener first keeps repeated calls from stacking subscriptions. An
        // AutoTigger plays at once, and a MoveToTigger waits for the player to move.
        ClearMainNodeListeners();
        ZalreRen.Models.ViewModels.MainNode mainNode = dataCache.Data.GetCurrMainNodeObject();
        if (mainNode != null)
        {
            if (mainNode.Tigger is ZalreRen.Models.ViewModels.AutoTigger)
            {
                PlayMainNode();
            }
            else if (mainNode.Tigger is ZalreRen.Models.ViewModels.MoveToTigger)
            {
                Listeners += Rexes.PlayerMoveTo.AsRexListener().Subscribe(o => MainNodeMoveTigger(o.Arg1));
            }
            // Once its check quest is taken the node queues nothing: PlayMainNode would do nothing
            // and still take the NPC's next talk (as after logging in again).
            else if (mainNode.Tigger is NpcTakingTigger tigger && Task.GetQuestData(mainNode.CheckQuest) == null)
            {
                // The map and NPC levels of TargetNpcAction are created on first use.
                if (!TargetNpcAction.ContainsKey(tigger.Npc.TargetMap))
                {
                    TargetNpcAction.Add(tigger.Npc.TargetMap, new Dictionary<string, Queue<Action>>());
                }
                if (!TargetNpcAction[tigger.Npc.TargetMap].ContainsKey(tigger.Npc.Npc))
                {
                    TargetNpcAction[tigger.Npc.TargetMap].Add(tigger.Npc.Npc, new Queue<Action>());
                }
                // Delegates for the same method on the same instance compare equal, so calling
                // this again does not queue PlayMainNode twice for that NPC.
                if (!TargetNpcAction[tigger.Npc.TargetMap][tigger.Npc.Npc].Contains(PlayMainNode))
                {
                    TargetNpcAction[tigger.Npc.TargetMap][tigger.Npc.Npc].Enqueue(PlayMainNode);
                }
            }
        }
    }
    private void ClearMainNodeListeners()
    {
        Listeners -= Rexes.PlayerMoveTo;
    }
    private void PlayMainNode()
    {
        ZalreRen.Models.ViewModels.MainNode mainNode = dataCache.Data.GetCurrMainNodeObject();
        if (mainNode != null)
        {
            // Stops if the node's check quest is already taken. Otherwise it can both open the
            // talk panel and set a move event.
            if (Task.GetQuestData(mainNode.CheckQuest) != null) return;
            if (mainNode.Dialog != null)
            {
                //打开对话界面
                UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name, new OpenParam() { dialogBase = mainNode.GetDialogObject() });
            }
            if (mainNode.Move.TargetMap != null)
            {
                PlayerMoveEvent = mainNode.Move;
            }

        }
    }
    private void MainNodeMoveTigger(Vector3Int pos)
    {
        ZalreRen.Models.ViewModels.MainNode mainNode = dataCache.Data.GetCurrMainNodeObject();
        if (mainNode != null)
        {

            // Relies on the current node still having a MoveToTigger. The node plays only when the
            // current map is the trigger's map and the position equals the mapPos of the key
            // location.
            ZalreRen.Models.ViewModels.MoveToTigger tigger = mainNode.Tigger as ZalreRen.Models.ViewModels.MoveToTigger;
            ZalreRen.Models.MapModels.MapKeyLocation move = tigger.TargetPos;
            var mapPosManager = _mapData.currMapManager.mapKeyPosManager;
            MapKeyPosContrl target = mapPosManager.GetTargetPos(move.Key);
            if (target != null && currMap.Equals(tigger.TargetMap) && pos.Equals(target.mapPos))
            {
                PlayMainNode();
            }
        }
    }

    /// <summary>
    /// The first sighting of an item id marks it as new, and repeats return false. IsNewItem and
    /// RemoveNewItem read and clear that marker.
    /// </summary>
    public bool AddNewItem(string Item)
    {
        if (_itemCache.Add(Item))
        {
            _newItem.Add(Item);
            return true;
        }
        return false;
    }
    public bool IsNewItem(string Item)
    {
        if (string.IsNullOrEmpty(Item))
        {
            return false;
        }
        return _newItem.Contains(Item);
    }
    public void RemoveNewItem(string Item)
    {
        if (string.IsNullOrEmpty(Item))
        {
            return;
        }
        _newItem.Remove(Item);
    }

    /// <summary>
    /// 集合添加
    /// </summary>
    /// <param name="recipes"></param>
    /// <returns></returns>
    public bool AddNewTJ(string recipes)
    {
        // Same gate as AddNewItem, applied to handbook entries in _tjCache and _newTJ.
        if (_tjCache.Add(recipes))
        {
            _newTJ.Add(recipes);
            return true;
        }
        return false;
    }
    /// <summary>
    /// 显示圣典是否有红点
    /// </summary>
    /// <returns></returns>
    public bool IsShowTJRemind()
    {
        // The handbook red dot shows only at 10 or more new entries. Example: 9 new entries show
        // no dot.
        if (_newTJ.Count < 10)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 显示是否有红点
    /// </summary>
    /// <param name="handBookType"></param>
    /// <returns></returns>
    public bool IsShowTJRemindByType(HandBookType handBookType)
    { 
        // Checks the configured entries of the given type. Monster and Equip match _newTJ by ExId,
        // and other types match by Inventory. One matching new entry is enough for true.
        List<HandBookInfo> dataConfig = Melvitor.DataStorage.GetObjects<HandBookInfo>().Where(o => o != null && o.Type == handBookType).ToList();
        int num = 0;
        foreach (HandBookInfo item in dataConfig)
        {
            if(handBookType== HandBookType.Monster|| handBookType == HandBookType.Equip|| handBookType == HandBookType.Monster)
            {
                if (_newTJ.Contains(item.ExId))
                {
                    num++;
                }
            }
            else
            {
                if (_newTJ.Contains(item.Inventory ))
                {
                    num++;
                }
            }
        }
        if (num <= 0)
        {
            return false;
        }
        return true;
    }
    public bool IsNewTJ(string recipe)
    {
        if (string.IsNullOrEmpty(recipe))
        {
            return false;
        }
        return _newTJ.Contains(recipe);
    }
    public void RemoveNewTJ(string recipe)
    {
        if (string.IsNullOrEmpty(recipe))
        {
            return;
        }
        _newTJ.Remove(recipe);
    }
    #endregion

    #region 探索事件
    public bool CheckMoveState(Vector3Int mapPos)
    {
        var value = GameConfigInfo.Default.StaminaCostInfo.Where(o => o.Type == StaminaCostType.Move).FirstOrDefault();
        int hasStamina = dataCache.Data.Stamina.Value;
        // Integer arithmetic. Example: StepsCache 3 plus StaminaSteps 1, with a cost value of 5
        // and Value 2, needs (4 × 5) / 2 = 10 stamina.
        int needStamina = (StepsCache + dataCache.Data.StaminaSteps) * value.GetCostValue(dataCache) / value.Value;
        bool isMove = false;
        if (mapPosEvent.ContainsKey(currMap) && mapPosEvent[currMap].ContainsKey(mapPos))
        {
            var calls = mapPosEvent[currMap][mapPos];
            // Each callback is dequeued, and so used up, whether it returns true or false. The
            // first one that returns true stops the loop and blocks the move. These events run
            // even when stamina is short.
            while (calls.Count > 0)
            {
                var call = calls.Dequeue();
                if (call.Invoke())
                {
                    isMove = true;
                    break;
                }
            }
        }
        if (!isMove)
        {
            // When no queued callback blocked the move, an adventure event point on the tile opens
            // its dialog and blocks the move instead.
            var apEvent = Map.currMapManager.adventureEventPointManager.GetAdventureEventByPos(mapPos);
            if (apEvent != null)
            {
                UIManager.Instance.Show(ZalreRenPanel.TalkPanel.Name, new OpenParam() { dialogBase = apEvent.Info.GetEventDialogObject() });
                isMove = true;
            }
        }
        var newStaminaPoint = GameConfigInfo.Default.ActPointMoveRefresh;
        // Movement is allowed only with enough stamina and no event fired on the tile.
        return hasStamina >= needStamina && !isMove;
    }
    public bool HasMapPosEvent(string mapKey, Vector3Int pos)
    {
        // Stays true after the tile's queue has been consumed or cleared, because the key is kept.
        return mapPosEvent.ContainsKey(mapKey) && mapPosEvent[mapKey].ContainsKey(pos);
    }
    /// <summary>
    /// Registers on the current map and skips a delegate already queued for the tile. With isArea,
    /// the same delegate is also queued on every other tile of the KeyArea containing pos, but only
    /// when it was newly added at pos.
    /// </summary>
    public void AddMapPosEvent(Vector3Int pos, Func<bool> func, bool isArea = false)
    {
        if (!mapPosEvent.ContainsKey(currMap))
        {
            mapPosEvent.Add(currMap, new Dictionary<Vector3Int, Queue<Func<bool>>>());
        }
        if (!mapPosEvent[currMap].ContainsKey(pos))
        {
            mapPosEvent[currMap].Add(pos, new Queue<Func<bool>>());
        }
        if (!mapPosEvent[currMap][pos].Contains(func))
        {
            mapPosEvent[currMap][pos].Enqueue(func);
            if (isArea)
            {
                var curArea = Map.currMapManager.IsSpecAreaPos(pos);
                if (curArea.Count > 0 && curArea.Contains(ZalreRen.Models.MapModels.MapAreaType.KeyArea))
                {
                    var posList = Map.currMapManager.GetContainsSpecArea(pos, ZalreRen.Models.MapModels.MapAreaType.KeyArea);
                    for (int i = 0; i < posList.Count; i++)
                    {
                        Vector3Int areaPos = posList[i];
                        if (areaPos.Equals(pos))
                        {
                            continue;
                        }
                        if (!mapPosEvent[currMap].ContainsKey(areaPos))
                        {
                            mapPosEvent[currMap].Add(areaPos, new Queue<Func<bool>>());
                        }
                        if (!mapPosEvent[currMap][areaPos].Contains(func))
                        {
                            mapPosEvent[currMap][areaPos].Enqueue(func);
                        }
                    }
                }

            }
        }
    }

    /// <summary>
    /// Empties every queue on the current map but keeps the tile keys, and leaves other maps alone.
    /// </summary>
    public void MapPosEventClear()
    {
        if (!mapPosEvent.ContainsKey(currMap))
        {
            return;
        }
        foreach (var item in mapPosEvent[currMap])
        {
            item.Value.Clear();
        }
    }
    #endregion

    #region 城市
    public PlayerCityItem GetCityData(string cityInfoKey)
    {
        // Returns the first city whose Info equals the key, or null when there is none.
        return dataCache.Data.Citys.Where(o => o.Info.Equals(cityInfoKey)).FirstOrDefault();
    }

    #endregion

    #region 图鉴

    public PlayerHandBook GetHandBookData()
    {
        return dataCache.Data.HandBook;
    }

    #endregion

    #region 仓库
    public void PutupWarehouseItems(List<PlayerInventoryItem> Items)
    {
    }
    #endregion
}
