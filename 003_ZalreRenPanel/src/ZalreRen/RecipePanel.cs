/*
 * Top-level recipe panel. It owns the tab buttons, the recipe list, the refine view and the tips,
 * and wires their subscriptions together in AddListeners. Opening always selects tab 0. ShowPanel
 * then turns the list's listeners on again and shows it, while tab 1 hides the list. Shared Rexes
 * values link it to the refine flow: RefineSetRecipe loads the chosen recipe into the refine view,
 * and RefineOpenClose hides or shows the title, close button and menu. closeTween hides the list,
 * clears the refine view, removes the child listeners and resets SelectIndex, so the next Open
 * rebuilds tab 0.
 */
using System.Collections.Generic;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Features;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.ViewModels;

namespace ZalreRen
{
    public class RecipePanel : BasePanel
    {
        public List<RecipeMemuBtn> btnList;
        public RecipeListPanel RecipeList;
        public RefineViewPanel refineView;  
        public RectTransform titleObj;
        public RectTransform BtnObj;
        public TalentTips talentTips;

        public Button helpBtn;


		/// <summary>
		/// -1 means no tab is shown yet. ShowPanel ignores a request for the tab that is already
		/// shown.
		/// </summary>
		private int SelectIndex = -1;
        public RecipeTips recipeTips;
        /// <summary>
        /// Updated only by an Open call whose OpenActType is positive. Otherwise the earlier value
        /// is kept.
        /// </summary>
        int OpenActTp = 0;

        protected override void Start()
        {
            base.Start();
            SelectIndex = -1;
        }

        public override void AddListeners()
        {
            base.AddListeners();
            int index = 0;
           
            // Subscribes each menu button so that its click selects the button whose name matches
            // the event payload.
            foreach(var item in btnList)
            {
                Listeners += item.AsRexListener((btnName) => {
                    var btn = btnList.Find((o) =>
                    {
                        return o.name == btnName.ToString();
                    });
                    UpdateSelectBtn(btn.GetIndex());
                });
                // Every button except the last shows a divider. With three buttons, indices 0 and
                // 1 show one and index 2 does not.
                item.ShowLine(index < btnList.Count-1);
                index++;
            }

            Listeners += helpBtn.AsRexListener().Subscribe(_ =>
            {
                UIManager.Instance.Show("Panel_HelpManual");
            });
            // Loads the recipe held in DataManager.RecipeTempData into the refine view.
            Listeners += Rexes.RefineSetRecipe.AsRexListener().Subscribe(RefineSetRecipeEvent);

            // Value 1 hides the title, close button and menu. Any other value shows them again.
            Listeners += Rexes.RefineOpenClose.AsRexListener().Subscribe(OpenOrClose);

            RecipeList.AddListeners();
            refineView.AddListeners();
            talentTips.AddListeners();
            recipeTips.AddListeners();
        }

        /// <summary>
        /// Each guide step performs the matching UI action as if the player did it, then reports
        /// completion through Rexes.GuideFuncActComplete.
        /// </summary>
        protected override void GuideActCallback(GuideFunc guideFunc)
        {
            base.GuideActCallback(guideFunc);
            if(guideFunc == GuideFunc.ClickHecheng)
            {
               // Finds the row for a fixed recipe Id in the current list and clicks it.
               int index = RecipeList.recipeScroll.GetRecipeIndexByRecipeId("RecipeConfig.Recipe_TF_203");
                RecipeList.recipeScroll.OnClickCell(index);
               Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
            if(guideFunc == GuideFunc.SelectGufenItem)
            {
               
                RecipeList.recipeScroll.compoundPanel.compoundBtn.onClick.Invoke();
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
            if(guideFunc == GuideFunc.ClickTudou)
            {

                refineView.SelectCell("Recipe_TF_203.Loop02");
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
            if(guideFunc == GuideFunc.SelectTudouItem)
            {
                refineView.SelectCell("Recipe_TF_203.Loop01");
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
            if(guideFunc == GuideFunc.ClickGufen)
            {
                // Both ClickGufen and SelectPotato click the first bag cell.
                refineView.bagView.OnClickCellByIndex(0);
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
            if (guideFunc == GuideFunc.SelectPotato)
            {
                refineView.bagView.OnClickCellByIndex(0);
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
            if(guideFunc == GuideFunc.ClickItemUse)
            {
                refineView.bagView.PutBtn.onClick.Invoke();
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
            if(guideFunc == GuideFunc.ClickHechengFinish)
            {
                refineView.CompoundBtn.onClick.Invoke();
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
            if(guideFunc == GuideFunc.CloseHechengSelect)
            {
                refineView.bagView.Closebtn.onClick.Invoke();
                Rexes.GuideFuncActComplete.Invoke(guideFunc);
            }
        }

        protected override void ShowTween()
        {            
            // Resets the open state to 0, so the title, close button and menu are visible when the
            // panel opens.
            Rexes.RefineOpenClose.Value = 0;
            // OnShowEndCall runs only after DataManager has finished fetching all items.
            Get<DataManager>().CheckAndGetAllItems(ShowTweenInline); 
        }

        protected void ShowTweenInline()
        {           
            OnShowEndCall();
        }
        protected override void closeTween()
        {            
            OnCloseCall();
            RecipeList.Hide();

            // Cleared so that the UpdateSelectBtn(0) call in the next Open is not skipped by
            // ShowPanel's repeat guard.
            SelectIndex = -1;
            refineView.SetData(null);
            refineView.RemoveListeners();
            RecipeList.RemoveListeners();
            talentTips.RemoveListeners();
            recipeTips.RemoveListeners();
        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Updates every menu button's highlight, then switches the content to the chosen tab.
        /// </summary>
        public void UpdateSelectBtn(int index)
        {
            foreach (var item in btnList)
            {
                item.SetSelect(index);
            }
            ShowPanel(index);
        }

        private void ShowPanel(int index)
        {
            // Reselecting the current tab leaves the list and its listeners untouched.
            if (SelectIndex == index)
            {
                return;
            }
            SelectIndex = index;
            switch (index)
            {
                case 0:
                    // Tab 1's Hide took the list's listeners with it; they are added again once, with the
                    // list switched on first, as its toggles are gathered only while it is on.
                    RecipeList.ShowTween();
                    RecipeList.RemoveListeners();
                    RecipeList.AddListeners();
                    RecipeList.Show();
                    break;
                case 1:
                    // The list unsubscribes its listeners as it hides.
                    RecipeList.Hide();
                    break;

            }
        }

        public override void Open(OpenParam openParam = null)
        {
            // Only a positive OpenActType replaces the stored value.
            if (openParam != null && openParam.OpenActType > 0)
            {
                OpenActTp = openParam.OpenActType;
            }
            base.Open(openParam);
            // Every open starts on the first tab.
            UpdateSelectBtn(0);
        }

        void RefineSetRecipeEvent(string _)
        {
            if(Data.RecipeTempData != null)
            {
                // Sets the data only when the refine view is empty or shows a different recipe Id,
                // so repeating the same recipe does not reset it.
                if(refineView.DisplayedData == null || refineView.DisplayedData.Id != Data.RecipeTempData.Id)
                refineView.SetData(Data.RecipeTempData);
            }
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
            titleObj.gameObject.SetActive(false);
            closeBtn.gameObject.SetActive(false);
            BtnObj.gameObject.SetActive(false);
        }

        void CloseAction()
        {
            titleObj.gameObject.SetActive(true);
            closeBtn.gameObject.SetActive(true);
            BtnObj.gameObject.SetActive(true);
        }
    }
}
