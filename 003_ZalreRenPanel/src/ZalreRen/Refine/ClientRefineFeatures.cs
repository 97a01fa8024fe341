/*
 * Keeps the client-side state of one refining session in a single shared instance and turns it
 * into a preview of the item being crafted. EnterRefine must run first: it clears all state, loads
 * the recipe and walks its tree of material loops, activating the main ones and recording parent
 * and child links. PutMaterial and FetchMaterial then add an item to an active loop or take back
 * its last one; each change updates the running quality, the per-loop element totals, the affix
 * and loop effects and the set of active loops, and loops that unlock or lock are published
 * through Rexes. GetPreviewReward combines the running quality with quality and output effects to
 * pick the recipe reward, merges effects by ExId and fills missing element values. A newest-first
 * list of placements lets CancelActivateRecipe withdraw the latest item when its loop carries a
 * recipe material.
 */
namespace ZalreRen.Refine
{
    using Models.CoreModels;
    using Models.InventoryModels;
    using Models.RecipeModel;
    using global::System.Collections.Generic;
    using Melvitor;
    using global::System;
    using Melvitor.Collections;
    using Melvitor.Rex.Mapping;
    using global::System.Linq;
    using ZalreRen.Models;
    using ZalreRen.Models.RefineEffectModel;

    /// <summary>
    /// Holds all session state in instance fields; several queries (GetMainLoopsByHasSet,
    /// GetStarLoopsByHasSet, GetRefineCostItemByLoop, GetRefineLoopItemEffect, GetMaterialLoopSort)
    /// hand back the live collections, so a caller that modifies them changes the session itself.
    /// </summary>
    public class ClientRefineFeatures
    {
       
        /// <summary>
        /// Error callback used by PutMaterial and FetchMaterial; in this class it is always invoked
        /// with an empty string, and the specific reason is shown through TipMgr before that.
        /// </summary>
        public delegate void RefineErrorCall(string error);


        #region 计算加物品

        /// <summary>
        /// 后续消耗(去掉最后一个）
        /// </summary>
        private Dictionary<string, List<PlayerInventoryItem>> _refineCost = new Dictionary<string, List<PlayerInventoryItem>>();
        /// <summary>
        /// 保存配方计算Loop
        /// </summary>
        private HashSet<string> _refineLoop = new HashSet<string>();


        /// <summary>
        /// 主Loop
        /// </summary>
        private HashSet<string> _MainLoop = new HashSet<string>();


        /// <summary>
        /// 启动Loop
        /// </summary>
        private HashSet<string> _StarLoop = new HashSet<string>();


        /// <summary>
        /// 保存配方中解锁Loop 增加属性词条
        /// </summary>
        private Dictionary<string, HashSet<string>> _refineLoopEffect = new Dictionary<string, HashSet<string>>();



        /// <summary>
        /// 保存添加到装备的属性
        /// </summary>
        private Dictionary<string, List<string>> _refineItemEffect = new Dictionary<string, List<string>>();

        /// <summary>
        /// 下一个Loop
        /// </summary>
        private Dictionary<string, HashSet<string>> _nextLoop = new Dictionary<string, HashSet<string>>();


        /// <summary>
        /// 上一个Loop
        /// </summary>
        private Dictionary<string, HashSet<string>> _lastLoop = new Dictionary<string, HashSet<string>>();


        /// <summary>
        /// 配方Id
        /// </summary>
        private string _refinerecipe = "";

        /// <summary>
        /// 取回材料时被移除的Loop
        /// </summary>
        public List<string> removeLoops = new List<string>();

        /// <summary>
        /// Running quality of the placed items: AddRefineCostByLoop adds each item's RefineQuality
        /// and RemoveRefineCost subtracts the item definition's QualityValue; GetPreviewReward uses
        /// it as the base for choosing the reward.
        /// </summary>
        private int _refineQuality;
        /// <summary>
        /// Number of items currently placed across all loops, incremented per added item and
        /// decremented per fetched one.
        /// </summary>
        private int _refinePutIn;

        /// <summary>
        /// 注入数量上限
        /// </summary>
        public int MaxPutIn;

        #endregion

        /// <summary>
        /// Created on first access and then shared, so every caller works on the same session until
        /// ResetRefineData or EnterRefine clears it.
        /// </summary>
        public static ClientRefineFeatures Intance
        {
            get
            {
                if (_inst == null)
                {
                    _inst = new ClientRefineFeatures();
                }
                return _inst;
            }
        }

        private static ClientRefineFeatures _inst;

        /// <summary>
        /// Expression-bodied, so the DataManager is fetched from RexMapper.Global on every access
        /// rather than stored.
        /// </summary>
        private DataManager Data => RexMapper.Global.Get<DataManager>();

        /// <summary>
        /// 进入炼器
        /// </summary>
        /// <param name="recipe"></param>
        public void EnterRefine(string recipe)
        {
            // Reset must come before the recipe is set, because SetMainInitLoop only adds to the
            // loop sets and link maps; loops and links from a previous recipe would otherwise
            // remain active.
            ResetRefineData();
            // The cached Compound value is passed as extra capacity, so MaxPutIn ends as the
            // recipe's MaxPutIn plus this bonus; for example 6 and 2 give 8.
            SetRefineRecipe(recipe, (int)Data.dataCache.Data.RefineValue.Compound);
        }

        /// <summary>
        /// 重置角色炼器相关数据
        /// </summary>
        public void ResetRefineData()
        {
            // Clears every collection and counter but leaves removeLoops as it is; that list is
            // emptied at the start of each fetch instead.
            _refineCost.Clear();
            _refineLoop.Clear();
            _MainLoop.Clear();
            _StarLoop.Clear();
            _refineLoopEffect.Clear();
            _refineItemEffect.Clear();
            _nextLoop.Clear();
            _lastLoop.Clear();
            materialLoopSort.Clear();
            _refineQuality = 0;
            _refinePutIn = 0;
            _refinerecipe = "";
            MaxPutIn = 0;
        }

        /// <summary>
        /// Returns a copy; GetMainLoopsByHasSet below returns the live set.
        /// </summary>
        public List<string> GetMainLoops()
        {
            return _MainLoop.ToList();
        }

        /// <summary>
        /// Hands out the live set, so additions or removals by the caller change which loops
        /// IsMainLoopPutoutCost and the unlock checks treat as main.
        /// </summary>
        public HashSet<string> GetMainLoopsByHasSet()
        {
            return _MainLoop;
        }

        public List<string> GetStarLoops()
        {
            return _StarLoop.ToList();
        }

        /// <summary>
        /// Live set, not a copy, unlike GetStarLoops.
        /// </summary>
        public HashSet<string> GetStarLoopsByHasSet()
        {
            return _StarLoop;
        }



        #region 注入数量

        /// <summary>
        /// Same value as GetRefinePutIn: the number of items currently placed.
        /// </summary>
        public int GetPutIn()
        {
            return _refinePutIn;
        }
        #endregion



        #region 品质数值

        /// <summary>
        /// 获取角色品质数值
        /// </summary>
        /// <returns></returns>
        public int GetRefineQualityValue()
        {
            return _refineQuality;
        }

        #endregion

        #region 投入格数

        public int GetRefinePutIn()
        {
            return _refinePutIn;
        }

        #endregion

        #region 配方记录

        /// <summary>
        /// 设置配方信息
        /// </summary>
        /// <param name="recipe"></param>
        public void SetRefineRecipe(string recipe, int AddCount = 0)
        {
            _refinerecipe = recipe;

            // The id is stored first because GetRefineRecipe looks the recipe up through
            // _refinerecipe.
            RecipeInfo info = GetRefineRecipe();
            MaxPutIn = info.MaxPutIn + AddCount;
            // Walks the recipe's loop tree from its root loop, activating the main loops and
            // filling the parent and child maps.
            SetMainInitLoop(info.Loop);
        }

        /// <summary>
        /// 获取配方ID
        /// </summary>
        /// <returns></returns>
        public string GetRecipeId()
        {
            return _refinerecipe;
        }

