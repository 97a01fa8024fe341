using ZalreRen.Models.InventoryModels;

/// <summary>
/// Sent through the Rex mapper by the give panel: hand num of item over.
/// </summary>
public class GiveRequest
{
    public PlayerInventoryItem item;
    public int num;
}
