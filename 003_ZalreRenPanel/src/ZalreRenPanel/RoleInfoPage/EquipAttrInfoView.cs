/*
 * Builds one pooled EquipAttrObj row per attribute in the parameter. When a comparison attribute
 * set is given, each row also gets its difference against it. Each refresh first returns every
 * existing row to the pool and detaches them, then creates new rows under AttrGp in list order.
 */
using System;
using System.Collections.Generic;

using Melvitor.UnityRex;
using UnityEngine;
using ZalreRen.Helpers;
using ZalreRen.Models;
using ZalreRen.Models.AttributeModel;

namespace ZalreRenPanel.RoleInfoPage
{
    public class EquipAttrInfoViewParam
    {
        /// <summary>
        /// Attributes of the equipment being shown, one row per entry.
        /// </summary>
        public List<AttrItem> Attrs;
        /// <summary>
        /// Attributes to compare against. When this is null, no comparison is made and the rows get
        /// no AddValue.
        /// </summary>
        public AllAttrValue CurrEquipAttr;
    }

    public class EquipAttrInfoView : ViewBehaviour<EquipAttrInfoViewParam>
    {
        public Color TextColor;

        public Transform AttrGp;
        public GameObject EquipAttrObj;

        List<EquipAttrObj> equipAttrs = new List<EquipAttrObj>();

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            ShowEquipAttr();
        }

        void ShowEquipAttr()
        {
            ClearEquipAttr();
            foreach (var item in DisplayedData.Attrs)
            {
                var instancedObj = ObjectPool.GetInstance().GetObj(nameof(EquipAttrObj), EquipAttrObj).GetComponent<EquipAttrObj>();

                // AddValue is the compared value minus this one, so comparing 120 against this 100
                // gives 20. IsShowAdd is left false, so EquipAttrObj marks the difference only
                // with the up or down image, not the number.
                instancedObj.SetData(new EquipAttrParam()
                {
                    AttrInfo = EnumDataHelper.GetDataByEnumValue<BaseAttrInfo>(item.Type),
                    Value = item,
                    AddValue = DisplayedData.CurrEquipAttr == null ? null : new AttrItem()
                    {
                        Type = item.Type,
                        Value = DisplayedData.CurrEquipAttr.GetValue(item.Type) - item.Value
                    },
                    TextColor = TextColor
                });
                instancedObj.transform.SetParent(AttrGp, false);
                equipAttrs.Add(instancedObj);
            }
        }
        void ClearEquipAttr()
        {
            for (int index = AttrGp.childCount - 1; index >= 0; --index)
            {
                ObjectPool.GetInstance().RecycleObj(AttrGp.GetChild(index).gameObject, nameof(EquipAttrObj));
            }
            // DetachChildren empties AttrGp, so the next build starts with no children.
            AttrGp.DetachChildren();
            equipAttrs.Clear();
        }
    }
}
