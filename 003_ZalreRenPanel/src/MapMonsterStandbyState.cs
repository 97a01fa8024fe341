/*
 * Keeps a monster still at its post, since OnStateStart sets its speed to 0, and watches for the
 * player. It works out taxiing from the player's first normal buff. If the player is not taxiing
 * through this monster's zone and is in view, it switches to RunOut or Pursuit; otherwise it
 * stays.
 */
using System;
using Share.IxmeNo;
using UnityEngine;
using UnityEngine.Tilemaps;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using Random = UnityEngine.Random;

public class MapMonsterStandbyState : CharacterAiBaseState
{
    MapManager map => Get<MapManager>();
    private IxmeNo.MonsterMapBlockContrl contrl;

    private ZalreRen.Models.ZoneModel.ZoneInfo config;

    public override CharacterAiBaseState Tick()
    {
        if (contrl == null)
        {
            contrl = GetComponent<IxmeNo.MonsterMapBlockContrl>();
        }

        config = contrl?.BlockInfo?.ExInfo?.GetFightObject();

        Vector3Int playerPos = map.Player.GetComponent<PlayerContrl>().mapPos;

        if (config == null || config.MapAiInfo == null)
        {
            return this;
        }

        var buffs = Get<DataManager>().dataCache.Data.Charater.NormalBuffMgr.m_normalBuffs;
        var isTaxiing = false;
        if (buffs.Count > 0)
        {
            // Only the first buff and its first appended attribute are read; its U value goes to
            // SetTaxiingData, and a zone list containing this monster's Fight id makes the player
            // ignored.
            if (buffs[0].m_addAppendAttrs[0] != null)
            {
                var taxiingInfo = Get<DataManager>().SetTaxiingData(buffs[0].m_addAppendAttrs[0].U);
                if (taxiingInfo != null)
                {
                    for (int i = 0; i < taxiingInfo.ZoneList.Count; i++)
                    {
                        if (contrl.BlockInfo.ExInfo.Fight == taxiingInfo.ZoneList[i])
                        {
                            isTaxiing = true;
                            break;
                        }
                    }
                }
            }
        }


        // Distance is compared to the square of the largest view extent, so extent 2 allows up to
        // 4 tiles, and either transition still needs the player's tile in the view list.
        if (!isTaxiing && config.MapAiInfo.HasView && Vector3Int.Distance(playerPos, contrl.mapPos) <= Mathf.Pow(Mathf.Max(config.MapAiInfo.ViewSize.Forward, config.MapAiInfo.ViewSize.Back, config.MapAiInfo.ViewSize.Left, config.MapAiInfo.ViewSize.Right), 2))
        {
            int lv = (int)Get<DataManager>().dataCache.Data.Charater.Lv;
            // Same level gap rule as the other states: player level minus monster Lv must exceed
            // RunLv.
            if (config.MapAiInfo.HasRun && lv - config.Lv > config.MapAiInfo.RunLv && contrl.GetViewPosList().Contains(playerPos))
            {
                return GetComponent<MapMonsterRunOutState>();
            }

            if (contrl.GetViewPosList().Contains(playerPos))
            {
                return GetComponent<MapMonsterPursuitState>();
            }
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

        if (contrl != null)
        {
            contrl.speed = 0;
        }

        contrl.SetActionTip(this);
    }
}
