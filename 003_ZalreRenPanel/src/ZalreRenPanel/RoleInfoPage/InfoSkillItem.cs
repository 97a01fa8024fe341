/*
 * Shows one skill slot: the item's name, quality frame and icon, or an empty name with the default
 * icon when the slot holds no item.
 */
using Melvitor.UnityRex;
using UnityEngine;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using UnityEngine.UI;
using ZalreRen.ClientHelper;

namespace ZalreRenPanel.RoleInfoPage
{
    public class InfoSkillItem : ViewBehaviour<PlayerInventoryItem>
    {
        public Text NameTxt;
        public Image QImg;
        public Image Icon;
        public Sprite DefaultIcon;

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            if (DisplayedData == null)
            {
                NameTxt.text = "";
                Icon.sprite = DefaultIcon;
            }
            else
            {
                var info = DisplayedData.GetItemObject();
                NameTxt.text = info.Name;
                // Both sprites are set when ResHelper runs each callback. An empty slot changes
                // only the name and icon, so the quality image stays as it was.
                ResHelper.GetItemQualityRes(info.QualityValue, (Sprite sp) => QImg.sprite = sp);
                ResHelper.GetItemIconRes(info.ResourcePath, (Sprite sp) => Icon.sprite = sp);
            }
        }

        public override void ClearDisplay()
        {
            base.ClearDisplay();
            NameTxt.text = "";
            Icon.sprite = DefaultIcon;
        }
    }
}
