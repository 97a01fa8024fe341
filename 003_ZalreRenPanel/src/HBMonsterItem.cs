/*
 * Renders a MonsterItemCell in one of two layouts chosen by its IsSwitch flag: a map entry drawn
 * from info, or an inventory item looked up by ItemKey in DataStorage. The two layouts sit under
 * separate transforms, and exactly one of them is made active on each refresh. The tip button
 * resolves the same ItemKey to open the item tip panel in look mode.
 */
using Melvitor;
using Melvitor.Rex.Mapping;
using Melvitor.UnityRex;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MapModels;
using UnityEngine;
using UnityEngine.UI;
using PlayerInventoryItem = ZalreRen.Models.InventoryModels.PlayerInventoryItem;

public class HBMonsterItem : ViewBehaviour<MonsterItemCell>
{
    public Image Icon;
    public Image itemIcon;
    public Text name;
    public Transform MapItem;
    public Transform Item;
    public Button BtnItemTip;
    public ItemView viewItem;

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
        // DisplayedData is read when the button is clicked, not when it is subscribed, so the tip
        // follows whatever ItemKey the cell holds at that moment.
        Listeners += BtnItemTip.AsRexListener().Subscribe(_ =>
        {
            UIManager.Instance.Show(ZalreRenPanel.ItemTipPanel.Name, new OpenParam()
            {
                itemData = new PlayerInventoryItem() { Item = DataStorage.GetObject<InventoryItemInfo>(DisplayedData.ItemKey).Id, Count = 1 },
                isLook = true
            });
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
        string nameContent = "";
        string icon = "";
        MapItem.gameObject.SetActive(!DisplayedData.IsSwitch);
        Item.gameObject.SetActive(DisplayedData.IsSwitch);
        // Only the image in the active layout gets a new sprite; the hidden one keeps whatever
        // sprite it had.
        if (DisplayedData.IsSwitch)
        {
            nameContent = DataStorage.GetObject<InventoryItemInfo>(DisplayedData.ItemKey).Name;
            icon = DataStorage.GetObject<InventoryItemInfo>(DisplayedData.ItemKey).ResourcePath;
            itemIcon.SetSprite(icon);
        }
        else
        {
            nameContent = DisplayedData.info.Name;
            icon = DisplayedData.info.CollectPlace;
            Icon.SetSprite(icon);
        }
        name.text = nameContent;
    }
}

/// <summary>
/// Data for one HBMonsterItem: info is read when IsSwitch is false, and ItemKey when it is true.
/// </summary>
public class MonsterItemCell
{
    public MapConfigInfo info;
    public string ItemKey;
    public bool IsSwitch;
}
