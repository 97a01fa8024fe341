using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.InventoryModels;

namespace ZalreRenPanel.RoleInfoPage
{
    /// <summary>
    /// One cell of a select bag: icon, quality mark and count of a bag item, with a toggle that
    /// marks it picked. An empty cell keeps its place on the page and cannot be picked.
    /// </summary>
    public class ItemSelectView : ViewBehaviour<PlayerInventoryItem>
    {
        public Toggle ClickToggle;
        public Image Icon;
        public Image QualityImg;
        public Text NumTxt;
        public Sprite DefaultSpr;

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            var info = DisplayedData.GetItemObject();
            ClickToggle.interactable = true;
            TextureLoadHelper.SetSprite(Icon, ResHelper.GetItemIconResPath(info.ResourcePath ?? ""), false);
            QualityImg.gameObject.SetActive(true);
            TextureLoadHelper.SetSprite(QualityImg, ResHelper.GetItemQualityMarkResPath(info.QualityLv), true);
            // A count of 1 shows no number.
            NumTxt.text = DisplayedData.Count > 1 ? DisplayedData.Count.ToString() : "";
        }

        public override void ClearDisplay()
        {
            base.ClearDisplay();
            ClickToggle.isOn = false;
            ClickToggle.interactable = false;
            Icon.sprite = DefaultSpr;
            QualityImg.gameObject.SetActive(false);
            NumTxt.text = "";
        }
    }
}
