using UnityEngine.UI;
using System;
using UnityEngine;
using System.Collections.Generic;
using ZalreRen;
using Melvitor.UnityRex;

namespace ZalreRenPanel
{
    public class SectShop : BasePanel
    {
        public static string Name = "Panel_SectShop";
        public Text ShopDescTxt;
        public RectTransform ItemsGp;
        public GameObject ShopItem;
        private string ShopKey = "";
        List<SectShopItem> shopItems;
        protected override void Awake()
        {
            base.Awake();
        }
        public override void AddListeners()
        {
            base.AddListeners();
            Listeners += Rexes.ShopUpdate.AsRexListener().Subscribe(o =>
            {
                // ShopUpdate is broadcast for every shop, so only refreshes for this panel's
                // ShopKey are handled.
                if (o.Equals(ShopKey))
                {
                    UpdateDisplay();
                }
            });
        }
        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            // The panel closes itself when opened without a shop key, because it cannot load any
            // goods without one.
            if (openParam == null || openParam.ShopKey == null)
            {
                Close();
                return;
            }
            ShopKey = openParam.ShopKey;
            UpdateDisplay();
        }
        public override void UpdateDisplay()
        {
            base.UpdateDisplay();
            // Pooled item views are recycled before every rebuild so that repeated refreshes do
            // not stack duplicates.
            ClearShopItemList();
            var shopData = Data.Shop.GetShop(ShopKey);
            if (shopData == null)
            {
                return;
            }

            ShopDescTxt.text = shopData.GetInfoObject().Desc;
            var itemdatas = shopData.ShopItemList;
            for (int i = 0; i < itemdatas.Count; i++)
            {
                var model = itemdatas[i];
                var item = model.Info;
                bool canShow = true;
                // When city limits exist, the item shows if any one listed city's level falls
                // inside its inclusive [LvMin, LvMax] range. An empty list puts no city
                // restriction on it.
                if (item.WeightCityLimit.Count > 0)
                {
                    canShow = false;
                    for (int cityLimitDex = 0; cityLimitDex < item.WeightCityLimit.Count; cityLimitDex++)
                    {
                        var limitModel = item.WeightCityLimit[cityLimitDex];
                        var data = Data.GetCityData(limitModel.City);
                        if (data.Lv >= limitModel.LvMin && data.Lv <= limitModel.LvMax)
                        {
                            canShow = true;
                            break;
                        }
                    }
                }
                // Every listed quest must exist and have its reward claimed. A single unmet quest
                // hides the item.
                if (canShow && item.WeightQuestFinishLimit.Count > 0)
                {
                    for (int questDex = 0; questDex < item.WeightQuestFinishLimit.Count; questDex++)
                    {
                        var questdata = Data.Task.GetQuestData(item.WeightQuestFinishLimit[questDex]);
                        if (questdata == null || questdata.IsGetReward == false)
                        {                            
                            canShow = false;
                            break;
                        }
                    }
                }
                if (canShow)
                {
                    var obj = ObjectPool.GetInstance().GetObj("SectShopItemView", ShopItem);
                    obj.transform.SetParent(ItemsGp, false);
                    var shopItem = obj.GetComponent<SectShopItem>();
                    shopItem.SetData(model);
                    // Passes the original index i into ShopItemList rather than the visible
                    // position, so hidden items do not shift the indices.
                    shopItem.SetShop(ShopKey, i);
                    shopItems.Add(shopItem);
                }

            }

        }
        void ClearShopItemList()
        {
            // The list is created lazily here because nothing else initializes it before the first
            // UpdateDisplay.
            if (shopItems == null)
            {
                shopItems = new List<SectShopItem>();
            }
            for (int i = shopItems.Count - 1; i >= 0; i--)
            {
                var temp = shopItems[i];
                ObjectPool.GetInstance().RecycleObj(temp.gameObject, "SectShopItemView");
                shopItems.Remove(temp);
            }
            // Unparents any leftover children so that ItemsGp is empty before new views are
            // attached.
            ItemsGp.DetachChildren();
        }

    }
}
