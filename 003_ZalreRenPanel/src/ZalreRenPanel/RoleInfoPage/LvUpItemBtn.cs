/*
 * One item slot with a quality frame, an icon and a count. UpdateDisplay fills the slot from the
 * bound inventory item, ClearDisplay empties it back to the default sprite, and SetNum and
 * SetNumTip replace only the count text.
 */
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.InventoryModels;

namespace ZalreRenPanel.RoleInfoPage
{
    public class LvUpItemBtn : ViewBehaviour<PlayerInventoryItem>
    {
        public Image _IconQ;
        public Image Icon;
        public Sprite DefaultSpr;

        public Text numTxt;


        public override void UpdateDisplay()
        {
            base.UpdateDisplay();

            _IconQ.gameObject.SetActive(true);
            numTxt.gameObject.SetActive(true);
            // The plain count shown here is replaced if SetNum or SetNumTip is called afterwards.
            numTxt.text = DisplayedData.Count.ToString();
            TextureLoadHelper.SetSprite(_IconQ, ResHelper.GetItemQualityMarkResPath(DisplayedData.GetItemObject().QualityLv), true);
            TextureLoadHelper.SetSprite(Icon, ResHelper.GetItemIconResPath(DisplayedData.GetItemObject().ResourcePath), false);
        }

        public void SetNum(int hasNum, int needNum)
        {
            // Green when the held count covers the need, red otherwise. SetNum(3, 5) renders a red
            // "3" followed by "/5".
            var color = needNum <= hasNum ? "#60cd67" : "#dd6e67";
            numTxt.text = string.Format("<color={0}>{1}</color>/{2}", color, hasNum, needNum);
        }

        public void SetNumTip(int needNum)
        {
            numTxt.text = needNum.ToString();
        }

        public override void ClearDisplay()
        {
            base.ClearDisplay();
            _IconQ.gameObject.SetActive(false);
            numTxt.gameObject.SetActive(false);
            Icon.sprite = DefaultSpr;
        }
    }
}
