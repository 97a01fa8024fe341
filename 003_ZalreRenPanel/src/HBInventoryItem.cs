/*
 * Displays an ItemVO as a clickable cell with its name and the sprite path from GetResPath, and
 * opens the item tip panel for that item when the cell's Button is pressed.
 */
using Melvitor.UnityRex;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.InventoryModels;
using UnityEngine;
using UnityEngine.UI;
using PlayerInventoryItem = ZalreRen.Models.InventoryModels.PlayerInventoryItem;

public class HBInventoryItem : ViewBehaviour<ItemVO>
{
    public Image Icon;
    public Text names;

    public ItemView viewItem;
    protected override void Awake()
    {
        base.Awake();
        // Needs a Button on the same GameObject; the click is ignored when ItemId is null,
        // otherwise the tip opens in look mode for a single unit of that item.
        Listeners += GetComponent<Button>().AsRexListener().Subscribe(_ =>
        {
            if(DisplayedData.ItemId != null)
            {
                UIManager.Instance.Show(ZalreRenPanel.ItemTipPanel.Name, new OpenParam()
                {
                    itemData = new PlayerInventoryItem() { Item = DisplayedData.ItemId, Count = 1 },
                    isLook = true
                });
            }
        });
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        if (DisplayedData == null)
        {
            return;
        }

        OnFlushView();
    }
    private void OnFlushView()
    {
        names.text = DisplayedData.Name;
        Icon.SetSprite(DisplayedData.GetResPath());
    }
}
