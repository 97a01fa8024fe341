/*
 * Builds on-hook dispatch order state from the player's cached data, read through the DataManager
 * passed to InitData; InitData must run first because the other methods use that manager.
 * GetOnHookOrders finds the table row for the current dispatch level, copies its limits and texts
 * into the public fields, and resolves each order id in the player's list to its table entry.
 * CheckNeedRefreshOrder invokes UpdatesOnHookOrder once the refresh time has passed and fewer than
 * five orders are held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;

public class OnHookDispatchData
{

    DataManager manager;
    public void InitData(DataManager dataManager)
    {
        manager = dataManager;
    }
    public int refreshTime;
    public int maxNum;
    public int maxExp;
    public int OrderListCount;
    public int Num;
    public int OrderIndex;
    public string lvTxt;

    public  void InitWorkerData()
    {
        var level = manager.dataCache.Data.OnHookDispatch.Lv;
        // The level is matched against limitLevel, and the first matching row is used.
        var value = DataStorage.GetObjects<OnHookDispatchInfo>()
                        .Where(o => o.limitLevel == level)
                        .FirstOrDefault();
        maxExp = value.Exp;
    }

    public OnHookDispatchOrderInfo AddAwaitOrder()
    {
        // Returns a new placeholder with empty icon and title; it is not added to any list.
        return new OnHookDispatchOrderInfo()
        {
            Icon = "",
            Title = "",
        };
    }

    public void CheckNeedRefreshOrder()
    {
        var data = manager.dataCache.Data;
        if (data.OnHookDispatch != null && data.OnHookDispatch.Lv > 0)
        {
            var serverTime = manager.ServerTimeStamp;
            bool isOverdue = data.OnHookDispatch.OrderRefreshTiem <= serverTime ? true : false;
            // A refresh time of 0 never triggers; a time at or before server time counts as due,
            // but only while fewer than 5 orders are held.
            if (data.OnHookDispatch.OrderRefreshTiem > 0 && isOverdue && data.OnHookDispatch.OrderList.Count < 5)
            {
                Rexes.UpdatesOnHookOrder.Invoke(new Future<EmptyResult>());
            }
        }
    }

    public List<OnHookDispatchOrderInfo> GetOnHookOrders()
    {
        List<OnHookDispatchOrderInfo> result = new List<OnHookDispatchOrderInfo>();
        var data = manager.dataCache.Data;
        if (data.OnHookDispatch != null && data.OnHookDispatch.Lv > 0)
        {
            int lv = data.OnHookDispatch.Lv;
            var orderList = data.OnHookDispatch.OrderList;
            // If no row matches the level, the public fields keep their previous values.
            var tableValue = DataStorage.GetObjects<OnHookDispatchInfo>().Where(o => o.Level == lv).FirstOrDefault();
            if (tableValue != null)
            {
                maxNum = tableValue.MaxShowNum;
                maxExp = tableValue.Exp;
                Num = tableValue.RefreshNum;
                lvTxt = tableValue.LevelDec;
                refreshTime = tableValue.RefreshOrder.Time;
            }


            foreach (string itemId in orderList)
            {
                // Each id scans all order infos. Ids with no match are skipped, so OrderListCount
                // can be lower than the number of ids.
                var curOrder = DataStorage.GetObjects<OnHookDispatchOrderInfo>().Where(o => DataStorage.GetDataId(o) == itemId)
                    .FirstOrDefault();
                if (curOrder != null)
                {
                    result.Add(curOrder);
                }
                
               
            }
            OrderListCount = result.Count;
        }
        return result;
    }
}
