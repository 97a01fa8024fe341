/*
 * Shows one ServerInfo: its name and a status label chosen from serverBusyLv. A role icon appears
 * when the server id is among DataManager.serverCacheIds, and a selection background appears when
 * the item's index equals DataManager.ServerItemIndex.
 */
using Melvitor;
using Melvitor.Rex.Mapping;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.Models.CoreModels;

public class ServerItem : ViewBehaviour<LanneVik.LoginModel.ServerInfo>
{


    public Text serverID;

    public Text record;

    public GameObject roleIcon;

    public GameObject selectBg;

    string[] serverBusyLv = { "<color=#9C9B9B>【维护中】</color>", "<color=#DA4B1C>【爆满】</color>", "<color=#42A23A>【新服】</color>" };

    int ItemIndex;

    DataManager _dataManager;
    /// <summary>
    /// Fetched from RexMapper on first use, then cached.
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

    protected override void Awake()
    {
        base.Awake();
    }

    public override void UpdateDisplay()
    {
        base.UpdateDisplay();
        if (DisplayedData == null)
        {
            return;
        }

        roleIcon.SetActive(false);
        // Picks entry 1 when serverBusyLv is 10000 or more and entry 2 otherwise; an empty
        // serverIP later replaces either choice with entry 0.
        var busyLv = DisplayedData.serverBusyLv >= 10000 ? serverBusyLv[1] : serverBusyLv[2];

        for (int i = 0; i < DataManager.serverCacheIds.Count; i++)
        {
            if (DisplayedData.serverId== DataManager.serverCacheIds[i])
            {
                roleIcon.SetActive(true);
                break;
            }
        }
        if (DisplayedData.serverIP.Length <= 0)
        {
            busyLv = serverBusyLv[0];
        }
        record.text = busyLv;
        serverID.text = DisplayedData.serverName;
    }
    
    /// <summary>
    /// Depends on SetIndex having been called. Until then ItemIndex is 0, so an item without an
    /// index is highlighted whenever index 0 is selected.
    /// </summary>
    public void UpdateSelect()
    {
        selectBg.SetActive(ItemIndex == DataManager.ServerItemIndex);
    }

    public void SetIndex(int index){
      ItemIndex = index;
    }
}
