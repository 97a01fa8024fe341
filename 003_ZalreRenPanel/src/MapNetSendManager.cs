/*
 * Loads a map's data and then runs the remaining startup requests one at a time. InitMapSceneData
 * sends GenMap, and its result stores the map key and map data and starts NextInitAction.
 * NextInitAction calls the queued actions in order: quests, items, then study achievements. Each
 * action ends by starting NextInitAction again, and once the last action has run,
 * InitSceneDataComplete is raised.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZalreRen.Models;
using ZalreRen.Models.MapModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;
using UnityEngine;

/// <summary>
/// 地图数据请求管理类 | 地图首刷
/// </summary>
public class MapNetSendManager : Melvitor.UnityRex.RexBehaviour
{
    //地图模块初始化序列
    List<Action> actionList;
    int actionIndex = 0;
    MapModelSender sender => Get<MapModelSender>();//网络请求类

    /// <summary>
    /// 发送查询地图数据
    /// </summary>
    public void InitMapSceneData(string mapKey)
    {
        var dataCache = Get<DataManager>().dataCache;
        var data = Get<DataManager>();
        // Resetting the index on each call makes a repeated load replay the queue from the first
        // action.
        actionIndex = 0;
        sender?.SendGenMap(new GenMap()
        {
            Map = mapKey
        }).
            OnResult(o =>
            {
                dataCache.Data.CurrentMap = mapKey;
                dataCache.CurrentMapData = o.MapData;

                StartCoroutine(NextInitAction());
            }).
            OnError(o =>
            {
                TipMgr.ShowMsg(o.StatusCode + ":" + o.Message);
            });
        actionList = new List<Action>();
        actionList.Add(() =>
        {
            Action<GenQuestsResult> _F_gen_result = o =>
            {
                data.Task.UpdateAllQuest(o.Quests);
                StartCoroutine(NextInitAction());
            };

            Get<QuestModelSender>().SendGenQuests(new GenQuests()
            {
                QuestType = new MainQuestExInfo()
            }).OnResult(_F_gen_result).
            OnError(o =>
            {
                TipMgr.ShowMsg(o.StatusCode + ":" + o.Message);
                StartCoroutine(NextInitAction());
            });
        });
        actionList.Add(() =>
        {
            data.CheckAndGetAllItems();
            StartCoroutine(NextInitAction());
        });
        actionList.Add(() =>
        {
            //初始化数据:学习成就数据
            Get<CoreModelSender>().SendGetStudyAchievementData(new GetStudyAchievementData())
                .OnResult(o =>
                {
                    data.dataCache.Data.StudyAchievementItems = o.StudyAchievementItems;
                    Rexes.StudyAchievementDataUpdate.Invoke(new Melvitor.Future<Melvitor.EmptyResult>());
                    StartCoroutine(NextInitAction());
                });
        });
    }

    IEnumerator NextInitAction()
    {
        // Yielding an int waits one frame before the next step runs.
        yield return 1;
        if(actionIndex < actionList.Count)
        {
            // The index is copied and advanced before Invoke, so a NextInitAction started from
            // inside the action sees the next slot; with three actions, calls run indices 0, 1 and
            // 2, and the fourth call raises completion.
            int index = actionIndex;
            actionIndex++;
            actionList[index].Invoke();
        }
        else
        {
            Rexes.InitSceneDataComplete.Invoke(new Melvitor.Future<Melvitor.EmptyResult>());
            yield break;
        }
    }
}
