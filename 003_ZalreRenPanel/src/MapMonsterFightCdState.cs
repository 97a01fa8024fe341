/*
 * Runs the monster's cooldown after a fight. While a fight is in progress it only waits. After
 * that it keeps the monster translucent, with its AssCollider disabled, until FightCD milliseconds
 * of accumulated time have passed. It then restores the monster and returns to the Default state,
 * and OnStateStart clears the timer so each entry counts from zero.
 */
using System;
using Share.IxmeNo;
using UnityEngine;
using UnityEngine.Tilemaps;
using ZalreRen.Helpers;
using ZalreRen.Models.CoreModels;
using Random = UnityEngine.Random;

public class MapMonsterFightCdState : CharacterAiBaseState
{
    DataManager data => Get<DataManager>();
    private IxmeNo.MonsterMapBlockContrl contrl;

    /// <summary>
    /// Loaded once on the first tick and kept for later entries, whereas the other monster states
    /// reload it every tick.
    /// </summary>
    private ZalreRen.Models.ZoneModel.ZoneInfo config;

    private MapMonsterDefaultState mapMonsterDefaultState;


    private bool isCD;
    private bool isCdEnd;
    private float time;


    public override CharacterAiBaseState Tick()
    {
        if (contrl == null)
        {
            contrl = GetComponent<IxmeNo.MonsterMapBlockContrl>();
        }

        if (config == null)
        {
            config = contrl?.BlockInfo?.ExInfo?.GetFightObject();
        }

        if (data.Fight.IsInFight)
        {
            return this;
        }

        if (!isCD)
        {
            isCD = true;
            isCdEnd = false;

            contrl.sprite.color = new Color(1, 1, 1, 0.3f);
            contrl.AssCollider.gameObject.SetActive(false);
        }
        else
        {
            // Each tick adds three fixed steps, and FightCD is in milliseconds; FightCD 3000 with
            // a fixedDeltaTime of 0.02 needs 3 / 0.06 = 50 ticks.
            time += Time.fixedDeltaTime * 3;
            if (time >= config.MapAiInfo.FightCD / 1000f)
            {
                isCdEnd = true;
                contrl.sprite.color = new Color(1, 1, 1, 1);
                contrl.AssCollider.gameObject.SetActive(true);
            }
            else
            {
                isCD = true;
                isCdEnd = false;

                contrl.sprite.color = new Color(1, 1, 1, 0.3f);
                contrl.AssCollider.gameObject.SetActive(false);
            }
        }


        if (isCdEnd)
        {
            if (mapMonsterDefaultState == null)
            {
                mapMonsterDefaultState = GetComponent<MapMonsterDefaultState>();
            }
            return mapMonsterDefaultState;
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

        isCD = false;
        time = 0;
        contrl.SetActionTip(this);
    }

    public override void OnStateExit()
    {
        base.OnStateExit();

        isCdEnd = false;
        time = 0;
    }
}
