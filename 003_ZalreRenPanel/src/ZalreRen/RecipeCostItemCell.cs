/*
 * Shows one ingredient of a recipe cost: the item view, the item's name coloured by whether the
 * bag holds enough of it, and a marker for the main ingredient. The bag count is read from
 * DataManager.NewBag, by item type when one is set and by ItemExId otherwise. Count texts end
 * hidden after each UpdateDisplay, so a caller that wants them must call SetNumShow(true)
 * afterwards.
 */
using Melvitor.UnityRex;
using UnityEngine;
using Melvitor.Rex;
using UnityEngine.UI;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen {
    public class RecipeCostItemCell : ViewBehaviour<ItemVO>
    {
        public ItemView viewItem;
        public Text nameTx;
        public Text numTx;
        public Image MainImg;


        private DataManager _data;
        /// <summary>
        /// Fetched through Get on first use and cached.
        /// </summary>
        public DataManager Data
        {
            get
            {
                if (_data == null)
                {
                    _data = Get<DataManager>();
                }

                return _data;
            }
        }

        void Start()
        {
            // The quality background is switched off once, before the first frame.
            viewItem.SetShowQualityBg(false);
        }

        public override void SetData(ItemVO displayedData)
        {
            base.SetData(displayedData);
        }

        public override void UpdateDisplay()
        {
            base.UpdateDisplay();


            viewItem.SetData(DisplayedData);

            int holdCount = 0;
            string holdName = "";
            NewBagData data = Data.NewBag;
            // When a type is set, any bag item of that type counts toward the total. Otherwise
            // only the exact ItemExId counts.
            if (DisplayedData.Type != ItemType.None)
            {
                holdCount = data.GetBagItemCountByItemType(DisplayedData.Type);
            }
            else
            {
                holdCount = data.GetBagItemCountByItemExId(DisplayedData.ItemExId);
            }
            // Needing 3 and holding 2 gives the coloured name. Needing 0 and holding 0 also gives
            // the coloured name, because the count must be positive.
            if (holdCount >= DisplayedData.Count && holdCount > 0)
            {
                holdName = DisplayedData.Name;
            }
            else
            {
                holdName = string.Format("<color=#b36e59>{0}</color>", DisplayedData.Name);
            }
            nameTx.text = holdName;

            numTx.text = "";

            if (MainImg != null)
            {
                MainImg.gameObject.SetActive(DisplayedData.isMain);
            }

            // Hides both count texts on every refresh.
            SetNumShow(false);
        }

        public void SetNumShow(bool b)
        {
            numTx.gameObject.SetActive(b);
            viewItem.txNum.gameObject.SetActive(b);
        }

    }

}
