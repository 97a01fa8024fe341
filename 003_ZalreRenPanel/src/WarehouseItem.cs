/*
 * One warehouse grid cell showing an item's icon, quality background and count. Init subscribes
 * the button once, guarded by isInit, and reports each click through OnClickItem with the current
 * data and GridIndex. It also hides the selection mark and sets the non-activated background.
 * ClearDisplay hides only the item content and leaves the cell's background showing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Melvitor.UnityRex;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.InventoryModels;

public class WarehouseItem : ViewBehaviour<PlayerInventoryItem>
{
    public Button btn;
    public Image bgImg;
    public Image quality;
    public Image icon;
    public Text numTx;
    public Image selectImg;
    public RectTransform itemObj;
    public List<Image> GridBg;
    /// <summary>
    /// Stays -1 until a caller assigns GridIndex.
    /// </summary>
    private int _gridIndex = -1;
    private bool isInit = false;
    private OnClickCellDelegateByItemVO _selectItem;
    public OnClickCellDelegateByItemVO OnClickItem { 
        get
        {
            return _selectItem;
        } 
        set
        {
            _selectItem = value;
        } 
    }
    public int GridIndex { 
        get
        {
            return _gridIndex;
        }
        set
        {
            _gridIndex = value;
        }
    }

    public void Init()
    {
        if (isInit)
        {
            return;
        }

        // The handler reads DisplayedData and GridIndex at click time, so later SetData calls or
        // index changes are what it reports.
        Listeners += btn.AsRexListener().Subscribe(_ =>
        {
            if (OnClickItem != null)
            {
                OnClickItem(DisplayedData, GridIndex);
            }
        });

        SetSelectView(false);
        SetActiveted(false);
        isInit = true;
    }

    public override void SetData(PlayerInventoryItem displayedData)
    {
        base.SetData(displayedData);
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        // Expects data to be set and its item definition to exist.
        TextureLoadHelper.SetSprite(icon, DisplayedData.GetItemObject().ResourcePath);
        TextureLoadHelper.SetSprite(quality, ResHelper.GetItemQualityBgResPath((int)DisplayedData.GetItemObject().Quality));
        numTx.text = DisplayedData.Count.ToString();
        itemObj.gameObject.SetActive(true);
    }
    public override void ClearDisplay()
    {
        base.ClearDisplay();
        itemObj.gameObject.SetActive(false);
    }
    public void SetSelectView(bool b)
    {
        selectImg.gameObject.SetActive(b);
    }

    /// <summary>
    /// GridBg needs at least two images: index 0 shows when activated, and index 1 shows otherwise.
    /// </summary>
    public void SetActiveted(bool b)
    {
        GridBg[1].gameObject.SetActive(!b);
        GridBg[0].gameObject.SetActive(b);
    }
}
