using Melvitor.UnityRex;
using UnityEngine.UI;
using ZalreRen.Models.BattleModels;

namespace ZalreRenPanel.RoleInfoPage
{
    /// <summary>
    /// Button of one destiny skill on the info page, named after the skill.
    /// </summary>
    public class DestinyInfoBtn : ViewBehaviour<SkillInfo>
    {
        public Text NameTxt;

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            NameTxt.text = DisplayedData.Name;
        }
    }
}
