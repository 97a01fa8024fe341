/*
 * Manages NPC map points and short-lived, randomly walking NPCs. Init gathers NpcMapBlockContrl
 * children into MapBlocks by child order, listens for character updates to refresh matching
 * points, and destroys leftover random NPCs. UpdateMapBlocks asks DataManager for any character
 * data that NPCs on this map still lack. InitRandomWalkNpc schedules CreateRandomWalkNpc, which
 * fills free start positions up to a configured count. randomNpcDic ties each start position key
 * to the NPC object spawned there until RemoveRandomNpc destroys it.
 */
using System;
using System.Collections.Generic;
using ZalreRen.ClientHelper;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MapModels;
using IxmeNo;
using UnityEngine;
using Share.IxmeNo;

/// <summary>
/// NPC点 管理类
/// </summary>
public class NpcPosManager : CharacterMapBlockManageBase<NpcMapBlockContrl, NpcMapBlockInfo>
{

    /// <summary>
    /// Keyed by the route's start position key, so each start position holds at most one random
    /// NPC.
    /// </summary>
    Dictionary<string, GameObject> randomNpcDic = new Dictionary<string, GameObject>();//随机NPC 线路
    /// <summary>
    /// -1 means no timer is scheduled.
    /// </summary>
    int randomWalkNpcTimerId = -1;//随机NPC 计时

    public Transform RandomNpcPosGroup;//随机NPC 摆放对象 父节点

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        //获取NPC点 切片内容 
        int childCount = transform.childCount;
        if (MapBlocks == null)
        {
            MapBlocks = new List<NpcMapBlockContrl>();
        }
        else
        {
            MapBlocks.Clear();
        }
        for (int i = 0; i < childCount; i++)
        {
            NpcMapBlockContrl mbc = transform.GetChild(i).GetComponent<NpcMapBlockContrl>();
            MapBlocks.Add(mbc);
        }
        for (int i = 0; i < MapBlocks.Count; i++)
        {
            // LocationIndex follows child order, so reordering the children changes each point's
            // index.
            MapBlocks[i].SetMapBlockInit(new MapBlockInfo()
            {
                LocationType = MapLocationType.Npc,
                LocationIndex = i,
            });
        }
        //角色数据更新事件监听
        Listeners?.Dispose();
        Listeners += Rexes.CharacterUpdate.AsRexListener()
            .Subscribe(a =>
            {
                // Each character in the update refreshes the point whose Npc key equals its Info;
                // characters with no matching point are skipped.
                foreach (var i in a.Arg1)
                {
                    UpdateNpcData(i.Info);
                }
            });

