/*
 * Manages monster map points and a timed "back" zone. Init gathers MonsterMapBlockContrl children
 * into MapBlocks, numbers them by child order, and subscribes to the back-trigger events. Entering
 * a trigger slows time and starts a countdown. Leaving the trigger, or the countdown ending,
 * restores time and records the exit time. GetTargetMonsterShortestPos picks the matching monster
 * point nearest the player.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZalreRen.Models.MapModels;
using IxmeNo;
using UnityEngine;

/// <summary>
/// 怪物点 管理类
/// </summary>
public class MonsterPosPointManager : CharacterMapBlockManageBase<MonsterMapBlockContrl, MonsterMapBlockInfo>
{

    /// <summary>
    /// Stays DateTime.MinValue until the first handled exit; after that it holds DateTime.Now,
    /// which is local time.
    /// </summary>
    DateTime _exitTime = DateTime.MinValue;//退出返回点 的时间 锁定 
    public DateTime ExitTime => _exitTime;
    public float AssCd => cd;//返回cd
    private float cd = 3;//返回cd

    List<MapBlockInfo> curMonsterBackTriggers = new List<MapBlockInfo>();//当前角色存在的 怪物返回点 id

    /// <summary>
    /// True between a handled enter and the next exit; while it is set, further enter events are
    /// ignored entirely, including their trigger blocks.
    /// </summary>
    public bool IsMonsterBackTriggerEnterTime => isMonsterBackTriggerEnterTime;//是否 已经触发 怪物返回点
    private bool isMonsterBackTriggerEnterTime = false;//是否 已经触发 怪物返回点

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        base.Init();
        //获取怪物点 切片内容 
        int childCount = transform.childCount;
        if (MapBlocks == null)
        {
            MapBlocks = new List<MonsterMapBlockContrl>();
        }
        else
        {
            MapBlocks.Clear();
        }
        for (int i = 0; i < childCount; i++)
        {
            MonsterMapBlockContrl mbc = transform.GetChild(i).GetComponent<MonsterMapBlockContrl>();
            MapBlocks.Add(mbc);
        }
        for (int i = 0; i < MapBlocks.Count; i++)
        {
            MapBlocks[i].SetMapBlockInit(new MapBlockInfo()
            {
                LocationType = MapLocationType.Monster,
                LocationIndex = i,
            });
        }
        //进入 和 退出怪物返回点事件监听
        Listeners?.Dispose();
        Listeners += Rexes.MonsterBackTriggerEnter.AsRexListener()
            .Subscribe(arg =>
            {
                if (isMonsterBackTriggerEnterTime)
                {
                    return;
                }

                isMonsterBackTriggerEnterTime = true;
                curMonsterBackTriggers.Add(arg.Arg1);
                // A timeScale of 0.1 slows all scaled time, and WaitForSeconds in the countdown
                // uses scaled time, so the 3-second cd lasts about 30 real seconds.
                Time.timeScale = 0.1f;

                StartCoroutine("OnMonsterBackTriggerEnter");
            });
        Listeners += Rexes.MonsterBackTriggerExit.AsRexListener()
            .Subscribe(arg =>
            {
                if (isMonsterBackTriggerEnterTime)
                {
                    Time.timeScale = 1;
                    StopCoroutine("OnMonsterBackTriggerEnter");//取消计时
                    _exitTime = DateTime.Now;//锁定 退出怪物返回点 时间
                    isMonsterBackTriggerEnterTime = false;

                }
                // The block is removed from the list even when no enter was handled for it.
                curMonsterBackTriggers.Remove(arg.Arg1);
            });
    }

    /// <summary>
    /// 3s后 强制返回
    /// </summary>
    /// <returns></returns>
    IEnumerator OnMonsterBackTriggerEnter()
    {
        yield return new WaitForSeconds(cd);
        // Iterates backwards because each Exit event removes its own entry from
        // curMonsterBackTriggers during the loop.
        for (int i = curMonsterBackTriggers.Count - 1; i >= 0; i--)
        {
            Rexes.MonsterBackTriggerExit.Invoke(curMonsterBackTriggers[i]);
        }
    }

    /// <summary>
    /// 重置怪物返回点
    /// </summary>
    public void ResetMonsterBackTrigger()
    {
        for (int i = curMonsterBackTriggers.Count - 1; i >= 0; i--)
        {
            Rexes.MonsterBackTriggerExit.Invoke(curMonsterBackTriggers[i]);
        }
    }

    /// <summary>
    /// 获取战斗怪物 方位 距离 玩家最近的怪点坐标
    /// </summary>
    /// <param name="targetMonster"></param>
    /// <returns></returns>
    public Vector3Int GetTargetMonsterShortestPos(string targetMonster)
    {
        DataManager data = Get<DataManager>();
        //查找出对应 怪物 怪物点
        List<MonsterMapBlockContrl> mapBlocks = MapBlocks.FindAll(o => o?.BlockInfo?.ExInfo?.Fight != null &&
                                                                       o.BlockInfo.ExInfo.Fight.Equals(targetMonster));

        // When no monster point fights this target, Vector3Int.forward (0, 0, 1) is returned as
        // the not-found value.
        if (mapBlocks.Count <= 0)
        {
            return Vector3Int.forward;
        }

        Vector3Int playerPos = data.Map.currMapManager.Player.GetComponent<PlayerContrl>().mapPos;

        MonsterMapBlockContrl _p = mapBlocks[0];
        // Linear scan by straight-line distance to the player's map position; on a tie the earlier
        // point is kept, so distances 5, 3, 3 pick the second point.
        for (int i = 1; i< mapBlocks.Count; i++)
        {
            float distance = Vector3Int.Distance(_p.mapPos, playerPos);
            float distance2 = Vector3Int.Distance(mapBlocks[i].mapPos, playerPos);

            if (distance2 < distance)
            {
                _p = mapBlocks[i];
            }
        }
        return _p.mapPos;
    }
}
