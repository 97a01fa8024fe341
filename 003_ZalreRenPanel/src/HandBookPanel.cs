/*
 * Opens the handbook's top-level list. It shows the collected-amount text from the player's
 * handbook record and fills HandBookParentList with one cell for each HandBookBigInfo config row.
 * The list is rebuilt whenever UpdatesHandBook fires, and the help button opens the manual panel.
 */
using Melvitor;
using Melvitor.UnityRex;
using System.Collections;
using System.Collections.Generic;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using UnityEngine;
using UnityEngine.UI;

public class HandBookPanel : BasePanel
{
    public Text num;
    
    public HandBookParentList HandBookParentList;
    public Transform ParentCellGrids;
    public GameObject ParentCellItem;
    public ScrollRect scrollRect;
    public Button Btn;
    /// <summary>
    /// Used only for its GetHandBookAmount helper; it holds no entry of its own.
    /// </summary>
    HandBookCellData cellData = new HandBookCellData();  


    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        PlayerHandBook playerHandBook = Get<DataManager>().GetHandBookData();

        num.text = cellData.GetHandBookAmount(playerHandBook);
        CreateItem();
    }

    public override void AddListeners()
    {
        base.AddListeners();
        Listeners += Rexes.UpdatesHandBook.AsRexListener().Subscribe(o => { CreateItem(); });
        Listeners += Btn.AsRexListener().Subscribe(_ =>
        {
            UIManager.Instance.Show("Panel_HelpManual");
        });
    }
    private void CreateItem() 
    {
        IEnumerable<HandBookBigInfo> infos = DataStorage.GetObjects<HandBookBigInfo>(); ;
        List<HandBookCellData> handBookCellDatas = new List<HandBookCellData>();
        foreach (HandBookBigInfo info in infos) 
        {
            HandBookCellData handBookCellData = new HandBookCellData();
            // Each cell carries only the config row's data id, stored in Config.
            handBookCellData.Config = DataStorage.GetDataId(info);
            handBookCellDatas.Add(handBookCellData);
        }
        HandBookParentList.SetData(handBookCellDatas);
    }

}
