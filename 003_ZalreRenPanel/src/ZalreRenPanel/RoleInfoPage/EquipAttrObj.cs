/*
 * Shows one attribute row: its name, formatted value and icon. When a nonzero difference is given,
 * it adds an up or down image and, optionally, the absolute difference in green or red.
 * EquipAttrParam carries the data, and IsEspecially switches to a padded label and hides the
 * image.
 */
using System;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models;
using ZalreRen.Models.AttributeModel;

namespace ZalreRenPanel.RoleInfoPage
{
    public class EquipAttrParam
    {
        /// <summary>
        /// 属性说明
        /// </summary>
        public BaseAttrInfo AttrInfo;

        /// <summary>
        /// 属性
        /// </summary>
        public AttrItem Value;

        /// <summary>
        /// 附加属性
        /// </summary>
        public AttrItem AddValue;

        /// <summary>
        /// Shows AddValueTxt when there is a nonzero difference; when false, only the image can
        /// show it.
        /// </summary>
        public bool IsShowAdd;

        public Color TextColor;

        // 是否特殊排版
        public bool IsEspecially;
    }

    public class EquipAttrObj : ViewBehaviour<EquipAttrParam>
    {
        public Text AttrTxt;
        public Image UpImg;
        public Text AddValueTxt;
        public Image Icon;
        public Sprite UpSpr;
        public Sprite DownSpr;

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            string str = DisplayedData.AttrInfo.Name + ": " +
                CharacterAttrHelper.GetAttributeShow(DisplayedData.Value, true);
            if (DisplayedData.IsEspecially)
            {
                // The padded label replaces the normal label rather than being appended to it.
                str = DisplayedData.AttrInfo.Name + ":                  " + CharacterAttrHelper.GetAttributeShow(DisplayedData.Value, true);
            }
            AttrTxt.text = str;
            TextureLoadHelper.SetSprite(Icon, DisplayedData.AttrInfo.Icon, true);
            // isUP means the row has a nonzero difference in either direction; a null AddValue
            // counts as no difference.
            bool isUP = false;
            if (DisplayedData.AddValue != null)
            {
                isUP = DisplayedData.AddValue.Value != 0;
            }
            // In the special layout the image stays hidden even when there is a difference, while
            // the number still follows IsShowAdd.
            UpImg.gameObject.SetActive(isUP && !DisplayedData.IsEspecially);
            AddValueTxt.gameObject.SetActive(isUP && DisplayedData.IsShowAdd);
            if (isUP)
            {
                // The direction comes from the sign and the shown number from the absolute value,
                // so a difference of -15 shows DownSpr and 15 in red.
                UpImg.sprite = DisplayedData.AddValue.Value > 0 ? UpSpr : DownSpr;
                AddValueTxt.text = CharacterAttrHelper.GetAttributeShow(new AttrItem()
                {
                    Type = DisplayedData.AddValue.Type,
                    Value = Mathf.Abs(DisplayedData.AddValue.Value)
                }, true);
                AddValueTxt.color = DisplayedData.AddValue.Value > 0 ? Color.green : Color.red;
            }
        }
    }
}
