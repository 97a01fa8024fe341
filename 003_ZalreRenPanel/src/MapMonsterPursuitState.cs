/*
 * Chases the player. On each tick that the monster is idle it recomputes a path to the player,
 * keeps only the first PursuitSpaceCount steps, and walks them after a PursuitSpace wait. Touching
 * the player starts a fight and switches to FightCd. Losing sight of a nearby player first arms
 * one more wait and then returns to Default.
 */
using System;
using Share.IxmeNo;
using static Rexes;
using UnityEngine;
using UnityEngine.Tilemaps;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using Random = UnityEngine.Random;

public class MapMonsterPursuitState : CharacterAiBaseState
{
    MapManager map => Get<MapManager>();
    private IxmeNo.MonsterMapBlockContrl contrl;

    private ZalreRen.Models.ZoneModel.ZoneInfo config;

    private PlayerContrl playerContrl;
    private Tilemap tilemap;
    private MapMonsterFightCdState mapMonsterFightCdState;
    private MapMonsterDefaultState mapMonsterDefaultState;


    System.Collections.Generic.List<Vector3Int> currPaths;
    private bool isWait;
    private bool isWillDefault;
    private float time;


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

        if (tilemap == null)
        {
            tilemap = map.Behaviour.tilemap;
        }

        if (map.IsOnCollect || map.IsOnTalk)
        {
            contrl.findIndex = 1000;
            return this;
        }

        //进入战斗
        if (Vector3.Distance(transform.position, map.Player.transform.position) <= 0.5f)
        {
            PathFindEnd.Invoke(emptyResult);
            contrl.Fight(false);

            if (mapMonsterFightCdState == null)
            {
                mapMonsterFightCdState = GetComponent<MapMonsterFightCdState>();
            }

            return mapMonsterFightCdState;
        }

        if (contrl.IsMoving)
        {
            contrl.SetActionTip(this);
            return this;
        }


        // 等待时间
        if (isWait)
        {
            time += Time.fixedDeltaTime * 3;
            var space = config.MapAiInfo.PursuitSpace / 1000f;
            if (time >= space)
            {
                time = 0;
                contrl.findIndex = 0;
                // Follows the path computed on the earlier tick, so the route can lag the player
                // by one wait.
                contrl.SetPath(currPaths, tilemap);
                isWait = false;
            }

            return this;
        }

        // Compares tile distance to the square of the largest view extent, so extent 3 allows up
        // to 9; a player inside that range but missing from the view list counts as lost.
        if (config.MapAiInfo.HasView && Vector3Int.Distance(playerPos, contrl.mapPos) <= Mathf.Pow(Mathf.Max(config.MapAiInfo.ViewSize.Forward, config.MapAiInfo.ViewSize.Back, config.MapAiInfo.ViewSize.Left, config.MapAiInfo.ViewSize.Right), 2) && !contrl.GetViewPosList().Contains(playerPos))
        {
            // The first loss only sets a wait, and the pending currPaths is still walked when it
            // ends; the next loss returns to Default.
            if (!isWillDefault)
            {
                isWait = true;
                isWillDefault = true;
                return this;
            }

            if (mapMonsterDefaultState == null)
            {
                mapMonsterDefaultState = GetComponent<MapMonsterDefaultState>();
            }

            return mapMonsterDefaultState;
        }

        currPaths = map.Behaviour.GetPath(contrl.mapPos, playerPos);

        if (currPaths.Count > 0)
        {
            if (currPaths.Count > config.MapAiInfo.PursuitSpaceCount)
            {
                // Trims from the end; e.g. 7 steps with PursuitSpaceCount 3 removes indexes 6 to 3
                // and keeps 0 to 2.
                for (int i = currPaths.Count - 1; i >= config.MapAiInfo.PursuitSpaceCount; i--)
                {
                    currPaths.RemoveAt(i);
                }
            }

            // An empty path schedules nothing and is retried on the next idle tick.
            isWait = true;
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
        // Speed is in thousandths as in Patrol; time and isWait are reset so no stale wait carries
        // over.
        contrl.speed = config.MapAiInfo.PursuitSpeed / 1000f;

        time = 0;
        isWait = false;
    }
}
