/*
 * Positions and fills a guide tip from a GuideTipInfo whenever the displayed data updates. When
 * the data's Type matches this tip's Type, the layout group's child alignment is set from the
 * data. Top and Bottom tips use a VerticalLayoutGroup, and Left and Right tips use a
 * HorizontalLayoutGroup. The description and the RectTransform placement are applied whatever the
 * type.
 */
using Melvitor.UnityRex;
using System;
using UnityEngine;
using UnityEngine.UI;

using ZalreRen.Models.ViewModels;

namespace ZalreRenPanel.Guide
{
    public class GuideTip : ViewBehaviour<GuideTipInfo>
    {
        public GuideTipType Type; //按类型设置我的位置
        public Text DescTxt;


        public override void UpdateDisplay()
        {
            base.UpdateDisplay();

            // The alignment changes only when the data's type matches the Type set on this tip, so
            // tips of other types keep their own alignment.
            if (DisplayedData.Type == Type)
            {
                switch (DisplayedData.Type)
                {
                    case GuideTipType.Bottom:
                        // Alignment is cast directly to TextAnchor, so it must hold that enum's
                        // integer values. For example, 4 gives MiddleCenter.
                        GetComponent<VerticalLayoutGroup>().childAlignment = (TextAnchor)DisplayedData.Alignment;
                        break;
                    case GuideTipType.Top:
                        GetComponent<VerticalLayoutGroup>().childAlignment = (TextAnchor)DisplayedData.Alignment;
                        break;
                    case GuideTipType.Left:
                        GetComponent<HorizontalLayoutGroup>().childAlignment = (TextAnchor)DisplayedData.Alignment;
                        break;
                    case GuideTipType.Right:
                        GetComponent<HorizontalLayoutGroup>().childAlignment = (TextAnchor)DisplayedData.Alignment;
                        break;
                }
            }


            DescTxt.text = DisplayedData.Desc;
            // Literal backslash-n pairs in the description are turned into real line breaks.
            DescTxt.text = DescTxt.text.Replace("\\n", "\n");
            var r = GetComponent<RectTransform>();
            // Rect needs at least six values in hundredths: [0],[1] give anchorMax, [2],[3] give
            // anchorMin, and [4],[5] give anchoredPosition. For example, {50,50,50,50,1000,-2000}
            // anchors the tip at the centre and offsets it by (10, -20).
            r.anchorMax = new Vector2(DisplayedData.Rect[0] / 100f, DisplayedData.Rect[1] / 100f);
            r.anchorMin = new Vector2(DisplayedData.Rect[2] / 100f, DisplayedData.Rect[3] / 100f);
            r.anchoredPosition = new Vector2(DisplayedData.Rect[4] / 100f, DisplayedData.Rect[5] / 100f);

        }
    }
}
