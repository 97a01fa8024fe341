/*
 * Draws one handbook entry with its lock, new and selection state, and lets the player select it.
 * Unlock state comes from HandBookCellData helpers run over the player's handbook record, keyed by
 * the entry's Inventory id, or by ExId for monster, equipment and gather entries. Clicking stores
 * the entry's Index in the shared DataManager as the selection, redraws this cell and raises
 * UpdateHandBook with the entry.
 */
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Helpers;
using Melvitor;
using Melvitor.Rex.Mapping;
using Melvitor.UnityRex;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.InventoryModels;

public class HandBookItem : ViewBehaviour<HandBookCellData>
{
    public Image Icon;
    public Text Txt_Title;
    public Transform newImg;
    public Transform LockBg;
    public GameObject select;

    public Image quality;
    bool isNew;

    private DataManager _dataManager;
    private DataManager DataManager
    {
        get
        {
            if (_dataManager == null)
            {
                _dataManager = RexMapper.Global.Get<DataManager>();
            }
            return _dataManager;
        }
    }
    protected override void Awake()
    {
        base.Awake();
        Listeners += GetComponent<Button>().AsRexListener().Subscribe(_ =>
        {
            OnClickItem();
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
        // A fresh HandBookCellData is created only to call its unlock-check methods; the displayed
        // entry is passed to them as arguments.
        HandBookCellData cellData = new HandBookCellData();
        PlayerHandBook handBook = Get<DataManager>().GetHandBookData();
        bool isOpen = cellData.IsHandBookOpen(DisplayedData.Type, handBook, DisplayedData.GetCellObject().Inventory);
        bool isTemOpen = cellData.IsTemHandBookOpen(DisplayedData.Type, handBook, DisplayedData.GetCellObject().Inventory);
        if (DisplayedData.Type == HandBookType.Monster || DisplayedData.Type == HandBookType.Equip || DisplayedData.Type == HandBookType.Gather)
        {
            isOpen = cellData.IsHandBookOpen(DisplayedData.Type, handBook, DisplayedData.GetCellObject().ExId);
            isTemOpen = cellData.IsTemHandBookOpen(DisplayedData.Type, handBook, DisplayedData.GetCellObject().ExId);
        }
        // The DataManager test flag unlocks every entry regardless of the record.
        if (DataManager.isHandBookTestOpen)
        {
            isTemOpen = true;
            isOpen = true;
        }

        // A fully open entry also counts as temporarily open, so isTemOpen alone decides whether
        // the icon or the lock background shows.
        if (isOpen)
        {
            isTemOpen = true;
        }

        isNew = DataManager.IsNewTJ(DisplayedData.GetCellObject().Inventory);
        // The icon transform is reset on every redraw so that the 0.85 scale applied to monster
        // entries does not carry over when this view draws another entry type.
        Icon.transform.localPosition = new Vector3(0, 0, 0);
        Icon.transform.localScale = new Vector3(1, 1, 1);
        // Only this cell's highlight is set here; other cells change their highlight only when
        // they redraw.
        bool s = DataManager.SelectedHandbookIndex == DisplayedData.Index;
        select.SetActive(s);
        Icon.gameObject.SetActive(isTemOpen);
        LockBg.gameObject.SetActive(!isTemOpen);
        if (DisplayedData.Type == HandBookType.Monster)
        {
            // A monster entry also stays locked when its monster record is missing, even if the
            // handbook marks it as open.
            Icon.gameObject.SetActive(isTemOpen && DisplayedData.GetCellObject().GetMonsterObject() != null);
            LockBg.gameObject.SetActive(!isTemOpen || DisplayedData.GetCellObject().GetMonsterObject() == null);
            Icon.transform.localPosition = new Vector3(0, 0, 0);
            Icon.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
            // With no monster record, the error log shows the cell's data id and the method
            // returns, leaving the title, sprites and new marker as they were.
            if (DisplayedData.GetCellObject().GetMonsterObject() == null)
            {
                Debug.LogError("检查怪物表： " +  DataStorage.GetDataId(DisplayedData.GetCellObject()));
                return;
            }
            Icon.SetSprite(DisplayedData.GetCellObject().GetMonsterObject().Icon);
            Txt_Title.text = DisplayedData.GetCellObject().GetMonsterObject().Name;
            isNew = DataManager.IsNewTJ(DisplayedData.GetCellObject().ExId);
            quality.SetSprite("gg_quality_0");
        }
        else if (DisplayedData.Type == HandBookType.Equip || DisplayedData.Type == HandBookType.Gather)
        {
            if(DisplayedData.GetCellObject().GetInventoryObject() == null)
            {
                Debug.LogError("检查道具表： " + DataStorage.GetDataId(DisplayedData.GetCellObject()));
                return;
            }
            // Equipment and gather entries take the new marker from ExId, replacing the
            // Inventory-based value computed earlier; other non-monster types keep that earlier
            // value.
            isNew = DataManager.IsNewTJ(DisplayedData.GetCellObject().ExId);
            InventoryItemInfo info = DisplayedData.GetCellObject().GetInventoryObject();
            Icon.SetSprite(info.ResourcePath);
            Txt_Title.text = DisplayedData.GetCellObject().GetInventoryObject().Name;
        }
        else 
        { 
            if (DisplayedData.GetCellObject().GetInventoryObject() == null)
            {
                Debug.LogError("检查道具表： " + DataStorage.GetDataId(DisplayedData.GetCellObject()));
                return;
            }
            InventoryItemInfo info = DisplayedData.GetCellObject().GetInventoryObject();
            Icon.SetSprite(info.ResourcePath);
            Txt_Title.text = DisplayedData.GetCellObject().GetInventoryObject().Name;
        }
        // Non-monster quality sprites are named from the item's QualityLv, so level 3 gives
        // gg_quality_3; monsters use the fixed level 0 sprite.
        if (DisplayedData.Type != HandBookType.Monster)
        {
            quality.SetSprite("gg_quality_" + DisplayedData.GetCellObject().GetInventoryObject().QualityLv);
        }
        newImg.gameObject.SetActive(isNew);
    }

    private void OnClickItem() 
    {
        if(DisplayedData == null)
        {
            return;
        }
        DataManager.SelectedHandbookIndex = DisplayedData.Index;
        OnFlushView();
        // The index is stored before the redraw so that this cell's own highlight turns on within
        // the same call.
        Rexes.UpdateHandBook.Invoke(DisplayedData);
    }

}
