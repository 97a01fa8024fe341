/*
 * Shows one handbook category: its title, button icon, per-type collected count and a new marker,
 * taken from the cell's config object and the player's handbook record. Pressing its button opens
 * the detailed handbook panel with this cell's data.
 */
using ZalreRen.ClientHelper;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Helpers;
using Melvitor.UnityRex;

public class HandBookParentCellView : ViewBehaviour<HandBookCellData>
{
    public Text titleTx;
    public Button btn;
    public Image Img_Icon;
    public  Transform New_tag;

    public Text num;

    private DataManager _data;

    /// <summary>
    /// Fetched on first use and then cached for later reads.
    /// </summary>
    private DataManager Data
    {
        get
        {
            if (_data == null)
            {
                _data = Get<DataManager>();
            }
            return _data;
        }
    }
    void Start()
    {
        // Subscribed in Start rather than Awake, so the button has no handler until the view has
        // started; DisplayedData is read when the button is clicked.
        Listeners += btn.AsRexListener().Subscribe(_ => {
            UIManager.Instance.Show("Panel_ParticularHandBook", new OpenParam() { handBookCellData = DisplayedData });
        });
    }
    public override void SetData(HandBookCellData data)
    {
        base.SetData(data);
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        HandBookCellData handBookCellData = new HandBookCellData();
        num.text = "采集数" + handBookCellData.GetHandBookAmountPerByHandBookType(Data.GetHandBookData(), DisplayedData.GetConfigObject().Type);
        titleTx.text = DisplayedData.GetConfigObject().NameTitle;

        Img_Icon.SetSprite(DisplayedData.GetConfigObject().BtnIcon);
        var ret = Get<DataManager>().IsShowTJRemindByType(DisplayedData.GetConfigObject().Type);
        New_tag.gameObject.SetActive(ret);
    }
}
