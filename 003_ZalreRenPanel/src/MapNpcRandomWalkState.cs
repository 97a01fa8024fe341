/*
 * Walks an NPC along a route of named map positions. posKeys holds a start key plus
 * npcAiInfo.Count keys picked by weight. Each idle tick advances curKeysIndex and paths from the
 * previous key's position to the next. At the end of a route it rolls against ContinuePer, or
 * NightContinuePer at night, to either plan a new route from the last key or switch to
 * MapNpcRemoveState.
 */
using System.Collections.Generic;
using Share.IxmeNo;
using UnityEngine;
using UnityEngine.Tilemaps;
using ZalreRen.Helpers;

public class MapNpcRandomWalkState : CharacterAiBaseState
{
    private IxmeNo.NpcMapBlockContrl contrl;

    string[] posKeys;
    int curKeysIndex = 0;

    void InitKeys()
    {
        var npcAiInfo = contrl.BlockInfo.CurrAiInfo;
        curKeysIndex = 0;

        // One slot for the start key plus Count destinations, e.g. Count 2 gives three keys and
        // two legs.
        int length = npcAiInfo.Count + 1;
        posKeys = new string[length];

        List<int> perList = new List<int>();
        posKeys[0] = MapManager.Instance.npcPosManager.GetRandomNpcObjKey(this.gameObject);

        for (int i = 0; i < npcAiInfo.WalkPosList.Count; i++)
        {
            perList.Add(npcAiInfo.WalkPosList[i].Weight);
        }

        if (perList.Count > 0)
        {
            var indexs = MathfHelper.WeightRandom(perList, npcAiInfo.Count);

            for (int i = 0; i < indexs.Count; i++)
            {
                posKeys[i + 1] = npcAiInfo.WalkPosList[indexs[i]].PosKey;
            }
        }


        // WalkSpeed is in hundredths here, e.g. 150 gives 1.5.
        contrl.speed = npcAiInfo.WalkSpeed / 100f;
    }

    public override CharacterAiBaseState Tick()
    {
        if (contrl == null)
        {
            contrl = GetComponent<IxmeNo.NpcMapBlockContrl>();
        }

        if (contrl.IsMoving)
        {
            return this;
        }


        if (posKeys == null || posKeys.Length == 0)
        {
            InitKeys();
        }
        else
        {
            // Reached after the last leg has been issued and finished; with three keys this
            // triggers once curKeysIndex is 2.
            if (curKeysIndex >= posKeys.Length - 1)
            {
                var npcAiInfo = contrl.BlockInfo.CurrAiInfo;
                // The roll is 0..9999, so ContinuePer 7000 makes the NPC leave on rolls 7001 to
                // 9999, about 30% of the time.
                var ran = Random.Range(0, 10000);
                var rew = Get<DataManager>().isNight ? npcAiInfo.NightContinuePer : npcAiInfo.ContinuePer;

                if (ran > rew)
                {
                    return GetComponent<MapNpcRemoveState>();
                }

                var curKey = posKeys[posKeys.Length - 1];

                curKeysIndex = 0;
                posKeys[0] = curKey;
                List<int> perList = new List<int>();

                for (int i = 0; i < npcAiInfo.WalkPosList.Count; i++)
                {
                    // The key the NPC is standing on gets weight 0 for the next route.
                    if (!npcAiInfo.WalkPosList[i].PosKey.Equals(curKey))
                    {
                        perList.Add(npcAiInfo.WalkPosList[i].Weight);
                    }
                    else
                    {
                        perList.Add(0);
                    }
                }

                if (perList.Count > 0)
                {
                    var indexs = MathfHelper.WeightRandom(perList, npcAiInfo.Count);

                    for (int i = 0; i < indexs.Count; i++)
                    {
                        posKeys[i + 1] = npcAiInfo.WalkPosList[indexs[i]].PosKey;
                    }
                }
            }
        }

        // Incremented before use, so the first leg always runs from posKeys[0] to posKeys[1].
        curKeysIndex++;

        var startPosContrl = MapManager.Instance.mapKeyPosManager.GetTargetPos(posKeys[curKeysIndex - 1]);
        var toPosContrl = MapManager.Instance.mapKeyPosManager.GetTargetPos(posKeys[curKeysIndex]);

        var paths = MapManager.Instance.Behaviour.GetPath(startPosContrl.mapPos, toPosContrl.mapPos);
        contrl.SetPath(paths, MapManager.Instance.Behaviour.tilemap);

        return this;
    }
}
