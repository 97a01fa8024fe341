/*
 * Pairs a guide ID string with its GuideConfigInfo.
 */
using UnityEngine;
using UnityEngine.UI;
using Melvitor.UnityRex;
using ZalreRen.Models.ViewModels;

namespace ZalreRenPanel.Guide
{
    public class GuideConfigObj
    {
        public string GuideID;
        public GuideConfigInfo ConfigInfo;
    }
}
