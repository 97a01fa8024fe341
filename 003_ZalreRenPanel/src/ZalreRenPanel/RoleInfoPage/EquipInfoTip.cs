/*
 * Tooltip for one piece of equipment, optionally compared against another item. With no item it
 * hides its first child. Otherwise it shows the name and description, plus a base attribute list
 * built from the item's merged Attr and AttrPlus. The compared item's Attr goes to
 * EquipAttrInfoView, which marks increases and decreases.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Helpers;
using ZalreRen.Models;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;

namespace ZalreRenPanel.RoleInfoPage
{
    public class EquipInfoTipParam
    {
        public PlayerInventoryItem equip;
        public PlayerInventoryItem contrastEquip;
    }
    public class EquipInfoTip : ViewBehaviour<EquipInfoTipParam>
    {
        public Text EquipNameTxt;
        public EquipAttrInfoView BaseEquipAttrInfo;
        public EquipAttrInfoView AddEquipAttrInfo;
        public Text EquipDescTxt;

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            PlayerInventoryItem equip = DisplayedData.equip;
            if (equip == null)
            {
                // The first child acts as the content root; its active state is changed only when
                // it differs from the wanted state.
                if (transform.GetChild(0).gameObject.activeSelf)
                {
                    transform.GetChild(0).gameObject.SetActive(false);
                }
                return;
            }
            if (transform.GetChild(0).gameObject.activeSelf == false)
            {
                transform.GetChild(0).gameObject.SetActive(true);
            }

            PlayerInventoryItem selectEquip = DisplayedData.contrastEquip;
            //// 赋值
            EquipNameTxt.text = equip.GetItemObject().Name;

            EquipEffectExInfo extendPropertyExInfo = equip.GetPropertiesExInfo<EquipEffectExInfo>();
            // The compared item is optional; with no contrastEquip, CurrEquipAttr is null and the
            // list shows no differences.
            EquipEffectExInfo SelectExtendPropertyExInfo = selectEquip?.GetPropertiesExInfo<EquipEffectExInfo>();
            // Only the compared item's Attr is used, not its AttrPlus, while the shown item merges
            // both.
            BaseEquipAttrInfo.SetData(new EquipAttrInfoViewParam()
            {
                Attrs = CharacterAttrHelper.ParseAttributeItems(CharacterAttrHelper.MergeAttribute(extendPropertyExInfo?.Attr, extendPropertyExInfo?.AttrPlus)),
                CurrEquipAttr = SelectExtendPropertyExInfo?.Attr
            });

            // The second attribute list is hidden on every refresh that has an item.
            AddEquipAttrInfo.gameObject.SetActive(false);

            EquipDescTxt.text = equip.GetItemObject().Desc;
        }
    }
}
