/*
 * One bag slot: shows a PlayerInventoryItem's icon and element bar, and on click passes the item
 * and its CellIndex to OnClickCall. The owner sets CellIndex to the item's position in the full
 * list, then calls SetSelectItem with the selected index to toggle SelectImg.
 */
using ZalreRen.Models.InventoryModels;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;

public class RefineItemCell : ViewBehaviour<PlayerInventoryItem>
{

    public int CellIndex {
        set { _cellIndex = value; }
        get { return _cellIndex; }
    }
    
    private int _cellIndex;
    public ItemView item;
    public Image SelectImg;
    public ElementBar elementBar;
    public Button btn;
    public OnClickCellDelegateByItemVO OnClickCall;
    private bool isInit = false;

    /// <summary>
    /// The click subscription is made once per isInit cycle. RemoveListeners resets the flag, so a
    /// pooled cell subscribes again on its next SetData.
    /// </summary>
    private void Init()
    {
        if (isInit)
        {
            return;
        }
        item.SetShowQualityBg(false);
        item.SetClick(false);
        Listeners += btn.AsRexListener().Subscribe(_ => {
            if (OnClickCall != null)
            {
                OnClickCall(DisplayedData, CellIndex);
            }
        });
        isInit = true;
    }

    private void Start()
    {
        Init();
    }

    public override void SetData(PlayerInventoryItem displayedData)
    {
        Init();
        // The highlight is cleared for every new item, and the owner re-applies it through
        // SetSelectItem.
        ChangeSelectImg(0);
        base.SetData(displayedData);
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        item.SetData(new ItemVO(DisplayedData));
        elementBar.SetData(DisplayedData.GetItemObject().ElementValue);
        elementBar.SetQuality(DisplayedData.GetItemObject().QualityValue);
    }

    public void SetSelectItem(int SelectIndex)
    {
        bool isSelect = SelectIndex == CellIndex;
        ChangeSelectImg(isSelect ? 1 : 0);
    }

    private void ChangeSelectImg(int index)
    {
        SelectImg.gameObject.SetActive(index == 1);
    }

    public void RemoveListeners()
    {
        if (Listeners != null)
        {
            Listeners.Dispose();
        }
        isInit = false;
    }

}
