/*
 * A pooled list item for a related handbook entry. It shows the monster name for Monster entries
 * and the inventory item name for all other types. A click raises UpdateHandBook with the shown
 * entry, which ParticularHandBookPanel handles by switching its detail view to that entry.
 */
using Melvitor.Rex.Mapping;


using Melvitor.UnityRex;

using System;

using UnityEngine;

using UnityEngine.UI;

using ZalreRen.Helpers;

using ZalreRen.Models.CoreModels;

using ZalreRen.Models.InventoryModels;

using ZalreRen;

using ZalreRen.Features;


public class RelevanceChildItem: ViewBehaviour<HandBookCellData>
{
    public Button btn;

    public Text Title;

    private DataManager _dataManager;


       /// <summary>
       /// Gets DataManager from the global mapper on first use and keeps it.
       /// </summary>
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


    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        if (DisplayedData == null) return;

        if (DisplayedData.Type == HandBookType.Monster)
        {
            Title.text = DisplayedData.GetCellObject().GetMonsterObject().Name;
        }
        else 
        {
            Title.text = DisplayedData.GetCellObject().GetInventoryObject().Name;
        }
    }
    
    

    private void Start()
    {
        Listeners += btn.AsRexListener().Subscribe((_) =>
        {
            Rexes.UpdateHandBook.Invoke(DisplayedData);
        });
    }
}
