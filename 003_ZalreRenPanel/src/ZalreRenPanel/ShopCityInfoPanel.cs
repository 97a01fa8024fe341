/*
 * Lists the shops that are tied to a city, titles the panel after the first of them, and keeps one
 * item view per shop. It also totals each city's shop-sold limit as stock. The shop list is read
 * from DataStorage only while it is null or empty, so later opens reuse it and the item views stay
 * matched to shops by index. The total is shown only when every shop's city exists and its
 * shop-sold open points are unlocked; otherwise a fixed not-fully-unlocked text is shown.
 */
using DG.Tweening;
using Melvitor.UnityRex;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;

namespace ZalreRenPanel
{
    public class ShopCityInfoPanel : BasePanel
    {
        /// <summary>
        /// Hides the base Name; ShopPanel opens this panel by passing this value to
        /// UIManager.Instance.Show.
        /// </summary>
        public static new string Name = "Panel_ShopCityInfo";

        [Header("Panel")]
        public Text TitleTxt;
        public RectTransform ItemLayer;
        public Text EndTxt;
        public GameObject ShopCityInfoItemObj;

        private List<ShopCityInfoItem> itemList;
        private List<ShopInfo> shops;
        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            UpdateInfo();
        }

        private void UpdateInfo()
        {
            // Reload only while nothing has been cached, so the list and the itemList indexes stay
            // aligned across opens.
            if(shops == null || shops.Count <= 0)
            {
                shops = Melvitor.DataStorage.GetObjects<ShopInfo>().Where(o => o.GetCityObject() != null).ToList();
            }

            //基本信息
            if(shops.Count > 0)
            {
                // Only the first shop supplies the title; with no shops the title is cleared.
                var shop = shops[0];
                TitleTxt.text = shop.Title;
            }
            else
            {
                TitleTxt.text = "";
            }
            //条目信息
            UpdateItemList();
        }

        private void UpdateItemList()
        {
            if (itemList == null)
            {
                itemList = new List<ShopCityInfoItem>();
            }
            // isOpen starts true and turns false for good once any city is missing or locked. sum
            // still adds the unlocked cities, but it is only displayed when all of them are open.
            bool isOpen = true;
            int sum = 0;
            for(int i = 0;i< shops.Count; i++)
            {
                //条目
                if (itemList.Count <= i)
                {
                    // Views are only ever appended; an index past the end of itemList gets a new
                    // instance under ItemLayer, created without keeping world position so the
                    // layout places it.
                    var objInstantiate = Instantiate(ShopCityInfoItemObj, ItemLayer, false);
                    ShopCityInfoItem item = objInstantiate.GetComponent<ShopCityInfoItem>();
                    item.SetData(shops[i]);
                    itemList.Add(item);
                }
                else
                {
                    // An existing view is refreshed with the shop it got from SetData earlier;
                    // SetData is not called again.
                    itemList[i].UpdateDisplay();
                }

                //省份统计
                var city = Data.GetCityData(shops[i].City);
                if(city != null)
                {
                    if (!Data.functionOpenMgr.GetOpenPointState(city.GetLvInfo().GetShopSoldOpenObject().OpenPoints))
                    {
                        isOpen = false;
                    }
                    else
                    {
                        sum += city.ShopSoldLimit;
                    }
                }
                else
                {
                    isOpen = false;
                }
            }

            if (isOpen)
            {
                // Example: three unlocked cities with ShopSoldLimit 10, 20 and 30 give a total of
                // 60; if the second is locked, the fallback text is shown instead.
                EndTxt.text = string.Format("总库存: {0}",sum);
            }
            else
            {
                EndTxt.text = "总库存: 未全解锁";
            }
        }
    }
}