        /// <summary>
        /// 设置主Loop
        /// </summary>
        /// <param name="Loop"></param>
        private void SetMainInitLoop(string Loop)
        {
            // Recursive depth-first walk; an id without a MaterialLoop ends that branch without
            // recording anything.
            MaterialLoop loopInfo = GetMaterialLoopInfo(Loop);

            if (loopInfo == null)
                return;
            // Only main loops are activated here; other loops stay inactive until
            // CheckActivateLoop finds their element, quality and realm requirements met.
            if (loopInfo.isMain)
            {
                AddMaterialLoop(Loop);
                _MainLoop.Add(Loop);
            }
            // Star membership is checked separately from main membership, so a loop can be in both
            // sets or in neither.
            if(loopInfo.isStar)
            {
                _StarLoop.Add(Loop);
            }

            // A loop reachable through two parents is walked once per parent; the hash sets keep
            // each link once, so _nextLoop lists the children of a loop and _lastLoop its parents.
            foreach (var item in loopInfo.NextLoop)
            {
                if (!_nextLoop.ContainsKey(Loop))
                {
                    _nextLoop[Loop] = new HashSet<string>();
                }
                if (!_lastLoop.ContainsKey(item))
                {
                    _lastLoop[item] = new HashSet<string>();
                }

                if (!_nextLoop[Loop].Contains(item))
                {
                    _nextLoop[Loop].Add(item);
                }

                if (!_lastLoop[item].Contains(item))
                {
                    _lastLoop[item].Add(Loop);
                }

                // Children are recursed into after their links are recorded, so each level of the
                // tree is linked to the one above it in the same way.
                SetMainInitLoop(item);
            }
        }

        #endregion

        #region 配方信息

        /// <summary>
        /// 获取当前配方信息
        /// </summary>
        /// <returns></returns>
        public RecipeInfo GetRefineRecipe()
        {
            // Looks the current recipe up in Melvitor.DataStorage by the stored id.
            return Melvitor.DataStorage.GetObject<RecipeInfo>(_refinerecipe);
        }
        #endregion

        #region 材料环

