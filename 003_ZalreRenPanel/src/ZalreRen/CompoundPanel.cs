/*
 * Shows one recipe's detail panel: the result item with its name, realm, type icons and element
 * bar, the materials it needs, the ways to obtain the recipe, and the collect, craft and tip
 * controls. SetData hides the previous cells and records the recipe in DataManager. UpdateDisplay
 * fills the header and then builds the cells, reusing children of the two layout roots by index
 * and taking new ones from the object pool. The buttons respond only after AddListeners has run,
 * and RemoveListeners or ClearDisplay tears them down. Crafting sets the shared RefineOpenClose
 * value, and its subscription slides the panel's parts out (value 1) or back in.
 */
using DG.Tweening;
using Melvitor;
using Melvitor.Extensions.Unity;
using Melvitor.UnityRex;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Features;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RecipeModel;
using ZalreRenPanel.Tips;
using static Rexes;

namespace ZalreRen
{
public class CompoundPanel : ViewBehaviour<RecipeCellData>
{
    public Text realmTx;
    public Image realmImg;
    public Text titleTx;
    public Button collectBtn;
    public Image[] typeImgs;
    public Text itemTips;
    public Text recipeTips;
    public Button compoundBtn;
    public Button compoundLayerBtn;
    public ItemView viewItem;
    public ElementBar elementBar;
    public RectTransform infoOjb;
    public RectTransform NeedItemObj;
    private ItemVO item;
    public RectTransform NeedItemsLayer;
    public RectTransform RecipesLayer;
    public RectTransform bgMask;

    [Header("道具提示")]
    public RectTransform tipObj;
    public ItemTipView tipView;
    public Button TipBtn;

    [Header("指定预设")]
    public GetRecipeCell getRecipeCell;
    public RecipeCostItemCell recipeCostItemCell;

    private bool isShowTip;
    private DataManager _data;
    /// <summary>
    /// Fetched on first access and cached, so later reads return the same DataManager.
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
    private void Start()
    {
        itemTips.text = "所需材料一览";
        recipeTips.text = "可获取配方";
    }

    private bool isInit = false;
    /// <summary>
    /// A second call returns at once while isInit is set, so subscriptions are not doubled. Each
    /// subscription is added to Listeners, and RemoveListeners disposes them all in one go.
    /// </summary>
    public void AddListeners()
    {
        if (isInit == true)
        {
            return;
        }
        Listeners += collectBtn.AsRexListener().Subscribe(_ =>
        {
            // Toggles the displayed recipe in the cached collected set. The request is sent with
            // IsPut false to remove or true to add, and the local set is changed to match without
            // waiting for a reply.
            var Collected = Data.dataCache.Data.RecipesCollect.Contains(DisplayedData.config.Id);
            if (Collected)
            {
                Get<RecipeModelSender>().SendRecipesCollect(new RecipesCollect { Recipe = DisplayedData.config.Id, IsPut = false });
                Data.dataCache.Data.RecipesCollect.Remove(DisplayedData.config.Id);
            }
            else
            {
                Get<RecipeModelSender>().SendRecipesCollect(new RecipesCollect { Recipe = DisplayedData.config.Id, IsPut = true });
                Data.dataCache.Data.RecipesCollect.Add(DisplayedData.config.Id);
            }
            // Read again after the change, so the button image index (1 collected, 0 not) follows
            // the cache.
            Collected = Data.dataCache.Data.RecipesCollect.Contains(DisplayedData.config.Id);

            ChangeCollectBtnIndex(Collected ? 1 : 0);
        });
        Listeners += compoundBtn.AsRexListener().Subscribe(_ =>
        {
            OnClickCompoundBtn();
        });
        Listeners += compoundLayerBtn.AsRexListener().Subscribe(_ =>
        {
            // Ignored while either of these guide steps is running, so the layer button cannot
            // start crafting during them. The plain compound button has no such check.
            if (Data.Guide.CheckGuideIng("GuideConfig.QianlixiangGuide", 3) || Data.Guide.CheckGuideIng("GuideConfig.HechengGuide", 1)) return;

            OnClickCompoundBtn();
        });
        //界面打开和关闭的动画
        Listeners += RefineOpenClose.AsRexListener().Subscribe(result =>
        {
            // Value 1 runs the opening animation; every other value runs CloseAction.
            if (result == 1)
            {
                OpenAction();
            }
            else
            {
                CloseAction();
            }
        });
        Listeners += OpenRecipeItemTip.AsRexListener().Subscribe(recipeId =>
        {
            // The event is shared, so only the panel showing that recipe opens its tip.
            if (recipeId == DisplayedData.config.Id)
            {
                isShowTip = true;
                tipView.gameObject.SetActive(isShowTip);
                TipBtn.gameObject.SetActive(isShowTip);
            }
        });
        Listeners += TipBtn.AsRexListener().Subscribe(_ =>
        {
            isShowTip = false;
            tipView.gameObject.SetActive(isShowTip);
            TipBtn.gameObject.SetActive(isShowTip);
        });
        // The tip starts hidden each time the listeners are registered.
        isShowTip = false;
        TipBtn.gameObject.SetActive(isShowTip);
        tipView.gameObject.SetActive(isShowTip);

        isInit = true;
    }
    public void RemoveListeners()
    {
        // Clearing isInit lets a later AddListeners call subscribe again.
        isInit = false;
        Listeners?.Dispose();
    }

