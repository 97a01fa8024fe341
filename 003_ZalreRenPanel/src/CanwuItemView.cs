/*
 * Shows one study reward entry for an NPC, in one of three looks. If the NPC has learned it, the
 * icon, name and type appear. If the city level allows it but it is unlearned, only the type is
 * shown. If the city level is too low, the required city and level appear instead. The tip button
 * opens an item tip only for learned entries.
 */
using System;
using System.Linq;
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.CityModel;
using ZalreRen.Models;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

public class CanwuItemParam
{
    public string NpcKey;
    public string RewardItemId;

    /// <summary>
    /// Returns the first config entry whose reward matches RewardItemId, or null when none matches.
    /// </summary>
    public CanwuItemInfo GetExampleInfo()
    {
        return DataStorage.GetObjects<CanwuItemInfo>().Where(o => o.RewardItem != null && o.RewardItem.Equals(RewardItemId)).FirstOrDefault();
    }
}

public class CanwuItemView : ViewBehaviour<CanwuItemParam>
{
    public Image ItemIcon;
    public Image WenhaoIcon;
    public Text ItemNameTxt;
    public Text StateTxt;
    public Button TipBtn;

    private DataManager dataManager => Get<DataManager>();

    /// <summary>
    /// The NPC and the learned check are read again on each click, so the tip follows current data
    /// rather than the last drawn state.
    /// </summary>
    private void Start()
    {
        Listeners += TipBtn.AsRexListener().Subscribe(_ =>
        {
            if (DisplayedData == null)
            {
                return;
            }
            var cityItemInfo = dataManager.GetPlayerCharacter(DisplayedData.NpcKey);
            var npcItem = cityItemInfo?.ExInfo as PlayerNpcItem;
            if (npcItem == null)
            {
                return;
            }
            if (npcItem.CanwuItems.Contains(DisplayedData.RewardItemId))
            {
                TipMgr.ShowItem(DisplayedData.GetExampleInfo().GetRewardItemObject().GetShowItem());
            }
        });
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        var cityItemInfo = dataManager.GetPlayerCharacter(DisplayedData.NpcKey);
        var npcItem = cityItemInfo.ExInfo as PlayerNpcItem;
        var info = DisplayedData.GetExampleInfo();
        PlayerCityItem cityItem = dataManager.GetCityData(info.City);
        if (npcItem.CanwuItems.Contains(DisplayedData.RewardItemId))
        {
            WenhaoIcon.color = Color.clear;
            ItemIcon.color = Color.white;
            StateTxt.color = ColorHelper.HtmlToColor("#45a473");
            InventoryItemInfo showItem = info.GetRewardItemObject().GetShowItermIdObject();
            TextureLoadHelper.SetSprite(ItemIcon, ResHelper.GetItemIconResPath(showItem.ResourcePath), true);
            // The category label comes from the first entry of the item's type list, and "? ? ?"
            // stands in when the list is empty.
            if (showItem.Type.Count > 0)
            {
                var typeInfo = EnumDataHelper.GetDataByEnumValue<InventoryItemTypeInfo>(showItem.Type[0]);
                ItemNameTxt.text = showItem.Name + "<size=17>/" + typeInfo.Name + "</size>";
            }
            else
            {
                ItemNameTxt.text = showItem.Name + "<size=17>/ ? ? ?</size>";
            }
            StateTxt.text = "已参悟";
        }
        else
        {
            WenhaoIcon.color = Color.white;
            ItemIcon.color = Color.clear;
            StateTxt.color = ColorHelper.HtmlToColor("#9a4c45");
            // This uses the same Lv + 1 comparison as the info panel, so an entry counts as
            // unlocked here exactly when the panel would count it.
            if (cityItem.Lv + 1 >= info.CityLvLimit)
            {
                InventoryItemInfo showItem = info.GetRewardItemObject().GetShowItermIdObject();
                if (showItem.Type.Count > 0)
                {
                    var typeInfo = EnumDataHelper.GetDataByEnumValue<InventoryItemTypeInfo>(showItem.Type[0]);
                    ItemNameTxt.text = "? ? ? <size=17>/" + typeInfo.Name + "</size>";
                }
                else
                {
                    ItemNameTxt.text = "? ? ? <size=17>/ ? ? ?</size>";
                }
                StateTxt.text = "未参悟";
            }
            else
            {
                ItemNameTxt.text = "? ? ? <size=17>/ ? ? ?</size>";
                StateTxt.text = $"{cityItem.GetInfoObject().Name}繁荣度{info.CityLvLimit}级";
            }
        }
    }
}
