/*
 * Draws one equipment cell for a character. An empty cell shows a background sprite chosen by its
 * index plus an add marker. A filled cell shows the item's name and an icon that is loaded
 * asynchronously.
 */
using System;
using Melvitor.UnityRex;
using Melvitor.Rex;
using UnityEngine.UI;
using UnityEngine;
using ZalreRen.Models;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.EquipModels;
using ZalreRen.Models.CoreModels;
using ZalreRen;
using ZalreRen.ClientHelper;

namespace ZalreRenPanel.RoleInfoPage
{
    public class InfoEquipItem : ViewBehaviour<PlayerInventoryItem>
    {
        public Text NameTxt;//名字
        public Image QImg;
        public Image Icon;
        public Sprite DefaultIcon;

        /// <summary>
        /// Selects the empty-state background sprite, so SetIndex must run before the cell is drawn
        /// empty.
        /// </summary>
        int index;
        public Image bgIcon;
        public GameObject addPic; 

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            // The four toggles make the empty and filled states mutually exclusive.
            bgIcon.gameObject.SetActive(DisplayedData == null);
            Icon.gameObject.SetActive(DisplayedData != null);
            addPic.gameObject.SetActive(DisplayedData == null);
            QImg.gameObject.SetActive(DisplayedData != null);
            if (DisplayedData == null)
            {
                NameTxt.text = "";
                TextureLoadHelper.SetSprite(bgIcon, "JS_XX_" + index, true);
                return;
            }
            var itemInfo = DisplayedData.GetItemObject();
            NameTxt.text = itemInfo.Name;
            // The sprite is assigned whenever the loader calls back, which can be after this
            // method returns.
            ResHelper.GetItemIconRes(itemInfo.ResourcePath,sp=> {
                Icon.sprite = sp;
            });

        }

        public void SetIndex(int Index)
        {
            this.index = Index;
        }

        public override void ClearDisplay()
        {
            // Returns the cell to the same empty state UpdateDisplay draws for null data.
            base.ClearDisplay();
            bgIcon.gameObject.SetActive(true);
            Icon.gameObject.SetActive(false);
            addPic.gameObject.SetActive(true);
            TextureLoadHelper.SetSprite(bgIcon, "JS_XX_" + index, true);
            this.NameTxt.text = "";
            QImg.gameObject.SetActive(false);
        }

    }
}