    public override void SetData(RecipeCellData displayedData)
    {
        // Old cells are hidden before the new data is applied, so cells from the previous recipe
        // do not linger.
        RemoveItemCellView();
        base.SetData(displayedData);
        // Besides this panel's own copy, the recipe is stored in DataManager.RecipeTempData, and
        // RefineSetRecipe is set to the string start.
        Data.RecipeTempData = displayedData;
        RefineSetRecipe.Value = "start";
    }

    private void SetItemData(PlayerInventoryItem reward)
    {
        // One ItemVO is created on first use and refilled for each recipe.
        if (item == null)
        {
            item = new ItemVO();
        }
        item.SetData(reward, 0);
    }
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        // The config's show item takes precedence and the reward item is the fallback. With
        // neither, the method returns after the base update and leaves the header and cells as
        // they were.
        var reward = DisplayedData.config.GetShowItem() ?? DisplayedData.GetRewardItem();
        if (reward == null)
        {
            return;
        }

        SetItemData(reward);
        tipView.SetData(reward);
        viewItem.SetData(item);
        titleTx.text = item.GetItemInfo().Name;
        realmImg.gameObject.SetActive(item.GetItemInfo().RealmLv > 0);
        realmTx.text = GameConfigInfo.Default.LvNameInfo.GetMainLv(item.GetItemInfo().RealmLv);

        //更换道具类型Icon图片
        var TypeIcons = item.GetTypeResPath();
        // Each type slot is filled from the path list by position. Example: with two paths and
        // three slots, slots 0 and 1 load their icons and slot 2 is hidden.
        for (int i = 0; i < typeImgs.Length; i++)
        {
            string path = "";
            if (TypeIcons.Count > i)
            {
                path = TypeIcons[i];
            }
            if (!string.IsNullOrEmpty(path))
            {
                // Copied so the asynchronous callback writes to this slot, not to whatever i holds
                // when the sprite arrives.
                int index = i;
                ResHelper.GetItemTipTypeIcon("t_" + path, Result => typeImgs[index].sprite = Result);
                // The slot is shown at once, and its sprite is replaced whenever the load
                // completes.
                typeImgs[i].gameObject.SetActive(true);
            }
            else
            {
                typeImgs[i].gameObject.SetActive(false);
            }
        }

        var Collected = Data.dataCache.Data.RecipesCollect.Contains(DisplayedData.config.Id);
        ChangeCollectBtnIndex(Collected ? 1 : 0);

        var elementValue = item.GetItemInfo().ElementValue;
        elementBar.SetData(elementValue);
        elementBar.SetQuality(item.GetItemInfo().QualityValue);

        UpdateItemCellView();
    }

    public void UpdateItemCellView()
    {
        // Sorts the materials so entries marked isMain come first. The comparer returns 0 for two
        // main or two non-main items.
        var items = RecipeFeatures.GetRecipeCostItem(DisplayedData.config.Loop);
        items.Sort((a, b) =>
        {
            if (a.isMain == true && b.isMain == false)
            {
                return -1;
            }
            else if (a.isMain == false && b.isMain== true)
            {
                return 1;
            }
            return 0;
        });
        // Cell i takes the layer's i-th child when there is one. Each cell is also tracked so
        // RemoveItemCellView can hide it, and the same is then done for the recipe sources.
        int i = 0;
        foreach (ItemVO itemVO in items)
        {
            RecipeCostItemCell recipeCostItemCell1 = GetRecipeCostItemCell(NeedItemsLayer, i);
            _needItemCell.Add(recipeCostItemCell1);
            recipeCostItemCell1.SetData(itemVO);
            i++;
        }
        i = 0;
        foreach (var getRecipeData in DisplayedData.GetRecipeDataList())
        {
            GetRecipeCell getRecipeCell1 = GetRecipeCellView(RecipesLayer, i);
            _recipeItemCell.Add(getRecipeCell1);
            getRecipeCell1.SetData(getRecipeData);
            i++;
        }
    }

    private RecipeCostItemCell GetRecipeCostItemCell(RectTransform rectTransform, int index)
    {
        // Reuses the child at the given index if the layer already has that many children;
        // otherwise it takes a new one from the pool under the layer. Example: with 3 children and
        // 5 materials, indices 0–2 reuse children and 3–4 come from the pool. The cell is then
        // activated, re-parented and given a zero local position and identity rotation.
        int childCount = rectTransform.childCount;
        GameObject obj = null;
        if (childCount > index)
        {
            obj = rectTransform.GetChild(index).gameObject;
        }
        else
        {
            obj = ObjectPool.GetInstance().GetObj(recipeCostItemCell.gameObject, rectTransform);
        }
        obj.gameObject.SetActive(true);
        var moduleButton = obj.GetComponent<RecipeCostItemCell>();
        moduleButton.transform.SetParent(rectTransform);
        moduleButton.transform.localPosition = Vector3.zero;
        moduleButton.transform.localRotation = Quaternion.identity;
        return moduleButton;
    }

