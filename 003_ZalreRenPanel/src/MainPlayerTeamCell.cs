/*
 * Shows one team member as a half-size shape icon with an HP bar. UpdateDisplay reads the bound
 * PlayerCharacterItem. The icon's mode flag is true only when the item's Info equals the logged-in
 * character's Info in the DataManager cache. The slider spans 0 to the unit's HpMax and sits at
 * CurHp. GetDynamicAttr picks dynamic attributes by the kind of ExInfo.
 */
using System;
using System.Numerics;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;

public class MainPlayerTeamCell : ViewBehaviour<PlayerCharacterItem>
{
    public RoleShapeIconView icon;
    public Slider HpSlider;

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        var Data = Get<DataManager>();
        icon.SetMode(ShapeIconViewType.Half, DisplayedData.Info == Data.dataCache.Data.Charater.Info);
        icon.SetData(DisplayedData.RoleShape);
        HpSlider.maxValue = DisplayedData.Uint.Attr.HpMax;
        HpSlider.minValue = 0;
        HpSlider.value = DisplayedData.CurHp;
    }
    private CharacterDynamicAttr GetDynamicAttr(PlayerCharacterItem character)
    {
        CharacterBaseInfo baseInfo = character.GetInfoObject().BaseInfo;
        CharacterExInfo exInfo = character.GetInfoObject().ExInfo;
        if (exInfo is MainPlayerExInfo)
        {
            // A main player takes its first DynamicAttr entry; an empty list yields a fresh
            // default object rather than null.
            return baseInfo.DynamicAttr.Count > 0 ? baseInfo.DynamicAttr[0] : new CharacterDynamicAttr();
        }
        NpcCharacterExInfo npcCharacterExInfo = exInfo as NpcCharacterExInfo;
        if (npcCharacterExInfo != null)
        {
            var result = npcCharacterExInfo.GetCurrCharacterDynamicAttr(baseInfo, 0);
            return result;
        }
        PartnerCharacterExInfo partnerExInfo = exInfo as PartnerCharacterExInfo;
        if (partnerExInfo != null)
        {
            // Partners resolve attributes at the character's own level, whereas NPCs use level 0.
            int Lv = character.Lv;
            return partnerExInfo.GetCurrCharacterDynamicAttr(baseInfo, Lv);
        }
        // Any other ExInfo kind yields null.
        return null;
    }
}
