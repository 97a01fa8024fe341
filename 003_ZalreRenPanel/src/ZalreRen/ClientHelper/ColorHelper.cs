using UnityEngine;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.ClientHelper
{
    /// <summary>
    /// Colours from html strings and the colour of each quality tier.
    /// </summary>
    public static class ColorHelper
    {
        /// <summary>
        /// "#RRGGBB" or "#RRGGBBAA" (or a colour name Unity knows) as a Color; white when the text
        /// is not a colour.
        /// </summary>
        public static Color HtmlToColor(string html)
        {
            return ColorUtility.TryParseHtmlString(html, out var color) ? color : Color.white;
        }

        /// <summary>
        /// The colour of a quality tier (QualityType value: gray, white, green, blue, purple, gold,
        /// red, colourful); values past the last tier use the last one, negative ones the first.
        /// </summary>
        public static Color GetQualityColor(int quality)
        {
            switch ((QualityType)Mathf.Clamp(quality, (int)QualityType.Gray, (int)QualityType.Colorful))
            {
                case QualityType.Gray: return HtmlToColor("#9D9D9D");
                case QualityType.White: return HtmlToColor("#FFFFFF");
                case QualityType.Green: return HtmlToColor("#4FD46A");
                case QualityType.Blue: return HtmlToColor("#4FA3F0");
                case QualityType.Purple: return HtmlToColor("#B25BEB");
                case QualityType.Gold: return HtmlToColor("#F5B93B");
                case QualityType.Red: return HtmlToColor("#E8483F");
                default: return HtmlToColor("#FF7FD4");
            }
        }
    }
}
