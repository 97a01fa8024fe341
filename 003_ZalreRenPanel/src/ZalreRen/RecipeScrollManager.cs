/*
 * Feeds the recipe list to an EnhancedScroller and filters it by a row of toggles. Show builds the
 * full list from the cached recipe data, selects the first toggle without firing it, enters refine
 * mode with the first recipe and hands that recipe to compoundPanel. Toggle changes and
 * Rexes.UnlockRecipe rebuild _dataList through onTouchSelect, and the scroller then pulls cells
 * back through the delegate methods. RefineOpenClose slides the list and toggles out of view or
 * back in. Hide clears the list and disposes every subscription, so AddListeners must run again
 * before the next Show.
 */
using System.Collections.Generic;
using DG.Tweening;
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using ZalreRen.Models;
using ZalreRen.Models.RecipeModel;
using ZalreRen.Models.CoreModels;
using System;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;

namespace ZalreRen
{
    public class RecipeScrollManager : ViewBehaviour, IEnhancedScrollerDelegate
    {
        /// <summary>
        /// Row ids are assigned 0, 1, 2 in list order. A cell's id is therefore also its index
        /// here.
        /// </summary>
        private List<RecipeCellData> _dataList = new List<RecipeCellData>();
        private bool isInit = false;
        public EnhancedScroller Scroller;
        public RecipeCell Cell;
        public RectTransform rectTransform;
        public CompoundPanel compoundPanel;
        public RectTransform ToggleRoot;

        /// <summary>
        /// Gathered in AddListeners from ToggleRoot's active children. Show indexes into it, so
        /// AddListeners must run first.
        /// </summary>
        private Toggle[] toggleList;
        /// <summary>
        /// Current filter: 0 is all recipes, 1 is collected, 2 is Food, 3 is Tool and 4 is Drug.
        /// Any other value falls back to all.
        /// </summary>
        private int toggleInex = 0;

        private bool isOpen = false;

        private DataManager _data;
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

        /// <summary>
        /// Reuses a pooled RecipeCell, wires its click to OnClickCell and binds the row's data.
        /// </summary>
        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            var cellView = scroller.GetCellView(Cell) as RecipeCell;
            cellView.onClickCell = OnClickCell;
            cellView.SetData(_dataList[dataIndex]);
            return cellView;
        }

