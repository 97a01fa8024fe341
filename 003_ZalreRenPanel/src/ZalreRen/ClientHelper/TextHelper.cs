/*
 * Turns Text tx into an underline for StrTx: tx is stretched over its parent and filled with
 * underscores until its width roughly matches StrTx's preferred width.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ZalreRen.ClientHelper
{
    public static class TextHelper
    {
        static Vector3 offset = new Vector3(0, -4);
        public static void SetTextUnderLine(this Text tx, Text StrTx)
        {
            if (tx == null || StrTx == null)
                return;

            var ns = tx;
            var rect = tx.rectTransform;
            rect.anchoredPosition = Vector3.zero + offset;
            rect.anchorMax = Vector2.one;
            rect.anchorMin = Vector2.zero;
            rect.offsetMax = Vector2.zero;
            rect.offsetMin = Vector2.zero;
            rect.transform.localScale = Vector3.one;

            // Measures one underscore, then adds round(StrTx width / underscore width) more;
            // widths 96 and 8 add 12, for 13 in all.
            ns.text = "_";
            float width = ns.preferredWidth;
            int roundW = Mathf.RoundToInt(StrTx.preferredWidth / width);
            for (int i = 0; i < roundW; i++)
            {
                ns.text += "_";
            }
        }
    }
}
