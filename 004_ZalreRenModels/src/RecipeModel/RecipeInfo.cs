/*
 * Recipe definition with lookups derived from shared DataStorage data. Reward tiers are the
 * RefineRewardInfo entries that share this recipe's GroupId; they are gathered once and kept
 * sorted by Value, highest first. The quality methods walk that list to find the tier just above
 * or just below a given quality. Loop keys reachable from Loop through NextLoop are sorted once
 * into main, star and other sets. All these results are cached on first use and are not rebuilt
 * when fields change later.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.RecipeModel
{
    public partial class RecipeInfo
    {
        public string Id;
        public string Name;
        public int Type;
        public int RealmLv;
        public int Quality;
        public string ResourcePath;
        public string Loop;
        public string ShowItermId;
        public string GroupId;
        public int MaxPutIn;
        public List<int> StarLvExps = new List<int>();

        List<Models.CoreModels.RefineRewardInfo> _rewardGroup = null;

        public List<Models.CoreModels.RefineRewardInfo> GetRefineRewordGroup()
        {
            // Built on the first call only; a later change to GroupId or to DataStorage contents
            // is not picked up.
            if (this._rewardGroup == null)
            {
                _rewardGroup = new List<Models.CoreModels.RefineRewardInfo>();
                var objs = DataStorage.GetObjects<Models.CoreModels.RefineRewardInfo>();
                foreach (var item in objs)
                {
                    if (item.GroupId == this.GroupId)
                    {
                        _rewardGroup.Add(item);
                    }
                }

                // Sorts by Value in descending order, so values 30, 100, 60 become 100, 60, 30.
                // The quality walks below depend on this order.
                _rewardGroup.Sort((a, b) => { 
                
                    if(a.Value < b.Value)
                    {
                        return 1;
                    }
                    else if (a.Value > b.Value)
                    {
                        return -1;
                    }
                    return 0;
                });
            }
            // The cached list itself is returned, so any caller that reorders it must copy it
            // first.
            return _rewardGroup;
        }

        public PlayerInventoryItem GetReward(int Quality)
        {
            var result = new PlayerInventoryItem();

            var group = GetRefineRewordGroup();
            // The loop keeps overwriting while Value > Quality and so ends on the smallest Value
            // above Quality. With tiers 100, 60, 30 and Quality 50, the 60 tier wins. With Quality
            // 100 or more nothing is set, and an empty item is returned.
            foreach (var item in group)
            {
                if (Quality >= item.Value)
                    break;

                result.Item = item.Reward;
                result.Count = item.Count;
            }


            return result;
        }


        public int GetNextQualityValue(int Quality)
        {
            var result = Quality;
            // Copied before Reverse so that the shared cached list stays in descending order.
            var group = new List<Models.CoreModels.RefineRewardInfo>(GetRefineRewordGroup());
            group.Reverse();

            // The ascending walk returns the first Value above Quality. With tiers 30, 60, 100:
            // Quality 50 gives 60, and Quality 150 falls through to the largest value, 100. An
            // empty group returns Quality unchanged.
            for (int i = 0; i < group.Count; i++)
            {
                result = group[i].Value;
                if (Quality < group[i].Value)
                    break;
            }

            return result;
        }

        public int GetTalentValue(int Quality)
        {
            var group = GetRefineRewordGroup();
            var result = 0;

            // Same walk as GetReward: the tier with the smallest Value above Quality supplies
            // talentItemCount, or 0 when no tier is above Quality.
            for (int i = 0; i < group.Count; i++)
            {
                if (Quality >= group[i].Value)
                    break;

                result = group[i].talentItemCount;
            }

            return result;
        }

        public int GetExpValue(int Quality)
        {
            var group = GetRefineRewordGroup();
            var result = 0;

            // Same walk as GetTalentValue, but it reads RefineStarExp.
            for (int i = 0; i < group.Count; i++)
            {
                if (Quality >= group[i].Value)
                    break;

                result = group[i].RefineStarExp;
            }

            return result;
        }

        public int GetLastQualityValue(int nextQuality)
        {
            int result = 0;
            var group = GetRefineRewordGroup();

            // Returns the first Value strictly below nextQuality in descending order, which is the
            // largest such value. With tiers 100, 60, 30 and nextQuality 60, the result is 30; it
            // is 0 if none is below.
            for (int i = 0; i < group.Count; i++)
            {
                if (nextQuality > group[i].Value)
                {
                    result = group[i].Value;
                    break;
                }
                    
            }

            return result;
        }

        PlayerInventoryItem _ShowItem = null;
        public PlayerInventoryItem GetShowItem()
        {
            // Created once with count 0, and stays null while ShowItermId is null or empty. A
            // later change to ShowItermId does not replace an item that is already built.
            if (_ShowItem == null && !string.IsNullOrEmpty(this.ShowItermId))
            {
                _ShowItem = new PlayerInventoryItem();
                _ShowItem.Item = this.ShowItermId;
                _ShowItem.Count = 0;
            }

            return _ShowItem;
        }


        HashSet<string> _MainLoop = null;
        HashSet<string> _StarLoop = null;
        HashSet<string> _OtherLoop = null;
        private void InitLoopData()
        {
            // If any set already exists, the walk has already run.
            if (_MainLoop != null || _StarLoop != null || _OtherLoop != null)
                return;

            _MainLoop = new HashSet<string>();
            _StarLoop = new HashSet<string>();
            _OtherLoop = new HashSet<string>();
            this.SetLoopData(this.Loop);
        }

        private void SetLoopData(string Loop)
        { 
            // Keys that do not resolve to a MaterialLoop are skipped, together with everything
            // reachable only through their NextLoop.
            var LoopObj = DataStorage.GetObject(Loop, typeof(Models.RecipeModel.MaterialLoop)) as Models.RecipeModel.MaterialLoop;
            if (LoopObj == null)
                return;
            // isMain is checked first, so a loop flagged as both main and star goes only into the
            // main set.
            if (LoopObj.isMain)
            {
                _MainLoop.Add(Loop);
            }
            else
            {
                if(LoopObj.isStar)
                {
                    _StarLoop.Add(Loop);
                }
                else
                {
                    _OtherLoop.Add(Loop);
                }
            }

            
            foreach (var item in LoopObj.NextLoop)
            {
                this.SetLoopData(item);
            }
        }


        public List<int> GetRecipeStarLoopLvList()
        {
            var ret = new List<int>();
            if(_StarLoop == null)
            {
                this.InitLoopData();
            }
            // Levels come out in HashSet enumeration order, not sorted by star level.
            foreach (var item in _StarLoop)
            {
                var data = DataStorage.GetObject(item, typeof(Models.RecipeModel.MaterialLoop)) as 
                    Models.RecipeModel.MaterialLoop;

                ret.Add(data.StarLv);
            }


            return ret;
        }

        public List<string> GetStarLoopKeys()
        {
            if (_StarLoop == null)
            {
                this.InitLoopData();
            }

            // Returns a copy, so callers cannot alter the cached set.
            return _StarLoop.ToList<string>();
        }

        public Models.RecipeModel.MaterialLoop GetLoopObject()
        {
            return DataStorage.GetObject(Loop, typeof(Models.RecipeModel.MaterialLoop)) as Models.RecipeModel.MaterialLoop;
        }

        public InventoryItemInfo GetShowItermIdObject()
        { 
            return DataStorage.GetObject(ShowItermId, typeof(InventoryModels.InventoryItemInfo)) as InventoryModels.InventoryItemInfo;
        }
    }
}
