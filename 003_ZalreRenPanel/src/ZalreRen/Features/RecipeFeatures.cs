/*
 * Works out how a recipe's material loops expand and what they cost. Each loop id is resolved
 * through RefineFeatures.Intance.GetMaterialLoopInfo, and its NextLoop ids are followed
 * recursively, depth first, so a recipe's starting Loop grows into a tree. One walk collects loop
 * ids, which are then filtered by recipe ownership and star level. Another walk adds each loop's
 * material into a merged ItemVO cost list, keyed by ExId or by item type.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ZalreRen.Models;
using Melvitor.Rex.Mapping;
using ZalreRen.Models.RecipeModel;

using EnumsNET;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Features
{
    public class RecipeFeatures
    {
        /// <summary>
        /// 获取天材地宝配方的生成路线
        /// </summary>
        public static List<string> GetRecipeAllLoop(string recipe)
        {
            // A recipe id with no RecipeInfo gives an empty list.
            List<string> loopList = new List<string>();
            RecipeInfo info = Melvitor.DataStorage.GetObject<RecipeInfo>(recipe);
            if (info == null)
            {
                return loopList;
            }
            GetNextLoop(info.Loop, loopList);
            return loopList;
        }
        private static void GetNextLoop(string loop, List<string> saveList)
        {
            // A loop id with no data is skipped together with its whole subtree. Ids are added
            // parent first, and a loop reached through two parents appears once for each path.
            MaterialLoop loopData = RefineFeatures.Intance.GetMaterialLoopInfo(loop);
            if (loopData == null)
            {
                return;
            }
            saveList.Add(loop);
            foreach (var item in loopData.NextLoop)
            {
                GetNextLoop(item, saveList);
            }
        }
        /// <summary>
        /// 获取配方的生成路线详情
        /// </summary>
        public static List<MaterialLoop> GetRecipeAllLoopInfo(string recipe)
        {
            List<MaterialLoop> loopList = new List<MaterialLoop>();
            List<string> loopStrList = GetRecipeAllLoop(recipe);

            DataManager dataManager = RexMapper.Global.Get<DataManager>();

            RecipData recipeData = dataManager.GetRecipData(recipe);

            foreach (var item in loopStrList)
            {
                MaterialLoop data = RefineFeatures.Intance.GetMaterialLoopInfo(item);
                // A loop is kept only if its material needs no recipe, or names one the
                // DataManager does not contain. A star loop must also have a StarLv at or below
                // the recipe's. For example, a recipe with StarLv 2 keeps a star loop with StarLv
                // 2 but drops one with StarLv 3.
                if (string.IsNullOrEmpty(data.Material.recipe) || !dataManager.ContainsRecipes(data.Material.recipe))
                {
                    if (!data.isStar||recipeData.StarLv >= data.StarLv)
                    {
                        loopList.Add(data);
                    }
                }
            }
            return loopList;
        }
        /// <summary>
        /// 获取材料计算循环中可以直接得到的材料
        /// </summary>
        public static ItemVO GetLoopNeedItem(string Loop)
        {
            MaterialLoop loopData = RefineFeatures.Intance.GetMaterialLoopInfo(Loop);
            ItemVO costITem = new ItemVO();
            // Reads only this one loop, not its children. ExId takes precedence over item type,
            // and a loop with neither yields an ItemVO with default fields.
            if (!string.IsNullOrEmpty(loopData.Material.ItemExId))
            {
                costITem.ItemExId = loopData.Material.ItemExId;
                costITem.Count = loopData.Material.Value;
            }
            else if (loopData.Material.itemType != ItemType.None)
            {
                costITem.Type = loopData.Material.itemType;
                costITem.Count = loopData.Material.Value;
            }
            return costITem;
        }
        /// <summary>
        /// 获取配方生成路线所需材料
        /// </summary>
        public static List<ItemVO> GetRecipeCostItem(string Loop)
        {
            List<ItemVO> list = new List<ItemVO>();
            GetRecipeCostItemEx(Loop, list);
            return list;
        }
        private static void GetRecipeCostItemEx(string Loop, List<ItemVO> list)
        {
            MaterialLoop loopData = RefineFeatures.Intance.GetMaterialLoopInfo(Loop);
            // Every loop in the tree adds its material to one shared list. Entries with the same
            // ExId or the same ItemType are summed rather than repeated.
            if (!string.IsNullOrEmpty(loopData.Material.ItemExId))
            {
                ItemVO costITem = GetItemListExId(list, loopData.Material.ItemExId);
                if (costITem == null)
                {
                    costITem = new ItemVO();
                    costITem.ItemExId = loopData.Material.ItemExId;
                    costITem.Count = loopData.Material.Value;
                    list.Add(costITem);
                }
                else
                {
                    costITem.Count += loopData.Material.Value;
                }

                // isMain is sticky: once any loop feeding this entry is main, later non-main loops
                // do not clear it.
                if (!costITem.isMain)
                {
                    costITem.isMain = loopData.isMain;
                }
            }
            else if (loopData.Material.itemType != ItemType.None)
            {
                ItemVO costITem = GetItemList(list, loopData.Material.itemType);
                if (costITem == null)
                {
                    costITem = new ItemVO();
                    costITem.Type = loopData.Material.itemType;
                    // Only a newly created type entry is raised to at least 1; later additions add
                    // Value unchanged. For example, Values 0 then 3 give a count of 4.
                    costITem.Count = Mathf.Max(1, loopData.Material.Value);
                    list.Add(costITem);
                }
                else
                {
                    costITem.Count += loopData.Material.Value;
                }

                if (!costITem.isMain)
                {
                    costITem.isMain = loopData.isMain;
                }
            }

            foreach (var item in loopData.NextLoop)
            {
                GetRecipeCostItemEx(item, list);
            }
        }
        private static ItemVO GetItemList(List<ItemVO> list, CurrencyTypes type)
        {
            // Returns the first entry whose currency data has this type, skipping entries that
            // have no currency data.
            foreach (var item in list)
            {
                var i=item.GetCurrencyItemData();
                if (i!=null&&i.Type==type)
                {
                    return item;
                }
            }
            return null;
        }
        private static ItemVO GetItemList(List<ItemVO> list, string ItemId)
        {
            foreach (var item in list)
            {
                if (item.ItemId == ItemId)
                {
                    return item;
                }
            }
            return null;
        }
        private static ItemVO GetItemListExId(List<ItemVO> list, string ItemExId)
        {
            foreach (var item in list)
            {
                // Compares against the ExId resolved through GetItemInfo, so an entry whose item
                // info resolves to null never matches and is never merged into.
                if (item.GetItemInfo()!=null && item.GetItemInfo().ExId== ItemExId)
                {
                    return item;
                }
            }
            return null;
        }
        private static ItemVO GetItemList(List<ItemVO> list, ItemType type)
        {
            // The first entry with the same Type is returned; null means the caller must create a
            // new entry.
            foreach (var item in list)
            {
                if (item.Type == type)
                {
                    return item;
                }
            }
            return null;
        }
    }
}
