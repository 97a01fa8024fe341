/*
 * Decides which calendar activities are open and builds week labels, using ActivityValendarInfo
 * rows from DataStorage and the DataManager's server timestamp. The date and time checks turn the
 * configured month-day or hour:minute strings into local times in the current year or on the
 * current day. They convert those times to Unix seconds and compare them with the server time.
 * Open state comes from function open points named ActivityGroupID_{id}, and CheckDefaultActivity
 * sets these to 1 on the server for rows that have no TaskCondition. InitData must run before any
 * method that reads the manager.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZalreRen.Models.CoreModels;


/// <summary>
/// Answers calendar questions for timed activities, reading ActivityValendarInfo rows from
/// Melvitor.DataStorage and open-point state from the DataManager passed to InitData.
/// </summary>
public class ActivityValendarData 
{
    /// <summary>
    /// Stays null until InitData runs, so server time and open-point calls fail before then.
    /// </summary>
    private DataManager manager;
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="dataManager"></param>
    public void InitData(DataManager dataManager)
    {
        manager = dataManager;
    }


    public void TestTime()//获取时间
    {
        var timeStamp = manager.ServerTimeStamp;
        DateTime dt = DateTime.Now;
        dt.AddSeconds(timeStamp);
        // The hh format gives a 12-hour clock with no AM/PM marker.
        var tiemeTamp = dt.ToString("yyyy/MM/dd hh:mm:ss");
    }
    //获取属于星期几
    public void time1()
    {
        DateTime dt2 = DateTime.Now;
        // Going through the short date string drops the time of day before the weekday name is
        // formatted.
        string t2 = dt2.ToShortDateString().ToString();
        Debug.LogError("time1::" + DateTime.Parse(t2).ToString("ddd"));
        Debug.LogError(t2);
    }
    /// <summary>
    /// 判断活动是否开启 npc显示时间
    /// </summary>
    /// <returns></returns>
    public bool GetActivityOpenByDate(int activityID)
    {
        var activityInfo = Melvitor.DataStorage.GetObjects<ActivityValendarInfo>().Where(o => o != null && o.ActivityID == activityID).FirstOrDefault();
        if (activityInfo == null)
            return false;
        // ActivityDuration is expected as "start/end", each part "month-day", e.g. "3-1/3-15".
        string[] date = activityInfo.ActivityDuration.Split('/');
        var timeStamp = manager.ServerTimeStamp;
        DateTime dt = ZalreRen.Helpers.TimeHelper.TimeStampToDateTime(timeStamp).ToLocalTime();
        // Both bounds are built in the current local year, so the window repeats every year.
        int _year = int.Parse(dt.ToString("yyyy"));//当前的年份
        int _startMonth = 0;//开始月份
        int _startday = 0;//开始天数
        int _endMonth = 0;//结束月份
        int _endday = 0;//结束天数
        bool IsOpen = true;
        if (date.Length >= 2)
        {
            string[] begin = date[0].Split('-');
            string[] end = date[1].Split('-');
            if (begin.Length >= 2 && end.Length >= 2)
            {
                _startMonth = int.Parse(begin[0]);
                _startday = int.Parse(begin[1]);
                _endMonth = int.Parse(end[0]);
                _endday = int.Parse(end[1]);
                // For "3-1/3-15" the bounds are local midnight on March 1 and March 15. The strict
                // comparison below therefore treats March 15 itself as closed.
                DateTime dateTime1 = new DateTime(_year, _startMonth, _startday, 0, 0, 0);
                DateTime dateTime2 = new DateTime(_year, _endMonth, _endday, 0, 0, 0);
                // Converting the local midnights to UTC seconds since 1970 puts the bounds on the
                // same seconds scale as ServerTimeStamp.
                TimeSpan ts1 = dateTime1.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0);
                TimeSpan ts2 = dateTime2.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0);
                var time1 = Convert.ToInt64(ts1.TotalSeconds);
                var time2 = Convert.ToInt64(ts2.TotalSeconds);
                IsOpen = (timeStamp > time1) && (timeStamp < time2) ? true : false;
            }
            else
            {
                IsOpen = false;
            }
        }

        else
        {
            IsOpen = false;
        }
        return IsOpen;
    }
    /// <summary>
    /// 每天时间限制   UI活动显示
    /// </summary>
    /// <param name="activityID"></param>
    /// <returns></returns>
    public bool GetActivityOpenByTime(int activityID)
    {
        var activityInfo = Melvitor.DataStorage.GetObjects<ActivityValendarInfo>().Where(o => o != null && o.ActivityID == activityID).FirstOrDefault();
        if (activityInfo == null)
            return false;
        // ActivityTime is expected as "HH:mm-HH:mm", e.g. "10:00-22:30", and is applied to today's
        // local date.
        string[] time = activityInfo.ActivityTime.Split('-');
        var timeStamp = manager.ServerTimeStamp;
        DateTime dt = ZalreRen.Helpers.TimeHelper.TimeStampToDateTime(timeStamp).ToLocalTime();
        string[] oTime = dt.ToString("yyyy/MM/dd").Split('/');
        int _year = int.Parse(oTime[0]);//当前的年份
        int _month = int.Parse(oTime[1]);
        int _day = int.Parse(oTime[2]);
        // If either side of ActivityTime lacks a colon, this initial true is returned unchanged.
        bool IsOpen = true;
        if (time.Length >= 2)
        {
            string begin = time[0];
            string end = time[1];
            string[] begin1 = begin.Split(':');
            string[] end1 = end.Split(':');
            if (begin1.Length >= 2 && end1.Length >= 2)
            {
                int _startHoure = int.Parse(begin1[0]);//开始小时
                int _startMin = int.Parse(begin1[1]);//开始分钟
                int _endHoure = int.Parse(end1[0]);//结束小时
                int _endMin = int.Parse(end1[1]);//结束分钟
                DateTime dateTime1 = new DateTime(_year, _month, _day, _startHoure, _startMin, 0);
                DateTime dateTime2 = new DateTime(_year, _month, _day, _endHoure, _endMin, 0);
                TimeSpan ts1 = dateTime1.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0);
                TimeSpan ts2 = dateTime2.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0);
                var time2 = Convert.ToInt64(ts1.TotalSeconds);
                var time3 = Convert.ToInt64(ts2.TotalSeconds);
                // Both ends are exclusive, so exactly 10:00:00 and 22:30:00 count as closed.
                IsOpen = ((time2 < timeStamp) && (time3 > timeStamp)) ? true : false;
            }

        }
        else
        {
            IsOpen = false;
        }
        return IsOpen;
    }

    /// <summary>
    /// 获取本周星期一的日期
    /// </summary>
    /// <returns></returns>
    public string GetDateTimeWeekFirstDayMon()
    {
        var timeStamp = manager.ServerTimeStamp;
        DateTime dt = ZalreRen.Helpers.TimeHelper.TimeStampToDateTime(timeStamp).ToLocalTime();
        var day = Convert.ToInt32(dt.DayOfWeek);//今天的周几
        // Maps Sunday=0..Saturday=6 to days since Monday. Wednesday (3) becomes 2 and Sunday
        // becomes 6.
        day = day == 0 ? 6 : day - 1;
        int sun = -1 * day;
        // The time of day is kept, and only Month and Day are formatted, e.g. "3.4".
        DateTime firstWeekendDay = dt.AddDays(sun);
        return firstWeekendDay.Month.ToString() + "." + firstWeekendDay.Date.Day.ToString();
    }

    public string GetDateTimeWeekLastDaySun()
    {
        var timeStamp = manager.ServerTimeStamp;
        DateTime dt = ZalreRen.Helpers.TimeHelper.TimeStampToDateTime(timeStamp).ToLocalTime();
        var day = Convert.ToInt32(dt.DayOfWeek);//今天的周几
        // Sunday becomes 7, so sun is 0 and Sunday returns itself. Monday (1) moves 6 days ahead.
        day = day == 0 ? 7 - day : day;
        int sun = 7 - day;
        DateTime firstWeekendDay = dt.AddDays(sun);
        return firstWeekendDay.Month.ToString() + "." + firstWeekendDay.Date.Day.ToString();
    }

    /// <summary>
    /// Returns a Monday-first index from 0 (Monday) to 6 (Sunday), the same offset used to step
    /// back to Monday above.
    /// </summary>
    public int GetDateTimeWeek()
    {
        var timeStamp = manager.ServerTimeStamp;
        DateTime dt = ZalreRen.Helpers.TimeHelper.TimeStampToDateTime(timeStamp).ToLocalTime();
        int today = 1;//今天的周几
        switch (dt.DayOfWeek)
        {
            case DayOfWeek.Friday:
                today = 4;
                break;
            case DayOfWeek.Monday:
                today = 0;
                break;
            case DayOfWeek.Saturday:
                today = 5;
                break;
            case DayOfWeek.Sunday:
                today = 6;
                break;
            case DayOfWeek.Thursday:
                today = 3;
                break;
            case DayOfWeek.Tuesday:
                today = 1;
                break;
            case DayOfWeek.Wednesday:
                today = 2;
                break;
        }
        return today;
    }
    //获取时间数据
    public List<int> GetDateTimeWeekFirstDayMonAndDay()
    {
        List<int> dateList = new List<int>();
        var timeStamp = manager.ServerTimeStamp;
        DateTime dt = ZalreRen.Helpers.TimeHelper.TimeStampToDateTime(timeStamp).ToLocalTime();
        var day = Convert.ToInt32(dt.DayOfWeek);//今天的周几
        day = day == 0 ? 6 : day - 1;
        int sun = -1 * day;
        DateTime firstWeekendDay = dt.AddDays(sun);
        string dateStr = firstWeekendDay.Month.ToString() + "." + firstWeekendDay.Date.Day.ToString();
        // The list holds [today's year, Monday's month, Monday's day], in the form GetDateStr
        // takes as its first three arguments.
        dateList.Add(dt.Year);
        dateList.Add(firstWeekendDay.Month);
        dateList.Add(firstWeekendDay.Date.Day);
        return dateList;
    }

    public string GetDateStr(int Year, int Month, int Day, int i)
    {
        DateTime dateTime1 = new DateTime(Year, Month, Day, 0, 0, 0);
        // Adds i days to the given date, so month 3, day 30 and i = 2 give "04.01".
        return dateTime1.AddDays(i).ToString("MM.dd");
    }

    /// <summary>
    ///  获取ActivityValendarCellData集合
    /// </summary>
    /// <returns></returns>
    public List<ActivityValendarCellData> GetActivityItemList()
    {
        var total = Melvitor.DataStorage.GetObjects<ActivityValendarInfo>();
        var cellList = new List<ActivityValendarCellData>();
        foreach (var v in total)
        {
            var cell = new ActivityValendarCellData();
            cell.info = DataStorage.GetDataId(v);
            // Enum.Parse throws if FunctionOpenType has no ActivityGroupID_{id} member for a row's
            // ActivityID.
            if (manager.functionOpenMgr.GetOpenPointStateInt((FunctionOpenType)Enum.Parse(typeof(FunctionOpenType), string.Format("ActivityGroupID_{0}", v.ActivityID))) == 1)
            {
                cell.TaskOpen = true;
                // A duration of "-1" means no date window, so the activity counts as open in time.
                // When TaskOpen is false, TimeOpen keeps its default.
                if (v.ActivityDuration != "-1")
                {
                    cell.TimeOpen = GetActivityOpenByDate(v.ActivityID);
                }

                else
                {
                    cell.TimeOpen = true;
                }


            }
            else
            {
                cell.TaskOpen = false;
            }
            cellList.Add(cell);
        }
        return cellList;
    }

    public Dictionary<int, List<ActivityValendarCellData>> GetActivityWeekItemDic()
    {
        Dictionary<int, List<ActivityValendarCellData>> activityInfo = new Dictionary<int, List<ActivityValendarCellData>>();//id0,[下标0-1]

        return activityInfo;
    }
    /// <summary>
    /// 显示小红点数量  默认是2 最少被2天包围 多余2天 全部显示
    /// </summary>
    /// <param name="activityId"></param>
    /// <returns></returns>
    public List<int> GetActivityWeekImageList(int activityId)
    {
        // Each entry is the length so far of the current run of 1s in ActivityWeek. For example,
        // [1,1,0,1] gives [1,2,0,1].
        List<int> Id = new List<int>();
        // Unlike the other lookups, this one does not skip null rows, and an unknown activityId
        // leaves info null.
        var info = Melvitor.DataStorage.GetObjects<ActivityValendarInfo>().Where(o => o.ActivityID == activityId).FirstOrDefault();
        int num = 0;
        for (int i = 0; i < info.ActivityWeek.Count; i++)
        {
            if (info.ActivityWeek[i] == 1)
            {
                num++;
                Id.Add(num);
            }
            else
            {
                Id.Add(0);
                num = 0;
            }
        }

        return Id;
    }
    /// <summary>
    /// 获取kj图片  <第几个集合中的图片，活动Id>
    /// </summary>
    /// <returns></returns>
    public int GetActivityWeekNum(int activityId, int week)
    {
        // week must be a valid index into ActivityWeek, or the indexer throws.
        var imageList = GetActivityWeekImageList(activityId);
        int num = 0;
        if (imageList[week] == 0)
        {
            num = 0;
        }
        else
        {
            // The running count at week plus the number of later nonzero entries gives the full
            // length of the run. For [1,2,0,1], week 0 and week 1 both return 2, and week 3
            // returns 1.
            num = imageList[week];
            for (int i = 1; i <= imageList.Count; i++)
            {
                if (imageList.Count <= week + i || imageList[week + i] <= 0)
                {
                    break;
                }
                num++;
            }
        }
        return num;
    }




    /// <summary>
    /// 活动配置表中 TaskCondition为null 默认条件
    /// </summary>
    public void CheckDefaultActivity()
    {
        var total = Melvitor.DataStorage.GetObjects<ActivityValendarInfo>();
        foreach (var v in total)
        {
            if (v.TaskCondition == null)
            {
                // Only open points still at 0 are changed, so a point already at 1 or any other
                // value is left alone.
                if (manager.functionOpenMgr.GetOpenPointStateInt((FunctionOpenType)Enum.Parse(typeof(FunctionOpenType), string.Format("ActivityGroupID_{0}", v.ActivityID))) == 0)
                {
                    manager.ChangeOpenPointToServer((int)Enum.Parse(typeof(FunctionOpenType), string.Format("ActivityGroupID_{0}", v.ActivityID)), 1);
                }
            }

        }
    }

}
