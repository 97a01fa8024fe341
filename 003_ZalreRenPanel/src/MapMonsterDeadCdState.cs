/*
 * Monster block state held after death. It does nothing while a fight is running. On its first
 * tick out of a fight it hides the icon group. On each later tick it checks the block's dead
 * status again, and once the block is no longer dead it shows the icons and hands control back to
 * the default state.
 */
using UnityEngine;
using ZalreRen.ClientHelper;
using IxmeNo;
using ZalreRen.Models.ZoneModel;

public class MapMonsterDeadCdState : CharacterAiBaseState
{
    /// <summary>
    /// Block controller and its fight config, fetched on the first Tick from the same object.
    /// </summary>
    private MonsterMapBlockContrl contrl;
    private ZoneInfo config;

    private MapMonsterDefaultState mapMonsterDefaultState;
    
    //当前作战状态是否处于CD
    private bool isCD;
    //当前作战状态CD是否结束
    private bool isCdEnd;
    private float time;

    private DataManager data {
        get { return Get<DataManager>();}
    }
    
    
    
    public override CharacterAiBaseState Tick() {
        if (contrl == null) {
            contrl = GetComponent<MonsterMapBlockContrl>();
        }

        if (config == null) {
            // The null-conditional chain leaves config null if any link is missing.
            config = contrl?.BlockInfo?.ExInfo?.GetFightObject();
        }
        
        // Nothing changes during a fight, so the cooldown only begins once the fight ends.
        if (data.Fight.IsInFight) {
            return this;
        }
        
        /*如果是进入CD状态，设置状态为CD状态*/
        if (isCD == false) {
            isCD = true;
            isCdEnd = false;
            //CD状态切换表现处理
            contrl.IconGp.SetActive(false);
        }
            
        /*如果处于CD状态判断CD是否过期*/
        else if (!contrl.BlockInfo.CheckDead()) {
            isCdEnd = true;
            //CD状态切换表现处理
            contrl.IconGp.SetActive(true);
        }else {
            isCD = true;
            isCdEnd = false;
            //CD状态切换表现处理
            contrl.IconGp.SetActive(false);
        }

        if (isCdEnd) {
            // The default state component on the same GameObject is looked up once and cached.
            if (mapMonsterDefaultState == null) {
                mapMonsterDefaultState = GetComponent<MapMonsterDefaultState>();
            }
            return mapMonsterDefaultState;
        }
            
        return this;
    }

    public override void OnStateStart()
    {
        base.OnStateStart();
        // Clearing isCD makes the first tick after entry take the hide branch instead of checking
        // the dead status.
        isCD = false;
        time = 0;    
    }

    public override void OnStateExit()
    {
        base.OnStateExit();
        isCdEnd = false;
        time = 0;
    }
}