        /// <summary>
        /// Appends an item to an active loop and updates quality, put-in count, affix effects and
        /// unlocked loop effects; an item for an inactive loop is ignored with no count change.
        /// Loop effects are only added here, never removed; pruning happens in
        /// UpdateFetchRefineLoop.
        /// </summary>
        public void AddRefineCostByLoop(string Loop, PlayerInventoryItem item)
        {
            if (item == null)
                return;
            {
                if (ContainsMaterialLoop(Loop))
                {
                    if (!_refineCost.ContainsKey(Loop))
                    {
                        _refineCost[Loop] = new List<PlayerInventoryItem>();
                    }
                    _refineCost[Loop].Add(item);
                    _refinePutIn++;					
                    _refineQuality += item.RefineQuality;

                    // Only affix properties of the item are recorded for the loop;
                    // RemoveRefineCost later removes all of the item's property ids, and ids that
                    // were never recorded have nothing to remove.
                    var effects = item.GetProperties();
                    foreach (var eff in effects)
                    {
                        if (eff.IsAffix)
                        {
                            AddRefineLoopItemEffect(Loop, eff.Id);
                        }
                    }

                    // The element totals include the item just appended, so a placement can unlock
                    // the loop effect that it completes.
                    AllElementValue FeedValue = GetCostItemElementValue(_refineCost[Loop]);
                    MaterialLoop loopInfo = GetMaterialLoopInfo(Loop);
                    // The threshold starts as a Gold-typed entry and is passed the requirement at
                    // the same index through Add before each test; with two NeedElementValue
                    // entries and three effects, the third effect is tested against the same
                    // threshold as the second.
                    ElementItem addValue = new ElementItem { Type = ItemElementTypes.Gold };
                    int Count = 0;
                    foreach (var eff in loopInfo.Effects)
                    {
                        EffectInfo info = GetEffectInfo(eff);
                        // Effect ids without an EffectInfo are skipped and do not advance Count,
                        // so the requirement index only moves for effects that exist.
                        if (info != null)
                        {
                            if (loopInfo.NeedElementValue.Count > Count)
                                addValue.Add(loopInfo.NeedElementValue[Count]);
                            // Single-type comparison: the loop's total for the threshold's Type
                            // against its Value.
                            if (CompareElementValue(FeedValue, addValue))
                            {
                                AddLoopEffect(loopInfo.Id, eff);
                            }
                            Count++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取环信息
        /// </summary>
        /// <param name="Loop"></param>
        /// <returns></returns>
        public MaterialLoop GetMaterialLoopInfo(string Loop)
        {
            return Melvitor.DataStorage.GetObject<MaterialLoop>(Loop);
        }

        /// <summary>
        /// 获取效果信息
        /// </summary>
        /// <param name="effect"></param>
        /// <returns></returns>
        public EffectInfo GetEffectInfo(string effect)
        {
            return Melvitor.DataStorage.GetObject<EffectInfo>(effect);
        }

        /// <summary>
        /// 移除Loop消耗道具(只减一个）
        /// </summary>
        /// <param name="Loop"></param>
        /// <param name="RoleReamlLv"></param>
        public bool FetchRefineCostByLoop(string Loop,int RoleReamlLv)
        {
            // A fetch needs the loop to be active and to hold at least one item; otherwise false
            // is returned and nothing changes.
            if (ContainsMaterialLoop(Loop) && GetRefineCostCountByLoop(Loop) > 0)
            {
                PlayerInventoryItem lastItem = null;
                // A copy is taken so that dropping its last entry here leaves the stored list
                // intact; the real removal happens in RemoveRefineCost below.
                List<PlayerInventoryItem> list = new List<PlayerInventoryItem>(GetRefineCostItemByLoop(Loop));
              
                if (list.Count > 0)
                {
                    lastItem = list[list.Count - 1];
                    list.RemoveAt(list.Count-1);
                }
                
                AllElementValue FeedValue = GetCostItemElementValue(list);
                int Quality = GetRefineQualityValue();

                int InjectionValue = 0;
                if (lastItem != null)
                {
                    InjectionValue = lastItem.Quality;
                }

                RecipeInfo recipeInfo = Melvitor.DataStorage.GetObject<RecipeInfo>(GetRecipeId());

                int itemQuality = recipeInfo.GetReward(Quality - InjectionValue).GetItemObject().QualityLv;

                var nextLoops = GetNextLoop(Loop);
                // removeLoops is emptied at the start of each fetch so that UpdateFetchRefineLoop,
                // called afterwards by RemoveLoopItem, collects only the loops locked by this
                // fetch.
                removeLoops.Clear();
                // Removes the loop's last item and its quality; the put-in count is adjusted on
                // the next line because RemoveRefineCost leaves it alone.
                RemoveRefineCost(Loop);
                _refinePutIn -= 1;
                return true;
            }
            return false;
        }




        /// <summary>
        /// 重构Loop 环
        /// 该方法仅限于拿回材料
        /// </summary>
        public void UpdateFetchRefineLoop(int RoleReamlLv,int QualityLv)
        {
            // Iterates a snapshot of the active loops because RemoveMaterialLoop changes
            // _refineLoop during the pass; the snapshot keeps the indices stable.
            List<string> Loops = _refineLoop.ToList();
            for (int i = 0; i < Loops.Count; i++)
            {
                // GetLastLoop returns a fresh list, so adding the loop as its own parent below
                // changes nothing stored; a root loop is thus checked against its own placed
                // items.
                List<string> lastLoops = GetLastLoop(Loops[i]);
                if(lastLoops.Count<=0)
                {
                    lastLoops.Add(Loops[i]);
                }

                if (lastLoops.Count > 0)
                {
                    for (int j = 0; j < lastLoops.Count; j++)
                    {
                        string id = lastLoops[j];
                        List<PlayerInventoryItem> list = null;
                        if (_refineCost.ContainsKey(id))
                        {
                            list = _refineCost[id];
                        }
                        AllElementValue FeedValue = GetCostItemElementValue(list);
                        MaterialLoop loopInfo = GetMaterialLoopInfo(id);

                        //是否消耗材料投入
                        bool isRefineCost = true;
                        // The requirements come from the loop being checked while FeedValue holds
                        // a parent's element totals; each parent is checked in turn and a single
                        // failing parent removes the loop, so a loop with two parents needs both
                        // to meet its ElementValue.
                        MaterialLoop CheckloopInfo = GetMaterialLoopInfo(Loops[i]);
                        // Non-main loops also need every main loop to hold at least one item; main
                        // loops skip that gate and are never deactivated here.
                        if (!CheckloopInfo.isMain)
                        {
                            isRefineCost= IsMainLoopPutoutCost();
                        }

                        // Quality and realm come from the caller; RemoveLoopItem passes the
                        // preview item's quality level computed after the removal and the main
                        // role's realm.
                        bool Sufficient = isRefineCost && CompareElementValue(FeedValue, CheckloopInfo.ElementValue) && QualityLv >= CheckloopInfo.QualityLv && RoleReamlLv >= CheckloopInfo.RealmLv;
                        if (CheckloopInfo.isMain==false)
                        {
                            if (!Sufficient)
                            {
                                //把下一个Loop去掉
                                if (RemoveMaterialLoop(Loops[i]))
                                {
                                    // Each removed loop is reported once, even when several
                                    // parents fail it.
                                    if (removeLoops.Contains(Loops[i])==false)
                                        removeLoops.Add(Loops[i]);
                                }
                              
                            }
                        }

                        loopInfo = GetMaterialLoopInfo(Loops[i]);
                        // From here the checked loop's own placed items and its own requirements
                        // decide which of its unlocked effects remain.
                        if (_refineCost.ContainsKey(Loops[i]))
                        {
                            list = _refineCost[Loops[i]];
                        }
                        FeedValue = GetCostItemElementValue(list);
                        // Working on a reversed copy leaves the configured order of
                        // loopInfo.Effects unchanged.
                        List<string> effects = new List<string>(loopInfo.Effects);
                        effects.Reverse();
                        foreach (var item in effects)
                        {
                            EffectInfo info = GetEffectInfo(item);
                            if (info == null)
                                continue;
                            // With no element requirements, every effect is tested against a bare
                            // Gold-typed threshold together with the loop's quality and realm
                            // levels.
                            if (loopInfo.NeedElementValue.Count <= 0)
                            {
                                ElementItem addValue = new ElementItem { Type = ItemElementTypes.Gold };
                                if (!CompareElementValue(FeedValue, addValue) || loopInfo.QualityLv > QualityLv || loopInfo.RealmLv > RoleReamlLv)
                                {
                                    RemoveEffect(loopInfo.Id, info.Id);
                                   
                                }
                            }
                            else
                            {
                                // With requirements, each effect is tested against every entry, so
                                // one unmet entry removes all of the loop's effects, unlike
                                // AddRefineCostByLoop, which tests each effect against the
                                // threshold prepared up to its own index.
                                foreach (var curItem in loopInfo.NeedElementValue)
                                {
                                    if (!CompareElementValue(FeedValue, curItem) || loopInfo.QualityLv > QualityLv || loopInfo.RealmLv > RoleReamlLv)
                                    {
                                        RemoveEffect(loopInfo.Id, info.Id);
                                    }
                                }
                            }
                        }
                    }

                }
            }
        }


        /// <summary>
        /// 获取Loop消耗物品数量
        /// </summary>
        /// <param name="Loop"></param>
        /// <returns></returns>
        public int GetRefineCostCountByLoop(string Loop)
        {
            // A loop without an entry counts as 0, so callers need not check for one first.
            if (_refineCost.ContainsKey(Loop) == false)
            {
                return 0;
            }
            return _refineCost[Loop].Count;
        }

        /// <summary>
        /// 获取扣除材料
        /// </summary>
        public List<ItemOperatorAgr> GetDeductRefineExpenses()
        {
         
            // Flattens every placed item of every loop into an ItemOperatorAgr carrying its Item
            // and Count; loops whose lists have emptied add nothing.
            List<ItemOperatorAgr> agrs = new List<ItemOperatorAgr>();
            foreach (var item in _refineCost)
            {
                foreach (var targer in item.Value)
                {
                    agrs.Add(new ItemOperatorAgr()
                    {
                        Item = targer.Item,
                        Count = targer.Count
                    });
                }
            }
            return agrs;
        }

        /// <summary>
        /// 返回环消耗道具
        /// </summary>
        /// <param name="Loop"></param>
        /// <returns></returns>
        public List<PlayerInventoryItem> GetRefineCostItemByLoop(string Loop)
        {
            // Returns null, not an empty list, when the loop has no entry or an empty one;
            // otherwise it returns the stored list itself, so changes by the caller change the
            // session.
            if (GetRefineCostCountByLoop(Loop) <= 0)
            {
                return null;
            }
            return _refineCost[Loop];
        }


        /// <summary>
        /// 获取元素属性
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public AllElementValue GetCostItemElementValue(List<PlayerInventoryItem> list)
        {
            // Returns an empty AllElementValue for null or empty input, so results of
            // GetRefineCostItemByLoop can be passed straight in.
            var allValue = new AllElementValue();

            if (list == null)
            {
                return allValue;
            }

            if (list.Count <= 0)
            {
                return allValue;
            }
            // Each list entry contributes its item definition's element values once, whatever its
            // Count; the key loop covers the enum values from Gold through Soil in order.
            foreach (var item in list)
            {
                var itemInfo = item.GetItemObject();
                for (ItemElementTypes key = ItemElementTypes.Gold; key <= ItemElementTypes.Soil; key++)
                { 
                    allValue.Add(key, itemInfo.ElementValue.GetValue(key));
                }
            }
            return allValue;
        }

        /// <summary>
        /// 返回命令的属性
        /// </summary>
        /// <param name="Loop"></param>
        /// <returns></returns>
        public AllElementValue GetCostItemElementValueByLoop(string Loop) => GetCostItemElementValue(_refineCost[Loop]);

        /// <summary>
        /// 移除Loop内消耗道具
        /// </summary>
        /// <param name="Loop"></param>
        protected void RemoveRefineCost(string Loop)
        {
            // Only acts on an active loop with an entry, and removes the last item, the same one
            // FetchRefineCostByLoop popped from its copy.
            if (ContainsMaterialLoop(Loop) && _refineCost.ContainsKey(Loop))
            {
                List<PlayerInventoryItem> list = _refineCost[Loop];

                if (list.Count > 0)
                {
                    PlayerInventoryItem item = list[list.Count - 1];
                    var eff = item.GetProperties();

                    // Each property id of the item is removed from the loop's affix list;
                    // List.Remove drops a single occurrence, so an id contributed by two items
                    // stays recorded once.
                    foreach (var effItem in eff)
                    {

                        RemoveRefineLoopItemEffect(Loop, effItem.Id);
                    }

                    _refineCost[Loop].RemoveAt(list.Count - 1);
                    // Subtracts the item definition's QualityValue from the running quality; the
                    // put-in count is left to the caller.
                    _refineQuality -= item.GetItemObject().QualityValue;
                }
            }
        }
        #endregion

        #region Loop

        /// <summary>
        /// 增加使用材料环
        /// </summary>
        /// <param name="Loop"></param>
        public bool AddMaterialLoop(string Loop)
        {
            // Returns true only when the loop was not active yet, which lets callers tell a new
            // activation from a repeat.
            if (ContainsMaterialLoop(Loop) == false)
            {
                _refineLoop.Add(Loop);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 移除环
        /// </summary>
        /// <param name="Loop"></param>
        public bool RemoveMaterialLoop(string Loop)
        {
            if (ContainsMaterialLoop(Loop) == true)
            {
                _refineLoop.Remove(Loop);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否包含Loop
        /// </summary>
        /// <param name="Loop"></param>
        /// <returns></returns>
        public bool ContainsMaterialLoop(string Loop)
        {
            // Null or empty ids are never treated as active.
            if (string.IsNullOrEmpty(Loop))
            {
                return false;
            }
            return _refineLoop.Contains(Loop);
        }
        #endregion

        #region 元素属性
        public bool CompareElementValue(AllElementValue e1, AllElementValue e2)
        {
            // True only when e1 is at least e2 for every type from Gold to Soil; the loop stops at
            // the first shortfall. Example: Gold 5 against 3 passes that type, but any later type
            // where e1 is lower returns false.
            var sfficient = false;
            for (ItemElementTypes key = ItemElementTypes.Gold; key <= ItemElementTypes.Soil; key++)
            {
                int value1 = e1.GetValue(key);
                int value2 = e2.GetValue(key);
                if (value1 >= value2)
                {
                    sfficient = true;
                }
                else
                {
                    sfficient = false;
                    break;
                }
            }
            return sfficient;
        }

        public bool CompareElementValue(AllElementValue e1, ElementItem e2)
        {
            // Compares a single element: e1's value for e2's Type, read through GetValueEx,
            // against e2's Value; 4 against 4 passes, 3 against 4 fails.
            int value1 = e1.GetValueEx(e2.Type);
            int value2 = e2.Value;
            return value1 >= value2;
        }

        #endregion

        #region 使用词条

        /// <summary>
        /// 返回Loop信息
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllUnlockLoop()
        {
            // Snapshot copy, so callers may activate or remove loops while iterating it.
            return _refineLoop.ToList();
        }


        #endregion

        #region 效果泳道

        /// <summary>
        /// 增加效果
        /// </summary>
        /// <param name="effect"></param>
        public void AddLoopEffect(string LoopId, string effect)
        {
            // Creates the loop's effect set on first use; adding an effect that is already present
            // changes nothing.
            if (!_refineLoopEffect.ContainsKey(LoopId))
            {
                _refineLoopEffect[LoopId] = new HashSet<string>();
            }
            _refineLoopEffect[LoopId].Add(effect);
        }
        
        /// <summary>
        /// 移除效果
        /// </summary>
        /// <param name="effect"></param>
        public void RemoveEffect(string Loop, string effect)
        {
            // A loop without an effect set is ignored.
            if (_refineLoopEffect.ContainsKey(Loop))
            {
                _refineLoopEffect[Loop].Remove(effect);
            }
        }


        /// <summary>
        /// 获取配方词条
        /// </summary>
        /// <param name="recipe"></param>
        /// <returns></returns>
        public HashSet<string> GetRecipeEffect(string recipe)
        {
            // Collects the effect ids of every loop in the recipe's tree, whether the loop is
            // active or not.
            RecipeInfo info = Melvitor.DataStorage.GetObject<RecipeInfo>(recipe);
            return GetRecipeEffectEx(info.Loop);
        }


        private HashSet<string> GetRecipeEffectEx(string Loop)
        {
            // Depth-first union: the loop's own effects, then those of each child; the set drops
            // duplicates, and an empty id or unknown loop yields an empty set.
            HashSet<string> list = new HashSet<string>();

            if (string.IsNullOrEmpty(Loop))
            {
                return list;
            }

            MaterialLoop loopInfo = Melvitor.DataStorage.GetObject<MaterialLoop>(Loop);
            if (loopInfo == null)
            {
                return list;
            }
            //增加自己效果
            foreach (var item in loopInfo.Effects)
            {
                list.Add(item);
            }
            foreach(var item in loopInfo.NextLoop)
            {
                list.AddRange(GetRecipeEffectEx(item));
            }
            return list;
        }


        #endregion


        #region 属性效果



        /// <summary>
        /// 增加装备属性
        /// </summary>
        /// <param name="effect"></param>
        public void AddRefineLoopItemEffect(string Loop,string effect)
        {
            // Appends without a duplicate check, so two items carrying the same affix record it
            // twice and removing one of them leaves one copy.
            if(_refineItemEffect.ContainsKey(Loop))
            {
                _refineItemEffect[Loop].Add(effect);
            }
            else
            {
                _refineItemEffect[Loop] = new List<string>();
                _refineItemEffect[Loop].Add(effect);
            }
        }

        /// <summary>
        /// 移除装备属性
        /// </summary>
        /// <param name="effect"></param>
        public void RemoveRefineLoopItemEffect(string Loop,string effect)
        {
            if(_refineItemEffect.ContainsKey(Loop))
            {
                _refineItemEffect[Loop].Remove(effect);
            }
        }

     

        /// <summary>
        /// 返回已经存在的效果
        /// </summary>
        /// <param name="Loop"></param>
        public List<string> GetRefineLoopItemEffect(string Loop)
        {
            // Returns null for a loop with no affix record, otherwise the live list.
            if (!_refineItemEffect.ContainsKey(Loop))
            {
                return null;
            }
            return _refineItemEffect[Loop];
        }

        /// <summary>
        /// 获取炼器词条
        /// </summary>
        /// <returns></returns>
        public List<string> GetRefineItemEffectList()
        {
            // Merges the affix ids of all loops through AddItemEffectList, so a covering effect of
            // a higher level replaces a lower one with the same ExId.
            var itemEffectList = new List<string>();
            //先处理道具的
            foreach (var item in _refineItemEffect)
            {
                foreach (var effItem in item.Value)
                {
                    AddItemEffectList(itemEffectList, effItem);
                }
            }
            return itemEffectList;
        }

        /// <summary>
        /// 增加装备属性
        /// </summary>
        /// <param name="list"></param>
        /// <param name="effect"></param>
        private void AddItemEffectList(List<string> list, string effect)
        {
            // A null list, an empty id or an id without an EffectInfo is dropped. Example: with
            // level 1 of a covering ExId already listed, adding level 3 removes level 1 and
            // appends level 3; adding level 1 when level 3 is listed keeps both, since only lower
            // existing levels are replaced.
            EffectInfo info = Melvitor.DataStorage.GetObject<EffectInfo>(effect);
            if (list == null || string.IsNullOrEmpty(effect) || info == null)
            {
                return;
            }
            foreach (var item in list)
            {
                EffectInfo exInfo = Melvitor.DataStorage.GetObject<EffectInfo>(item);
                if (exInfo.ExId == info.ExId && exInfo.Lv < info.Lv && exInfo.IsCoverage && info.IsCoverage)
                {
                    // The loop breaks right after removing, so the foreach does not continue over
                    // the modified list.
                    list.Remove(item);//把之前的LV去掉
                    break;
                }
            }
            // The new id is appended in every case that passed the first checks, whether or not an
            // earlier level was replaced.
            list.Add(effect);
        }

        /// <summary>
        /// 获取装备词条列表
        /// </summary>
        /// <returns></returns>
        public List<string> GetRefineLoopEffectList()
        {
            // Takes one effect per loop: the last element enumerated from its set. HashSet<T> does
            // not promise an enumeration order; loops whose sets are empty are skipped.
            var effectList = new List<string>();
            //处理第效果线的
            foreach (var item in _refineLoopEffect.Values)
            {
                string key = "";
                foreach (var effItem in item)
                {
                    key = effItem;
                }
                if (!string.IsNullOrEmpty(key))
                {
                    effectList.Add(key);
                }
            }
            return effectList;
        }

        public void SetItemProperties(RefineItemInfo refineItem)
        {

        }

    
        /// <summary>
        /// 查找配方依赖
        /// </summary>
        /// <param name="recipe"></param>
        public List<string> FindRecipes(string recipe)
        {
            // Returns an empty list when the recipe is unknown; otherwise the Material.recipe ids
            // of the loop tree in depth-first order, with duplicates kept.
            RecipeInfo info = Melvitor.DataStorage.GetObject<RecipeInfo>(recipe);
            List<string> list = new List<string>();
            if (info == null)
            {
                return list;
            }
          
            list.AddRange(FindRecipesEx(info.Loop));
            return list;
        }

        /// <summary>
        /// 配方环
        /// </summary>
        /// <param name="Loop"></param>
        private List<string> FindRecipesEx(string Loop)
        {
            List<string> list = new List<string>();

            if (string.IsNullOrEmpty(Loop))
            {
                return list;
            }

            MaterialLoop loopInfo = Melvitor.DataStorage.GetObject<MaterialLoop>(Loop);
            if (loopInfo == null)
            {
                return list;
            }

            if (!string.IsNullOrEmpty(loopInfo.Material.recipe))
            {
                list.Add(loopInfo.Material.recipe);
            }
            
            //增加下一个Loop信息
            foreach (var item in loopInfo.NextLoop)
            {
                list.AddRange(FindRecipesEx(item));
            }

            return list;
        }

        /// <summary>
        /// 查找配方中的Loop
        /// </summary>
        /// <param name="recipe"></param>
        /// <returns></returns>
        public List<string> FindRecipeLoops(string recipe)
        {
            // Unlike FindRecipes, an unknown recipe yields null rather than an empty list.
            RecipeInfo recipeInfo = Melvitor.DataStorage.GetObject<RecipeInfo>(recipe);
            if (recipeInfo == null)
            {
                return null;
            }
            List<string> list = new List<string>();
            list.AddRange(FindRecipeLoopsEx(recipeInfo.Loop));
            return list;
        }

        /// <summary>
        /// 查找配方中的Loop
        /// </summary>
        /// <param name="Loop"></param>
        private List<string> FindRecipeLoopsEx(string Loop)
        {
            // Collects, depth-first, the ids of loops whose Material.recipe is set; loops without
            // one are left out, but their children are still searched.
            List<string> list = new List<string>();

            if (string.IsNullOrEmpty(Loop))
            {
                return list;
            }
            MaterialLoop info = Melvitor.DataStorage.GetObject<MaterialLoop>(Loop);
            if (!string.IsNullOrEmpty(info.Material.recipe))
            {
                list.Add(Loop);
            }
            foreach (var item in info.NextLoop)
            {
                list.AddRange(FindRecipeLoopsEx(item));
            }
            return list;
        }


        /// <summary>
        /// 获取下一个Loop
        /// </summary>
        /// <param name="Loop"></param>
        /// <returns></returns>
        public List<string> GetNextLoop(string Loop)
        {
            // Returns a copy of the children recorded by SetMainInitLoop, or an empty list for a
            // loop without children.
            if (_nextLoop.ContainsKey(Loop))
            {
                return _nextLoop[Loop].ToList();
            }
            return new List<string>();
        }

        /// <summary>
        /// 获取上一个Loop
        /// </summary>
        /// <param name="Loop"></param>
        /// <returns></returns>
        public List<string> GetLastLoop(string Loop)
        {
            // Copy of the recorded parents; a root loop gets an empty list, which
            // UpdateFetchRefineLoop replaces with the loop itself.
            if (_lastLoop.ContainsKey(Loop))
            {
                return _lastLoop[Loop].ToList();
            }
            return new List<string>();
        }


        /// <summary>
        /// 主流程投入完成
        /// </summary>
        /// <returns></returns>
        public bool IsMainLoopPutoutCost()
        {
            // True when every main loop holds at least one item, and true at once when there are
            // no main loops; non-main loops are only activated or kept while this holds.
            foreach (var item in _MainLoop)
            {
                var costItems = GetRefineCostItemByLoop(item);
                if (costItems == null || costItems.Count <= 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 获取主流程还没有激活的所有Loop
        /// </summary>
        /// <returns></returns>
        public List<string> GetMainLoopNextNotActivatLoop()
        {
            // Concatenates the results per main loop; a loop reachable from two main loops can
            // appear twice.
            List<string> addLoops = new List<string>();
            foreach (var item in _MainLoop)
            {
                addLoops.AddRange(GetNextNotActivatLoop(item));
            }
            return addLoops;
        }

        /// <summary>
        /// 获取Loop后面没有激活的Loop
        /// </summary>
        /// <param name="Loop"></param>
        /// <returns></returns>
        private List<string> GetNextNotActivatLoop(string Loop)
        {
            // Descends through active children and stops at the first inactive one on each branch.
            // Example: M has children A and C, A is active with an inactive child B, and C is
            // inactive: the result is B, then C.
            List<string> list = new List<string>();
            MaterialLoop info = GetMaterialLoopInfo(Loop);
            if (info == null)
                return list;

            // An inactive start loop yields an empty list.
            if (_refineLoop.Contains(Loop) == false)
                return list;

            for (int i = 0; i < info.NextLoop.Count; i++)
            {
                if (!string.IsNullOrEmpty(info.NextLoop[i]) && _refineLoop.Contains(info.NextLoop[i]) == false)
                {
                    list.Add(info.NextLoop[i]);
                }
                else if (!string.IsNullOrEmpty(info.NextLoop[i]))
                {
                    list.AddRange(GetNextNotActivatLoop(info.NextLoop[i]));
                }
            }
            return list;
        }
        #endregion

        #region AttrDataManager数据


        /// <summary>
        /// 投入或升级的Loop的ID
        /// </summary>

        List<string> materialLoopSort = new List<string>();


        /// <summary>
        /// Pushes to the front, so index 0 is always the most recent placement; AddMaterialByLoop
        /// adds one entry per placed item, so a loop can appear several times.
        /// </summary>
        public void AddMaterialLoopSort(string LoopId)
        {
            materialLoopSort.Insert(0, LoopId);
        }

        public void RemoveMaterialLoopSort()
        {
            // List.RemoveAt(0) throws ArgumentOutOfRangeException on an empty list, so callers
            // should check GetMaterialLoopSort first.
            materialLoopSort.RemoveAt(0);
        }


        public List<string> GetMaterialLoopSort()
        {
            // Returns the live list; CancelActivateRecipe reads its first entry and RemoveLoopItem
            // removes entries from it.
            return materialLoopSort;
        }
        private static int IsRefineItemOutput(EffectInfo exInfo)
        {
            // Yields the extra item count of a non-affix output effect, and 0 for null input,
            // affix effects or any other ExInfo type.
            int Output = 0;

            if (exInfo is not null && exInfo.ExInfo is not null && !exInfo.IsAffix)
            {
                if (exInfo.ExInfo is RefineItemEffectExInfoOutput exInfoOutput)
                {
                    Output = exInfoOutput.Output;
                }
            }

            return Output;
        }

        /// <summary>
        /// 返回预览数据
        /// </summary>
        /// <param name="RecipId">配方Id</param>
        /// <param name="refineItem">生产道具</param>
        /// <param name="cost">提升材料</param>
        /// <param name="OldLoopEffectKeys">被顶掉词条名称</param>
        /// <param name="NewLoopEffectKey">顶上来的词条名称</param>
        /// <returns></returns>
        public static RefineItemInfo GetAdvanceCostToRefineItem(string RecipId, RefineItemInfo refineItem, PlayerInventoryItem cost, string OldLoopEffectKeys, string NewLoopEffectKey)
        {
            // A null item gives null and a null cost returns the given item as it is; otherwise a
            // new RefineItemInfo is built from refineItem.
            if (refineItem == null)
            {
                return null;
            }

            if (cost == null)
            {
                return refineItem;
            }

            RefineItemInfo newRefineItem = new RefineItemInfo();
            int ItemOutput = 0;
            // Example of the quality path: refineItem QualityValue 120 plus cost RefineQuality 15
            // is 135; taking out an old quality effect worth 10 and adding a new one worth 25
            // gives 150, which selects the reward.
            int QualityValue = refineItem.QualityValue + cost.RefineQuality;
            List<EffectInfo> list = new List<EffectInfo>();
            //获取之前道具配置
            list.AddRange(refineItem.Item.GetProperties());
            //把老泳道顶完属性
            if (!string.IsNullOrEmpty(OldLoopEffectKeys))
            {
                // The old effect is only subtracted when it is found among the current properties;
                // an id that is not present changes nothing.
                var index = list.FindIndex((e) => e.Id == OldLoopEffectKeys);
                if (index >= 0)
                {
                    list.RemoveAt(index);
                    EffectInfo oldinfo = Melvitor.DataStorage.GetObject<EffectInfo>(OldLoopEffectKeys);
                    if (oldinfo != null)
                    {
                        RefineEffectExInfoQuality old = oldinfo.ExInfo as RefineEffectExInfoQuality;
                        int refineItemQuality = IsRefineItemOutput(oldinfo);
                        // A quality effect lowers QualityValue; otherwise an output effect lowers
                        // ItemOutput, which can go negative and bring the count below the
                        // original.
                        if (old != null && !oldinfo.IsAffix)
                        {
                            QualityValue -= old.Value;
                        }
                        else if (refineItemQuality > 0 && !oldinfo.IsAffix)
                        {
                            ItemOutput -= refineItemQuality;
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(NewLoopEffectKey))
            {
                EffectInfo infoConfig = Melvitor.DataStorage.GetObject<EffectInfo>(NewLoopEffectKey);
                if (infoConfig != null)
                {
                    RefineEffectExInfoQuality oldinfo = infoConfig.ExInfo as RefineEffectExInfoQuality;

                    int refineItemOutput = IsRefineItemOutput(infoConfig);
                    // Quality and output effects only change the totals; any other effect goes
                    // into the property list, merged by ExId.
                    if (oldinfo != null && !infoConfig.IsAffix)
                    {
                        QualityValue += oldinfo.Value;
                    }
                    else if (refineItemOutput > 0 && !infoConfig.IsAffix)
                    {
                        // The new output bonus is added to the running value, after any amount
                        // subtracted for the old effect.
                        ItemOutput += refineItemOutput;
                    }
                    else
                    {
                        // Merge rule by ExId: if absent, a clone is added; if both cover and the
                        // new level is higher, the old entry is replaced by a clone marked
                        // non-affix; if either does not cover, they merge through AddEffectInfo;
                        // if both cover at an equal or lower new level, the list is unchanged.
                        var oldConfig = list.Find((p) => p.ExId == infoConfig.ExId);
                        if (oldConfig == null)
                        {
                            EffectInfo info = Melvitor.ObjectType.Clone(infoConfig) as EffectInfo;
                            list.Add(info);
                        }
                        else if (oldConfig.IsCoverage && infoConfig.IsCoverage && oldConfig.Lv < infoConfig.Lv)
                        {
                            list.Remove(oldConfig);//把之前的LV去掉
                            EffectInfo info = Melvitor.ObjectType.Clone(infoConfig) as EffectInfo;
                            info.IsAffix = false;
                            list.Add(info);

                        }
                        else if (oldConfig.IsCoverage == false || infoConfig.IsCoverage == false)
                        {
                            oldConfig.AddEffectInfo(infoConfig);
                        }
                    }
                }
            }
            // The reward is chosen from the recipe by the final QualityValue; its Count becomes
            // the original count plus ItemOutput, so 2 with an old output of 1 removed and a new
            // output of 3 added gives 4.
            PlayerInventoryItem reward = Melvitor.DataStorage.GetObject<RecipeInfo>(RecipId).GetReward(QualityValue);
            reward.Count = refineItem.Item.Count + ItemOutput;
            newRefineItem.QualityValue = QualityValue;
            newRefineItem.Item = reward;

            newRefineItem.Item.GetProperties();
            newRefineItem.Item.Properties.Clear();

            // The assembled list replaces the reward's properties before missing element values
            // are filled in.
            newRefineItem.Item.Properties = list;
            CheckGiveRefineItemEleAttr(newRefineItem.Item);
            return newRefineItem;

        }
        /// <summary>
        /// Success callback of PutMaterial: preview, loop, bag NumRid, count and the newest-first
        /// placement order.
        /// </summary>
        public delegate void PutMaterialResult(RefineItemInfo Reward, string Loop, int NumRid, int Count, List<string> AddMaterialLoopSort);


        public void PutMaterial(string Loop, int itemNumRid, int Count,
            PutMaterialResult ResultCall,
            RefineErrorCall errorCall = null)
        {
            // Takes the item from the bag by NumRid and count; when none is found an error tip is
            // shown and neither callback runs.
            PlayerInventoryItem item = Data.NewBag.GetItemByNumRid(itemNumRid, Count);
            if (item == null)
            {
                TipMgr.ShowErrorCode(GameStatusCode.ItemError);
                return;
            }

            // The preview is built after the placement, so the callback receives the reward that
            // includes the new item.
            if (AddMaterialByLoop(Loop, item))
            {
                RefineItemInfo refineItemInfo = GetPreviewReward();
                ResultCall.Invoke(refineItemInfo, Loop, itemNumRid, Count, GetMaterialLoopSort());
                return;
            }

            errorCall?.Invoke("");
        }

        private bool AddMaterialByLoop(string Loop, PlayerInventoryItem item)
        {
            // Only an active loop accepts material; otherwise the MaterialLoopNotActivat tip is
            // shown and false is returned.
            bool flag = ContainsMaterialLoop(Loop);
            if (!flag)
            {
                TipMgr.ShowErrorCode(GameStatusCode.MaterialLoopNotActivat);
                return false;
            }

            float RingInto = Data.dataCache.Data.RefineValue.RingInto;
            MaterialLoop loopInfo = Melvitor.DataStorage.GetObject<MaterialLoop>(Loop);
            // Capacity is the loop's PutNum plus the global RingInto, compared as a float.
            // Example: PutNum 3 and RingInto 1 allow a fourth item, and a fifth gets the
            // MaterialLoopCountMax tip.
            float putIn = loopInfo.PutNum + RingInto;
            if (GetRefineCostCountByLoop(Loop) < putIn)
            {
                AddRefineCostByLoop(Loop, item);
                // The preview is computed after the item is added, so the quality level used to
                // unlock children already includes it.
                RefineItemInfo refineItemInfo = GetPreviewReward();
                //检查投入的Loop
                List<string> addLoops = new List<string>();
                // The active set is copied before checking, so loops unlocked in this pass are not
                // checked themselves; their children can unlock on a later placement.
                List<string> alls = GetAllUnlockLoop();
                for (int i = 0; i < alls.Count; i++)
                {
                    addLoops.AddRange(CheckActivateLoop(alls[i], Data.GetMainRoleRealm(), refineItemInfo));
                }
                if (addLoops.Count > 0)
                {
                    // Listeners are notified only when some loop was unlocked, and receive both
                    // the new loops and the full active set.
                    global::Rexes.UnlockMaterialLoop.Value = new UnlockMaterialLoopNotify()
                    {
                        Loops = addLoops,
                        AllLoops = GetAllUnlockLoop()
                    };
                }
                //添加到排序列表
                AddMaterialLoopSort(Loop);
                // For a loop whose material is a recipe, the first NeedElementValue entry (or
                // none) decides whether the recipe is reached; a DiscoverRecipeNotify is published
                // only when DataManager does not already hold that recipe.
                if (loopInfo is not null && !string.IsNullOrEmpty(loopInfo.Material.recipe))
                {
                    List<PlayerInventoryItem> list = GetRefineCostItemByLoop(Loop);
                    AllElementValue elementValue = GetCostItemElementValue(list);
                    var nextNeedValue = loopInfo.NeedElementValue;
                    bool sufficient = true;
                    if (nextNeedValue.Count > 0)
                    {
                        sufficient = CompareElementValue(elementValue, nextNeedValue[0]);
                    }
                    if (sufficient)
                    {
                        flag = Data.ContainsRecipes(loopInfo.Material.recipe);
                        if (list != null && list.Count > 0 && !flag)
                        {
                            global::Rexes.UpdateDiscoverRecipe.Value = new DiscoverRecipeNotify()
                            {
                                Recipe = loopInfo.Material.recipe
                            };
                        }
                    }
                }
                return true;
            }
            
            TipMgr.ShowErrorCode(GameStatusCode.MaterialLoopCountMax);
            return false;
        }



        /// <summary>
        /// 获取预览索引
        /// </summary>
        /// <param name="recipe"></param>
        /// <returns></returns>
        public RefineItemInfo GetPreviewReward(string recipe = "")
        {
            // An empty argument means the current recipe.
            if (string.IsNullOrEmpty(recipe))
            {
                recipe = GetRecipeId();
            }

            RefineItemInfo result = new RefineItemInfo();
            RecipeInfo recipeInfo = Melvitor.DataStorage.GetObject<RecipeInfo>(recipe);
            // The base quality is the raw running total; quality effects from affixes and loop
            // effects are added to it below.
            int Quality = GetRefineQualityValue();//投入品质
            List<string> itemEffect = this.GetRefineItemEffectList();//获取道具属性

            int ItemOutput = 0;
            int QualityValue = 0;

            List<EffectInfo> list = new List<EffectInfo>();
            // First pass: merged affix effects of the placed items. Output effects add to the item
            // count, quality effects to the quality, and the rest go into the property list merged
            // by ExId.
            foreach (var item in itemEffect)
            {
                EffectInfo infoConfig = Melvitor.DataStorage.GetObject<EffectInfo>(item);

                int refineItemOutput = IsRefineItemOutput(infoConfig);

                if (refineItemOutput > 0 && !infoConfig.IsAffix)
                {
                    ItemOutput += refineItemOutput;
                }
                else
                {
                    RefineEffectExInfoQuality old = infoConfig.ExInfo as RefineEffectExInfoQuality;
                    if (old != null && !infoConfig.IsAffix)
                    {
                        QualityValue += old.Value;
                    }
                    else
                    {
                        var oldConfig = list.Find((p) => p.ExId == infoConfig.ExId);
                        if (oldConfig == null)
                        {
                            EffectInfo info = Melvitor.ObjectType.Clone(infoConfig) as EffectInfo;

                            list.Add(info);
                        }
                        else if (oldConfig.IsCoverage && infoConfig.IsCoverage && oldConfig.Lv < infoConfig.Lv)
                        {
                            list.Remove(oldConfig);//把之前的LV去掉
                            EffectInfo info = Melvitor.ObjectType.Clone(infoConfig) as EffectInfo;
                            info.IsAffix = false;
                            list.Add(info);

                        }
                        else
                        {
                            oldConfig.AddEffectInfo(infoConfig);
                        }
                    }
                }
            }
            // Second pass: one unlocked effect per loop; quality effects are checked before output
            // effects, and when merging, a covering effect whose level is not above the listed one
            // is ignored.
            var loopIcons = GetRefineLoopEffectList();
            foreach (var item in loopIcons)
            {
                EffectInfo infoConfig = Melvitor.DataStorage.GetObject<EffectInfo>(item);
                var ex = infoConfig.ExInfo as RefineEffectExInfoQuality;
                if (ex != null && !infoConfig.IsAffix)
                {
                    QualityValue += ex.Value;
                }
                else
                {
                    int refineItemOutput = IsRefineItemOutput(infoConfig);
                    if (refineItemOutput > 0 && !infoConfig.IsAffix)
                    {
                        ItemOutput += refineItemOutput;
                    }
                    else
                    {
                        var oldConfig = list.Find((p) => p.ExId == infoConfig.ExId);
                        if (oldConfig == null)
                        {
                            EffectInfo info = Melvitor.ObjectType.Clone(infoConfig) as EffectInfo;
                            list.Add(info);
                        }
                        else if (oldConfig.IsCoverage && infoConfig.IsCoverage && oldConfig.Lv < infoConfig.Lv)
                        {
                            list.Remove(oldConfig);//把之前的LV去掉
                            EffectInfo info = Melvitor.ObjectType.Clone(infoConfig) as EffectInfo;
                            info.IsAffix = false;
                            list.Add(info);

                        }
                        else if (oldConfig.IsCoverage == false || infoConfig.IsCoverage == false)
                        {
                            oldConfig.AddEffectInfo(infoConfig);
                        }
                    }
                }
            }
            // Reward, quality thresholds and talent points all use the same total; a raw quality
            // of 80 with one loop quality effect of 20 selects the reward for 100.
            var items = recipeInfo.GetReward(Quality + QualityValue);
            result.Item = items;
            result.NextQualityValue = recipeInfo.GetNextQualityValue(Quality + QualityValue);
            // LastQualityValue is derived from the next threshold, not from the total itself.
            result.LastQualityValue = recipeInfo.GetLastQualityValue(result.NextQualityValue);
            result.QualityValue = Quality + QualityValue;
            result.TalentPoint = recipeInfo.GetTalentValue(Quality + QualityValue);
            // Output effects raise the reward's count: a reward count of 1 with outputs totalling
            // 2 gives 3.
            result.Item.Count += ItemOutput;
            // The reward's own properties are merged last, so effects already chosen keep
            // precedence: a reward effect is merged into them through AddEffectInfo when either
            // does not cover, replaces them only when both cover and its level is higher, and is
            // dropped otherwise.
            var newList = result.Item.GetProperties();
            if (newList.Count > 0)
            {
                for (int i = 0; i < newList.Count; i++)
                {
                    EffectInfo item = newList[i];
                    var oldConfig = list.Find((p) => p.ExId == item.ExId);
                    if (oldConfig == null)
                    {
                        EffectInfo info = Melvitor.ObjectType.Clone(item) as EffectInfo;

                        list.Add(info);
                    }
                    else if (oldConfig.IsCoverage && item.IsCoverage && oldConfig.Lv < item.Lv)
                    {
                        list.Remove(oldConfig);//把之前的LV去掉
                        EffectInfo info = Melvitor.ObjectType.Clone(item) as EffectInfo;

                        info.IsAffix = false;
                        list.Add(info);

                    }
                    else if (oldConfig.IsCoverage == false || item.IsCoverage == false)
                    {
                        oldConfig.AddEffectInfo(item);
                    }
                }
            }
            result.Item.GetProperties();

            // The merged list becomes the preview item's properties before element values are
            // filled in.
            result.Item.Properties = list;
            CheckGiveRefineItemEleAttr(result.Item);
            return result;
        }


        /// <summary>
        /// 检查赠送环
        /// </summary>
        /// <param name="item"></param>
        private static void CheckGiveRefineItemEleAttr(PlayerInventoryItem item)
        {

            // Null items and items without element-giving effects are left unchanged.
            if (item == null)
            {
                return;
            }
            var allAffixEffects = item.GetPropertiesExInfos<RefineEffectExInfoElementValue>();
            if (allAffixEffects.Count <= 0)
            {
                return;
            }
            // minValue becomes the smallest positive element value below 1000, or 0 when none
            // qualifies; with values 6 and 3 and the rest at 0 it is 3.
            int minValue = 1000;
            bool has = false;
            for (ItemElementTypes key = ItemElementTypes.Gold; key <= ItemElementTypes.Soil; key++)
            {
                int value = item.ElementValue.GetValue(key);
                if (value > 0 && value < minValue)
                {
                    minValue = value;
                    has = true;
                }
            }
            if (!has)
            {
                minValue = 0;
            }
            //处理赋值
            for (int order = 0; order < allAffixEffects.Count; order++)
            {
                var curEx = allAffixEffects[order];
                if (curEx.GiveValue.Count > 0)
                {
                    for (int i = 0; i < curEx.GiveValue.Count; i++)
                    {
                        ItemElementTypes curElementType = curEx.GiveValue[i];

                        // Only types still at 0 or below receive minValue and existing values are
                        // kept; with the example above, a given type at 0 becomes 3.
                        if (item.ElementValue.GetValue(curElementType) <= 0)
                        {
                            item.ElementValue.SetValue(curElementType, minValue);
                        }
                    }
                }

            }
        }
        public delegate void CancelRecipeCall(RefineItemInfo Reward, string Loop, List<string> AddMaterialLoopSort);

        /// <summary>
        /// 检查是否需要激活入坑
        /// </summary>
        /// <param name="Loop"></param>
        public List<string> CheckActivateLoop(string Loop, int RoleReamlLv, RefineItemInfo refineItem)
        {
            // Unlocks children of a loop that holds items when every main loop holds an item, this
            // loop's element totals meet the child's ElementValue for every type, and the preview
            // quality level and role realm reach the child's levels; a child needing QualityLv 3
            // and RealmLv 2 opens at level 4 and realm 2 if elements suffice.
            MaterialLoop loopInfo = GetMaterialLoopInfo(Loop);
            List<PlayerInventoryItem> list = GetRefineCostItemByLoop(loopInfo.Id);
            var costItems = GetRefineCostItemByLoop(loopInfo.Id);
            AllElementValue elementValue = GetCostItemElementValue(costItems);
            List<string> addLoops = new List<string>();

            int quality = refineItem.Item.GetItemObject().QualityLv;
            // A loop without placed items unlocks nothing, and children already active are
            // skipped, so every returned id is newly activated.
            if (list != null)
            {
                foreach (var next in loopInfo.NextLoop)
                {
                    MaterialLoop nextLoopInfo = Melvitor.DataStorage.GetObject<MaterialLoop>(next);
                    if (!ContainsMaterialLoop(next)//还没有激活
                        && IsMainLoopPutoutCost()//必须音响线投入完了
                        && CompareElementValue(elementValue, nextLoopInfo.ElementValue)//判断元素
                        && quality >= nextLoopInfo.QualityLv//判断品质数值
                        && RoleReamlLv >= nextLoopInfo.RealmLv //判断角色
                        )
                    {
                        AddMaterialLoop(next);
                        addLoops.Add(next);
                    }
                }
            }
            return addLoops;
        }

        /// <summary>
        /// 移除Loop道具
        /// </summary>
        /// <returns></returns>
        private bool RemoveLoopItem(string Loop)
        {
            bool flag;
            // An inactive loop or a loop without items fails with its own tip before anything
            // changes.
            flag = ContainsMaterialLoop(Loop);
            if (!flag)
            {
                TipMgr.ShowErrorCode(GameStatusCode.MaterialLoopNotActivat);
                return false;
            }
            flag = FetchRefineCostByLoop(Loop, Data.GetMainRoleRealm());
            if (!flag)
            {
                TipMgr.ShowErrorCode(GameStatusCode.RefineMaterialNotenough);
                return false;
            }

            // The preview is rebuilt after the item is gone, and its quality level drives the
            // pruning, so children whose requirements now fail are locked.
            RefineItemInfo refineItemInfo = GetPreviewReward();
            UpdateFetchRefineLoop(Data.GetMainRoleRealm(), refineItemInfo.Item.GetItemObject().QualityLv);
            // Drops the newest undo entry for this loop.
            materialLoopSort.Remove(Loop);//移除添加顺序
            GetNextLoop(Loop);

            // Listeners receive the remaining active loops and the loops locked by this fetch.
            global::Rexes.UnlockMaterialLoop.Value = new UnlockMaterialLoopNotify()
            {
                AllLoops = GetAllUnlockLoop(),
                LockLoops = removeLoops
            };
            return true;
 
        }



        public delegate void FetchMaterialResult(string Loop, RefineItemInfo Reward, List<string> AddMaterialLoopSort);

        public void FetchMaterial(string Loop, FetchMaterialResult resultCall,
            RefineErrorCall errorCall = null)
        {
            // On success the callback gets the loop, a fresh preview and the current placement
            // order; on failure the tip has already been shown and errorCall receives an empty
            // string.
            if (RemoveLoopItem(Loop))
            {
                resultCall.Invoke(Loop, GetPreviewReward(), GetMaterialLoopSort());
                return;
            }

            errorCall?.Invoke("");
        }

        /// <summary>
        /// 检查新配方
        /// </summary>
        /// <param name="Loop"></param>
        /// <param name="RoleReamlLv"></param>
        private List<string> CheckNewrRecipe(string Loop, int RoleReamlLv)
        {
            MaterialLoop loopInfo = GetMaterialLoopInfo(Loop);
            List<PlayerInventoryItem> list = GetRefineCostItemByLoop(loopInfo.Id);
            var costItems = GetRefineCostItemByLoop(loopInfo.Id);
            AllElementValue elementValue = GetCostItemElementValue(costItems);
            List<string> newRecipe = new List<string>();

            int quality = GetRefineQualityValue();
            RecipeInfo recipeInfo = Melvitor.DataStorage.GetObject<RecipeInfo>(GetRecipeId());
            int itemQuality = recipeInfo.GetReward(quality).GetItemObject().QualityLv;
            if (list != null)
            {
                foreach (var next in loopInfo.NextLoop)
                {
                    MaterialLoop nextLoopInfo = Melvitor.DataStorage.GetObject<MaterialLoop>(next);
                    if (!ContainsMaterialLoop(next)//还没有激活
                        && IsMainLoopPutoutCost()//必须音响线投入完了
                        && CompareElementValue(elementValue, nextLoopInfo.ElementValue)//判断元素
                        && nextLoopInfo.QualityLv >= itemQuality//判断品质数值
                        && nextLoopInfo.RealmLv >= RoleReamlLv //判断角色
                        && !string.IsNullOrEmpty(nextLoopInfo.Material.recipe)
                        && !Data.ContainsRecipes(nextLoopInfo.Material.recipe)
                        && !newRecipe.Contains(nextLoopInfo.Material.recipe))
                    {
                        newRecipe.Add(nextLoopInfo.Material.recipe);
                    }
                }
            }
            return newRecipe;
        }


        /// <summary>
        /// 撤销最近投入的配方
        /// </summary>
        public void CancelActivateRecipe(CancelRecipeCall call)
        {
            // Undo only targets the newest placement, and only when its loop has a
            // Material.recipe; in any other case MaterialLoopError is shown and nothing changes.
            List<string> loopSort = GetMaterialLoopSort();
            if (loopSort.Count <= 0)
            {
                TipMgr.ShowErrorCode(GameStatusCode.MaterialLoopError);
                return;
            }
            var info = Melvitor.DataStorage.GetObject<MaterialLoop>(loopSort[0]);
            if (info == null || string.IsNullOrEmpty(info.Material.recipe))
            {
                TipMgr.ShowErrorCode(GameStatusCode.MaterialLoopError);
                return;
            }

            // A failure inside RemoveLoopItem shows its own tip and skips the callback.
            if (RemoveLoopItem(loopSort[0]))
            {
                RefineItemInfo refineItemInfo = GetPreviewReward();
                call.Invoke(refineItemInfo, loopSort[0], GetMaterialLoopSort());
            }

        }

        public List<LoopData> GetRefineLoopPutItemData()
        {
            var list = new List<LoopData>();
            // Builds one entry per loop listed in DataManager.UnlockLoop that has a cost entry,
            // including loops whose item list has emptied, since keys leave _refineCost only
            // through ResetRefineData.
            foreach (var item in Data.UnlockLoop)
            {
                if (_refineCost.ContainsKey(item))
                {
                    // ItemList is the live list, and EffectKey is the last effect enumerated from
                    // the loop's set, or stays empty when none is unlocked.
                    LoopData loopData = new LoopData()
                    {
                        Loop = item,
                        EffectKey = "",
                        ItemList = _refineCost[item],
                    };
                    list.Add(loopData);
                    if (_refineLoopEffect.ContainsKey(item))
                    {
                        List<string> effectKeys = _refineLoopEffect[item].ToList();
                        if (effectKeys.Count > 0)
                        {
                            loopData.EffectKey = effectKeys[effectKeys.Count - 1];
                        }
                    }
                }
            }
            return list;
        }

        #endregion
    }
}
