/*
 * Labels one relevance tab with the name found for an ItemType in the InventoryItemTypeInfo enum
 * data, or with empty text when none is found. SetData and SetMonsterData behave the same way, and
 * each keeps the type in a field.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

public class RelevanceTipObj : ViewBehaviour
{
    public Text title;


    private ItemType type;

    protected override void Awake()
    {
        base.Awake();
    }

    public void SetData(ItemType ItemType)
    {
        type = ItemType;
        var data = EnumDataHelper.GetDataByEnumValue<InventoryItemTypeInfo>(type);
        title.text = data != null ? data.Name : "";
    }
    
    public void SetMonsterData(ItemType handBookInfo)
    {
        type = handBookInfo;
        var data = EnumDataHelper.GetDataByEnumValue<InventoryItemTypeInfo>(type);
        title.text = data != null ? data.Name : "";
    }
}
