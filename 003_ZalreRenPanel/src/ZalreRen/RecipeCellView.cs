/*
 * Draws one recipe row in the recipe scroller and forwards its clicks. SetData first makes sure
 * the button subscriptions exist. UpdateDisplay then reads the bound RecipeCellData and the shared
 * DataManager to fill in the icon, title, owned count, selection state, tip icon and star row. A
 * click clears the recipe's new mark, enters refine mode for it and passes the row's list index to
 * onClickCell. RecipeScrollManager sets that callback and refreshes every visible cell afterwards,
 * so each cell redraws its highlight from DataManager.SelectedRecipe.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Melvitor.Rex;
using Melvitor.Rex.Mapping;
using Melvitor.Extensions.Unity;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Features;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RecipeModel;
using ZalreRen.Models.ViewModels;

namespace ZalreRen
{
    public class RecipeCellView : ViewBehaviour<RecipeCellData>
    {
       
        /// <summary>
        /// Shown when at least one of the recipe's unactivated recipes is missing from DataManager.
        /// Its IndexedImage, if it has one, picks the icon variant.
        /// </summary>
        public Image tipImg;
        public Image BtnBg;
        public Image SelectImg;
        public Image icon;
        public Image iconBg;
        public Text titleTx;
        public Text typeTx;
        public Text numTx;
        public Image newImg;
        /// <summary>
        /// One image per star slot. Awake and UpdateDisplay hide them all, and only as many as the
        /// recipe's max level, capped at this list's size, are shown again.
        /// </summary>
        public List<Image> starImgs;
        public Button btn;
        public Button clickItem;
        /// <summary>
        /// nullStarSp marks an unreached star, StarSp a reached one, and FullStarSp fills every
        /// shown slot once the recipe is at max level.
        /// </summary>
        public Sprite nullStarSp;
        public Sprite StarSp;
        public Sprite FullStarSp;

        Color titleSelect = Color.black;
        Color titleNormal = Color.black;

        Color typeSelect = new Color(37.0f / 255, 38f / 255, 69f / 255);
        Color typeNormal = new Color(157.0f / 255, 158f / 255, 153f / 255);
        /// <summary>
        /// Title colour used whenever the main-loop materials are not enough, whatever the
        /// selection state.
        /// </summary>
        Color tileRed = Color.red;

        /// <summary>
        /// Name, then a black slash, then the type in size 17. For example, "Stew" and "Food" give
        /// Stew&lt;color=black&gt;/&lt;size=17&gt;Food&lt;/size&gt;&lt;/color&gt;.
        /// </summary>
        string NameText = "{0}<color=black>/<size=17>{1}</size></color>";

        private DataManager _dataManager;
        /// <summary>
        /// Looked up once from the global RexMapper and then cached.
        /// </summary>
        private DataManager Data
        {
            get
            {
                if (_dataManager == null)
                {
                    _dataManager = RexMapper.Global.Get<DataManager>();
                }

                return _dataManager;
            }
        }
        /// <summary>
        /// Hides every star so the prefab shows none before data arrives.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();            
            for (int i = 0; i < starImgs.Count; i++)
            {
                starImgs[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Set by AddListeners and cleared by RemoveListeners, so repeated SetData calls on a
        /// recycled cell subscribe only once.
        /// </summary>
        private bool isInit = false;


        public void AddListeners()
        {
            if (isInit) return;

            Listeners += btn.AsRexListener().Subscribe(delegate
            {
                Cell_OnClick();
            });
            Listeners += clickItem.AsRexListener().Subscribe(delegate
            {               
                // Publishes the recipe's config Id through Rexes.OpenRecipeItemTip for any
                // subscriber.
                Rexes.OpenRecipeItemTip.Value = DisplayedData.config.Id;
            });
            isInit = true;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Disposes this cell's subscriptions when the object goes away and clears isInit.
            RemoveListeners();
        }

        public void RemoveListeners()
        {
            Listeners?.Dispose();
            isInit = false;
        }

        public override void SetData(RecipeCellData data)
        {
            // Subscribes before the base call, so the cell can be clicked as soon as it shows the
            // new data.
            AddListeners();
            base.SetData(data);
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            // With no data or no config the cell keeps whatever it showed before.
            if(DisplayedData == null || DisplayedData.config == null)
            {
                return;
            }
            var newRecipe = Data.IsNewRecipe(DisplayedData.config.Id);
            newImg.gameObject.SetActive(newRecipe);
            var reward = DisplayedData.GetRewardItem();
            PlayerInventoryItem rewordItem;
            // A show item from the config takes priority over the reward item for the icon,
            // background and title.
            rewordItem = DisplayedData.config.GetShowItem();

            string icon = DisplayedData.GetResPath();
            string icon_bg = DisplayedData.GetQualityResPath();

            // By default the title is the config name followed by the slash and an empty type.
            string itemType = "";
            string tmp = string.Format(NameText, DisplayedData.config.Name, itemType);
            if (rewordItem != null)
            {
                icon = rewordItem.GetItemObject().ResourcePath;
                icon_bg = ResHelper.GetItemQualityBgResPath(rewordItem.GetItemObject().QualityLv);
                // The type label comes only from the first entry of the item's Type list.
                itemType = ItemFeatures.GetItemTypeString(rewordItem.GetItemObject().Type[0]);
                tmp = string.Format(NameText, rewordItem.GetItemObject().Name, itemType);
            }
            else if(reward != null && !string.IsNullOrEmpty(reward.Item))
            {
                // In the reward branch, only the icon path and the background path are replaced,
                // and only when each is still empty.
                if (string.IsNullOrEmpty(icon))
                {
                    icon = reward.GetItemObject().ResourcePath;
                }
                if (string.IsNullOrEmpty(icon_bg))
                {
                    icon_bg = ResHelper.GetItemQualityBgResPath(reward.GetItemObject().QualityLv);
                }
                if (string.IsNullOrEmpty(tmp))
                {
                    itemType = ItemFeatures.GetItemTypeString(reward.GetItemObject().Type[0]);
                    tmp = string.Format(NameText, reward.GetItemObject().Name, itemType);

                }
            }


            TextureLoadHelper.SetSprite(this.icon, icon);
            TextureLoadHelper.SetSprite(iconBg, icon_bg);
            titleTx.text = tmp;

            string holdStr = "";
            // Counts are capped for display: 150 shows as "99+", and 42 shows as "42".
            if (DisplayedData.GetOwnerItemCount() > 99)
            {
                holdStr = "99+";
            }
            else
            {
                holdStr = DisplayedData.GetOwnerItemCount().ToString();
            }

            numTx.text = "持有:" + holdStr;
            bool isSelect = Data.SelectedRecipe == DisplayedData.config.Id;
            SelectImg.gameObject.SetActive(isSelect);
            // Passes 1 when this row is the selected recipe and 0 otherwise. That index only
            // matters when materials are enough.
            ChangBtnImgIndex(isSelect ? 1 : 0);

            //合成材料达到数量
            List<string> recipeList = DisplayedData.GetUnactivatedRecipe();
            // Ends true as soon as one listed recipe fails Data.ContainsRecipes, and false if all
            // pass or the list is empty. For example, with [a, b] where only a is contained, it
            // ends true.
            bool IsRecipeCostEnough = recipeList.Count > 0;
            if(recipeList.Count > 0) {  
                foreach (var item in recipeList)
                {
                    if (!Data.ContainsRecipes(item))
                    {
                        IsRecipeCostEnough = true;
                        break;
                    }
                    IsRecipeCostEnough = false;                 
                }            
            }
            tipImg.gameObject.SetActive(IsRecipeCostEnough);
            if (recipeList.Count > 0)
            {
                // Icon variant 1 means the recipe cost is enough and 0 means it is not. The icon
                // is left as it was when there are no unactivated recipes.
                ChangeRecipeTipIcon( DisplayedData.IsRecipeCostEnough() ? 1 : 0);
            }
            //配方星级
            for (int i = 0; i < starImgs.Count; i++)
            {
                starImgs[i].gameObject.SetActive(false);
            }
            // Stars appear only when DataManager holds level data for this recipe. Otherwise all
            // stay hidden.
            RecipData recipe = Data.GetRecipData(DisplayedData.config.Id);
            if (recipe != null)
            {
                // A max level of 5 with 3 star images shows 3 slots. A max level of 2 shows 2
                // slots.
                int length = Mathf.Min(recipe.MaxLv(), starImgs.Count);
                bool IsMaxLv = recipe.IsMaxLv();
                for (int i = 0; i < length; i++)
                {
                    starImgs[i].gameObject.SetActive(true);
                    // When not at max level, slot i is reached when StarLv > i. With StarLv 2 and
                    // three slots, slots 0 and 1 use StarSp and slot 2 uses nullStarSp.
                    starImgs[i].sprite = IsMaxLv ? FullStarSp : recipe.StarLv > i ? StarSp : nullStarSp;
                }
            }
        }

        /// <summary>
        /// Clears the new mark, enters refine mode for this recipe, then reports the click to the
        /// owner.
        /// </summary>
        public void Cell_OnClick()
        {
            if (DisplayedData.config != null)
            {
                Data.RemoveNewRecipe(DisplayedData.config.Id);
            }           
            Data.EnterRefine(DisplayedData.config.Id);
            // DisplayedData.id is the row's position in the scroller's list, which
            // RecipeScrollManager.OnClickCell uses as an index.
            if (onClickCell != null)
                onClickCell(DisplayedData.id);
        }

        /// <summary>
        /// Assigned by RecipeScrollManager.GetCellView each time the cell is reused.
        /// </summary>
        public OnClickCellDelegate onClickCell;

        /// <summary>
        /// Turns the title red and shows the shortage text when the main-loop materials are
        /// lacking. Otherwise index 0 gives the normal title colour, any other value gives the
        /// selected colour, and the type text is cleared.
        /// </summary>
        public void ChangBtnImgIndex(int index)
        {
            if (DisplayedData.IsMainLoopMaterialEnough())
            {
                titleTx.color = index == 0 ? titleNormal : titleSelect;
                typeTx.text = "";
            }
            else
            {
                titleTx.color = tileRed;
                typeTx.text = "材料不足";
            }

               
        }

        /// <summary>
        /// Does nothing if tipImg has no IndexedImage component.
        /// </summary>
        public void ChangeRecipeTipIcon(int index)
        {
            var iconImage = tipImg.GetComponent<IndexedImage>();
            if (iconImage != null)
            {
                iconImage.UpdateIndex(index);
            }
        }
    }
}
