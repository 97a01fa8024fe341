/*
 * Draws an item's element bar: one icon for each element type with a positive amount, packed into
 * consecutive slots, plus a separate number set through SetQuality.
 */
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.InventoryModels;
namespace ZalreRen
{
    /// <summary>
    /// 元素条
    /// </summary>
    public class ElementBar : ViewBehaviour<AllElementValue>
    {
        //元素条
        public Image EleBgImg;
        public Image[] EleImgBgs;
        public Image[] EleImgIcons;
        public Text EleCountTx;
        // Start is called before the first frame update
        void Start()
        {

        }

        public override void SetData(AllElementValue displayedData)
        {
            base.SetData(displayedData);
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            // showIndex is the next free slot, so types with no amount leave no gap.
            int showIndex = 0;
            int value = 0;
            for (int i = 0; i < EleImgIcons.Length; i++)
            {
                EleImgIcons[i].gameObject.SetActive(false);
            }
            // Walks the enum from Gold to Soil in order. Example: if only the second and fourth
            // types have amounts, they fill slots 0 and 1, and every background from slot 2 on is
            // hidden.
            for (ItemElementTypes type = ItemElementTypes.Gold; type <= ItemElementTypes.Soil; type++)
            {
                int count = DisplayedData.GetValue(type);
                if (count > 0)
                {
                    value += count;
                    int index = showIndex;

                    // The icon stays hidden until its sprite arrives, while the background is
                    // shown at once. index is copied so the callback writes to this slot.
                    ResHelper.LoadAssetAsyncSprite(ItemVO.GetElementIconPath(type), sp =>
                    {
                        EleImgIcons[index].sprite = sp;
                        EleImgIcons[index].gameObject.SetActive(true);
                    });

                    EleImgBgs[index].gameObject.SetActive(true);
                    showIndex++;
                }
            }

            for (int i = showIndex; i < EleImgBgs.Length; i++)
            {
                EleImgBgs[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Writes the value as plain text, with no formatting.
        /// </summary>
        public void SetQuality(int Quality)
        {
            EleCountTx.text = Quality.ToString() + "";
        }
    }
}
