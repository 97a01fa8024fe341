/*
 * Fills one recipe entry with the recipe icon and title, plus the icon, name and bag count of the
 * item the entry depends on. UpdateDisplay picks where that item comes from. If the loop's
 * material has an item type, it is matched by category. If not, it is matched by a single item id.
 * If there is no loop, the reward item is used. The bag count only sets the colour of both labels.
 * The DataManager is looked up once and then cached.
 */
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Features;
using ZalreRen.Models;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RecipeModel;

public class GetRecipeCell : ViewBehaviour<GetRecipeData>
{
    public Image RecipeIcon;
    public Image ItemIcon;
    public Text RecipeName;
    public Text ItemName;
    private DataManager _data;
    /// <summary>
    /// Resolves the DataManager on first access and keeps the reference; later reads reuse it
    /// unless it is null.
    /// </summary>
    public DataManager Data
    {
        get
        {
            if (_data == null)
            {
                _data = base.Get<DataManager>();
            }
            return _data;
        }
    }
    // Use this for initialization
    void Start()
    {
    }

    public override void SetData(GetRecipeData displayedData)
    {
        base.SetData(displayedData);
    }
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        TextureLoadHelper.SetSprite(RecipeIcon, DisplayedData.RecipeResPath);
        // The title is the recipe name with a fixed suffix appended.
        RecipeName.text = DisplayedData.RecipeInfo.Name + "配方";
        PlayerInventoryItem RewardItem = DisplayedData.GetRewardItem();
        MaterialLoop recipeLoop = DisplayedData.RecipeLoop;
        int count = 0;
        string name = "";
        if (recipeLoop != null)
        {
            // A nonzero itemType matches by category. The icon is the type's icon and the count
            // totals every bag item of that type, so three such items give a count of 3.
            if (recipeLoop.Material.itemType != 0)
            {
                TextureLoadHelper.SetSprite(ItemIcon, ResHelper.GetItemTypeIconPath(recipeLoop.Material.itemType));
                count = Data.NewBag.GetBagItemCountByItemType(recipeLoop.Material.itemType);
                name = ItemFeatures.GetItemTypeString(recipeLoop.Material.itemType);
            }
            else
            {
                // Type 0 means one specific item, looked up by ItemExId in the static item table;
                // that record supplies the icon path and the name.
                InventoryItemInfo itemInfo = NewBagData.GetItemByItemExId(recipeLoop.Material.ItemExId);
                TextureLoadHelper.SetSprite(ItemIcon, itemInfo.ResourcePath);
                count = Data.NewBag.GetBagItemCountByItemExId(recipeLoop.Material.ItemExId);
                name = itemInfo.Name;
            }
        }
        else
        {
            // With no loop, the reward item's object supplies the icon and name, and the count is
            // looked up by its item id.
            TextureLoadHelper.SetSprite(ItemIcon, RewardItem.GetItemObject().ResourcePath);
            name = RewardItem.GetItemObject().Name;
            count = Data.NewBag.GetBagItemCountByItemId(RewardItem.Item);
        }
        ItemName.text = name;
        // Any positive count shows both labels white; zero shows them red.
        if (count > 0)
        {
            RecipeName.color = Color.white;
            ItemName.color = Color.white;
        }
        else
        {
            RecipeName.color = Color.red;
            ItemName.color = Color.red;
        }
    }
}
