/*
 * Shows a rest at a hotel. Open checks the chosen rate against the bag, picks a random description
 * entry by weight and fills a bar over three seconds. When the bar completes, OnEnd sends the
 * hotelKey and typeNum that Open saved and asks the server to apply the rest.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DragonBones;
using DG.Tweening;
using Melvitor.UnityRex;
using ZalreRen;
using ZalreRen.Helpers;
using ZalreRen.ClientHelper;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.CoreModels;
using Melvitor;
using ZalreRen.Models.ViewModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.MonsterModel;
using Melvitor.Rex;

namespace ZalreRenPanel
{
    /// <summary>
    /// 在旅馆休息界面
    /// </summary>
    public class HotelSleepPanel : BasePanel
    {
        public static string Name = "Panel_HotelSleep";

        public Image Icon;
        public Text Desc;
        public Slider LoadingSlider;

        string hotelKey;
        int typeNum;
        public override void Open(OpenParam openParam = null)
        {
            base.Open(openParam);
            // Both openParam.Hotel and a stored HotelInfo are required; without either the panel
            // closes at once.
            if (openParam == null || openParam.Hotel is null)
            {
                Close();
                return;
            }
            // The costs come from the HotelInfo looked up by keyStr, while the description pool
            // comes from openParam.Hotel.
            hotelKey = openParam.keyStr;
            typeNum = openParam.index;
            var hotelInfo = DataStorage.GetObject<ZalreRen.Models.CoreModels.HotelInfo>(openParam.keyStr);
            if (hotelInfo is null)
            {
                Close();
                return;
            }
            bool canSleep = true;
            // index picks the rate: 1 uses SleepCost1, 2 uses SleepCost2, and any other value uses
            // SleepCost. A cost that is null, or whose item does not resolve, is not checked, so
            // that rate counts as affordable.
            switch (typeNum)
            {
                case 1:
                    if(hotelInfo.SleepCost1 != null && hotelInfo.SleepCost1.GetItemObject() != null)
                    {
                        canSleep = Data.NewBag.CheckCost(new List<PlayerInventoryItem>(){hotelInfo.SleepCost1});
                    }
                    break;
                case 2:
                    if(hotelInfo.SleepCost2 != null && hotelInfo.SleepCost2.GetItemObject() != null)
                    {
                        canSleep = Data.NewBag.CheckCost(new List<PlayerInventoryItem>(){hotelInfo.SleepCost2});
                    }
                    break;
                default:
                    if(hotelInfo.SleepCost != null && hotelInfo.SleepCost.GetItemObject() != null)
                    {
                        canSleep = Data.NewBag.CheckCost(new List<PlayerInventoryItem>(){hotelInfo.SleepCost});
                    }
                    break;
            }
            if (!canSleep)
            {
                Close();
                TipMgr.ShowMsg("费用不足");
                return;
            }
            //按照概率随机一个结果
            //从Hotel取出所有概率权重
            var poolWeight = new List<int>();
            for (int i = 0; i < openParam.Hotel.SleepDescPool.Count; i++)
            {
                poolWeight.Add(openParam.Hotel.SleepDescPool[i].Weight);
            }
            // One index is drawn from the pool weights, and the first returned index is used
            // directly into SleepDescPool.
            var indexs = MathfHelper.WeightRandom(poolWeight, 1);
            var cell = openParam.Hotel.SleepDescPool[indexs[0]];
            if (cell.Info.Icon != null)
            {
                // The icon stays transparent until the sprite has loaded, so no earlier sprite
                // shows meanwhile.
                Icon.color = Color.clear;
                ResHelper.GetItemIconRes(cell.Info.Icon , (sp) => {
                    Icon.sprite = sp;
                    Icon.color = Color.white;
                });
            }
            if (cell.Info.Desc != null)
            {
                Desc.text = cell.Info.Desc;
            }

            LoadingSlider.value = 0;
            LoadingSlider.DOValue(1, 3).OnComplete(() => {
                OnEnd();
            });
        }

        void OnEnd()
        {
            // The panel closes only on success. On any error it shows the cost message and stays
            // open.
            Get<CoreModelSender>().SendSleepInHotel(new SleepInHotel()
            {
                Hotel = hotelKey,
                TypeNum = typeNum,
            })
            .OnResult(o =>
            {
                TipMgr.ShowMsg("精神充沛~！体力、Hp回复！！！");
                Close();
            }).OnError(o => {
                TipMgr.ShowMsg("费用不足");
            });
        }

    }
}
