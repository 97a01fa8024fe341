/*
 * Drives the panel where an NPC studies selected items, switching between an info page that
 * previews cost, duration and a success tip, and a result page that reveals progress messages over
 * time. Init binds a controller whose selected items and data-update stream feed every refresh,
 * then starts a one-second coroutine. SetState picks the page, and UpdateState redraws it along
 * with the selection slots. Both UpdateState and the coroutine read the NPC's stored study result
 * and compare its end time with server time. When that end time passes, the coroutine calls
 * UpdateState once to show the result button.
 */
using DG.Tweening;
using Melvitor.UnityRex;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.ViewModels;
using Cinemachine;
using ZalreRen.Models;
using ZalreRenPanel.Tips;
using System.Collections.Generic;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using Melvitor;

public class CanwuInfoView : ViewBehaviour
{
    public CanwuSelectItem[] canwuSelectItems;

    public CanvasGroup InfoCg;
    public CanvasGroup ResultCg;

    public CanwuSelectView SelectView;
    public Animator StateEffAnim;
    [Header("Info")]
    public Text TitleTxt;
    public SimpleItemView costItem;
    public Text CostTimeTxt;
    public Text InfoDescTxt;
    public Button ClearBtn;
    public Button SureBtn;
    public Text PerTxt;

    [Header("ResultInfo")]
    public Text ResultTxt;
    public Text ResultTimeTxt;
    public Slider WaitSlider;
    public Button ResultBtn;

    /// <summary>
    /// Chooses which refresh UpdateState runs, and whether CanwuTimer does any work on a tick.
    /// </summary>
    private State curState;

    private CanwuContrl contrl;

    public enum State
    {
        Info,
        Result
    }

    /// <summary>
    /// Alpha, interactable and blocksRaycasts are set together so the hidden group neither shows
    /// nor swallows clicks meant for the visible one.
    /// </summary>
    private void SetInfoState()
    {
        InfoCg.alpha = 1;
        InfoCg.interactable = true;
        InfoCg.blocksRaycasts = true;
        ResultCg.alpha = 0;
        ResultCg.interactable = false;
        ResultCg.blocksRaycasts = false;
    }

    private void SetResultState()
    {
        ResultCg.alpha = 1;
        ResultCg.interactable = true;
        ResultCg.blocksRaycasts = true;

        InfoCg.alpha = 0;
        InfoCg.interactable = false;
        InfoCg.blocksRaycasts = false;
    }

    public void Init(CanwuContrl canwuContrl)
    {
        // Disposing first means calling Init again replaces the old data subscription instead of
        // stacking a second one.
        Listeners?.Dispose();
        contrl = canwuContrl;
        SelectView.Init(canwuContrl);

        Listeners += contrl.DataUpdate.AsRexListener().Subscribe(_ =>
        {
            UpdateState();
        });

        // The slider spans one unit of study time, and CanwuTimer sets it to the seconds elapsed
        // within the current unit.
        WaitSlider.maxValue = GameConfigInfo.Default.CanwuUnitTime;

        TimerStart();
    }

    public void TimerStart()
    {
        // The coroutine is started by name so that TimerStop can stop it by the same name.
        StartCoroutine(nameof(CanwuTimer));
    }
    public void TimerStop()
    {
        StopCoroutine(nameof(CanwuTimer));
    }

    public void SetState(State state)
    {
        curState = state;
        switch (state)
        {
            case State.Info:
                SetInfoState();
                break;
            case State.Result:
                SetResultState();
                break;
            default:
                break;
        }
        UpdateState();
    }

    /// <summary>
    /// Whatever the state, the slots are refreshed afterward. Slots past the selection count
    /// receive null and show as empty.
    /// </summary>
    private void UpdateState()
    {
        switch (curState)
        {
            case State.Info:
                UpdateInfoState();
                break;
            case State.Result:
                UpdateResultState();
                break;
            default:
                break;
        }
        for (int i = 0; i < canwuSelectItems.Length; i++)
        {
            if (i < contrl.SelectItems.Count)
            {
                // 展示已选择物品
                canwuSelectItems[i].SetData(contrl.SelectItems[i]);
            }
            else
            {
                // 展示未选择 格子
                canwuSelectItems[i].SetData(null);
            }
        }
    }

