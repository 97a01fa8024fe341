using System;
using Melvitor.UnityRex;
using UnityEngine.UI;
using ZalreRen.Models.InventoryModels;

/// <summary>
/// Bag cell of a PickBagPanel: a tap hands its stack to the panel's pick.
/// </summary>
public class PickBagItem : BagItenView
{
    public Action<PlayerInventoryItem> OnPick;

    protected override void AddEventTigger()
    {
        Listeners += GetComponent<Button>().AsRexListener().Subscribe(_ =>
        {
            if (_item != null)
                OnPick?.Invoke(_item);
        });
    }
}
