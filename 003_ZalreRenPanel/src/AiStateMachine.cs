/*
 * Runs character AI as a chain of state components. On each frame that passes the frame-skip and
 * run checks, the current state's Tick returns the next state, unless a state queued through
 * SetState takes its place. On a change, the new state's OnStateStart runs before the old state's
 * OnStateExit. The view check is a 10-unit distance limit around the player plus a camera viewport
 * test.
 */
using Melvitor.UnityRex;
using System.Collections;
using UnityEngine;
using ZalreRen.ClientHelper;
using IxmeNo;
using ZalreRen.Models.ZoneModel;
using Melvitor;
using ZalreRen.Models;
/// <summary>
/// 状态机父类
/// </summary>
public class AiStateMachine : RexBehaviour
{
    /// <summary>
    /// State used in Awake and restored by Init.
    /// </summary>
    public CharacterAiBaseState defaultState;
    
    [HideInInspector] public CharacterAiBaseState currentState;
    
    /// <summary>
    /// State queued by SetState; used and cleared on the next ticked frame in place of Tick's
    /// result.
    /// </summary>
    protected CharacterAiBaseState nextState;
    
    protected PlayerContrl playerContrl;

    /// <summary>
    /// Possible values for frameSpace. With frameSpace 1 every frame ticks; with 3, one frame in
    /// three ticks.
    /// </summary>
    protected const int MONSTER_FRAMESPACE = 3;
    protected const int NPC_FRAMESPACE = 5;
    protected int frameSpace = 1;

    /// <summary>
    /// Frames since the last tick. It is reset to 0 when a tick runs and then incremented, so with
    /// frameSpace 3 the ticks fall on frames 0, 3, 6 and so on.
    /// </summary>
    private int frameIndex = 0;
    
    protected override void Awake() {
        base.Awake();
        currentState = defaultState;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        currentState = defaultState;
    }
    
    public bool IsInView(Vector3 worldPos) {
        // 以玩家为中心设置一个范围
        if (playerContrl == null) {
            // The player controller is found from the map manager's player on first use and kept.
            playerContrl = Get<MapManager>().Player.GetComponent<PlayerContrl>();
        }
        
        // Anything 10 units or more from the player counts as out of view before any camera test
        // runs.
        if (Vector3.Distance(playerContrl.transform.position, worldPos) >= 10) {
            return false;
        }
        // 暂时用CameraView作为实时的判断
        Transform transform = Camera.main.transform;
        Vector2 pos = Camera.main.WorldToViewportPoint(worldPos);
        Vector3 dir = (worldPos - transform.position).normalized;
        // A positive dot product means the point is in front of the camera; the viewport check
        // alone can also put points behind the camera inside 0..1.
        float dot = Vector3.Dot(transform.forward, dir);

        if (dot > 0 && pos.x >= 0 && pos.x <= 1 && pos.y >= 0 && pos.y <= 1)
            return true;
        
        return false;
    }

    /// <summary>
    /// 运行状态判定：1.不在视野范围内，2.玩家所在地图有更换
    /// </summary>
    /// <returns></returns>
    protected virtual bool IsRunState() {
        // While the map manager reports IsInit as true, no state runs at all.
        if (MapManager.Instance.IsInit) {
            return false;
        }

        // Off-screen characters pause, except in the fight cooldown and dead cooldown states,
        // which keep ticking off-screen.
        if (!MapManager.Instance.IsInit && !IsInView(transform.position) && !(currentState is MapMonsterFightCdState) && !(currentState is MapMonsterDeadCdState)) {
            return false;
        }
        
        return true;
    }

    void Update() {
        if (frameIndex % frameSpace == 0)
        {
            frameIndex = 0;
            if (!IsRunState())
            {
                return;
            }
            // A queued state takes priority, and Tick is not called on that frame.
            nextState = nextState == null ? currentState.Tick() : nextState;

            // The new state's start runs before the old state's exit.
            if (nextState != currentState) {
                nextState.OnStateStart();
                currentState.OnStateExit();
            }

            currentState = nextState;
            nextState = null;
        }

        frameIndex++;
    }
    
    /// <summary>
    /// 状态机驱动ai状态
    /// </summary>
    /// <returns></returns>
    IEnumerator AiTick() {
        while (true) {
            //不在视野强制终止
            if (!IsInView(transform.position)) {
                if (!(currentState is MapMonsterFightCdState) && !(currentState is MapMonsterDeadCdState)) {
                    yield return null;
                    continue;
                }
            }
            // Same transition as in Update, but the state swap happens one frame after Tick is
            // called.
            CharacterAiBaseState tempState = nextState == null ? currentState.Tick() : nextState;
                
            yield return null;
                
            if (tempState != currentState) {
                tempState.OnStateStart();
                currentState.OnStateExit();
                Debug.LogWarning(tempState);
            }

            currentState = tempState;
            nextState = null;
        }
    }
    
    /// <summary>
    /// 设置状态
    /// </summary>
    public void SetState(CharacterAiBaseState state)
    {
        // Takes effect on the next ticked frame in Update.
        nextState = state;
    }
}

/// <summary>
/// 状态抽象类
/// </summary>
public abstract class CharacterAiBaseState : RexBehaviour
{
    /// <summary>
    /// 状态周期执行
    /// </summary>
    /// <returns></returns>
    public abstract CharacterAiBaseState Tick();

    /// <summary>
    /// 状态首次进入调用一次
    /// </summary>
    /// <returns></returns>
    public virtual void OnStateStart() { }

    /// <summary>
    /// 状态退出时调用一次
    /// </summary>
    /// <returns></returns>
    public virtual void OnStateExit() { }
}
