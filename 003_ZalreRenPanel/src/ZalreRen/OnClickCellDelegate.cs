using ZalreRen.Models.InventoryModels;

namespace ZalreRen
{
    /// <summary>
    /// A list cell was clicked; index is the cell's data index.
    /// </summary>
    public delegate void OnClickCellDelegate(int index);

    /// <summary>
    /// An item cell was clicked: the cell's item and its index.
    /// </summary>
    public delegate void OnClickCellDelegateByItemVO(PlayerInventoryItem item, int index);

    /// <summary>
    /// An item cell on a paged list was clicked: the cell's item, then the two indexes (cell and
    /// page) in the order the caller and its subscriber agree on.
    /// </summary>
    public delegate void OnClickCellDelegateByItemVOEx(PlayerInventoryItem item, int index, int otherIndex);
}
