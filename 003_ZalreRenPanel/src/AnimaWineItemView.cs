/*
 * One bag slot that shows an inventory item's icon and stack count. A click opens the item tips
 * panel for that item and the bag index last given to SetItem. SetItem subscribes the click
 * handler once, on its first call, so a slot is wired up the first time the owning panel fills it.
 * RemoveListener disposes the subscriptions and clears the flag, so the next SetItem subscribes
 * again.
 */
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.InventoryModels;
using ZalreRen.ClientHelper;
using UnityEngine.EventSystems;
using Melvitor.UnityRex;

class AnimaWineItemView : ViewBehaviour
{
    private PlayerInventoryItem _item;

    public Image iconImg;
    public Image qualityImg;
    public Image gridImg;
    public Text txNum;
    public Button btn;
    int BagIndex;

    EventTrigger eventTigger;

    /// <summary>
    /// Guards AddListener so repeated SetItem calls do not stack click subscriptions.
    /// </summary>
    bool isInit = false;

    public void SetItem(PlayerInventoryItem item,int index = 0)
    {
        AddListener();

        _item = item;
        BagIndex = index;
        SetView();
    }
   

    private void SetView()
    {
        if (_item != null)
        {
            InventoryItemInfo itemObject = _item.GetItemObject();
            // Uses the item Id as the sprite key when the item has no resource path.
            string itemresPath = string.IsNullOrEmpty(itemObject.ResourcePath)
                ? itemObject.Id
                : itemObject.ResourcePath;
            iconImg.gameObject.SetActive(true);
            TextureLoadHelper.SetSprite(iconImg, itemresPath);
            // Single items show no number; only stacks of two or more show their count.
            if (_item.Count > 1)
            {
                txNum.text = (_item.Count.ToString()) ?? "";
            }
            else
            {
                txNum.text = "";
            }
        } else
        {
            iconImg.gameObject.SetActive(false);
            txNum.text = "";
        }
    }

    void AddListener()
    {
        if (isInit)
        {
            return;
        }

        Listeners += btn.AsRexListener().Subscribe(_ =>
        {
            if (_item != null)
            {
                // isLook false is passed with the item and bag index so the tips panel gets the
                // slot's context.
                UIManager.Instance.Show(ZalreRenPanel.AnimaWineItemTipsPanel.Name, new OpenParam() { index = BagIndex, itemData = _item, isLook = false});
            }
        });
        isInit = true;
    }

    public void RemoveListener()
    {
        if (Listeners != null)
        {
            Listeners.Dispose();
        }
        isInit = false;
    }
}
