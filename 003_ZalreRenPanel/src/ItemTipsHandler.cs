using ZalreRen.Models.InventoryModels;

/// <summary>
/// An item notice for Panel_MsgTips ("name x count"): TipMgr sends it through
/// RexMapper.Global.Handle and MsgTipsPanel queues it ahead of text notices. A Count above 0
/// overrides the item's own count.
/// </summary>
public class ItemTipsHandler
{
    public PlayerInventoryItem item;
    public int Count;
}
