/*
 * A skill list entry that stores its item and passes it on to the InfoSkillItem below it in the
 * hierarchy.
 */
using ZalreRen.ClientHelper;
using ZalreRen.Models.InventoryModels;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;

namespace ZalreRenPanel.RoleInfoPage
{
    /// <summary>
    /// 招式、心法item
    /// </summary>
    public class SkillItemToggle : ViewBehaviour<PlayerInventoryItem>
    {
        private InfoSkillItem Item;

         public Toggle Toggle => GetComponent<Toggle>();

        public override void SetData(PlayerInventoryItem displayedData)
        {
            base.SetData(displayedData);
            // Looks up the child on every call. When none is found, only the base data is stored.
            Item = GetComponentInChildren<InfoSkillItem>();
            if (Item != null)
            {
                Item.SetData(displayedData);
            }
        }
    }
}
