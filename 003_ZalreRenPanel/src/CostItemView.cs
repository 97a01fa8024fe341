/*
 * Displays one required item. The quality frame and icon load asynchronously, and the text
 * compares the bag's count with the required count, green when there are enough and red otherwise.
 * Null data hides the object. IsEnought keeps the result of the last comparison.
 */
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using Melvitor.UnityRex;
using ZalreRen.Models.InventoryModels;

public class CostItemView : ViewBehaviour<PlayerInventoryItem>
{
    public Image QuImg;
    public Image Icon;
    public Text Text;
    public bool IsShowBagCount = true;
    public bool IsSell = true;
    private bool isEnought = false;
    public bool IsEnought
    {
        get
        {
            return isEnought;
        }
    }
    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        if (DisplayedData == null)
        {
            gameObject.SetActive(false);
            return;
        }
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        if (QuImg != null)
        {
            ResHelper.GetItemQualityRes(DisplayedData.GetItemObject().QualityLv, (Sprite Result) =>
            {
                QuImg.sprite = Result;
            });
        }
        ResHelper.GetItemIconRes(DisplayedData.GetItemObject().ResourcePath, (Sprite Result) =>
        {
            Icon.sprite = Result;
        });

        // The bag count is cast to int before the comparison. For example, bag 3 and need 5 make
        // isEnought false and give "3/5" with the 3 coloured red.
        var BagCount = (int)Get<DataManager>().NewBag.GetBagItemCountByItemId(this.DisplayedData.Item);
        isEnought = BagCount >= DisplayedData.Count;
        Color textColor = isEnought ? Color.green : Color.red;
        if (IsShowBagCount)
        {
            Text.text = string.Format("<color=#{0}>{1}</color>/{2}", ColorUtility.ToHtmlStringRGBA(textColor), BagCount, DisplayedData.Count);
        }
        else
        {
            Text.text = string.Format("<color=#{0}>{1}</color>", ColorUtility.ToHtmlStringRGBA(textColor), DisplayedData.Count);
        }
        // When not selling, the text is replaced with only the required count in green, overriding
        // both branches above; isEnought still holds the real comparison.
        if (!IsSell)
        {
            textColor = Color.green;
            Text.text = string.Format("<color=#{0}>{1}</color>", ColorUtility.ToHtmlStringRGBA(textColor), DisplayedData.Count);
        }
    }
    public override void ClearDisplay()
    {
        base.ClearDisplay();
        this.gameObject.SetActive(false);
    }
}