        /// <summary>
        /// Every row has the same height, taken from rectTransform.
        /// </summary>
        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            return rectTransform.sizeDelta.y;
        }

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return _dataList.Count;
        }

        /// <summary>
        /// Returns -1 when the current list has no recipe with that Id.
        /// </summary>
        public int GetRecipeIndexByRecipeId(string recipeId)
        {
            return _dataList.FindIndex(o => {
                return o.config.Id == recipeId;
            });
        }

        #region Controll
        /// <summary>
        /// id is the row index. The refresh lets every visible cell redraw its selection highlight.
        /// </summary>
        public void OnClickCell(int id)
        {
            compoundPanel.SetData(_dataList[id]);
            Scroller.RefreshActiveCellViews();
        }
        #endregion Controll

        public void AddListeners()
        {
            // Only toggles whose GameObjects are active at this moment are found.
            toggleList = ToggleRoot.GetComponentsInChildren<Toggle>();

            for (int i = 0; i < toggleList.Length; i++)
            {
                Toggle btn = toggleList[i];
                // A copy of i is made so that each closure keeps its own toggle index.
                int index = i;


                Listeners += btn
                    .AsRexListener()
                    .Subscribe((_) =>
                    {
                        // A toggle also fires when it is switched off. Only the toggle being
                        // turned on rebuilds the list.
                        if (!toggleList[index].isOn) { return; }

                        toggleInex = index;
                        onTouchSelect(toggleInex);

                    });
            }

            // An unlock rebuilds the list under the current filter so the new recipe appears.
            Listeners = Listeners + Rexes.UnlockRecipe.AsRexListener()
                .Subscribe(recipe => {

                    onTouchSelect(toggleInex);
                });

            // Slides the scroller and toggles out on value 1 and back in on any other value.
            Listeners += Rexes.RefineOpenClose.AsRexListener().Subscribe(OpenOrClose);

            compoundPanel.AddListeners();
        }

        public void RemoveListeners()
        {
            // Marks the list closed and disposes all of its subscriptions and compoundPanel's.
            isOpen = false;
            Listeners?.Dispose();
            compoundPanel.RemoveListeners();
        }

        public void Show()
        {
            toggleInex = 0;
            isOpen = true;
            InitData();

            // Sets the first toggle without notifying, so onTouchSelect does not rebuild the list
            // that InitData just built.
            toggleList[toggleInex].SetIsOnWithoutNotify(true);

            // The forge opens with its first recipe (its FuncOpenInfo's RecipeId), so _dataList[0]
            // exists.
            Data.EnterRefine(_dataList[0].config.Id);
            Scroller.Delegate = this;
            Scroller.ReloadData();
            compoundPanel.SetData(_dataList[0]);
            isInit = true;
        }

        public void Hide()
        {
            isOpen = false;
            isInit = false;
            toggleInex = 0;
            // The next Show rebuilds the list from the cache, because both isInit and _dataList
            // are reset here.
            _dataList.Clear();
            RemoveListeners();
        }

        /// <summary>
        /// Builds the full list once per Show cycle and skips recipes that have no RecipeInfo, so
        /// ids stay contiguous.
        /// </summary>
        private void InitData()
        {
            if (isInit) return;
            List<RecipData> recipeDatas = Data.dataCache.Data.Recipes;

            int index = 0;
            _dataList.Clear();
            foreach (var item in recipeDatas)
            {
                RecipeInfo recipeInfo = DataStorage.GetObject<RecipeInfo>(item.RecipeId);
                if (recipeInfo != null)
                {
                    RecipeCellData cellData = new RecipeCellData();
                    cellData.config = recipeInfo;
                    cellData.id = index;
                    _dataList.Add(cellData);
                    index++;
                }

            }
            Scroller.Delegate = this;
            Scroller.ReloadData();
        }

        private void onTouchSelect(int index)
        {
            List<string> recipList = new List<string>();
            // Collects recipe Ids for the filter. For example, with recipes [A Food, B Tool, C
            // Food], index 2 gives [A, C] with ids 0 and 1.
            switch (index)
            {
                case 1:
                    // Uses the cached collected-recipe Id list as it is.
                    recipList = Get<DataManager>().dataCache.Data.RecipesCollect;
                    break;
                case 2:
                    List<RecipData> vigour = Get<DataManager>().dataCache.Data.Recipes;
                    for (int i = 0; i < vigour.Count; i++)
                    {
                        if (DataStorage.GetObject<RecipeInfo>(vigour[i].RecipeId).Type == (int)RecipeType.Food)
                        {
                            recipList.Add(vigour[i].RecipeId);
                        }
                    }
                    break;
                case 3:
                    List<RecipData> intensity = Get<DataManager>().dataCache.Data.Recipes;
                    for (int i = 0; i < intensity.Count; i++)
                    {
                        if (DataStorage.GetObject<RecipeInfo>(intensity[i].RecipeId).Type == (int)RecipeType.Tool)
                        {
                            recipList.Add(intensity[i].RecipeId);
                        }
                    }
                    break;
                case 4:
                    List<RecipData> slowly = Get<DataManager>().dataCache.Data.Recipes;
                    for (int i = 0; i < slowly.Count; i++)
                    {
                        if (DataStorage.GetObject<RecipeInfo>(slowly[i].RecipeId).Type == (int)RecipeType.Drug)
                        {
                            recipList.Add(slowly[i].RecipeId);
                        }
                    }
                    break;
                // Index 0, and any index without a case, lists every cached recipe.
                default:

                    List<RecipData> all = Get<DataManager>().dataCache.Data.Recipes;
                    for (int i = 0; i < all.Count; i++)
                    {
                        recipList.Add(all[i].RecipeId);
                    }
                    break;
            }

            // Ids without a RecipeInfo are dropped and the rest are renumbered from 0.
            _dataList.Clear();
            int Index = 0;
            foreach (var item in recipList)
            {
                RecipeInfo recipeInfo = DataStorage.GetObject<RecipeInfo>(item);
                if (recipeInfo != null)
                {
                    RecipeCellData cellData = new RecipeCellData();
                    cellData.config = recipeInfo;
                    cellData.id = Index;
                    _dataList.Add(cellData);
                    Index++;
                }
            }
            Scroller.ReloadData();
        }

        void OpenOrClose(int result)
        {
            if (result == 1)
            {
                OpenAction();
            }
            else
            {
                CloseAction();
            }
        }

        void OpenAction()
        {
            // Stops any running slide first, so a CloseAction still in progress cannot leave its
            // tween fighting this one.
            Scroller.GetComponent<RectTransform>().DOKill();
            ToggleRoot.DOKill();
            // Over 0.25 s, the scroller moves to x -400 and the toggles to x -350. Each object is
            // switched off only when its own slide ends.
            Scroller.GetComponent<RectTransform>().DOAnchorPosX(-400.0f, 0.25f).OnComplete(() => {
                Scroller.gameObject.SetActive(false);
            });
            ToggleRoot.GetComponent<RectTransform>().DOAnchorPosX(-350.0f, 0.25f).OnComplete(() => {
                ToggleRoot.gameObject.SetActive(false);
            });
        }

        void CloseAction()
        {
            Scroller.GetComponent<RectTransform>().DOKill();
            ToggleRoot.DOKill();
            // Objects are switched on before sliding back to x 0 and x 12, because OpenAction
            // switched them off.
            Scroller.gameObject.SetActive(true);
            Scroller.GetComponent<RectTransform>().DOAnchorPosX(0.0f, 0.25f);
            ToggleRoot.gameObject.SetActive(true);
            ToggleRoot.GetComponent<RectTransform>().DOAnchorPosX(12.0f, 0.25f);
            // Reloads with a scroll factor of 0, which puts the list back at its start.
            Scroller.ReloadData(0.0f);
        }
    }
}
