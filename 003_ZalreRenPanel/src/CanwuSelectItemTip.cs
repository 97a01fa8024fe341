/*
 * Shows a read-only tip for an item, choosing between the equipment tip and the plain item tip by
 * the item's equip position. The chosen view is activated and given the item with slot index 0 and
 * its buttons hidden, while the other view is deactivated. Clearing hides the whole tip.
 */
using Melvitor.UnityRex;
using ZalreRenPanel.Tips;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.EquipModels;

public class CanwuSelectItemTip: ViewBehaviour<PlayerInventoryItem>
{
    public ItemTipView ItemTipView;
    public EquipItemTipView EquipTipView;

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        gameObject.SetActive(true);
        var slotType = DisplayedData.GetEquipPos();
        // Positions from Pos_0 up to but not including None count as equipment, shown in the
        // equipment view.
        if (DisplayedData.GetEquipPos() >= EquipLocation.Pos_0 && DisplayedData.GetEquipPos() < EquipLocation.None)
        {
            ItemTipView.gameObject.SetActive(false);
            EquipTipView.gameObject.SetActive(true);
            UpdateEquipTip();
        }
        else
        {
            EquipTipView.gameObject.SetActive(false);
            ItemTipView.gameObject.SetActive(true);
            UpdateItemTip();
        }
    }

    public override void ClearDisplay()
    {
        base.ClearDisplay();
        gameObject.SetActive(false);
    }

    private void UpdateItemTip()
    {
        ItemTipView.SlotIndex = 0;
        ItemTipView.SetData(DisplayedData);
        ItemTipView.SetBtnShow(false);
    }

    private void UpdateEquipTip()
    {
        // Passing null for the comparison item shows the equipment tip without comparing it to
        // anything.
        EquipTipView.SetComparison(null);
        EquipTipView.SlotIndex = 0;
        EquipTipView.SetData(DisplayedData);
        EquipTipView.SetBtnShow(false);
    }
}
