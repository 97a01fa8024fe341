/*
 * Builds one guide step's configuration from how this panel is laid out in the editor scene.
 * GetObj takes the step settings from the GuideInfoMaker on the same object. It adds the hole
 * rectangle from GetHoleRect and one tip entry for each child of TipView from GetTips. Float
 * layout values are stored as integers multiplied by 100 and truncated, the scale
 * GuidePanel.ShowGuide divides back out when it lays out a step at run time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DragonBones;
using DG.Tweening;
using System;
using Melvitor.UnityRex;
using ZalreRen;
using ZalreRen.Helpers;
using ZalreRen.ClientHelper;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.CoreModels;
using Melvitor;
using ZalreRen.Models.ViewModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MonsterModel;
using Melvitor.Rex;
using ZalreRenPanel.Guide;

namespace ZalreRenPanel
{
    /// <summary>
    /// 引导编辑界面
    /// </summary>
    public class GuideMakerPanel : BasePanel
    {
        public static string Name = "Panel_GuideMaker";

        public RectTransform HoleMask;//实际镂空位置
        public GameObject BgMask;
        public RectTransform TipView;
        public RectTransform Finger;
        public DragonBones.UnityArmatureComponent FingerBones;

        public GameObject[] GuideTipObjs;
        

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            if (transform.parent == UIManager.Instance.GetUiLayer(LayerType.Common))
            {
                //如果层级是打开了的UI层修改到安全点的情况，显示层级改为引导层，不隐藏
                transform.SetParent(UIManager.Instance.GetUiLayer(LayerType.Guide));
            }
        }

        public ZalreRenPanel.Guide.GuideConfigObj GetObj()
        {
            // GuideInfoMaker must sit on the same GameObject. Every step setting except the layout
            // comes from it, and its GuideID becomes the key of the returned object.
            var info = GetComponent<GuideInfoMaker>();
            GuideConfigInfo configInfo = new GuideConfigInfo()
            {
                GroupID = info.GroupID,
                SortID = info.SortID,
                Type = info.Type,
                IsMask = info.IsMask,
                IsMaskClick = info.IsMaskClick,
                IsShowFinger = info.IsShowFinger,
                Func = info.Func,
                NextGuide = info.NextGuideID,
                DelayToNext = info.DelayToNext,
                BagItem = info.BagItem,
                HoleRect = GetHoleRect(),
                Tips = GetTips(),
            };
            return new GuideConfigObj()
            {
                GuideID = info.GuideID,
                ConfigInfo = configInfo,
            };
        }

        public List<int> GetHoleRect()
        {
            // Eight values in a fixed order that ShowGuide reads by index: 0-1 anchorMax, 2-3
            // anchorMin, 4-5 anchoredPosition, 6-7 sizeDelta. Each is multiplied by 100 and
            // truncated toward zero, so an anchor of 0.5 becomes 50 and a position x of 123.456
            // becomes 12345. Detail below 0.01 is lost.
            return new List<int>()
            {
                (int)(HoleMask.anchorMax.x * 100f),
                (int)(HoleMask.anchorMax.y * 100f),
                (int)(HoleMask.anchorMin.x * 100f),
                (int)(HoleMask.anchorMin.y * 100f),
                (int)(HoleMask.anchoredPosition.x * 100f),
                (int)(HoleMask.anchoredPosition.y * 100f),
                (int)(HoleMask.sizeDelta.x * 100f),
                (int)(HoleMask.sizeDelta.y * 100f),
            };
        }

        public List<GuideTipInfo> GetTips()
        {
            var result = new List<GuideTipInfo>();
            // Walks TipView's children in sibling order, so tips appear in the output in hierarchy
            // order. Every child must carry a GuideTip.
            for (int i = 0; i < TipView.childCount; i++)
            {
                var tipObj = TipView.GetChild(i).GetComponent<RectTransform>();
                var tips = tipObj.GetComponent<GuideTip>();
                // A tip rect holds only six values: anchors and position, in the same order and
                // scale as the hole rect. The tip's size is not stored.
                var info = new GuideTipInfo()
                {
                    Type = tips.Type,
                    Desc = tips.DescTxt.text,
                    Rect = new List<int>()
                    {
                        (int)(tipObj.anchorMax.x * 100f),
                        (int)(tipObj.anchorMax.y * 100f),
                        (int)(tipObj.anchorMin.x * 100f),
                        (int)(tipObj.anchorMin.y * 100f),
                        (int)(tipObj.anchoredPosition.x * 100f),
                        (int)(tipObj.anchoredPosition.y * 100f),
                    },
                };
                // Top and Bottom tips read the alignment of a VerticalLayoutGroup, and Left and
                // Right tips that of a HorizontalLayoutGroup, stored as the enum's integer value.
                // Any other tip type leaves Alignment unset here.
                switch (tips.Type)
                {
                    case GuideTipType.Bottom:
                        info.Alignment = (int)tipObj.GetComponent<VerticalLayoutGroup>().childAlignment;
                        break;
                    case GuideTipType.Top:
                        info.Alignment = (int)tipObj.GetComponent<VerticalLayoutGroup>().childAlignment;
                        break;
                    case GuideTipType.Right:
                        info.Alignment = (int)tipObj.GetComponent<HorizontalLayoutGroup>().childAlignment;
                        break;
                    case GuideTipType.Left:
                        info.Alignment = (int)tipObj.GetComponent<HorizontalLayoutGroup>().childAlignment;
                        break;
                }
                result.Add(info);
            }
            return result;
        }
    }
}