    private GetRecipeCell GetRecipeCellView(RectTransform rectTransform, int index)
    {
        // Uses the same reuse-by-index scheme as GetRecipeCostItemCell, for the recipe-source
        // cells under their own layer.
        int childCount = rectTransform.childCount;
        GameObject obj = null;
        if (childCount > index)
        {
            obj = rectTransform.GetChild(index).gameObject;
        }
        else
        {
            obj = ObjectPool.GetInstance().GetObj(getRecipeCell.gameObject, rectTransform);
        }
        obj.gameObject.SetActive(true);
        var moduleButton = obj.GetComponent<GetRecipeCell>();
        moduleButton.transform.SetParent(rectTransform);
        moduleButton.transform.localPosition = Vector3.zero;
        moduleButton.transform.localRotation = Quaternion.identity;
        return moduleButton;
    }

    List<RecipeCostItemCell> _needItemCell = new List<RecipeCostItemCell>();

    List<GetRecipeCell> _recipeItemCell = new List<GetRecipeCell>();

    public void RemoveItemCellView()
    {
        // Cells are only deactivated, not destroyed or returned to the pool. They stay as children
        // and are picked up again by index on the next build, and the null checks skip cells whose
        // objects have been destroyed.
        foreach (var item in _needItemCell)
        {
            if (item != null)
            {
                item.gameObject.SetActive(false);
            }
        }
        _needItemCell.Clear();
        foreach (var item in _recipeItemCell)
        {
            if (item != null)
            {
                item.gameObject.SetActive(false);
            }
        }
        _recipeItemCell.Clear();
    }

    public override void ClearDisplay()
    {
        // Hides the cells and disposes every subscription, so AddListeners must run again before
        // the buttons respond.
        base.ClearDisplay();
        RemoveItemCellView();
        RemoveListeners();
    }

    private void ChangeCollectBtnIndex(int index)
    {
        // Does nothing when the collect button has no IndexedImage component.
        var indexedImage = collectBtn.GetComponent<IndexedImage>();
        if (indexedImage != null)
        {
            indexedImage.UpdateIndex(index);
        }
    }

    private void OnClickCompoundBtn()
    {
        var item = DisplayedData.config.GetShowItem() ?? DisplayedData.GetRewardItem();
        // Crafting needs room for one result item. Like UpdateDisplay, this falls back to the
        // reward item when there is no show item.
        if (Data.NewBag.IsBagEnought(new ItemOperatorAgr { Count = 1, Item =item. Item}))
        {
            // Enters refining for this recipe, then sets RefineOpenClose to 1, which the
            // subscription from AddListeners turns into OpenAction.
            Data.EnterRefine(DisplayedData.config.Id);
            RefineOpenClose.Value = 1;
        }
        else
        {
            TipMgr.ShowMsg("背包位置不足");
        }
    }


    public void OpenAction()
    {
        // Each part slides over 0.25 seconds to a target local Y and is deactivated only when its
        // tween completes. The mask and the layer button are hidden at once.
        NeedItemObj.DOLocalMoveY(-467f, 0.25f).OnComplete(() => { NeedItemObj.gameObject.SetActive(false); });
        compoundBtn.transform.DOLocalMoveY(-429f, 0.25f).OnComplete(() => { compoundBtn.gameObject.SetActive(false); });
        bgMask.gameObject.SetActive(false);
        infoOjb.DOLocalMoveY(452f, 0.25f).OnComplete(() => { infoOjb.gameObject.SetActive(false); });
        compoundLayerBtn.gameObject.SetActive(false);

        // Any open item tip is closed as well.
        isShowTip = false;
        tipView.gameObject.SetActive(isShowTip);
        TipBtn.gameObject.SetActive(isShowTip);
    }
    public void CloseAction()
    {
        // Refreshes the content before the parts slide back, when there is data to show.
        if (DisplayedData != null)
        {
            UpdateDisplay();
        }
        // OpenAction's slides are killed first, so their OnComplete cannot hide the objects again.
        infoOjb.DOKill();
        NeedItemObj.DOKill();
        compoundBtn.transform.DOKill();
        // Objects are reactivated before their tweens so the slide back is visible. The targets
        // 291, -287 and -298 are the local Y positions the parts return to.
        infoOjb.gameObject.SetActive(true);
        infoOjb.DOLocalMoveY(291f, 0.25f);

        bgMask.gameObject.SetActive(true);

        NeedItemObj.gameObject.SetActive(true);
        NeedItemObj.DOLocalMoveY(-287, 0.25f);
        compoundBtn.gameObject.SetActive(true);
        compoundBtn.transform.DOLocalMoveY(-298, 0.25f);
        compoundLayerBtn.gameObject.SetActive(true);

        isShowTip = false;
        tipView.gameObject.SetActive(isShowTip);
        TipBtn.gameObject.SetActive(isShowTip);
    }
}
}
