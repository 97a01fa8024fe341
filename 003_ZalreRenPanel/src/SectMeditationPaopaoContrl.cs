/*
 * Runs one meditation bubble round. Init sets how many bubbles appear (nine, or up to eleven on
 * luck rolls) and each bubble's share of progress. CreatreInfo hands out weighted random timings
 * until that count is used up. AddProgress adds each graded click, notifies the main view on every
 * Progress set and raises PaopaoEnd once enough clicks arrive. Init resets only limitCount and
 * spaceNum; curCount and curClickCount keep their values.
 */
using System.Collections.Generic;
using UnityEngine;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.SectModels;

public class SectMeditationPaopaoContrl
{
    public MeditationPaopaoInfo Info { get { return GameConfigInfo.Default.MeditationPaopao; } }

    System.Action<int> MainViewCall;

    private int progress;
    public int Progress { get { return progress; } set { progress = value; if (MainViewCall != null) MainViewCall(progress); } }
    private int spaceNum = 0;
    private int luckyNum = 0;
    int limitCount = 9;
    int curClickCount = 0;
    int curCount = 0;
    public SectMeditationPaopaoContrl(int lucky,System.Action<int> mainViewCall)
    {
        MainViewCall = mainViewCall;
        // Converts the luck percent to a 0–10000 scale, e.g. 5 gives 500.
        luckyNum = lucky * 100;
    }

    public void Init()
    {
        limitCount = 9;
        // Random.Range excludes its upper bound, so the draw is 0–9999 and 500 passes about 5% of
        // the time; the second roll uses a range three times wider.
        if (Random.Range(0, 10000) <= luckyNum)
        {
            limitCount++;
            if (Random.Range(0, 30000) <= luckyNum)
            {
                limitCount++;
            }
        }
        // Integer share per bubble: 9 gives 1111, 10 gives 1000, 11 gives 909.
        spaceNum = 10000 / limitCount;
    }

    public MeditationPaopaoTimeData CreatreInfo()
    {
        if (curCount >= limitCount)
        {
            return null;
        }

        MeditationPaopaoTimeData data = new MeditationPaopaoTimeData();
        List<int> tmpTimeWeightList = new List<int>();
        for (int i = 0; i < Info.TotalTimes.Count; i++)
        {
            tmpTimeWeightList.Add(Info.TotalTimes[i].Weight);
        }
        // Only the first picked index is used; the entry's Index is the time in milliseconds.
        var totalIndex = MathfHelper.WeightRandom(tmpTimeWeightList)[0];
        data.TotalTime = Info.TotalTimes[totalIndex].Index;

        List<int> tmpSpWeightList = new List<int>();
        for (int i = 0; i < Info.CreatreSpace.Count; i++)
        {
            tmpSpWeightList.Add(Info.CreatreSpace[i].Weight);
        }

        var spIndex = MathfHelper.WeightRandom(tmpSpWeightList)[0];
        data.SpaceTime = Info.CreatreSpace[spIndex].Index;
        curCount++;
        return data;
    }

    public void AddProgress(int pec)
    {
        // pec is in ten-thousandths, e.g. spaceNum 1111 with pec 8000 adds 888.
        Progress += (int)(spaceNum * pec / 10000f);
        curClickCount++;
        // Every reported result counts as a click, Bad ones included.
        if (curClickCount >= limitCount)
        {
            Rexes.PaopaoEnd.Invoke(new Melvitor.Future<Melvitor.EmptyResult>());
        }
    }
}

public class MeditationPaopaoTimeData
{
    public int TotalTime;
    public int SpaceTime;
}
