/*
 * Computes a city's prosperity-driven values from the shared tables in DataStorage and the
 * player's city state from DataManager. These values are the level bonus rows, the element info
 * for today's weekday, the material-need tier rows, and the wealth a donation of gold and items
 * would add. Tier rows are filtered by city and by whether server time falls on Saturday or
 * Sunday, then walked in stored order. Gold is priced tier by tier with each row's MoneyOdds, and
 * items with the reached tier's ItemOdds and the day's bull and bad item types. GetDonateValue
 * returns both parts as a two-item list and stores their sum in nowAddValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

public class ProsperousData 
{
    /// <summary>
    /// Set only by InitData, which has to run before any other method because each of them reads
    /// city data or server time through it.
    /// </summary>
    DataManager manager;
    /// <summary>
    /// Written only by GetDonateValue as the sum of its gold and item parts, so it holds the last
    /// preview computed.
    /// </summary>
    public Double nowAddValue = 0;

    public void InitData(DataManager dataManager) {
        manager = dataManager;
    }
    /// <summary>
    /// 获取繁荣度加成
    /// </summary>
    /// <param name="cityKey"></param>
    /// <returns></returns>
    public List<ProsperousInfo> GetArchitectureItemList(string cityKey) {
        PlayerCityItem lvData = manager.GetCityData(cityKey);
        // Keeps the bonus rows whose ProsperousLv equals the city's current Lv; a city with no
        // rows at its level gets an empty list.
        var prosperous = DataStorage.GetObjects<ProsperousInfo>().Where(o => o is ProsperousInfo && o.City == cityKey && o.ProsperousLv == lvData.Lv);
        var list = prosperous.ToList();
        return list;
    }
    /// <summary>
    /// 获取城市五行
    /// </summary>
    /// <param name="cityKey"></param>
    /// <returns></returns>
    public CityFiveElementsInfo GetFiveElementsInfo(string cityKey) {

        var time = manager.ServerTimeStamp;
        // The weekday comes from server time converted to local time, so the day boundary follows
        // the local time zone.
        var timeNow = ZalreRen.Helpers.TimeHelper.TimeStampToDateTime(time).ToLocalTime();
        string weekStr = "";
        // Maps the weekday to the label held in each row's Week field, which the query below
        // compares by exact string match.
        switch (timeNow.DayOfWeek) {
            case DayOfWeek.Friday:
                weekStr = "周五";
                break;
            case DayOfWeek.Monday:
                weekStr = "周一";
                break;
            case DayOfWeek.Saturday:
                weekStr = "周六";
                break;
            case DayOfWeek.Sunday:
                weekStr = "周日";
                break;
            case DayOfWeek.Thursday:
                weekStr = "周四";
                break;
            case DayOfWeek.Tuesday:
                weekStr = "周二";
                break;
            case DayOfWeek.Wednesday:
                weekStr = "周三";
                break;
        }
       var result=DataStorage.GetObjects<CityFiveElementsInfo>().Where(o => o is CityFiveElementsInfo && o.City == cityKey && weekStr == o.Week);
       // Returns the first row for the city and weekday, or null when none matches.
       return result.FirstOrDefault();
    }
    /// <summary>
    /// 是否是周末
    /// </summary>
    /// <returns></returns>
    public bool GetIsWeek() {

        // Saturday and Sunday count as weekend; every other day gives false.
        var time = manager.ServerTimeStamp;
        var timeNow = ZalreRen.Helpers.TimeHelper.TimeStampToDateTime(time).ToLocalTime();
        var isWeek = false;
        switch (timeNow.DayOfWeek) {
            case DayOfWeek.Saturday:
            case DayOfWeek.Sunday:
                isWeek = true;
                break;

            default:
                isWeek = false;
                break;
        }
        return isWeek;
    }
    /// <summary>
    /// 获取当前繁荣度材料消费
    /// </summary>
    /// <returns></returns>
    public CityMaterialNeedInfo GetCityMaterialNeedInfo(string cityKey) {
        var playerCityItem = manager.GetCityData(cityKey);
        var time = manager.ServerTimeStamp;
        var timeNow = ZalreRen.Helpers.TimeHelper.TimeStampToDateTime(time).ToLocalTime();
        var isWeek = false;
        switch (timeNow.DayOfWeek) {
            case DayOfWeek.Saturday:
            case DayOfWeek.Sunday:
                isWeek = true;
                break;

            default:
                isWeek = false;
                break;
        }
        // Keeps tiers whose ProsperousNum does not exceed today's prosperity and returns the last
        // match, which is the current tier when rows are stored in ascending ProsperousNum; with
        // no match the index is -1 and List indexing throws.
        var result=DataStorage.GetObjects<CityMaterialNeedInfo>().Where(o => o is CityMaterialNeedInfo && o.City == cityKey && isWeek == o.IsWeek&&!(o.ProsperousNum>playerCityItem.TodayProsperous));
        var list = result.ToList();
        return list[list.Count-1];        
    }
    /// <summary>
    /// 通过繁荣度获取材料消费
    /// </summary>
    /// <returns></returns>
    public CityMaterialNeedInfo GetMaterialNeedInfoByProsperous(string cityKey,double prosperous) {
        var playerCityItem = manager.GetCityData(cityKey);
        var time = manager.ServerTimeStamp;
        var timeNow = ZalreRen.Helpers.TimeHelper.TimeStampToDateTime(time).ToLocalTime();
        var isWeek = false;
        switch (timeNow.DayOfWeek) {
            case DayOfWeek.Saturday:
            case DayOfWeek.Sunday:
                isWeek = true;
                break;
            default:
                isWeek = false;
                break;
        }
        var datas = DataStorage.GetObjects<CityMaterialNeedInfo>();
        // The extra prosperity is added on top of TodayProsperous before a tier is picked; with
        // today at 40 and prosperous 10, the last row with ProsperousNum at or below 50 is
        // returned.
        var result = datas.Where(o => o is CityMaterialNeedInfo && o.City == cityKey && isWeek == o.IsWeek && o.ProsperousNum <= prosperous+playerCityItem.TodayProsperous);
        var list = result.ToList();
        return list[list.Count - 1];
    }
    /// <summary>
    /// 获取城市繁荣度和捐赠列表
    /// </summary>
    /// <returns></returns>
    public List<CityMaterialNeedInfo> GetMaterialNeedInfoList(string cityKey) {
        PlayerCityItem data = manager.GetCityData(cityKey);
        var time = manager.ServerTimeStamp;
        var timeNow = ZalreRen.Helpers.TimeHelper.TimeStampToDateTime(time).ToLocalTime();
        var isWeek = false;
        switch (timeNow.DayOfWeek) {            
            case DayOfWeek.Saturday:
            case DayOfWeek.Sunday:
                isWeek = true;
                break;
            default:
                isWeek = false;
                break;
        }
        // Returns every tier row for the city and today's weekday or weekend flag, in stored
        // order; both donation walkers treat consecutive entries as consecutive tiers.
        var result = DataStorage.GetObjects<CityMaterialNeedInfo>().Where(o => o is CityMaterialNeedInfo && o.City == cityKey && isWeek == o.IsWeek);
        return result.ToList<CityMaterialNeedInfo>();
    }
    /// <summary>
    /// 获取捐赠金币*捐赠物品属性财富加成
    /// </summary>
    /// <param name="itemList"></param>
    /// <returns></returns>
    public double GetDonateGoldValue( List<PlayerInventoryItem> itemList,string cityKey,int allGoldCount, bool isTrue = false)
    {
        var _allGoldCount = allGoldCount;
        var value = 0.0;
        var rs = 0.0;
        var result = 0;
        if (itemList.Count > 0) {
            // Item wealth is found first so gold is priced from the prosperity reached after the
            // items; GetDonateItemValue calls back here with an empty list, which skips this step
            // and stops the mutual call after one level.
            value = GetDonateItemValue(itemList, cityKey, allGoldCount);
        }
        if (_allGoldCount > 0)
        {
            var data = manager.GetCityData(cityKey);
            var list = GetMaterialNeedInfoList(cityKey);            
            // The cast to int drops any fractional item value before tier thresholds are compared.
            var currentProsperous = (int)(data.TodayProsperous + value);
            var currentValue = 0.0;
            var currentValue1 = 0.0;
            // Finds the first tier i whose next threshold is at or above current prosperity,
            // prices gold there and may spill into tiers i+1 and i+2; each pricing branch breaks,
            // so only one starting tier is used.
            for (int i = 0; i < list.Count; i++) {
                if (list.Count > (i + 1)) {
                    var nextPorsperous = list[i + 1].ProsperousNum;
                    if (currentProsperous <= nextPorsperous)
                    {
                        // Gold needed to reach the next threshold: for current 40, next 100 and
                        // MoneyOdds 50 this is 60*50*0.01*2 = 60.
                        currentValue = Math.Round((nextPorsperous - currentProsperous) * list[i].MoneyOdds * 0.01 * 2,0);
                        if (currentValue >= _allGoldCount)
                        {
                            // All gold fits inside this tier: 40 gold at MoneyOdds 50 gives
                            // 40*50*0.5 = 1000, which the final scaling turns into 10.
                            result = (int)(_allGoldCount* list[i].MoneyOdds*0.5);
                            break;
                        }
                        else {
                            if (list.Count > (i + 2)) {
                                // Cumulative gold needed to also fill tier i+1 up to the threshold
                                // of tier i+2.
                                currentValue1 = currentValue + Math.Round((list[i + 2].ProsperousNum - nextPorsperous) * list[i + 1].MoneyOdds * 0.01 * 2, 0);
                                if (currentValue1 >= _allGoldCount) {
                                    // Gold spans two tiers: the part that reaches the next
                                    // threshold uses tier i odds and the remainder uses tier i+1
                                    // odds.
                                    result =(int)((currentValue* list[i].MoneyOdds+ (_allGoldCount-currentValue) * list[i + 1].MoneyOdds)*0.5);
                                    break;
                                }
                                else {
                                    // Gold passes two thresholds: the prosperity range up to tier
                                    // i+2 is valued at a flat 100 per point and only the gold
                                    // beyond currentValue1 uses tier i+2 odds.
                                    result = (int)((list[i+2].ProsperousNum - currentProsperous)*100+(_allGoldCount - currentValue1) * list[i + 2].MoneyOdds * 0.5);
                                    break;
                                }                           
                            }
                            else {
                                // Tier i+1 is the last row, so all gold past the next threshold is
                                // priced at its odds with no further cap.
                                result = (int)((currentValue * list[i].MoneyOdds + (_allGoldCount - currentValue) * list[i + 1].MoneyOdds) * 0.5);
                                break;
                            }
                        }
                    }
                    else if (list.Count == i + 2) {
                        result = (int)(_allGoldCount * list[list.Count-1].MoneyOdds * 0.5);
                        break;
                    }
                }
            }
            // Scaled down by 100 and rounded; when no tier matched, such as a single-row list,
            // result stays 0.
            rs = Math.Round(result * 0.01, 0);
        }        
        return rs;
    }
    /// <summary>
    /// 获取捐赠物品财富
    /// </summary>
    /// <param name="itemList"></param>
    /// <returns></returns>
    public double GetDonateItemValue(List<PlayerInventoryItem> itemList, string cityKey, int allGoldCount, bool isTrue = false)
    {
        var rs = 0.0;
        var donateGoldValue = 0.0;
        if (allGoldCount > 0) {
            List<PlayerInventoryItem> _itemList = new List<PlayerInventoryItem>();            
            // Gold is priced alone, from TodayProsperous, so the items' starting tier already
            // includes the gold part.
            donateGoldValue = GetDonateGoldValue(_itemList,cityKey,allGoldCount);
        }
        if (itemList.Count>0) {            
            // Today's element info decides whether each item is favoured, disfavoured or neutral.
            CityFiveElementsInfo fiveInfo = GetFiveElementsInfo(cityKey);
            // ItemOdds of the tier reached by today's prosperity plus the gold wealth.
            var itemOdds = GetMaterialNeedInfoByProsperous(cityKey, donateGoldValue).ItemOdds;
            for (int i = 0; i < itemList.Count; i++) {
                var itemTypes = itemList[i].Type;
                int bad = 0;
                int bull = 0;
                int num = 0;
                // Matches each of the item's types against both lists; a type present twice in a
                // list counts twice.
                for (int j =0;j<itemTypes.Count;j++) {
                    for (int k =0;k< fiveInfo.BadItemTypes.Count;k++) {
                        if (itemTypes[j] == fiveInfo.BadItemTypes[k]) {
                            bad++;
                        }
                    }
                    for (int k = 0; k < fiveInfo.BullItemTypes.Count; k++)
                    {
                        if (itemTypes[j] == fiveInfo.BullItemTypes[k])
                        {
                            bull++;
                        }
                    }
                }
                // More bull matches use BullOdds, more bad matches use BadOdds, and a tie,
                // including no matches at all, uses a factor of 100 in their place.
                if (bull > bad)
                {
                    num = itemList[i].GetItemObject().DonateCardinalNum * fiveInfo.BullOdds * itemOdds;
                }
                else if (bull < bad)
                {
                    num = itemList[i].GetItemObject().DonateCardinalNum * fiveInfo.BadOdds * itemOdds;
                }
                else {
                    // Neutral example: DonateCardinalNum 20 and itemOdds 100 give 20*100*100 =
                    // 200000, which the next step turns into 20 wealth.
                    num = itemList[i].GetItemObject().DonateCardinalNum * itemOdds*100;
                }
                // Each item is rounded on its own before it is added to the total.
                rs = rs + Math.Round(num * 0.0001, 0);
                // Odds are re-read with the running total after each item, so later items can fall
                // in a higher tier and list order changes the result.
                itemOdds =GetMaterialNeedInfoByProsperous(cityKey, rs+donateGoldValue).ItemOdds;
            }
        }
        return rs;
    }

    /// <summary>
    /// 生成捐赠列表
    /// </summary>
    public List<double> GetDonateValue(List<PlayerInventoryItem> itemList,int allGoldCount,string cityKey)
    {
        List<double> resultList = new List<double>();

        // 金银的财富
        double GoldValue = 0.0;

        // 物品的财富
        double itemValue = 0.0;

        // Here gold starts from TodayProsperous with no item value added, and items are priced
        // only after gold.
        var data = manager.GetCityData(cityKey);
        var list = GetMaterialNeedInfoList(cityKey);
        // 开始计算
        if (allGoldCount > 0)
        {
            // 金银的繁荣度
            int thisValue = 0;

            // 当前繁荣度
            int currentProsperous = data.TodayProsperous;

            // 当前繁荣度 + 金钱的繁荣度 的值
            double currentValue = 0;
            double currentValue1 = 0;

            // At or above the level's ProsperousLimit, gold is first priced at the last row's
            // odds; the loop below replaces this if some later threshold is still at or above
            // current prosperity.
            if (currentProsperous >= data.GetLvInfo().ProsperousLimit) {
                thisValue = (int)(allGoldCount * list[list.Count-1].MoneyOdds * 0.5);
            }
            // Walks the tiers the same way as GetDonateGoldValue, but has no separate branch for
            // prosperity above the last threshold.
            for (int i = 0; i < list.Count; i++)
            {
                if (list.Count > (i+1)) {
                    int nextProsperous = list[i+1].ProsperousNum;
                    if (currentProsperous <= nextProsperous)
                    {
                        // 当前繁荣度 + 累加繁荣度到达下一阶 的所有繁荣度
                        currentValue = Math.Round((nextProsperous - currentProsperous) * list[i].MoneyOdds * 0.01 * 2 ,0);
                        if (currentValue >= allGoldCount)
                        {
                            // 当前繁荣度 + 金钱的繁荣度 小于下一繁荣度，只计算一次
                            thisValue = (int)(allGoldCount * list[i].MoneyOdds * 0.5);
                            break;
                        }
                        else
                        {
                            
                            if (list.Count > (i + 2))
                            {
                                currentValue1 = currentValue + Math.Round((list[i + 2].ProsperousNum - nextProsperous) * list[i + 1].MoneyOdds * 0.01 * 2, 0);
                                if (currentValue1 >= allGoldCount)
                                {
                                    // 可以计算两次 = 当前繁荣度到达下一阶繁荣度之前 + 到达下一阶繁荣度之后 所得到的的财富
                                    thisValue = (int)((currentValue * list[i].MoneyOdds + (allGoldCount - currentValue) * list[i + 1].MoneyOdds) * 0.5);
                                    break;
                                }
                                else
                                {
                                    // 可以计算两次以上
                                    thisValue = (int)((list[i + 2].ProsperousNum - currentProsperous) * 100 + (allGoldCount - currentValue1) * list[i + 2].MoneyOdds * 0.5);
                                    break;
                                }                                
                            }
                            else {
                                // With tier i+1 as the last row, the gold past the next threshold
                                // is priced at that row's odds.
                                if (currentValue < allGoldCount) {
                                    thisValue = (int)((currentValue * list[i].MoneyOdds + (allGoldCount - currentValue) * list[i + 1].MoneyOdds) * 0.5);
                                    break;
                                }
                            }
                        }
                    }
                }                
            }
            // Scaled down by 100 and rounded, so thisValue 1000 becomes 10.
            GoldValue = Math.Round(thisValue * 0.01, 0);
        }
        // Index 0 always holds the gold wealth, which is 0 when no gold is given.
        resultList.Add((double)GoldValue);
        // 开始计算
        if (itemList.Count > 0)
        {
            // 知道当前繁荣度是走那个区间的,区间的繁荣度对应的加成
            CityFiveElementsInfo fiveInfo = GetFiveElementsInfo(cityKey);
            // 获得加成值
            int odds = GetMaterialNeedInfoByProsperous(cityKey, GoldValue).ItemOdds;
            // A tier with ItemOdds of 0 or less leaves item wealth at 0 for the whole list.
            if (odds > 0) {
                for (int i = 0; i < itemList.Count; i++)
                {
                    var itemTypes = itemList[i].Type;
                    int bad = 0;
                    int bull = 0;
                    int num = 0;
                    for (int j = 0; j < itemTypes.Count; j++)
                    {
                        for (int k = 0; k < fiveInfo.BadItemTypes.Count; k++)
                        {
                            if (itemTypes[j] == fiveInfo.BadItemTypes[k])
                            {
                                bad++;
                            }
                        }
                        for (int k = 0; k < fiveInfo.BullItemTypes.Count; k++)
                        {
                            if (itemTypes[j] == fiveInfo.BullItemTypes[k])
                            {
                                bull++;
                            }
                        }
                    }
                    // 财富值
                    if (bull > bad)
                    {
                        num = itemList[i].GetItemObject().DonateCardinalNum * fiveInfo.BullOdds * odds; ;
                    }
                    else if (bull < bad)
                    {
                        num = itemList[i].GetItemObject().DonateCardinalNum * fiveInfo.BadOdds * odds;
                    }
                    else
                    {
                        num = itemList[i].GetItemObject().DonateCardinalNum * odds * 100;
                    }

                    itemValue = itemValue + Math.Round(num * 0.0001, 0);
                    // Re-read with item plus gold totals so later items can move into a higher
                    // tier.
                    odds = GetMaterialNeedInfoByProsperous(cityKey, itemValue + GoldValue).ItemOdds;
                }
            }
            
        }
        resultList.Add(itemValue);
        // Both entries are always added above, so indexes 0 and 1 exist here.
        nowAddValue = resultList[1] + resultList[0];
        return resultList;
    }
}
