/*
 * Keeps up to five picked inventory items and works out their combined cost from configuration.
 * OnSelect changes SelectItems and fires the CanwuContrlDataUpdate signal, which listeners reach
 * through DataUpdate. GetCurrCost reads the selection through GetCurrInfos, which matches each
 * picked item to its CanwuItemInfo by item id.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.InventoryModels;

    public class CanwuContrl
    {
        public string NpcKey;
        public List<PlayerInventoryItem> SelectItems = new List<PlayerInventoryItem>();

        public bool IsCan;

        public Melvitor.Rex.RexAction<Future<EmptyResult>> DataUpdate => Rexes.CanwuContrlDataUpdate;

        /// <summary>
        /// Tapping an item that is already selected removes it. A new item is added only while
        /// fewer than five are held; otherwise a tip is shown. The update signal fires in every
        /// case, even when an add is refused.
        /// </summary>
        public void OnSelect(PlayerInventoryItem item)
        {
            if (SelectItems.Contains(item))
            {
                SelectItems.Remove(item);
            }
            else
            {
                if (SelectItems.Count < 5)
                    SelectItems.Add(item);
                else
                    TipMgr.ShowMsg("至多放入5件物品");
            }
            BroadcastDataUpdate();
        }

        public List<CanwuItemInfo> GetCurrInfos()
        {
            List<CanwuItemInfo> infos = new List<CanwuItemInfo>();
            for (int i = 0; i < SelectItems.Count; i++)
            {
                // Entries are null when no config matches the item, and GetCurrCost skips them.
                var info = Melvitor.DataStorage.GetObjects<CanwuItemInfo>().Where(o => o.ItemId != null && o.ItemId.Equals(SelectItems[i].Item)).FirstOrDefault();
                infos.Add(info);
            }
            return infos;
        }

        /// <summary>
        /// Adds up Cost.Count over every matched config and keeps the cost item id of the last
        /// match, so unmatched items add nothing. Example: two matches costing 10 and 15 of one
        /// item give Count 25. With no matches the result is an empty id and 0.
        /// </summary>
        public PlayerInventoryItem GetCurrCost()
        {
            PlayerInventoryItem cost = new PlayerInventoryItem();
            cost.Item = "";
            cost.Count = 0;
            var currIitems = GetCurrInfos();
            for (int i = 0; i < currIitems.Count; i++)
            {
                var item = currIitems[i];
                if (item == null)
                    continue;
                if (!cost.Item.Equals(item.Cost.Item))
                {
                    cost.Item = item.Cost.Item;
                }
                cost.Count += item.Cost.Count;
            }
            return cost;
        }

        public void BroadcastDataUpdate()
        {
            Rexes.CanwuContrlDataUpdate.Invoke(new Future<EmptyResult>());
        }
    }
