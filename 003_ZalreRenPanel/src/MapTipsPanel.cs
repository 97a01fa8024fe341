/*
 * Shows a big-map destination's name, introduction and teleport fee, and lets the player pay to
 * travel there. Open stores the OpenParam that every other method reads (start and target
 * positions, city key), then UpdateView fills the texts. The transfer button checks the city's
 * post-opening quest, prices the trip and opens a confirm dialog whose callback is ConfirmClick.
 * That callback prices the trip again, checks the held amount, sends a MapTransfer request built
 * by GetInventoryItems and, once the server answers, hands the move target to DataManager. Each
 * step computes the fee from the same distance, Gold entries and courier-station discount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor.Networking;
using Melvitor.Rex;
using Melvitor.UnityRex;
using Melvitor;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.QuestModels;

public class MapTipsPanel : BasePanel
{
    /// <summary>
    /// 跳转按钮
    /// </summary>
    public Button transferBtn;
    public Text cityName;
    public Text introduce;
    public Text costTips;

    public ImageGray Gray;
    
    /// <summary>
    /// Stays null until GetBagData first runs, then holds the bag from DataManager for every later
    /// call.
    /// </summary>
    private NewBagData bagData;

    /// <summary>
    /// Set by Open. The button handler, ConfirmClick, UpdateView and GetInventoryItems all read it,
    /// so Open has to run before any of them.
    /// </summary>
    private OpenParam openParams;

    private NewBagData GetBagData()
    {
        if (bagData == null)
        {
            DataManager dataManager = Get<DataManager>();
            bagData = dataManager.NewBag;
        }

        return bagData;
    }

    public override void AddListeners()
    {
        base.AddListeners();
        //跳转按钮
        Listeners += transferBtn.AsRexListener().Subscribe(_ =>
        {
            Vector3 x = openParams.MapStartPos;
            Vector3 y = openParams.MapTargetPos;
            // Equal start and target positions mean the player already stands at this point, so no
            // fee is computed and no dialog opens.
            if(x == y)
            {
                TipMgr.ShowMsg("正在该坐标");
                return;
            }
            else
            {
                string str_TipContents = "";
                //计算需要支付的金额
                //距离
                float distance = Vector3.Distance(x, y);

                MapPoint.MapPointConfig script = transform.GetComponent<MapPoint.MapPointConfig>();
                
                //根据地图配置中的金额配置计算给多少钱
                BigMapInfo config = DataStorage.GetObject<BigMapInfo>(openParams.CityKey);

                //单次跳转金额
                double Cost = Math.Round((double)distance);

                string confirmText = "";
                
                //驿站开启ID
                PlayerQuest quest = Data.Task.GetQuestData(config.GetCityObject().OpenPost);

                // The fee and dialog are offered only when the post-opening quest exists and its
                // reward has been taken. Otherwise control falls out of both branches to the
                // not-open message at the end.
                if(quest != null && quest.IsGetReward)
                {
                    foreach(PlayerInventoryItem item in config.Gold)
                    {
                        // Each Gold entry scales the running fee by Count × 0.1, so entries
                        // compound: counts 10 and 20 give ×1 and then ×2. Math.Round rounds halves
                        // to even, so a distance of 12.5 starts the fee at 12.
                        Cost *= item.Count * 0.1;
                    }
                    //获取城市折扣
                    PlayerCityItem cityDataCache =
                        Get<DataManager>().dataCache.Data.Citys.Where(o => o.Info == config.City)
                        .FirstOrDefault();
                    // Picks the station row for this city at the player's current station level,
                    // which comes from the cached city data.
                    CourierStation courierStation = DataStorage.GetObjects<CourierStation>().Where(o => o.City == config.City&&o.Level==cityDataCache.CourierStationLv).FirstOrDefault();
                    if (courierStation == null)
                    {
                        TipMgr.ShowMsg("缺少配置");
                        return;
                    }
                    // Discount is a percentage: a fee of 124 with discount 80 gives 124 × 80 ×
                    // 0.01 = 99.2, floored to 99.
                    Cost = Math.Floor(Cost * courierStation.Discount *0.01f);
                    
                    //判断包裹中是否有跑商物品如果有 跳转需要附加跑马费用
                    if (GetBagData().GetBagItemListByItemId("commodity").Count > 0)
                    {
                        // The flat 10 is added after the discount, so it is never discounted.
                        Cost += 10;
                        confirmText = "立即启程";
                        str_TipContents= StringHelper.GetRyanTextLine($"这这货物太..太...贵重了！由于携带了跑商物品，需要支付马车费{Cost}！");
                    }
                    else
                    {
                        confirmText = "确定";
                        str_TipContents = StringHelper.GetRyanTextLine($"是否消耗银两{Cost} 前往{config.Name}？！");
                    }

                    // The dialog calls ConfirmClick when accepted. The return below keeps the
                    // not-open message from also showing.
                    UIManager.Instance.Show("Panel_ConfirmTips",
                        new OpenParam()
                        {
                            msgStr = str_TipContents
                            , confirmText = confirmText
                            , actionCall =ConfirmClick

                        });
                    return;
                }
                
            }
            TipMgr.ShowMsg("驿站没有开通不能使用传送功能");
      
        });
    }

    /// <summary>
    /// Runs when the confirm dialog is accepted. It recomputes the fee from distance, Gold and the
    /// station discount (the fee shown), without the commodity surcharge, and checks it against the
    /// held count.
    /// </summary>
    private void ConfirmClick(string indexStr)
    {
        Vector3 y = openParams.MapTargetPos;
        //距离
        float distance = Vector3.Distance(openParams.MapStartPos, y);

        //根据地图配置中的金额配置计算给多少钱
        BigMapInfo config = DataStorage.GetObject<BigMapInfo>(openParams.CityKey);

        double Cost = Math.Round((double)distance);

        // Reassigned on every loop pass, so it ends as the held count of the last Gold entry's
        // item. With no Gold entries it stays 0, and any positive fee then fails the check.
        int nNum = 0;

        foreach (PlayerInventoryItem item in config.Gold)
        {
            nNum = GetBagData().GetBagItemCountByItemId(item.Item);
            //单次跳转金额
            Cost *= item.Count * 0.1;
        }
        // Relies on a matching station row, which the button handler has already found before it
        // opened this dialog.
        Cost = Math.Floor(Cost * GetDiscount(config) * 0.01f);
        if (Cost > nNum)
        {
            TipMgr.ShowMsg("金币不足");
            return;
        }

        // An empty target key stops here: nothing is sent and a configuration message shows
        // instead.
        if (config.MoveTo.TargetPos.Key.Length != 0)
        {
            //请求扣费
            Get<CityModelSender>()
                .SendMapTransfer(
                    new MapTransfer()
                    {
                        ItemCost = GetInventoryItems()
                    },NetworkDeliveryMethods.ReliableSequenced)
                .OnResult(o =>
                {
                    // The player move is queued only after the server answers the transfer
                    // request; the city map and its tips close (all panels but the tips and the
                    // main panel) as the player leaves.
                    UIManager.Instance.CloseAll();
                    Get<DataManager>().PlayerMoveEvent = config.MoveTo;
                });
        }
        else
            TipMgr.ShowMsg("配置未配问题");
    }

    public override void Open(OpenParam openParam = null)
    {
        base.Open(openParam);
        // Must be stored before UpdateView, which reads it.
        openParams = openParam;

        UpdateView();
    }

    /// <summary>
    /// 更新显示
    /// </summary>
    public void UpdateView()
    {
        //距离
        float distance = Vector3.Distance(openParams.MapStartPos, openParams.MapTargetPos);
            
        //根据地图配置中的金额配置计算给多少钱
        BigMapInfo config = DataStorage.GetObject<BigMapInfo>(openParams.CityKey);

        cityName.text = config.Name;
        introduce.text = config.MapIntroduce;
        
        // A destination without a target map hides the fee, grays the panel and disables the
        // button together.
        costTips.gameObject.SetActive(config.MoveTo.TargetMap != null);
        Gray.SetGray(config.MoveTo.TargetMap == null);
        transferBtn.interactable = config.MoveTo.TargetMap != null;

        //单次跳转金额
        double Cost = Math.Round((double)distance);
        foreach (PlayerInventoryItem item in config.Gold)
        {
            Cost *= item.Count * 0.1;
        }
                  
        //获取城市折扣
        PlayerCityItem cityDataCache =
            Get<DataManager>().dataCache.Data.Citys.Where(o => o.Info == config.City)
            .FirstOrDefault();
        CourierStation courierStation = DataStorage.GetObjects<CourierStation>().Where(o => o.City == config.City&&o.Level==cityDataCache.CourierStationLv).FirstOrDefault();
                    
        // With no station row, the name and introduction are already filled in, but costTips keeps
        // whatever text it had before.
        if (courierStation == null)
        {
            TipMgr.ShowMsg("缺少配置");
            return;
        }
                    
        // Same formula as the button handler, so the fee shown here matches the dialog's fee
        // before any commodity surcharge.
        Cost = Math.Floor(Cost * courierStation.Discount *0.01f);
            
            
        //提示文本
        costTips.text = StringHelper.GetRyanTextLine($"(本次传送将花费{Math.Floor(Cost)}文)");
    }

    /// <summary>
    /// 获取需要支付的花费
    /// 根据传送扣费配置获取
    /// </summary>
    /// <returns></returns>
    private List<PlayerInventoryItem> GetInventoryItems()
    {
        //转换类型
        BigMapInfo config = DataStorage.GetObject<BigMapInfo>(openParams.CityKey);
        List<PlayerInventoryItem> itemCost = new List<PlayerInventoryItem>();
        Vector3 x = openParams.MapStartPos;
        Vector3 y = openParams.MapTargetPos;
        //单次跳转金额
        double Cost = Math.Round((double)Vector3.Distance(x, y));
        // Looked up once and shared by every cost entry.
        int discount = GetDiscount(config);
        foreach (PlayerInventoryItem item in config.Gold)
        {
            PlayerInventoryItem playerInventory = new PlayerInventoryItem();
            // Each entry is priced from the rounded distance and its own Count alone, not from a
            // running product. With distance 124, Count 10 and discount 80 the result is floor(124
            // × 1 × 80 × 0.01) = 99.
            playerInventory.Count = (int)Math.Floor(Cost * (item.Count * 0.1) * discount * 0.01f);
            playerInventory.Item = item.Item;
            itemCost.Add(playerInventory);
        }

        return itemCost;
    }

    /// <summary>
    /// The discount (a percentage) of the city's courier station at the player's station level.
    /// </summary>
    private int GetDiscount(BigMapInfo config)
    {
        PlayerCityItem cityDataCache =
            Get<DataManager>().dataCache.Data.Citys.Where(o => o.Info == config.City)
            .FirstOrDefault();
        // If the player's city or the station row is missing, FirstOrDefault yields null and the
        // member access throws.
        return DataStorage.GetObjects<CourierStation>().Where(o => o.City == config.City&&o.Level==cityDataCache.CourierStationLv).FirstOrDefault().Discount;
    }
}