        //清除随机NPC
        randomNpcDic.Clear();
        // Random NPCs left from an earlier Init are destroyed and their dictionary entries
        // dropped, so spawning starts again from zero.
        if (RandomNpcPosGroup.childCount > 0)
        {
            for (int i = RandomNpcPosGroup.childCount - 1; i >= 0; i--)
            {
                GameObject.Destroy(RandomNpcPosGroup.GetChild(i).gameObject);
            }
        }
    }

    public override void UpdateMapBlocks(List<MapBlockInfo> mapBlocks)
    {
        base.UpdateMapBlocks(mapBlocks);
        // Gathers the NPC keys whose character data DataManager does not have yet, first from the
        // given blocks and then from NpcList entries on normal map blocks.
        List<string> temps = new List<string>();
        foreach(var map in mapBlocks)
        {
            // Only blocks whose NPC object resolves contribute a key.
            CharacterInfo npc = (map.ExInfo as MapBlockNpcExInfo).GetNpcObject();
            if (npc != null)
            {
                string npcKey = (map.ExInfo as MapBlockNpcExInfo).Npc;
                if (Get<DataManager>().GetPlayerCharacter(npcKey) == null)
                {
                    temps.Add(npcKey);
                }
            }
        }
        List<MapNormalContrl> mapNormals = MapManager.Instance.mapNormalManager.MapBlocks;

        for(int i = 0; i < mapNormals.Count; i++)
        {
            List<string> npcs = mapNormals[i].BlockInfo?.ExInfo?.NpcList;

            if(npcs != null)
            {
                for (int j = 0; j < npcs.Count; j++)
                {
                    string key = npcs[j];
                    // Keys already collected are not added a second time.
                    if (Get<DataManager>().GetPlayerCharacter(key) == null && !temps.Contains(key))
                    {
                        temps.Add(key);
                    }
                }
            }
        }
        
        if (temps.Count > 0)
        {
            // A single request covers all missing keys; the completion callback does nothing.
            Get<DataManager>().GetCharactersAllData(temps, () => { });
        }
    }

    /// <summary>
    /// 更新对应NPC身上储存的数据
    /// </summary>
    /// <param name="key"></param>
    public void UpdateNpcData(string key)
    {
        // Null or empty keys are ignored; only the first point with that Npc key is refreshed, and
        // nothing happens when no point matches.
        if (key == null || key.Length <= 0)
        {
            return;
        }
        var temps = MapBlocks.Find(o => o.BlockInfo?.ExInfo?.Npc != null &&
                                        o.BlockInfo.ExInfo.Npc.Equals(key));
        temps?.UpdateDataInfo();
    }

    /// <summary>
    /// 获取目标npc 物体
    /// </summary>
    /// <param name="npc"></param>
    /// <returns></returns>
    public BaseMapContrl GetTargetNpc(string npc)
    {
        BaseMapContrl bmc = MapBlocks.Find(o => o.BlockInfo?.ExInfo?.Npc != null &&
                                                o.BlockInfo.ExInfo.Npc.Equals(npc));
        // Falls back to a normal map block whose NpcList contains the NPC; returns null if neither
        // list has it.
        if (bmc == null)
        {
            bmc = MapManager.Instance.mapNormalManager.MapBlocks.Find(o => o.BlockInfo?.ExInfo?.NpcList != null &&
                                                                           o.BlockInfo.ExInfo.NpcList.Contains(npc));
        }
        return bmc;
    }

    #region 随机游走NPC

    /// <summary>
    /// 初始化随机游走NPC线
    /// </summary>
    public void InitRandomWalkNpc()
    {
        // Any earlier timer is cleared first, so repeated calls leave only one pending.
        if (randomWalkNpcTimerId >= 0)
        {
            TimerHelper.ClearTimer(randomWalkNpcTimerId);
            randomWalkNpcTimerId = -1;
        }
        var dataInfo = Get<DataManager>().GetRandomWalkNpcInfo();
        if (dataInfo == null)
        {
            return;
        }
        // CheckTime is multiplied by 1000, so a CheckTime of 5 gives 5000; when there is no random
        // walk info, no timer is set.
        randomWalkNpcTimerId = (int)TimerHelper.CallLater(o => CreateRandomWalkNpc(),
                                 dataInfo.CheckTime * 1000,
                                 0,
                                 null);
    }

    /// <summary>
    /// 创建随机游走NPC
    /// </summary>
    void CreateRandomWalkNpc()
    {
        var dataInfo = Get<DataManager>().GetRandomWalkNpcInfo();
        if (dataInfo == null)
        {
            return;
        }
        // Only the shortfall is attempted: with Count 4 and one NPC alive, three attempts run, and
        // at or above Count nothing happens.
        if (randomNpcDic.Values.Count < dataInfo.Count)//小于数量才会添加
        {
            XYtileCenter tileCenter = MapManager.Instance.GetComponent<XYtileCenter>();
            int randomCount = dataInfo.Count - randomNpcDic.Values.Count;
            List<int> weights = new List<int>();
            for (int i = 0; i < randomCount; i++)
            {
                weights.Clear();
                //1.随机一条NPC 线路
                for (int j = 0; j < dataInfo.AiWeights.Count; j++)
                {
                    weights.Add(dataInfo.AiWeights[j]);
                }
                // WeightRandom's first result is used as the index into the matching list, here
                // AiList; an empty result ends all remaining attempts, not just this one.
                var arands = MathfHelper.WeightRandom(weights);
                if (arands.Count <= 0)
                {
                    break;
                }
                string aiKey = dataInfo.AiList[arands[0]];
                var curAiData = Melvitor.DataStorage.GetObject<NpcAiInfo>(aiKey);

                //2.随机一个触发几率
                int per;
                per = Get<DataManager>().isNight ? curAiData.NightContinuePer : curAiData.ContinuePer;

                // Random.Range with ints excludes 10000, so per is out of 10000: a per of 2500
                // passes for rolls 0 to 2500, which is 2501 of 10000 outcomes. A failed roll only
                // skips this attempt.
                int curPer = UnityEngine.Random.Range(0, 10000);
                if (curPer <= per)
                {
                    //3.NPC线路随机一个出生地

                    //排除线路上 已经有NPC的在考虑范围内
                    weights.Clear();
                    // Start positions that already hold a random NPC get weight 0, so they are not
                    // drawn.
                    for (int j = 0; j < curAiData.WalkStartPos.Count; j++)
                    {
                        if (randomNpcDic.ContainsKey(curAiData.WalkStartPos[j].PosKey))
                        {
                            weights.Add(0);
                        }
                        else
                        {
                            weights.Add(curAiData.WalkStartPos[j].Weight);
                        }
                    }
                    arands = MathfHelper.WeightRandom(weights);
                    if (arands.Count <= 0)
                    {
                        break;
                    }
                    string posKey = curAiData.WalkStartPos[arands[0]].PosKey;
                    // If an occupied position is still returned, the remaining attempts are
                    // abandoned rather than adding a duplicate key, which Dictionary.Add would
                    // reject.
                    if (randomNpcDic.ContainsKey(posKey))
                    {
                        break;
                    }

                    //3.随机一个NPC
                    weights.Clear();
                    for (int j = 0; j < dataInfo.NpcWeights.Count; j++)
                    {
                        weights.Add(dataInfo.NpcWeights[j]);
                    }
                    arands = MathfHelper.WeightRandom(weights);
                    if (arands.Count <= 0)
                    {
                        break;
                    }
                    string key = dataInfo.NpcList[arands[0]];

                    //4.创建NPC完成 并且播放线路
                    MapBlockInfo npcMap = new MapBlockInfo()
                    {
                        LocationIndex = -1,
                        LocationType = ZalreRen.Models.MapModels.MapLocationType.Npc,
                        ExInfo = new MapBlockNpcExInfo()
                        {
                            Npc = key,
                        }
                    };

                    // The NPC is built from the NpcObj template under RandomNpcPosGroup; its block
                    // uses LocationIndex -1, which lies outside the 0-based indices Init gives to
                    // child points.
                    var go = GameObject.Instantiate(tileCenter.NpcObj, RandomNpcPosGroup, false);
                    var npcContrl = go.GetComponent<NpcMapBlockContrl>();
                    // IsInit stays true while the NPC is placed, given its block and AI, and
                    // switched to the random walk state; it is cleared only after the dictionary
                    // entry exists.
                    npcContrl.IsInit = true;

                    // GetTargetPos supplies both the map cell used as the birth position and the
                    // world position.
                    var mapKeyPos = MapManager.Instance.mapKeyPosManager.GetTargetPos(posKey);
                    npcContrl.SetBrithPos(mapKeyPos.mapPos);
                    npcContrl.transform.position = mapKeyPos.transform.position;
                    npcContrl.SetMapBlock(npcMap);
                    npcContrl.BlockInfo.SetAiInfo(aiKey);
                    npcContrl.GetComponent<NpcAiStateMachine>()
                        .SetState(npcContrl.GetComponent<MapNpcRandomWalkState>());

                    randomNpcDic.Add(posKey, go);
                    npcContrl.IsInit = false;
                }
            }

        }
    }

    /// <summary>
    /// 获取随机NPC 文件夹的key
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    public string GetRandomNpcObjKey(GameObject go)
    {
        // Searches linearly by reference; an object not spawned here gives "".
        foreach (var obj in randomNpcDic)
        {
            if (obj.Value == go)
            {
                return obj.Key;
            }
        }
        return "";
    }

    /// <summary>
    /// 删除随机NPC
    /// </summary>
    /// <param name="go"></param>
    public void RemoveRandomNpc(GameObject go)
    {
        string key = "";
        foreach (var obj in randomNpcDic)
        {
            if (obj.Value == go)
            {
                key = obj.Key;
                break;
            }
        }
        // Objects not found in the dictionary are left alone; removing an entry frees its start
        // position for the next CreateRandomWalkNpc.
        if (key.Length > 0)
        {
            randomNpcDic.Remove(key);
            GameObject.Destroy(go);
        }
    }

    #endregion
}
