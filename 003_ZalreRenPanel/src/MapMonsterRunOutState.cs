/*
 * Makes the monster flee the player one tile at a time. While idle it steps to the walkable
 * neighbour farthest from the player, and once far enough away it returns to the Default state. It
 * has no OnStateStart, so it sets no speed of its own.
 */
using System;
using Share.IxmeNo;
using UnityEngine;
using UnityEngine.Tilemaps;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using Random = UnityEngine.Random;

public class MapMonsterRunOutState : CharacterAiBaseState
{
    MapManager map => Get<MapManager>();
    private IxmeNo.MonsterMapBlockContrl contrl;

    private PlayerContrl playerContrl;
    private ZalreRen.Models.ZoneModel.ZoneInfo config;

    private Tilemap tilemap;
    private MapMonsterDefaultState mapMonsterDefaultState;


    private Vector3Int target;
    private Vector3Int dir = new Vector3Int(0, 0, 0);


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

        if (contrl.IsMoving)
        {
            contrl.SetActionTip(this);
            return this;
        }


        // The exit distance is RunOutRadius plus the largest view extent, e.g. 4 + 3 = 7 tiles.
        if (Vector3Int.Distance(contrl.mapPos, playerPos) >= config.MapAiInfo.RunOutRadius +
            Mathf.Max(config.MapAiInfo.ViewSize.Forward, config.MapAiInfo.ViewSize.Back, config.MapAiInfo.ViewSize.Left, config.MapAiInfo.ViewSize.Right))
        {
            if (mapMonsterDefaultState == null)
            {
                mapMonsterDefaultState = GetComponent<MapMonsterDefaultState>();
            }

            return mapMonsterDefaultState;
        }

        var neighbors = contrl.GetNeighbors();
        float maxDis = 0;

        // Blocked tiles and the player's tile are skipped; on equal distances the earliest
        // neighbour wins because the test is strictly greater.
        for (int i = 0; i < neighbors.Count; i++)
        {
            var neighbor = neighbors[i];
            if (map.isObstacle(neighbor, ZalreRen.Models.MapModels.MapLocationType.UnWalkable) ||
                (neighbor.Equals(playerPos)))
            {
                continue;
            }
            else
            {
                if (Vector3Int.Distance(neighbor, playerPos) > maxDis)
                {
                    maxDis = Vector3Int.Distance(neighbor, playerPos);
                    target = neighbor;
                }
            }
        }

        // maxDis stays 0 when no neighbour qualified, so no path is set and the check repeats on
        // the next idle tick.
        if (maxDis > 0)
        {
            contrl.findIndex = 0;
            contrl.SetPath(new System.Collections.Generic.List<Vector3Int>() { target }, tilemap);
        }

        return this;
    }
}
