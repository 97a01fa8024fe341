using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.InventoryModels;

namespace ZalreRenPanel.RoleInfoPage
{
    /// <summary>
    /// One element of a character (gold, wood, water, fire, soil): its icon, name, value against
    /// the most it can be raised to, and optionally a pending gain.
    /// </summary>
    public class EleAttrObj : ViewBehaviour<ElementItem>
    {
        public Image Icon;
        public Text NameTxt;
        public Text ValueTxt;
        public Text AddTxt;

        protected int maxValue;
        protected float addValue;
        protected bool isShowAdd;

        /// <summary>
        /// Shows item's value against maxValue; addValue is shown as a gain when isShowAdd is set.
        /// </summary>
        public void SetData(ElementItem item, int maxValue, float addValue = 0f, bool isShowAdd = false)
        {
            this.maxValue = maxValue;
            this.addValue = addValue;
            this.isShowAdd = isShowAdd;
            SetData(item);
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            TextureLoadHelper.SetSprite(Icon, ItemVO.GetElementIconPath(DisplayedData.Type));

            var attrType = GetAttrType(DisplayedData.Type);
            if (NameTxt != null)
            {
                NameTxt.text = CharacterAttrHelper.GetAttrInfo(attrType)?.Name ?? "";
            }
            ValueTxt.text = FormatValue(GetValueText(attrType, DisplayedData.Value) + "/" + GetValueText(attrType, maxValue));

            if (AddTxt != null)
            {
                AddTxt.gameObject.SetActive(isShowAdd && addValue != 0);
                AddTxt.text = (addValue > 0 ? "+" : "") + GetValueText(attrType, Mathf.RoundToInt(addValue));
            }
        }

        /// <summary>
        /// Lets a derived view colour the value text.
        /// </summary>
        protected virtual string FormatValue(string text)
        {
            return text;
        }

        static string GetValueText(AttrTypes type, int value)
        {
            return CharacterAttrHelper.GetAttributeShow(new AttrItem { Type = type, Value = value });
        }

        /// <summary>
        /// The character attribute that holds the element's value.
        /// </summary>
        protected static AttrTypes GetAttrType(ItemElementTypes type)
        {
            switch (type)
            {
                case ItemElementTypes.Gold: return AttrTypes.EleGold;
                case ItemElementTypes.Wood: return AttrTypes.EleWood;
                case ItemElementTypes.Water: return AttrTypes.EleWater;
                case ItemElementTypes.Fire: return AttrTypes.EleFire;
                default: return AttrTypes.EleSoil;
            }
        }
    }
}
