using UnityEngine.UI;
using System;
using UnityEngine;
using System.Collections.Generic;
using ZalreRen;
using ZalreRen.ClientHelper;
using Melvitor.UnityRex;

namespace ZalreRenPanel
{
    public class SectSkillShop : BasePanel
    {
        public static string Name = "Panel_SectSkillShop";
        public RectTransform ItemsGp;
        public GameObject ShopItem;
        public Image CostIcon;
        public Text CostHasNum;
        private string ShopKey = "";

        List<SectSkillShopItem> shopItems;
        protected override void Awake()
        {
            base.Awake();

        }
        public override void AddListeners()
        {
            base.AddListeners();
            // Reacts only to updates for this panel's own shop key.
            Listeners += Rexes.ShopUpdate.AsRexListener().Subscribe(o =>
            {
                if (o.Equals(ShopKey))
                {
                    UpdateDisplay();
                }
            });
        }
        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            // The panel closes when opened without a shop key.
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

            // Recycles previous views before rebuilding so refreshes don't duplicate entries.
            ClearShopItemList();
            var shopData = Data.Shop.GetShop(ShopKey);
            if (shopData == null)
            {
                return;
            }
            var itemdatas = shopData.ShopItemList;
            for (int i = 0; i < itemdatas.Count; i++)
            {
                var model = itemdatas[i];
                var item = model.Info;
                bool canShow = true;
                // Any one city within its inclusive level range is enough. With no city limits,
                // the item is always eligible.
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
                // All listed quests must have their rewards claimed, and a missing quest record
                // counts as unmet.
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
                    // Uses the same pool key as SectShop, so the two shops draw from and return to
                    // one pool.
                    var obj = ObjectPool.GetInstance().GetObj("SectShopItemView", ShopItem);
                    obj.transform.SetParent(ItemsGp, false);
                    var shopItem = obj.GetComponent<SectSkillShopItem>();
                    shopItem.SetData(model);
                    // Index i refers to the full ShopItemList, so filtered-out items do not shift
                    // it.
                    shopItem.SetShop(ShopKey, i);
                    shopItems.Add(shopItem);
                }

            }



            // The currency icon and owned count come from the first listed item's first cost, no
            // matter which items passed the filter. This assumes all items share that currency.
            var costitem = itemdatas != null && itemdatas.Count > 0 ? itemdatas[0].Info.BaseCost[0] : null;
            if (costitem != null)
            {
                CostIcon.color = Color.white;
                ResHelper.GetItemIconRes(itemdatas[0]?.Info?.BaseCost[0]?.GetItemObject()?.ResourcePath, (sprite) => CostIcon.sprite = sprite);
                CostHasNum.text = Data.NewBag.GetBagItemCountByItemId(costitem.Item).ToString() ?? "";
            }
            else
            {
                // With no items, the icon is made transparent instead of being hidden.
                CostIcon.color = Color.clear;
                CostHasNum.text = "";
            }
        }

        void ClearShopItemList()
        {
            if (shopItems == null)
            {
                shopItems = new List<SectSkillShopItem>();
            }
            for (int i = shopItems.Count - 1; i >= 0; i--)
            {
                var temp = shopItems[i];
                ObjectPool.GetInstance().RecycleObj(temp.gameObject, "SectShopItemView");
                shopItems.Remove(temp);
            }
            ItemsGp.DetachChildren();
        }

    }
}