    /// <summary>
    /// The animator value is 0 here. UpdateResultState uses 1 while waiting and 2 once the study
    /// has ended.
    /// </summary>
    private void UpdateInfoState()
    {
        StateEffAnim.SetInteger("State", 0);
        if (contrl.SelectItems.Count <= 0)
        {
            costItem.gameObject.SetActive(false);
            // 未选中任何道具
            TitleTxt.text = "消耗   <color=#84817C>待选择物品</color>\n时长   <color=#84817C>待选择物品</color>";
            CostTimeTxt.text = "";
            var desc = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.Canwu_PerTip_Default");
            InfoDescTxt.text = desc != null ? desc.Desc : "";
            PerTxt.text = "";
            ClearBtn.gameObject.SetActive(false);
            return;
        }
        costItem.gameObject.SetActive(true);
        ClearBtn.gameObject.SetActive(true);
        TitleTxt.text = "消耗\n时长";

        var dataManager = Get<DataManager>();
        var npcItem = dataManager.GetPlayerCharacter(contrl.NpcKey);
        var npcData = npcItem.ExInfo as PlayerNpcItem;
        List<CanwuItemInfo> infos = contrl.GetCurrInfos();

        PlayerInventoryItem costItemInfo = new()
        {
            Item = "",
            Count = 0,
        };
        int baseTime = 0;               // 耗时
        float curPer = 0f;

        for (int i = 0; i < infos.Count; i++)
        {
            var info = infos[i];
            if (info == null)
            {
                continue;
            }
            var cityItem = dataManager.GetCityData(info.City);
            // Lv is compared after adding one. For example, with Lv 2 a limit of 3 passes but a
            // limit of 4 skips the entry.
            if (cityItem.Lv + 1 < info.CityLvLimit)
            {
                continue;
            }
            if (npcData.CanwuItems.Contains(info.RewardItem))
            {
                continue;
            }
            // The cost item becomes that of the last entry that counts, and its count is the sum
            // over all counted entries.
            if (!costItemInfo.Item.Equals(info.Cost.Item))
            {
                costItemInfo.Item = info.Cost.Item;
            }
            costItemInfo.Count += info.Cost.Count;
            baseTime += info.AddTime.Time;
            // The first entry sets the base chance, and each later entry scales it by (10000 +
            // Per) / 10000. For example, 5000 followed by 2000 gives 5000 × 1.2 = 6000. If the
            // first entry is skipped, curPer stays 0 and every multiplication keeps it 0.
            if (i == 0)
            {
                curPer = info.Per;
            }
            else
            {
                curPer *= (10000 + info.Per) / 10000f;
            }
        }
        costItem.SetData(costItemInfo);

        var timeText = "";
        // Each nonzero component is appended from years down to seconds, and zero components are
        // omitted, so a zero baseTime leaves the text empty.
        if (ActionPointHelper.GetYear(baseTime) > 0)
        {
            timeText += ActionPointHelper.GetYear(baseTime) + "年";
        }
        if (ActionPointHelper.GetMonth(baseTime) > 0)
        {
            timeText += ActionPointHelper.GetMonth(baseTime) + "月";
        }
        if (ActionPointHelper.GetDate(baseTime) > 0)
        {
            timeText += ActionPointHelper.GetDate(baseTime) + "日";
        }
        if (ActionPointHelper.GetHour(baseTime) > 0)
        {
            timeText += ActionPointHelper.GetHour(baseTime) + "小时";
        }
        if (ActionPointHelper.GetMin(baseTime) > 0)
        {
            timeText += ActionPointHelper.GetMin(baseTime) + "分";
        }
        if (ActionPointHelper.GetSec(baseTime) > 0)
        {
            timeText += ActionPointHelper.GetSec(baseTime) + "秒";
        }
        CostTimeTxt.text = timeText;

        contrl.IsCan = curPer > 0;
        MsgTipLogInfo infoObj = null;
        if (contrl.IsCan)
        {
            // Thresholds are scanned from the last index down, and the first one strictly below
            // curPer picks tip key i + 2. For example, thresholds [1000, 3000, 6000] and curPer
            // 4000 select index 1, which gives key "Canwu_PerTip3". If no threshold is below
            // curPer, infoObj stays null and the description is empty.
            for (int i = GameConfigInfo.Default.CanwuPerLv.Count - 1; i >= 0; i--)
            {
                var per = GameConfigInfo.Default.CanwuPerLv[i];
                if (curPer > per)
                {
                    infoObj = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.Canwu_PerTip" + (i + 2));
                    break;
                }
            }
        }
        else
        {
            // 失败提示
            var info = infos[0];
            if (info != null)
            {
                // 需要的繁荣度不足
                var cityItem = dataManager.GetCityData(info.City);
                if (cityItem.Lv + 1 < info.CityLvLimit)
                {
                    infoObj = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.Canwu_PerTip1");
                }
                else if (npcData.CanwuItems.Contains(info.RewardItem))
                {
                    // 已参悟次物品
                    infoObj = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.Canwu_PerTip6");
                }
                else
                {
                    // 不可参悟次物品
                    infoObj = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.Canwu_PerTip0");
                }
            }
            else
            {
                infoObj = DataStorage.GetObject<MsgTipLogInfo>("MsgConfig.Canwu_PerTip0");
            }
        }
        // The tip text may contain a {0} placeholder, which is filled with the NPC's name.
        InfoDescTxt.text = infoObj != null ? string.Format(infoObj.Desc, npcItem.GetInfoObject().BaseInfo.Name) : "";
        PerTxt.text = "";
    }

