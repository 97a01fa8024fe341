/*
 * Lists the servers in Data.serverInfos as pooled ServerItem buttons, rebuilding the list each
 * time the panel opens. Clicking an item writes its server id and index into Data, broadcasts
 * SelectServerUpdate and closes the panel. The subscription made in AddListeners reacts to that
 * broadcast by having every item refresh its selection highlight against the stored index.
 */
using Melvitor;
using Melvitor.Rex;
using Melvitor.UnityRex;
using System.Collections.Generic;
using LanneVik.LoginModel;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models.CoreModels;
using Object = System.Object;

public class SelectServerPanel : BasePanel
{
    public static string Name = "Panel_SelectServer";

    public GameObject ServerItem;

    public Transform ItemGrids;

    private List<ServerItem> serverItem;

    public override void AddListeners()
    {
        base.AddListeners();

        Listeners += Rexes.SelectServerUpdate.AsRexListener().Subscribe(o =>
        {

            for (int i = 0; i < serverItem.Count; i++)
            {
                serverItem[i].UpdateSelect();
            }
        });

    }


    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        CreateServerItems();
    }

    private void CreateServerItems()
    {


        ClearItemList();

        var serverlist = Data.serverInfos;
        for (int i = 0; i < serverlist.Count; i++)
        {
            ServerInfo itemData = serverlist[i];
            var item = ObjectPool.GetInstance()
                .GetObj("ServerItem", this.ServerItem);
            item.transform.SetParent(ItemGrids, false);

            ServerItem itemHandler = item.GetComponent<ServerItem>();

            itemHandler.SetData(itemData);
            // This index is what ServerItem.UpdateSelect compares with ServerItemIndex.
            itemHandler.SetIndex(i);

            // Copied because a for loop shares i across iterations, so a lambda capturing i
            // directly would see its final value. itemData is already declared inside each
            // iteration.
            int index = i;
            Listeners += itemHandler.GetComponent<Button>().AsRexListener().Subscribe(obj =>
            {
                 Data.ServerId = itemData.serverId;
                 Data.LoginServerIndexs = index;
                 Data.ServerItemIndex = index;
                 Rexes.SelectServerUpdate.Invoke(new Future<EmptyResult>());
                 Close();
            });

            serverItem.Add(itemHandler);
        }

    }

    private void ClearItemList()
    {
        if (serverItem == null)
        {
            serverItem = new List<ServerItem>();
        }

        // Recycles backwards under the same "ServerItem" key that CreateServerItems uses, then
        // detaches every child of ItemGrids.
        for (int i = serverItem.Count - 1; i >= 0; i--)
        {
            ServerItem cell = serverItem[i];
            ObjectPool.GetInstance().RecycleObj(cell.gameObject, "ServerItem");
            serverItem.Remove(cell);
        }
        ItemGrids.DetachChildren();
    }
}
