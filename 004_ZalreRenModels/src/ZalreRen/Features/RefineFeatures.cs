/*
 * Tracks one refining session. Choosing a recipe walks its material-loop graph from DataStorage,
 * records parent and child links, and unlocks the main loops. Items put into an unlocked loop pile
 * up in that loop's list and raise the put-in count and the quality total. They also record affix
 * ids, and grant loop effects once the loop's element sums meet its thresholds. Taking an item out
 * pops the loop's last item; UpdateFetchRefineLoop then re-checks every unlocked loop and drops
 * non-main loops and effects that no longer qualify. All of this state sits in one shared
 * instance, and graph setup only adds, so ResetRefineData is what separates one session from the
 * next; static helpers walk recipe graphs and preview the item a placement would yield.
 */
using Melvitor;
using Melvitor.Collections;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RecipeModel;
using ZalreRen.Models.RefineEffectModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalreRen.Features
{
    public class RefineFeatures
    {
        //Single
        private static RefineFeatures _inst;
        /// <summary>
        /// Created on first read and never replaced, so every caller reads and writes the same
        /// session dictionaries until ResetRefineData clears them.
        /// </summary>
        public static RefineFeatures Intance
        {
            get
            {
                if (_inst == null)
                {
                    _inst = new RefineFeatures();
                }

                return _inst;
            }
        }



        //Set Method
        public void ResetRefineData()
        {
            // Clears everything a session builds up except removeLoops, which keeps its entries
            // across sessions.
            _refineCost.Clear();
            _refineItemEffect.Clear();
            _refineLoop.Clear();
            _MainLoop.Clear();
            _refineLoopEffect.Clear();
            _nextLoop.Clear();
            _lastLoop.Clear();

            // The output-entry stack is session state too, so it is emptied along with the loop
            // data.
            materialLoopSort.Clear();

            _refineQuality = 0;
            _refinePutIn = 0;
            _refinerecipe = "";
            // Zeroing the limit keeps a previous recipe's cap from applying before SetRefineRecipe
            // sets a new one.
            MaxPutIn = 0;
        }

        /// <summary>
        /// Returns the same counter as GetRefinePutIn: it rises by one per accepted placement and
        /// falls by one per fetch from an unlocked loop.
        /// </summary>
        public int GetPutIn()
        {
            return _refinePutIn;
        }

        //Get Method
        public int GetRefineQualityValue()
        {
            return _refineQuality;
        }

        public int GetRefinePutIn()
        {
            return _refinePutIn;
        }

        /// <summary>
        /// The id is stored first because GetRefineRecipe reads it back. The cap is the recipe's
        /// own limit plus the bonus, e.g. MaxPutIn 5 with AddCount 2 gives 7. Loop links are only
        /// added, never cleared, so a fresh session needs ResetRefineData before this call.
        /// </summary>
        public void SetRefineRecipe(string recipe, int AddCount = 0)
        {
            _refinerecipe = recipe;

            var info = GetRefineRecipe();

            //设置投入上限
            MaxPutIn = info.MaxPutIn + AddCount;

            //设置主环
            SetMainInitLoop(info.Loop);
        }

        public string GetRecipeId()
        {
            return _refinerecipe;
        }

        /// <summary>
        /// Depth-first walk from the recipe's root loop. Only loops flagged isMain are unlocked and
        /// listed as main; other loops get their links recorded but stay locked until
        /// UpdateFetchRefineLoop or callers add them. A loop with no stored info ends that branch.
        /// Each child is always visited again, so the walk expects the NextLoop data to hold no
        /// cycle.
        /// </summary>
        private void SetMainInitLoop(string Loop)
        {
            var info = GetMaterialLoopInfo(Loop);
            if (info == null) return;
            if (info.isMain)
            {
                AddMaterialLoop(Loop);
                _MainLoop.Add(Loop);
            }

            foreach (var item in info.NextLoop)
            {
                // _nextLoop maps a parent to its children and _lastLoop maps a child to its
                // parents; both use sets, so a link reached twice is stored once.
                if (!_nextLoop.ContainsKey(Loop)) _nextLoop[Loop] = new HashSet<string>();
                if (!_lastLoop.ContainsKey(item)) _lastLoop[item] = new HashSet<string>();
                if (!_nextLoop[Loop].Contains(item)) _nextLoop[Loop].Add(item);
                if (!_lastLoop[item].Contains(item)) _lastLoop[item].Add(Loop);

                SetMainInitLoop(item);
            }
        }

        public RecipeInfo GetRefineRecipe()
        {
            // Looks the recipe up by the id set in SetRefineRecipe; a missing id gives whatever
            // DataStorage returns for an unknown key.
            var info = Melvitor.DataStorage.GetObject<RecipeInfo>(_refinerecipe);
            return info;
        }

        public void AddRefineCostByLoop(string Loop, PlayerInventoryItem item)
        {
            // A null item or a loop that is not unlocked is ignored without error, so nothing is
            // counted for it.
            if (item == null) return;

            var checkValue = ContainsMaterialLoop(Loop);

            if (checkValue)
            {
                checkValue = _refineCost.ContainsKey(Loop);
                if (!checkValue)
                {
                    _refineCost[Loop] = new List<PlayerInventoryItem>();
                }

                _refineCost[Loop].Add(item);
                _refinePutIn++;

                // The session quality total grows by the item's RefineQuality on every placement.
                _refineQuality += item.RefineQuality;

                // Only affix properties are recorded for the loop, in placement order and with
                // duplicates kept.
                foreach (var prot in item.GetProperties())
                {
                    if (prot.IsAffix)
                    {
                        AddRefineLoopItemEffect(Loop, prot.Id);
                    }
                }

                //判断词条效果
                AllElementValue result = GetCostItemElementValue(_refineCost[Loop]);

                // The element sums include the item just added, since they are built from the
                // loop's whole list.
                var Info = GetMaterialLoopInfo(Loop);

                string Content = null;

                foreach (var effect in Info.Effects)
                {
                    var Effect = GetEffectInfo(effect);
                    var is_valid = false;
                    if (Effect != null)
                    {
                        var EffectValue = Effect.ExInfo as RefineEffectExInfoQuality;
                        // A loop with no element requirements starts invalid, so it never gains
                        // effects here. Otherwise every requirement must hold, e.g. a need of Gold
                        // 10 is met by items summing to Gold 12 but not 8.
                        is_valid = Info.NeedElementValue.Any();
                        foreach (var elementValue in Info.NeedElementValue)
                        {
                            if (!CompareElementValue(result, elementValue))
                            {
                                is_valid = false;
                            }
                        }
                        if (is_valid)
                        {
                            // Every effect of the loop faces the same test, so one placement
                            // grants all of them or none; the set per loop keeps repeats from
                            // stacking.
                            AddLoopEffect(Info.Id, effect);
                        }
                    }

                }
            }
        }

        public MaterialLoop GetMaterialLoopInfo(string Loop)
        {
            return DataStorage.GetObject<MaterialLoop>(Loop);
        }

        public EffectInfo GetEffectInfo(string effect)
        {
            return DataStorage.GetObject<EffectInfo>(effect);
        }

        /// <summary>
        /// 取出投入环内物品
        /// </summary>
        /// <param name="Loop"></param>
        public bool FetchRefineCostByLoop(string Loop, int RoleReamlLv)
        {
            //找到投入环
            var checkValue = ContainsMaterialLoop(Loop);

            // Only unlocked loops can be fetched from; otherwise false is returned and nothing
            // changes.
            if (checkValue)
            {
                PlayerInventoryItem loopCostLastItem = null;
                // GetRefineCostItemByLoop returns null for an empty slot, which is taken as an
                // empty list here.
                var loopCosts = new List<PlayerInventoryItem>(GetRefineCostItemByLoop(Loop) ?? new List<PlayerInventoryItem>());
                if (loopCosts.Count > 0)
                {
                    loopCostLastItem = loopCosts[loopCosts.Count - 1];
                    loopCosts.RemoveAt(loopCosts.Count - 1);
                }
                AllElementValue result = GetCostItemElementValue(loopCosts);
                var qualityValue = GetRefineQualityValue();
                var lastqulityValue = 0;
                if (loopCostLastItem != null)
                {
                    lastqulityValue = loopCostLastItem.Quality;
                }

                //生成物品计算品阶
                var recipenow = DataStorage.GetObject<RecipeInfo>(GetRecipeId());
                // Asks the recipe for the reward at the current quality total minus the last
                // item's Quality and reads that reward's quality level.
                var outinfo = recipenow.GetReward(qualityValue - lastqulityValue);
                var CalcQulityItemLv = outinfo.GetItemObject().QualityLv;

                #region 确认扣除材料

                var loops = GetNextLoop(Loop);

                // Cleared here so that the UpdateFetchRefineLoop pass after a fetch fills it only
                // with loops that pass drops.
                removeLoops.Clear();

                // The last item leaves the loop, its property ids leave the loop's item effects,
                // and the put-in count falls by one.
                RemoveRefineCost(Loop);
                _refinePutIn--;
                #endregion

                return true;
            }
            return false;
        }

        /// <summary>
        /// 新品质
        /// </summary>
        /// <param name="RoleReamlLv"></param>
        /// <param name="QualityLv"></param>
        public void UpdateFetchRefineLoop(int RoleReamlLv, int QualityLv)
        {
            // Iterates a snapshot because RemoveMaterialLoop edits _refineLoop inside the loop,
            // and editing a HashSet while enumerating it throws.
            var refineloops = _refineLoop.ToList();

            for (int i = 0; i < refineloops.Count; i++)
            {
                // A loop with no recorded parent is tested against its own items instead.
                var lastLoops = GetLastLoop(refineloops[i]);
                if (!(lastLoops.Count > 0))
                {
                    lastLoops.Add(refineloops[i]);
                }

                if (!(lastLoops.Count > 0))
                {
                    continue;
                }

                for (int j = 0; j < lastLoops.Count; j++)
                {
                    var lastLoop = lastLoops[j];
                    var cost = new List<PlayerInventoryItem>();
                    // A parent with no items is tested as an empty list, whose element sums are
                    // all zero.
                    if (_refineCost.ContainsKey(lastLoop))
                    {
                        cost = _refineCost[lastLoop];
                    }

                    AllElementValue results = GetCostItemElementValue(cost);

                    var lastloopifno = GetMaterialLoopInfo(lastLoop);
                    var is_valid = true;
                    var nowinfo = GetMaterialLoopInfo(refineloops[i]);

                    // A non-main loop also needs every main loop to hold at least one item.
                    if (!nowinfo.isMain)
                    {
                        is_valid = IsMainLoopPutoutCost();
                    }

                    // A loop qualifies when its parent's items meet its ElementValue in every
                    // element, QualityLv reaches its QualityLv, and RoleReamlLv reaches its
                    // RealmLv. For example, a loop needing quality level 3 and realm 2 fails with
                    // QualityLv 2 even if its element sums are met.
                    var bo = is_valid && CompareElementValue(results, nowinfo.ElementValue) && QualityLv >= nowinfo.QualityLv && RoleReamlLv >= nowinfo.RealmLv;
                    // Main loops are never locked here; a failing non-main loop is locked and
                    // listed once in removeLoops.
                    if (!nowinfo.isMain && !bo)
                    {
                        if (RemoveMaterialLoop(refineloops[i]))
                        {
                            if (!removeLoops.Contains(refineloops[i]))
                                removeLoops.Add(refineloops[i]);
                        }
                    }

                    // The effect check below uses this loop's own data and, when it has any, its
                    // own items rather than the parent's.
                    lastloopifno = GetMaterialLoopInfo(refineloops[i]);

                    if (_refineCost.ContainsKey(refineloops[i]))
                    {
                        cost = _refineCost[refineloops[i]];
                    }

                    results = GetCostItemElementValue(cost);
                    
                    var newlist = new List<string>(lastloopifno.Effects);
                    newlist.Reverse();
                    foreach (var effect in newlist)
                    {
                        var Effect = GetEffectInfo(effect);
                        var EffectValue = Effect.ExInfo as RefineEffectExInfoQuality;
                        foreach (var elementValue in lastloopifno.NeedElementValue)
                        {
                            // An effect is dropped when any of the loop's element requirements
                            // fails, when the loop's QualityLv is above the given one, or when its
                            // RealmLv exceeds the role's. Removed effects are not added back here;
                            // only a later placement through AddRefineCostByLoop can grant them
                            // again.
                            if (!(CompareElementValue(results, elementValue)&& lastloopifno.QualityLv <= QualityLv) || lastloopifno.RealmLv > RoleReamlLv)
                            {
                                RemoveEffect(lastloopifno.Id, Effect.Id);
                            }
                        }
                    }
                }
            }
        }

        public int GetRefineCostCountByLoop(string Loop)
        {
            // A loop that never received an item counts as zero rather than throwing.
            var checkValue = _refineCost.ContainsKey(Loop);
            if (!checkValue)
            {
                return 0;
            }

            return _refineCost[Loop].Count;
        }

        /// <summary>
        /// 抽取炼制材料
        /// </summary>
        /// <returns></returns>
        public List<ItemOperatorAgr> GetDeductRefineExpenses()
        {
            // Flattens every placement in every loop into one item and count pair each, so an item
            // placed twice appears twice.
            var agr = new List<ItemOperatorAgr>();
            foreach (var _ in _refineCost)
            {
                foreach (var LoopCost in _.Value)
                {
                    agr.Add(new ItemOperatorAgr()
                    {
                        Item = LoopCost.Item,
                        Count = LoopCost.Count
                    });
                }
            }

            return agr;
        }

        public List<PlayerInventoryItem> GetRefineCostItemByLoop(string Loop)
        {
            var count = GetRefineCostCountByLoop(Loop);
            // Gives null, not an empty list, for a loop with no items, so callers must check for
            // null before using the result.
            if (!(count > 0))
            {
                return null;
            }

            return _refineCost[Loop];
        }

        public AllElementValue GetCostItemElementValue(List<PlayerInventoryItem> list)
        {
            // Null or empty input yields a fresh AllElementValue with nothing added.
            AllElementValue result = new AllElementValue();

            if (list == null || !(list.Count > 0))
            {
                return result;
            }

            foreach (var item in list)
            {
                InventoryItemInfo itemInfo = item.GetItemObject();
                // Sums each element from Gold through Earth by enum order, e.g. two items with
                // Gold 3 and Gold 5 give Gold 8; enum values outside that range are not summed.
                for (ItemElementTypes eType = ItemElementTypes.Gold; eType <= ItemElementTypes.Earth; eType++)
                {
                    result.Add(eType, itemInfo.ElementValue.GetValue(eType));
                }
            }

            return result;
        }

        public AllElementValue GetCostItemElementValueByLoop(string Loop)
        {
            // Indexes the dictionary directly, so a loop that never received an item throws
            // KeyNotFoundException.
            return GetCostItemElementValue(_refineCost[Loop]);
        }

        protected void RemoveRefineCost(string Loop)
        {
            // Does nothing for a locked loop or a loop with no list.
            if (!ContainsMaterialLoop(Loop)) return;
            if (!_refineCost.ContainsKey(Loop))
                return;

            var tempList = _refineCost[Loop];

            if (tempList.Count > 0)
            {
                PlayerInventoryItem lastItem = tempList[tempList.Count - 1];

                // Every property id of the popped item is removed from the loop's item effects,
                // and List.Remove takes out only the first match each time.
                foreach (var effect in lastItem.GetProperties())
                {
                    RemoveRefineLoopItemEffect(Loop, effect.Id);
                }

                _refineCost[Loop].RemoveAt(tempList.Count - 1);
                // The quality total falls by the item definition's QualityValue.
                _refineQuality -= lastItem.GetItemObject().QualityValue;
            }
        }

        public bool AddMaterialLoop(string Loop)
        {
            // Returns true only when the set actually changed, so callers can tell a new unlock
            // from a repeat.
            if (!ContainsMaterialLoop(Loop))
            {
                _refineLoop.Add(Loop);
                return true;
            }
            return false;
        }

        public bool RemoveMaterialLoop(string Loop)
        {
            if (ContainsMaterialLoop(Loop))
            {
                // Returns true only when the loop was unlocked and is now locked.
                _refineLoop.Remove(Loop);
                return true;
            }
            return false;
        }

        public bool ContainsMaterialLoop(string Loop)
        {
            // Null or empty ids count as absent rather than reaching the set lookup.
            if (string.IsNullOrEmpty(Loop))
            {
                return false;
            }

            return _refineLoop.Contains(Loop);
        }

        public bool CompareElementValue(AllElementValue e1, AllElementValue e2)
        {
            var isCompare = false;

            // True only when e1 meets or exceeds e2 in every element from Gold to Earth, and the
            // loop stops at the first shortfall. For example, e1 Gold 5 and Wood 2 against e2 Gold
            // 3 and Wood 4 fails at Wood.
            for (ItemElementTypes type = ItemElementTypes.Gold; type <= ItemElementTypes.Earth; type++)
            {
                var cost = e1.GetValue(type);
                var baseValue = e2.GetValue(type);

                if (cost >= baseValue)
                {
                    isCompare = true;
                }
                else
                {
                    isCompare = false;
                    break;
                }
            }

            return isCompare;
        }

        public bool CompareElementValue(AllElementValue e1, ElementItem e2)
        {
            // Checks one requirement: the sum of its element type must reach its value.
            var cost = e1.GetValue(e2.Type);
            var baseValue = e2.Value;

            return cost >= baseValue;
        }



        public List<string> GetAllUnlockLoop()
        {
            // Returns a copy, so callers cannot change the unlocked set through it.
            return _refineLoop.ToList();
        }

        public void AddLoopEffect(string LoopId, string effect)
        {
            // Each loop gets a set on its first effect, so granting the same effect twice leaves
            // one entry.
            if (!_refineLoopEffect.ContainsKey(LoopId))
            {
                _refineLoopEffect[LoopId] = new HashSet<string>();
            }
            _refineLoopEffect[LoopId].Add(effect);
        }

        public void RemoveEffect(string Loop, string effect)
        {
            if (_refineLoopEffect.ContainsKey(Loop))
            {
                // Removing from a loop with no effects, or an effect it lacks, changes nothing.
                _refineLoopEffect[Loop].Remove(effect);
            }
        }

        public HashSet<string> GetRecipeEffect(string recipe)
        {
            // Expects the recipe to exist, since its Loop is read without a null check.
            var info = DataStorage.GetObject<RecipeInfo>(recipe);
            return GetRecipeEffectEx(info.Loop);
        }

        /// <summary>
        /// Gathers every effect id on the loop and on all loops reachable through NextLoop; a
        /// missing or unknown loop contributes nothing.
        /// </summary>
        private HashSet<string> GetRecipeEffectEx(string Loop)
        {
            var result = new HashSet<string>();

            if (string.IsNullOrEmpty(Loop))
            {
                return result;
            }

            var Info = DataStorage.GetObject<MaterialLoop>(Loop);

            if (Info == null)
            {
                return result;
            }

            foreach (var item in Info.Effects)
            {
                result.Add(item);
            }

            foreach (var next in Info.NextLoop)
            {
                result.AddRange(GetRecipeEffectEx(next));
            }

            return result;
        }
        /// <summary>
        /// The list keeps duplicates, so an affix from two items is stored twice and one removal
        /// leaves the other.
        /// </summary>
        public void AddRefineLoopItemEffect(string Loop, string effect)
        {
            if (_refineItemEffect.ContainsKey(Loop))
            {
                _refineItemEffect[Loop].Add(effect);
            }
            else
            {
                _refineItemEffect[Loop] = new List<string>();
                _refineItemEffect[Loop].Add(effect);
            }
        }

        public void RemoveRefineLoopItemEffect(string Loop, string effect)
        {
            if (_refineItemEffect.ContainsKey(Loop))
            {
                _refineItemEffect[Loop].Remove(effect);
            }
        }

        public List<string> GetRefineLoopItemEffect(string Loop)
        {
            // Gives null rather than an empty list for a loop with no recorded effects.
            if (!_refineItemEffect.ContainsKey(Loop))
            {
                return null;
            }

            return _refineItemEffect[Loop];
        }


        /// <summary>
        /// 取出列表最终词条
        /// </summary>
        /// <returns></returns>
        public List<string> GetRefineItemEffectList()
        {
            // Merges the item effects of all loops through AddItemEffectList, so higher levels of
            // a covering effect replace lower ones.
            var result = new List<string>();

            foreach (var _ in _refineItemEffect)
            {
                foreach (var effect in _.Value)
                {
                    AddItemEffectList(result,effect);
                }
            }

            return result;
        }


        private void AddItemEffectList(List<string> list, string effect)
        {
            // Unknown or empty effect ids are skipped.
            var info = DataStorage.GetObject<ZalreRen.Models.RefineEffectModel.EffectInfo>(effect);

            if (list == null || string.IsNullOrEmpty(effect) || info == null)
            {
                return;
            }

            foreach (var p in list)
            {
                var pInfo = DataStorage.GetObject<ZalreRen.Models.RefineEffectModel.EffectInfo>(p);

                // The first earlier entry with the same ExId and a lower Lv is replaced when both
                // are covering. For example, a level-1 entry is swapped for a level-2 one, while
                // adding level 1 after level 2 keeps both. The break is needed because removing
                // from a list during foreach would throw on the next step.
                if (pInfo.ExId == info.ExId && pInfo.Lv < info.Lv && pInfo.IsCoverage && info.IsCoverage)
                {
                    list.Remove(p);
                    break;
                }
            }

            list.Add(effect);
        }

        /// <summary>
        /// 取出合成环的所有最终词条
        /// </summary>
        /// <returns></returns>
        public List<string> GetRefineLoopEffectList()
        {
            // Takes one effect per loop, the last one its set's enumeration yields; loops whose
            // sets are empty add nothing.
            var result = new List<string>();

            foreach (var _ in _refineLoopEffect.Values)
            {
                var lastEffect = "";
                foreach (var effect in _)
                {
                    lastEffect = effect;
                }
                if (!string.IsNullOrEmpty(lastEffect))
                    result.Add(lastEffect);
            }



            return result;
        }

        public void SetItemProperties(RefineItemInfo refineItem)
        {
        }

        /// <summary>
        /// 找到配方内所有材料
        /// </summary>
        /// <returns></returns>
        public List<string> FindRecipes(string recipe)
        {
            // An unknown recipe gives an empty list.
            var recipeInfo = DataStorage.GetObject<RecipeInfo>(recipe);

            List<string> list = new List<string>();

            if (recipeInfo == null)
            {
                return list;
            }

            list.AddRange(FindRecipesEx(recipeInfo.Loop));

            return list;
        }

        /// <summary>
        /// Collects each reachable loop's material recipe id, depth-first, with duplicates kept
        /// when loops share a recipe.
        /// </summary>
        private List<string> FindRecipesEx(string Loop)
        {
            var result = new List<string>();

            if (string.IsNullOrEmpty(Loop))
            {
                return result;
            }

            var Info = DataStorage.GetObject<MaterialLoop>(Loop);

            if (Info == null)
            {
                return result;
            }

            if (!string.IsNullOrEmpty(Info.Material.recipe))
            {
                result.Add(Info.Material.recipe);
            }

            foreach (var nextLoop in Info.NextLoop)
            {
                result.AddRange(FindRecipesEx(nextLoop));
            }

            return result;
        }

        public List<string> FindRecipeLoops(string recipe)
        {
            // Unlike FindRecipes, an unknown recipe gives null here rather than an empty list.
            var info = DataStorage.GetObject<RecipeInfo>(recipe);

            if (info == null)
            {
                return null;
            }

            var result = new List<string>();


            result.AddRange(FindRecipeLoopsEx(info.Loop));

            return result;
        }

        /// <summary>
        /// Lists the ids of reachable loops whose material has its own recipe, in depth-first
        /// order.
        /// </summary>
        private List<string> FindRecipeLoopsEx(string Loop)
        {
            var result = new List<string>();

            if (string.IsNullOrEmpty(Loop))
            {
                return result;
            }

            var Info = DataStorage.GetObject<MaterialLoop>(Loop);

            if (!string.IsNullOrEmpty(Info.Material.recipe))
            {
                result.Add(Loop);
            }

            foreach (var nextLoop in Info.NextLoop)
            {
                result.AddRange(FindRecipeLoopsEx(nextLoop));
            }

            return result;
        }



        public List<string> GetNextLoop(string Loop)
        {
            // Returns a copy, and an empty list for a loop with no recorded children.
            if (_nextLoop.ContainsKey(Loop))
            {
                return _nextLoop[Loop].ToList();
            }
            else
            {
                return new List<string>();
            }

        }

        public List<string> GetLastLoop(string Loop)
        {
            // Returns a copy, and an empty list for a loop with no recorded parents, such as the
            // root.
            if (_lastLoop.ContainsKey(Loop))
            {
                return _lastLoop[Loop].ToList();
            }
            else
            {
                return new List<string>();
            }


        }

        public bool IsMainLoopPutoutCost()
        {
            // True when every main loop holds at least one item; with no main loops it is true.
            foreach (var Loop in _MainLoop)
            {
                var list = GetRefineCostItemByLoop(Loop);
                if (list == null || !(list.Count > 0))
                {
                    return false;
                }
            }
            return true;
        }

        public List<string> GetMainLoopNextNotActivatLoop()
        {
            var result = new List<string>();
            // Gathers, for each main loop, the first locked loops found below it.
            foreach (var Loop in _MainLoop)
            {
                result.AddRange(GetNextNotActivatLoop(Loop));
            }
            return result;
        }

        /// <summary>
        /// Descends only through unlocked children and reports the first locked loop on each path;
        /// the starting loop must itself be unlocked. For example, with A and B unlocked and C
        /// locked in the chain A, B, C, the result is C. A loop reachable by two paths can appear
        /// twice.
        /// </summary>
        private List<string> GetNextNotActivatLoop(string Loop)
        {
            var result = new List<string>();
            var Loopifno = GetMaterialLoopInfo(Loop);
            if (Loopifno == null || !_refineLoop.Contains(Loop)) return result;

            for (int i = 0; i < Loopifno.NextLoop.Count; i++)
            {
                if (!string.IsNullOrEmpty(Loopifno.NextLoop[i]) && !_refineLoop.Contains(Loopifno.NextLoop[i]))
                {
                    result.Add(Loopifno.NextLoop[i]);
                }
                else if (!string.IsNullOrEmpty(Loopifno.NextLoop[i]))
                {
                    result.AddRange(GetNextNotActivatLoop(Loopifno.NextLoop[i]));
                }
            }

            return result;
        }

        /// <summary>
        /// 放置输出词条
        /// </summary>
        /// <param name="LoopId"></param>
        public void AddMaterialLoopSort(string LoopId)
        {
            // New ids go to the front, so the list reads newest first and RemoveMaterialLoopSort
            // undoes the latest entry.
            materialLoopSort.Insert(0, LoopId);
        }

        /// <summary>
        /// 删除输出中的词条
        /// </summary>
        public void RemoveMaterialLoopSort()
        {
            // Throws ArgumentOutOfRangeException when the list is empty.
            materialLoopSort.RemoveAt(0);
        }

        /// <summary>
        /// 获取输出中的词条
        /// </summary>
        /// <returns></returns>
        public List<string> GetMaterialLoopSort()
        {
            // Hands out the live list, so changes by callers alter session state.
            return materialLoopSort;
        }


        /// <summary>
        /// Yields the extra output count of a non-affix output effect, and zero for anything else.
        /// </summary>
        private static int IsRefineItemOutput(EffectInfo exInfo)
        {
            var num = 0;
            if (exInfo != null && exInfo.ExInfo != null && !exInfo.IsAffix && exInfo.ExInfo is RefineItemEffectExInfoOutput exInfoOutput)
            {
                num = exInfoOutput.Output;
            }
            return num;
        }


        /// <summary>
        /// 投放预览
        /// </summary>
        /// <param name="refineItem"></param>
        /// <param name="cost"></param>
        /// <param name="OldLoopEffectKeys"></param>
        /// <param name="NewLoopEffectKey"></param>
        /// <returns></returns>
        public static RefineItemInfo GetAdvanceCostToRefineItem(string RecipId, RefineItemInfo refineItem, PlayerInventoryItem cost, string OldLoopEffectKeys, string NewLoopEffectKey)
        {
            // Reads no session state. A null item gives null, and a null cost gives back the same
            // item unchanged. The preview quality starts as the item's QualityValue plus the
            // cost's RefineQuality, e.g. 40 plus 15 gives 55.
            if (refineItem == null)
            {
                return null;
            }
            if (cost == null)
            {
                return refineItem;
            }
            var result = new RefineItemInfo();
            var num = 0;
            var num2 = refineItem.QualityValue + cost.RefineQuality;
            var list = new List<EffectInfo>();
            list.AddRange(refineItem.Item.GetProperties());
            if (!string.IsNullOrEmpty(OldLoopEffectKeys))
            {
                // The old effect is taken out of the preview list. If it was a non-affix quality
                // effect its value comes off the quality, and if it was an output effect its count
                // comes off the extra count.
                var num3 = list.FindIndex(e => e.Id == OldLoopEffectKeys);
                if (num3 >= 0)
                {
                    list.RemoveAt(num3);
                    var oldInfoConfig = DataStorage.GetObject<EffectInfo>(OldLoopEffectKeys);
                    if (oldInfoConfig != null)
                    {
                        var effectExInfoQuality = oldInfoConfig.ExInfo as RefineEffectExInfoQuality;
                        var num4 = IsRefineItemOutput(oldInfoConfig);
                        if (effectExInfoQuality != null && !oldInfoConfig.IsAffix)
                        {
                            num2 -= effectExInfoQuality.Value;
                        }
                        else if (num4 > 0 && !oldInfoConfig.IsAffix)
                        {
                            // Taking out an old output effect makes num negative. A new output
                            // effect below then adds to it.
                            num -= num4;
                        }
                    }
                }
            }
            // The new effect applies only if the list does not already hold that id.
            if (!string.IsNullOrEmpty(NewLoopEffectKey) && list.FindIndex(e => e.Id == NewLoopEffectKey) < 0)
            {
                var infoConfig = DataStorage.GetObject<EffectInfo>(NewLoopEffectKey);
                if (infoConfig != null)
                {
                    var effectExInfoQuality = infoConfig.ExInfo as RefineEffectExInfoQuality;
                    var num4 = IsRefineItemOutput(infoConfig);
                    if (effectExInfoQuality != null && !infoConfig.IsAffix)
                    {
                        num2 += effectExInfoQuality.Value;
                    }
                    else
                    {
                        if (num4 > 0 && !infoConfig.IsAffix)
                        {
                            num += num4;
                        }
                        else
                        {
                            // A plain effect is added as a clone when no entry shares its ExId.
                            // Otherwise, a lower-level covering entry is replaced by a non-affix
                            // clone, and a non-covering pair is merged into the existing entry. A
                            // covering pair whose existing level is equal or higher leaves the
                            // list unchanged.
                            var effectInfo3 = list.Find(p => p.ExId == infoConfig.ExId);
                            if (effectInfo3 == null)
                            {
                                list.Add(ObjectType.Clone(infoConfig, null, false));
                            }
                            else
                            {
                                if (effectInfo3.IsCoverage && infoConfig.IsCoverage && effectInfo3.Lv < infoConfig.Lv)
                                {
                                    list.Remove(effectInfo3);
                                    var effectInfo4 = ObjectType.Clone(infoConfig, null, false);
                                    effectInfo4.IsAffix = false;
                                    list.Add(effectInfo4);
                                }
                                else if (!effectInfo3.IsCoverage || !infoConfig.IsCoverage)
                                {
                                    effectInfo3.AddEffectInfo(infoConfig);
                                }
                            }
                        }
                    }
                }
            }
            // The reward is chosen by the adjusted quality. Its count is the original count plus
            // the output change, e.g. count 3, minus 1 for an old output effect and plus 2 for a
            // new one, gives 4.
            var recInfo = DataStorage.GetObject<RecipeInfo>(RecipId);
            var item = recInfo.GetReward(num2);
            item.GetProperties().AddRange(list);
            item.Count = refineItem.Item.Count + num;
            result.QualityValue = num2;
            result.Item = item;
            return result;
        }


        //Save Data
        #region //Save Data
        private readonly Dictionary<string, List<PlayerInventoryItem>> _refineCost = new Dictionary<string, List<PlayerInventoryItem>>();

        /// <summary>
        /// Ids of unlocked loops; only these accept items, and their order carries no meaning.
        /// </summary>
        private readonly HashSet<string> _refineLoop = new HashSet<string>();

        /// <summary>
        /// Ids of main loops found during recipe setup; UpdateFetchRefineLoop never locks these.
        /// </summary>
        private readonly HashSet<string> _MainLoop = new HashSet<string>();

        /// <summary>
        /// Loop id to the effects currently granted for it; sets keep each effect once.
        /// </summary>
        private readonly Dictionary<string, HashSet<string>> _refineLoopEffect = new Dictionary<string, HashSet<string>>();

        /// <summary>
        /// Loop id to the affix ids of items placed in it, as a list so repeats are kept.
        /// </summary>
        private readonly Dictionary<string, List<string>> _refineItemEffect = new Dictionary<string, List<string>>();

        /// <summary>
        /// Parent loop to child loops, filled by SetMainInitLoop.
        /// </summary>
        private readonly Dictionary<string, HashSet<string>> _nextLoop = new Dictionary<string, HashSet<string>>();

        /// <summary>
        /// Child loop to parent loops, used by UpdateFetchRefineLoop to find which items a loop is
        /// tested against.
        /// </summary>
        private readonly Dictionary<string, HashSet<string>> _lastLoop = new Dictionary<string, HashSet<string>>();

        /// <summary>
        /// 品质总值
        /// </summary>
        private int _refineQuality = 0;

        /// <summary>
        /// 投放数值
        /// </summary>
        private int _refinePutIn = 0;

        /// <summary>
        /// 配方key
        /// </summary>
        private string _refinerecipe = "";

        /// <summary>
        /// 最大数值
        /// </summary>
        public int MaxPutIn = 0;

        /// <summary>
        /// 待删除环路
        /// </summary>
        public List<string> removeLoops = new List<string>();

        /// <summary>
        /// Output entries, newest first; filled and emptied through AddMaterialLoopSort and
        /// RemoveMaterialLoopSort.
        /// </summary>
        private List<string>
            materialLoopSort =
                new List<string>(); //当前炼制词条
        #endregion

    }
}