    private void UpdateResultState()
    {
        var dataManager = Get<DataManager>();
        var npcItem = dataManager.GetPlayerCharacter(contrl.NpcKey);
        var npcData = npcItem.ExInfo as PlayerNpcItem;
        DateTime endTime = npcData.CanwuResult.EndTime;
        DateTime startTime = npcData.CanwuResult.StartTime;
        // This method compares against the server time, the same clock that CanwuTimer uses.
        var isEnd = dataManager.getServerTime().RemoteNow > endTime;
        // 按照当前时间及流程时间显示
        var msgStr = "";
        if (isEnd)
        {
            // 已经结束
            for (int i = 0; i < npcData.CanwuResult.MsgList.Count; i++)
            {
                var result = DataStorage.GetObject<MsgTipLogInfo>(npcData.CanwuResult.MsgList[i]);
                if (result != null)
                {
                    msgStr += "\n" + result.Desc;
                }
            }
            // The placeholders are {0} for the NPC name, {1} for the first selected item's name
            // and {2} for the player name. The Replace turns literal backslash-n sequences from
            // config text into real line breaks.
            ResultTxt.text = string.Format(msgStr, npcItem.GetInfoObject().BaseInfo.Name, contrl.SelectItems[0].GetItemObject().Name, dataManager.dataCache.Data.PlayerName);
            ResultTxt.text = ResultTxt.text.Replace("\\n", "\n");
            ResultTimeTxt.text = "";

            WaitSlider.gameObject.SetActive(false);
            ResultBtn.gameObject.SetActive(true);
            StateEffAnim.SetInteger("State",2);
        }
        else
        {
            WaitSlider.gameObject.SetActive(true);
            ResultBtn.gameObject.SetActive(false);
            StateEffAnim.SetInteger("State",1);
        }
    }

