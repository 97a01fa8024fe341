/*
 * A scroller cell that passes its data and click handler to the contained RecipeCellView, and
 * redraws that view each time the scroller refreshes the cell.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using ZalreRen;

public class RecipeCell : EnhancedScrollerCellView
{
    public RecipeCellView cellView;
    // Use this for initialization
    void Start()
    {

    }
    public void SetData(RecipeCellData data)
    {
        cellView.SetData(data);
    }
    public OnClickCellDelegate onClickCell
    {
        set
        {
            cellView.onClickCell = value;
        }
    }
    public override void RefreshCellView()
    {
        base.RefreshCellView();
        cellView.UpdateDisplay();
    }
}
