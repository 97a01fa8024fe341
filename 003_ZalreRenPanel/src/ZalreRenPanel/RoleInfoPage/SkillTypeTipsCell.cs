/*
 * Shows a skill-type tip whose data string is a key into DataStorage's SkillTipsDesInfo entries,
 * filling the title and the formatted description.
 */
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Models.BattleModels;
using ZalreRen.ClientHelper;
using Melvitor;
using Melvitor.UnityRex;

namespace ZalreRenPanel.RoleInfoPage
{
    public class SkillTypeTipsCell : ViewBehaviour<string>
    {
        public Text TitleTx;
        public Text DescTx;
        string curInfoKey = "";
        public override void UpdateDisplay()
        {
            base.UpdateDisplay();

            curInfoKey = DisplayedData;
            var info = DataStorage.GetObject<SkillTipsDesInfo>(DisplayedData);
            TitleTx.text = info.Title;
            DescTx.text = StringHelper.GetRyanTextLine(info.Des);
        }
    }
}
