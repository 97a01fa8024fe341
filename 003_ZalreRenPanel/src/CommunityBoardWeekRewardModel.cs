/*
 * Drives the weekly reward strip: a slider of weekly progress, one reward item per child of
 * ItemLayer, and a countdown to the weekly reset. Init must run before SetSlider, because it
 * collects the items, orders the milestone ids by threshold, subscribes the clicks and starts the
 * countdown coroutine. RemoveListener disposes the subscriptions and stops the countdown. A click
 * either toggles the item's reward preview or, when its red marker is active, asks the server for
 * the reward and raises QuestUpdate on reply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.UnityRex;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;

public class CommunityBoardWeekRewardModel : ViewBehaviour
{

    public Text NumTxt;
    public Text ReTimeTxt;
    public Slider WeekSlider;
    public RectTransform ItemLayer;

    List<CommunityBoardWeekRewardItem> items;
    private List<int> rewardNums;
    private List<string> rewardKeys;

    public void Init()
    {
        var num = ItemLayer.childCount;
        items = new List<CommunityBoardWeekRewardItem>();
        for (int i = 0; i < num; i++)
        {
            var item = ItemLayer.GetChild(i).GetComponent<CommunityBoardWeekRewardItem>();
            items.Add(item);
            item.RewardView.SetActive(false);
        }

        var rawDatas = DataStorage.GetObjects<CommunityBoradWeekInfo>().ToList();

        rewardNums = new List<int>();
        rewardKeys = new List<string>();
        for (int i = 0; i < rawDatas.Count; i++)
        {
            rewardNums.Add(rawDatas[i].Num);
        }

        // Thresholds are sorted ascending and ids are appended in that order, so rewardKeys[i]
        // matches the i-th smallest Num; two milestones sharing a Num each add both ids, giving
        // four keys.
        rewardNums.Sort();
        for (int i = 0; i < rewardNums.Count; i++)
        {
            for (int j = 0; j < rawDatas.Count; j++)
            {
                if (rawDatas[j].Num == rewardNums[i])
                {
                    rewardKeys.Add(DataStorage.GetDataId(rawDatas[j]));
                }
            }
        }
        AddListener();

        // Stopping by name first keeps a repeated Init from running two countdowns at once.
        StopCoroutine("RefreshTimer");
        StartCoroutine("RefreshTimer");

    }

    void AddListener()
    {
        for (var i = 0; i < items.Count; i++)
        {
            // currIndex gives each lambda its own copy of the loop index.
            var currIndex = i;
            Listeners += items[i].Btn.AsRexListener().Subscribe(o => { OnClick(currIndex); });
        }
    }

    public void RemoveListener()
    {
        Listeners?.Dispose();
        StopCoroutine("RefreshTimer");
    }

    public void SetSlider(int num)
    {
        // The slider maximum is the largest threshold, so this needs at least one milestone, and a
        // full bar means the last milestone is reached.
        WeekSlider.maxValue = rewardNums[rewardNums.Count - 1];
        WeekSlider.value = num;
        for (int i = 0; i < items.Count; i++)
        {
            // Items beyond the milestone count are given null data.
            if (i < rewardNums.Count)
                items[i].SetData(rewardKeys[i]);
            else
                items[i].SetData(null);
        }
        UpdateState();

        NumTxt.text = num.ToString();
    }

    private void UpdateState()
    {
        var rewardArr = Get<DataManager>().dataCache.Data.CommunityBoradWeekFinishReward;

        // Only the first rewardKeys.Count items are updated, each comparing the slider value just
        // set from num with its own threshold.
        for (var i = 0; i < rewardKeys.Count; i++)
        {
            items[i].UpdateState(WeekSlider.value);
        }
    }

    private void OnClick(int index)
    {
        // Claimed items and items that cannot be claimed both toggle the preview; only a
        // red-marked item sends a claim.
        if (items[index].BeRewardObj.activeInHierarchy)
        {
            items[index].RewardView.SetActive(!items[index].RewardView.activeInHierarchy);
        }
        else if (items[index].RedObj.activeInHierarchy)
        {
            var future = Get<QuestModelSender>().SendGetComminityWeekReward(new GetComminityWeekReward() { CommunityBoradWeekId = rewardKeys[index] });
            future.OnResult(o =>
            {
                Rexes.QuestUpdate.Invoke(new Future<EmptyResult>());
            });
        }
        else
        {
            items[index].RewardView.SetActive(!items[index].RewardView.activeInHierarchy);
        }
    }

    IEnumerator RefreshTimer()
    {
        // The target is next Monday 00:00 UTC. DayOfWeek is shifted so Monday is 0 and Sunday is
        // 6, and 7 minus that is added to today's date; on Wednesday (2), 5 days are added.
        var today = System.DateTime.UtcNow;
        var dayofweek = (int)today.DayOfWeek - 1;
        if (dayofweek == -1)
            dayofweek = 6;
        var time = new DateTime(today.Year, today.Month, today.Day).AddDays(7 - dayofweek);
        // The target is computed once; after it passes, every unit is non-positive and only the
        // label is shown.
        while (true)
        {
            var restTime = time - System.DateTime.UtcNow;

            // index counts the units written, so at most two show: 2 days 3 hours stops there, 5
            // hours 12 minutes shows both, and zero units are skipped.
            var index = 0;
            string str = "奖励刷新: ";
            if (restTime.Days > 0)
            {
                str += string.Format("{0}天", restTime.Days);
                index++;
            }
            if (restTime.Hours > 0)
            {
                str += string.Format("{0}小时", restTime.Hours);
                index++;
            }
            if (index < 2 && restTime.Minutes > 0)
            {
                str += string.Format("{0}分", restTime.Minutes);
                index++;
            }
            if (index < 2 && restTime.Seconds > 0)
            {
                str += string.Format("{0}秒", restTime.Seconds);
                index++;
            }
            ReTimeTxt.text = str;
            yield return new WaitForSeconds(1f);
        }
    }
}
