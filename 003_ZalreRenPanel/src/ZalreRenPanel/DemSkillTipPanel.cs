/*
 * Shows the current map's demonization skill description in a tip panel, and closes straight after
 * opening when the map has no such skill.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using Cinemachine;
using DG.Tweening;

using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;

namespace ZalreRenPanel
{
    public class DemSkillTipPanel : BasePanel
    {
        public static string Name = "Panel_DemSkillTip";

        public Text DescTxt;

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            var dem = Data.dataCache.CurrentMapData.GetDemonizationSkillObject();
            if (dem == null)
            {
                Close();
                return;
            }
            DescTxt.text = dem.Info;
            // Turns literal backslash-n pairs in the stored text into real line breaks so the Text
            // shows them as new lines.
            DescTxt.text = DescTxt.text.Replace("\\n", "\n");
        }
    }
}
