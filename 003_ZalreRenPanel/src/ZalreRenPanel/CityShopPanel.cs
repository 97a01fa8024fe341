/*
 * Shows one city shop, chosen by CityKey and ShopKey in OpenParam, beside the shop bag panel. Once
 * the show animation ends, Init records the cell positions of the BgGrids background grid and
 * UpdateShowInfo redraws the shop. The redraw recycles old views and takes pooled views for each
 * shop item. It then sorts the views by slot width and height and places each one into the first
 * free block of grid cells, with posLog tracking the cells already taken. Buyout items go into a
 * second grid with no placement step. An UpdateCityShop event for the same city repeats the
 * redraw.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using DG.Tweening.Core;
using Melvitor.Rex;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.ViewModels;

namespace ZalreRenPanel
{
    public class CityShopPanel : BasePanel
    {
        public static string Name = "Panel_CityShop";

        public Transform BgGrids;
        public Transform BgGrids2;
        public Transform ItemGrids;
        public Transform ItemGrids2;
        public GameObject ShopItem;
        public GameObject BuyOutItem;

        public ShopBagPanel Bag;

        /// <summary>
        /// Cells taken by items placed during the current redraw; the list is cleared at the start
        /// of each UpdateShowInfo.
        /// </summary>
        List<Vector2Int> posLog = new List<Vector2Int>();
        /// <summary>
        /// Maps a (column, row) cell to the local position of that background child; Init builds
        /// it.
        /// </summary>
        Dictionary<Vector2Int, Vector3> posDic;
        private List<CityShopItemView> shopItems;
        private List<CityShopBuyOutView> buyOutItems;
        private string cityKey = "";
        private string ShopKey = "";

        private void Init()
        {
            // The layout's constraint count is used as the column count. Child i maps to (i %
            // count, i / count), so with 4 columns child 5 is at (1, 1). A new dictionary replaces
            // the old one on every show.
            int count = BgGrids.GetComponent<GridLayoutGroup>().constraintCount;
            int childCount = BgGrids.childCount;
            posDic = new Dictionary<Vector2Int, Vector3>();
            for (int i = 0; i < childCount; i++)
            {
                var child = BgGrids.GetChild(i);
                posDic.Add(new Vector2Int(i % count, i / count), child.localPosition);
            }
        }

        public override void AddListeners()
        {
            base.AddListeners();

            //刷新商店
            Listeners += Rexes.UpdateCityShop.AsRexListener().Subscribe(o =>
            {
                // Events for other cities are ignored.
                if (o.Arg1.Equals(cityKey))
                {
                    UpdateShowInfo();
                }
            });
        }

        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);

            // Closes if either key is missing, before any state is stored.
            if(openParam == null || openParam.ShopKey == null || openParam == null || openParam.CityKey == null)
            {
                Close();
                return;
            }

            ShopKey = openParam.ShopKey;
            cityKey = openParam.CityKey;

            //打开背包
            Bag.Open(openParam);
        }

        /// <summary>
        /// Init runs before UpdateShowInfo because SetObjPos reads posDic.
        /// </summary>
        protected override void OnShowEndCall()
        {
            base.OnShowEndCall();
            Init();
            //刷新
            UpdateShowInfo();
        }

        void UpdateShowInfo()
        {
            ClearShopItemList();
            var shop = Data.GetCityShop(cityKey, ShopKey);
            // A missing shop returns after the old item views are recycled, so the item grid stays
            // empty.
            if (shop == null) { return; }
            var datalist = shop.ShopItemList;
            posLog.Clear();
            for (int i = 0; i < datalist.Count; i++)
            {
                var data = datalist[i];

                // Pooled under the same key that ClearShopItemList recycles with, so views cycle
                // through one pool.
                GameObject item = ObjectPool.GetInstance().GetObj("CityShopItemView", ShopItem);
                item.transform.SetParent(ItemGrids, false);
                var view = item.GetComponent<CityShopItemView>();
                // Passes the item's index in ShopItemList together with both keys.
                view.SetShop(cityKey, ShopKey, i);
                view.SetData(data);

                shopItems.Add(view);
            }

            //排序
            var list = shopItems?.OrderBy(w => w.DisplayedData.Info.Item.GetItemObject().SlotW)?.ThenBy(h => h.DisplayedData.Info.Item.GetItemObject().SlotH)?.ToList();
            if (list != null)
            {
                foreach (var item in list)
                {
                    CityShopItemView info = item.GetComponent<CityShopItemView>();
                    SetObjPos(item.transform, info.GetSize());
                }
            }

            ClearBuyOutItemList();
            UpdateBuyOutDisplay();
        }

        void UpdateBuyOutDisplay()
        {
            // Clears its own list first, so it does not depend on the clear done by its caller.
            ClearBuyOutItemList();
            var shop = Data.GetCityShop(cityKey, ShopKey);
            if (shop == null) { return; }
            var datalist = shop.BuyoutShopItemList;
            for (int i = 0; i < datalist.Count; i++)
            {
                var data = datalist[i];

                GameObject item = ObjectPool.GetInstance().GetObj("CityShopBuyOutView", BuyOutItem);
                item.transform.SetParent(ItemGrids2, false);
                var view = item.GetComponent<CityShopBuyOutView>();
                view.SetShop(cityKey, ShopKey, i);
                view.SetData(data);

                buyOutItems.Add(view);
            }
        }

        private void ClearShopItemList()
        {
            if (shopItems == null)
            {
                shopItems = new List<CityShopItemView>();
            }

            // Walks backwards, recycling each view to the pool and removing it from the list.
            // DetachChildren then unparents every child still under ItemGrids.
            for (var i = shopItems.Count - 1; i >= 0; i--)
            {
                var item = shopItems[i];
                ObjectPool.GetInstance().RecycleObj(item.gameObject, "CityShopItemView");
                shopItems.Remove(item);
            }
            ItemGrids.DetachChildren();
        }

        private void ClearBuyOutItemList()
        {
            if (buyOutItems == null)
            {
                buyOutItems = new List<CityShopBuyOutView>();
            }

            for (var i = buyOutItems.Count - 1; i >= 0; i--)
            {
                var item = buyOutItems[i];
                ObjectPool.GetInstance().RecycleObj(item.gameObject, "CityShopBuyOutView");
                buyOutItems.Remove(item);
            }
            ItemGrids2.DetachChildren();
        }

        /// <summary>
        /// First-fit placement: the first cell in posDic order whose size.x by size.y block
        /// contains no occupied cell is taken. A 2x1 item at (1, 0) occupies (1, 0) and (2, 0).
        /// Blocks running past the grid edge are rejected.
        /// </summary>
        void SetObjPos(Transform objT, Vector2Int size)
        {
            // The value (-1, -1) marks that no free block was found.
            var tuiguan = -Vector2Int.one;
            foreach (var item in posDic)
            {
                bool canInit = true;
                for (int i = 0; i < size.x; i++)
                {
                    for (int j = 0; j < size.y; j++)
                    {
                        // A cell fails if it lies outside posDic or is already listed in posLog.
                        if (!posDic.ContainsKey(item.Key + new Vector2Int(i, j)) || posLog.Contains(item.Key + new Vector2Int(i, j)))
                        {
                            canInit = false;//不能初始化
                            break;
                        }
                        if (!canInit) { break; }
                    }
                }
                if (canInit)
                {
                    tuiguan = item.Key;
                    break;
                }
            }
            // When no block fits, an error with the size is logged, and the object keeps its
            // position and claims no cells.
            if (tuiguan.Equals(-Vector2Int.one))
            {
                LogHelperClient.LogError("商店空间不足:" + size);
                return;
            }

            // The object takes the position of the block's first cell, and every cell of the block
            // is added to posLog so later items skip them.
            objT.localPosition = posDic[tuiguan];
            for (int i = 0; i < size.x; i++)
            {
                for (int j = 0; j < size.y; j++)
                {
                    posLog.Add(tuiguan + new Vector2Int(i, j));
                }
            }
        }

        public override void Close()
        {
            base.Close();
            // Resets the global bag type and hands the bag's hiding to CloseAction instead of
            // hiding it here.
            GlobalData.Inst.OpenBagType = (int)BagPanelType.None_0;
            //关闭背包
            CloseAction(() => { Bag.HideInline(); });
        }
    }
}
