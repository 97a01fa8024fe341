/*
 * Acts as the monster's hub state. Each tick it reloads the fight config. A monster that is
 * already moving keeps its course, unless a much stronger player is in view, in which case it
 * flips to RunOut. A monster that has strayed is walked back to its birth tile. Otherwise control
 * passes to the Standby or Patrol state chosen by ActionType. OnStateStart and OnStateExit bracket
 * the state, so while it is active the sprite is drawn at 30% alpha and the AssCollider object is
 * disabled.
 */
using System;
using Share.IxmeNo;
using UnityEngine;
using UnityEngine.Tilemaps;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using Random = UnityEngine.Random;

public class MapMonsterDefaultState : CharacterAiBaseState
{
    MapManager map => Get<MapManager>();
    private IxmeNo.MonsterMapBlockContrl contrl;

    private PlayerContrl playerContrl;
    private Tilemap tilemap;
    private MapMonsterRunOutState mapMonsterRunOutState;
    private MapMonsterStandbyState mapMonsterStandbyState;
    private MapMonsterPatrolState mapMonsterPatrolState;

    private ZalreRen.Models.ZoneModel.ZoneInfo config;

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
        int lv = (int)Get<DataManager>().dataCache.Data.Charater.Lv;

        // With no config or MapAiInfo the monster stays here doing nothing, so later branches can
        // read MapAiInfo without a null check; a monster standing on an UnWalkable tile also stays
        // here without acting.
        if (config == null || config.MapAiInfo == null)
        {
            return this;
        }

        if (map.isObstacle(contrl.mapPos, ZalreRen.Models.MapModels.MapLocationType.UnWalkable))
        {
            return this;
        }

        if (contrl.IsMoving)
        {
            // Flees only when view and run are both enabled, the player's level beats the
            // monster's by more than RunLv, and the player's tile is in the view list; e.g. player
            // 20, monster 12, RunLv 5 gives 8 > 5.
            if (config.MapAiInfo.HasView && config.MapAiInfo.HasRun && lv - config.Lv > config.MapAiInfo.RunLv && contrl.GetViewPosList().Contains(playerPos))
            {
                if (mapMonsterRunOutState == null)
                {
                    mapMonsterRunOutState = GetComponent<MapMonsterRunOutState>();
                }

                return mapMonsterRunOutState;
            }

            contrl.SetActionTip(this);
            return this;
        }

        if (tilemap == null)
        {
            tilemap = map.Behaviour.tilemap;
        }

        // Heads home when it is farther than PatrolRadius from BrithPos, or when it is a Standby
        // monster not exactly on BrithPos; findIndex is reset before the new path is set.
        if ((Vector3Int.Distance(contrl.mapPos, contrl.BrithPos) > config.MapAiInfo.PatrolRadius)
            || (config.MapAiInfo.ActionType == ZalreRen.Models.ZoneModel.ZoneMapActionType.Standby && !contrl.mapPos.Equals(contrl.BrithPos)))
        {
            // When BrithPos equals Vector3Int.zero no return path is built and control falls
            // through to the ActionType dispatch below.
            if (!contrl.BrithPos.Equals(Vector3Int.zero))
            {
                contrl.findIndex = 0;
                var paths = map.Behaviour.GetPath(contrl.mapPos, contrl.BrithPos);
                contrl.SetPath(paths, tilemap);
                return this;
            }
        }
        if (config.MapAiInfo.ActionType == ZalreRen.Models.ZoneModel.ZoneMapActionType.Standby)
        {
            if (mapMonsterStandbyState == null)
            {
                mapMonsterStandbyState = GetComponent<MapMonsterStandbyState>();
            }
            return mapMonsterStandbyState;
        }
        else if (config.MapAiInfo.ActionType == ZalreRen.Models.ZoneModel.ZoneMapActionType.Patrol)
        {
            if (mapMonsterPatrolState == null)
            {
                mapMonsterPatrolState = GetComponent<MapMonsterPatrolState>();
            }

            return mapMonsterPatrolState;
        }

        // Any other ActionType keeps the monster in this state.
        return this;
    }

    public override void OnStateStart()
    {
        base.OnStateStart();

        if (contrl == null)
        {
            contrl = GetComponent<IxmeNo.MonsterMapBlockContrl>();
        }

        contrl.sprite.color = new Color(1, 1, 1, 0.3f);
        contrl.AssCollider.gameObject.SetActive(false);
    }

    public override void OnStateExit()
    {
        base.OnStateExit();

        if (contrl == null)
        {
            contrl = GetComponent<IxmeNo.MonsterMapBlockContrl>();
        }

        contrl.sprite.color = new Color(1, 1, 1, 1f);
        contrl.AssCollider.gameObject.SetActive(true);
    }
}
