/*
 * Selection bag for element potion effects; CommonSelectBag supplies the content, and this class
 * only sets the heading text after each refresh.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models;
using ZalreRen.Models.RefineEffectModel;

namespace ZalreRenPanel.RoleInfoPage
{
    public class EleAttrSelectBag : CommonSelectBag<CommonSelectBagNode<AttrPotionEffectExInfo>, AttrPotionEffectExInfo>
    {
        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            Name.text = "五行秘药";
        }
    }
}