    IEnumerator CanwuTimer()
    {
        while (true)
        {
            // In the Info state the loop only waits, so the result page is updated only while it
            // is shown.
            if (curState == State.Result)
            {
                var dataManager = Get<DataManager>();
                var npcItem = dataManager.GetPlayerCharacter(contrl.NpcKey);
                var npcData = npcItem.ExInfo as PlayerNpcItem;
                DateTime endTime = npcData.CanwuResult.EndTime;
                DateTime startTime = npcData.CanwuResult.StartTime;
                var isEnd = dataManager.getServerTime().RemoteNow > endTime;
                // 按照当前时间及流程时间显示
                var msgStr = "";
                if (isEnd)
                {
                    // 已经结束
                    for (int i = 0; i < npcData.CanwuResult.MsgList.Count; i++)
                    {
                        var result = DataStorage.GetObject<MsgTipLogInfo>(npcData.CanwuResult.MsgList[i]);
                        if (result != null)
                        {
                            msgStr += "\n" + result.Desc;
                        }
                    }
                    ResultTxt.text = string.Format(msgStr, npcItem.GetInfoObject().BaseInfo.Name, contrl.SelectItems[0].GetItemObject().Name, dataManager.dataCache.Data.PlayerName);
                    ResultTxt.text = ResultTxt.text.Replace("\\n", "\n");
                    ResultTimeTxt.text = "";
                    // Once the button is showing, this branch just rewrites the text. The
                    // UpdateState call therefore happens only on the tick that first sees the end
                    // time.
                    if (!ResultBtn.gameObject.activeInHierarchy)
                    {
                        // 根据数据状态进入对应UI显示状态
                        UpdateState();
                    }
                }
                else
                {
                    // 未结束
                    TimeSpan ts = dataManager.getServerTime().RemoteNow - startTime;
                    // Integer division counts finished units. For example, with a unit of 60
                    // seconds and 130 seconds elapsed, num is 2 and nexTime is 180.
                    var num = (int)ts.TotalSeconds / GameConfigInfo.Default.CanwuUnitTime;// 0开始计数
                    var nexTime = GameConfigInfo.Default.CanwuUnitTime * (num + 1);
                    var diffTs = endTime - dataManager.getServerTime().RemoteNow;
                    // One message is revealed per unit started, so indices 0 through num are
                    // shown, and the bound check keeps the index within MsgList.
                    for (int i = 0; i <= num; i++)
                    {
                        if (i < npcData.CanwuResult.MsgList.Count)
                        {
                            var result = DataStorage.GetObject<MsgTipLogInfo>(npcData.CanwuResult.MsgList[i]);
                            if (result != null)
                            {
                                msgStr += "\n" + result.Desc;
                            }
                        }
                    }
                    // Days and hours appear whenever they are nonzero, and minutes or seconds only
                    // while fewer than two parts are shown. For example, 2 hours 5 minutes 30
                    // seconds displays as 2小时5分.
                    int showDateTimeOrder = 0;
                    string showDateTimeString = "预计剩余时间: ";
                    if (diffTs.Days > 0)
                    {
                        showDateTimeString += $"{diffTs.Days}天";
                        showDateTimeOrder++;
                    }
                    if (diffTs.Hours > 0)
                    {
                        showDateTimeString += $"{diffTs.Hours}小时";
                        showDateTimeOrder++;
                    }
                    if (showDateTimeOrder < 2 && diffTs.Minutes > 0)
                    {
                        showDateTimeString += $"{diffTs.Minutes}分";
                        showDateTimeOrder++;
                    }
                    if (showDateTimeOrder < 2 && diffTs.Seconds > 0)
                    {
                        showDateTimeString += $"{diffTs.Seconds}秒";
                    }
                    ResultTxt.text = string.Format(msgStr, npcItem.GetInfoObject().BaseInfo.Name, contrl.SelectItems[0].GetItemObject().Name, dataManager.dataCache.Data.PlayerName);
                    ResultTxt.text = ResultTxt.text.Replace("\\n", "\n");
                    ResultTimeTxt.text = showDateTimeString;
                    // The previous one-second tween is killed before the value is reset. Otherwise
                    // the old tween would keep writing to the slider.
                    DOTween.Kill(WaitSlider);
                    // This equals the elapsed seconds modulo the unit. In the example above it is
                    // 60 - (180 - 130) = 10, which is 130 mod 60.
                    WaitSlider.value = GameConfigInfo.Default.CanwuUnitTime - (nexTime - (int)ts.TotalSeconds);
                    // The value eases forward one step over one second to match the one-second
                    // wait, so the bar moves smoothly between ticks.
                    WaitSlider.DOValue(WaitSlider.value + 1, 1);
                }
            }
            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// In the Info state any slot, filled or empty, opens the selector. In the Result state only
    /// filled slots open an item tip.
    /// </summary>
    public void OnClickSelectItem(CanwuSelectItem item)
    {
        if (curState == State.Info)
        {
            SelectView.Show();
        }
        else
        {
            if (item.DisplayedData != null)
            {
                TipMgr.ShowItem(item.DisplayedData);
            }
        }
    }

}
