/*
 * A centered scrolling list of HandBookParentCellView cells, each bound to one HandBookCellData.
 */
using ZalreRen.Models.CoreModels;

public class HandBookParentList : ScrollExCenterOnChil<HandBookParentCellView, HandBookCellData>
{
    public void UpdateCells()
    {
        for (int i = 1; i < _content.childCount; i++)
        {
        }
    }
}
