/*
 * Wanders the monster around its birth tile one neighbouring tile at a time. Each tick it first
 * checks for the player: a visible player sends it to RunOut or Pursuit, unless the player's
 * taxiing zones include this monster's fight. Otherwise, once the current step finishes, it picks
 * a next tile by weight and waits PatrolSpace milliseconds before stepping. The fields target,
 * dir, isWait and time carry that choose-wait-step cycle across ticks, and dir keeps the last step
 * so the monster prefers to keep going straight.
 */
using System;
using System.Linq;
using Share.IxmeNo;
using UnityEngine;
using UnityEngine.Tilemaps;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using Random = UnityEngine.Random;

public class MapMonsterPatrolState : CharacterAiBaseState
{
    MapManager map => Get<MapManager>();
    private IxmeNo.MonsterMapBlockContrl contrl;

    private PlayerContrl playerContrl;
    private ZalreRen.Models.ZoneModel.ZoneInfo config;

    private Tilemap tilemap;
    private MapMonsterRunOutState mapMonsterRunOutState;
    private MapMonsterPursuitState mapMonsterPursuitState;


    private Vector3Int target;
    private bool isWait;
    private float time;

    private Vector3Int dir = new Vector3Int(0, 0, 0);
    private System.Collections.Generic.List<Vector3Int> paths = new System.Collections.Generic.List<Vector3Int>();
    private System.Collections.Generic.List<int> weights = new System.Collections.Generic.List<int>();


    public override CharacterAiBaseState Tick()
    {

        if (contrl == null)
        {
            contrl = GetComponent<IxmeNo.MonsterMapBlockContrl>();
        }

        config = contrl?.BlockInfo?.ExInfo?.GetFightObject();

        if (playerContrl == null)
        {
            playerContrl = map.Player.GetComponent<PlayerContrl>();
        }

        Vector3Int playerPos = playerContrl.mapPos;


        // While the map is collecting or talking, findIndex is set to 1000 and nothing else runs
        // this tick.
        if (map.IsOnCollect || map.IsOnTalk)
        {
            contrl.findIndex = 1000;
            return this;
        }

        if (tilemap == null)
        {
            tilemap = map.Behaviour.tilemap;
        }

        bool isTaxiing = false;
        var taxiingInfo = playerContrl.TaxiingData;
        if (taxiingInfo != null)
        {
            // A player whose TaxiingData zone list contains this monster's Fight id is ignored by
            // the sight check below.
            if (taxiingInfo.ZoneList.Contains(contrl.BlockInfo.ExInfo.Fight))
            {
                isTaxiing = true;
            }
        }

        if (!isTaxiing && config.MapAiInfo.HasView && contrl.GetViewPosList().Contains(playerPos))
        {
            int lv = (int)Get<DataManager>().dataCache.Data.Charater.Lv;
            // Uses the same level gap rule as the Default state; both branches clear the path,
            // timer and wait before leaving so a later return to Patrol starts fresh.
            if (config.MapAiInfo.HasRun && lv - config.Lv > config.MapAiInfo.RunLv)
            {
                time = 0;
                contrl.findIndex = 0;
                contrl.SetPath(null, tilemap);
                isWait = false;

                if (mapMonsterRunOutState == null)
                {
                    mapMonsterRunOutState = GetComponent<MapMonsterRunOutState>();
                }

                return mapMonsterRunOutState;
            }

            time = 0;
            contrl.findIndex = 0;
            contrl.SetPath(null, tilemap);
            isWait = false;

            if (mapMonsterPursuitState == null)
            {
                mapMonsterPursuitState = GetComponent<MapMonsterPursuitState>();
            }

            return mapMonsterPursuitState;
        }

        if (contrl.IsMoving)
        {
            return this;
        }

        // 等待时间
        if (isWait)
        {
            time += Time.fixedDeltaTime * 3;
            var space = config.MapAiInfo.PatrolSpace / 1000f;
            if (time >= space)
            {
                time = 0;
                // dir records this step, e.g. from (3,4,0) to (4,4,0) gives (1,0,0), which the
                // next choice uses to find straight ahead and straight back.
                dir = target - contrl.mapPos;
                contrl.findIndex = 0;

                paths.Clear();
                paths.Add(target);
                contrl.SetPath(paths, tilemap);
                isWait = false;
            }

            return this;
        }

        var neighbors = contrl.GetNeighbors();
        weights.Clear();

        target = Vector3Int.zero;
        // Weight 0 goes to blocked tiles, the player's tile and tiles beyond PatrolRadius from
        // BrithPos; going straight back gets 1, or 0 while IsMonsterBackTriggerEnterTime is set;
        // side steps get 6; straight ahead is taken at once without weighing.
        for (int i = 0; i < neighbors.Count; i++)
        {
            var neighbor = neighbors[i];
            if (map.isObstacle(neighbor, ZalreRen.Models.MapModels.MapLocationType.UnWalkable) ||
                (neighbor.Equals(playerPos)) ||
                Vector3Int.Distance(neighbor, contrl.BrithPos) > config.MapAiInfo.PatrolRadius)
            {
                weights.Add(0);
                continue;
            }
            else if (neighbor.Equals(contrl.mapPos + dir))
            {
                isWait = true;
                target = neighbor;
                return this;
            }

            else if (neighbor.Equals(contrl.mapPos - dir))
            {
                if (map.monsterPosManager.IsMonsterBackTriggerEnterTime)
                {
                    weights.Add(0);
                }
                else
                {
                    weights.Add(1);
                }
            }
            else
            {
                weights.Add(6);
            }
        }

        // Walks backwards so each RemoveAt keeps neighbors and weights index-aligned.
        for (int i = weights.Count - 1; i >= 0; i--)
        {
            if (weights[i] == 0)
            {
                neighbors.RemoveAt(i);
                weights.RemoveAt(i);
            }
        }

        //对可行走的点进行概率处理,如果没有 选则自己
        if (target == Vector3Int.zero && weights.Count > 0)
        {
            if (neighbors.Count == 1)
            {
                isWait = true;
                target = neighbors[0];
                return this;
            }
            else
            {
                // Random.Range with ints excludes the top, so weights 6, 1, 6 give a roll of
                // 0..12: 0-5 picks the first, 6 the second, 7-12 the third; any roll past the
                // first two weights goes to index 2.
                var weightsNum = Random.Range(0, weights.Sum());
                isWait = true;
                if (weightsNum < weights[0])
                {
                    target = neighbors[0];
                }
                else if (neighbors.Count == 2 || (weightsNum < weights[0] + weights[1]))
                {
                    target = neighbors[1];
                }
                else
                {
                    target = neighbors[2];
                }
            }
        }
        else if (target == Vector3Int.zero)
        {
            // With no usable neighbour the target is the monster's own tile and isWait stays
            // false, so the choice is made again next tick.
            target = contrl.mapPos;
        }

        return this;
    }

    public override void OnStateStart()
    {
        base.OnStateStart();

        if (contrl == null)
        {
            contrl = GetComponent<IxmeNo.MonsterMapBlockContrl>();
        }

        config = contrl?.BlockInfo?.ExInfo?.GetFightObject();
        // PatrolSpeed is stored in thousandths, e.g. 1500 gives speed 1.5.
        contrl.speed = config.MapAiInfo.PatrolSpeed / 1000f;

        time = 0;
        isWait = false;
        contrl.SetActionTip(this);
    }

    public override void OnStateExit()
    {
        base.OnStateExit();
    }
}
