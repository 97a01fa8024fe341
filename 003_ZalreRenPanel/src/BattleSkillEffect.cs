/*
 * Plays one skill's effect group as a DOTween sequence on this object and reports when hits land.
 * OnPlaySkillEffect reads the group's steps and appends caster move, rotate and delay tweens for
 * each step that has a Url, then a callback. That callback places this object on a layer, pulls
 * effect objects from ObjectPool and starts the frame animator. The call returns hit times in
 * seconds. Playback ends in OnAnimatorEndCall, which invokes EndCall, kills the sequence and
 * returns every pooled object collected in EffectObj. Init supplies the layers the callbacks
 * parent to; Reset clears them again.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;
using ZalreRenFight.Unit;

public class BattleSkillEffect : Melvitor.UnityRex.ViewBehaviour
{
    /// <summary>
    /// The step callbacks read BigLayer when a step's bLayer is positive and MiddleLayer when its
    /// sLayer is positive.
    /// </summary>
    RectTransform BigLayer;
    RectTransform MiddleLayer;
    RectTransform SmallLayer;
    public FrameAnimator animator;
    /// <summary>
    /// Pooled objects spawned during the current playback; OnAnimatorEndCall hands each back to
    /// ObjectPool and empties the list.
    /// </summary>
    List<GameObject> EffectObj = new List<GameObject>();
    /// <summary>
    /// Divisor that turns millisecond config values into seconds, e.g. 150 / 1000 = 0.15.
    /// </summary>
    float Thousand = 1000;
    /// <summary>
    /// Sequence of the group now playing; Reset and OnAnimatorEndCall kill it and set it to null.
    /// </summary>
    Sequence sequence;
    private bool _isPlaying = false;
    public bool IsPlaying { get { return _isPlaying; } }

    public DataManager Data { get { return Get<DataManager>(); } }
    private OnFrameAnimatorEnd _endCall;

    /// <summary>
    /// Invoked with 1 from OnAnimatorEndCall; Reset clears it, so it must be set again after a
    /// reset.
    /// </summary>
    public OnFrameAnimatorEnd EndCall { private get { return _endCall; } set { _endCall = value; } }
    /// <summary>
    /// The list OnPlaySkillEffect returns is this same field, so each call clears and overwrites
    /// what the previous caller received.
    /// </summary>
    List<float> DamageTimem = new List<float>();

    public void Init(RectTransform bLayer, RectTransform mLayer, RectTransform sLayer)
    {
        BigLayer = bLayer;
        MiddleLayer = mLayer;
        SmallLayer = sLayer;
        // Stops any tween still running on this transform from an earlier playback before the new
        // layers are used.
        transform.DOKill();
        if (animator != null)
        {
            animator.ReInit();
            animator.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Drops the layers, the end callback and the running sequence; Init must run again before the
    /// next playback to restore the layers.
    /// </summary>
    public void Reset()
    {
        if (animator != null)
        {
            animator.ReInit();
        }
        _endCall = null;
        BigLayer = null;
        MiddleLayer = null;
        SmallLayer = null;
        if (sequence != null)
        {
            sequence.Kill();
        }
        sequence = null;
    }

    /// <summary>
    /// 播放技能组特效，并返回最早受击时间
    /// </summary>
    /// <param name="effectGroupId">特效组Id</param>
    /// <param name="Unit">技能释放者</param>
    /// <param name="target">目标击者</param>
    /// <param name="moveSkillTime">自身移动特效时间</param>
    /// <param name="MultiCount">连击数</param>
    /// <returns>受击时间,单位:秒</returns>
    public List<float> OnPlaySkillEffect(string effectGroupId, UnitPropBase Unit, UnitPropBase target, float moveSkillTime = 0, bool isMulti = false, int MultiCount = 0)
    {
        // The first entry starts at the caster's own move time and each step adds its hit delay to
        // it; moving steps append their travel time as further entries.
        DamageTimem.Clear();
        DamageTimem.Add(moveSkillTime);
        // An empty group ends at once: OnAnimatorEndCall fires EndCall and the caller gets a fixed
        // 0.15 s hit time.
        if (string.IsNullOrEmpty(effectGroupId))
        {
            _isPlaying = false;
            OnAnimatorEndCall(1);
            DamageTimem[0] = 0.15f;
            return DamageTimem;
        }

        List<SkillStepItem> list = BattleHelper.GetSkillStepItemGroup(effectGroupId);
        _isPlaying = true;
        float tmpTime = 0;
        // The sequence is tagged with the group id so DOTween can address it by that id.
        sequence = DOTween.Sequence();
        // Counts the tweens and callbacks appended; if it stays zero, a bare end callback is
        // appended after the loop.
        int i = 0;
        sequence.SetId(effectGroupId);
        for (int j = 0; j < list.Count; j++)
        {
            var stepItem = list[j];
            if (stepItem != null)
            {

                // Hit delay picks the entry for this combo index, else the first entry, else 150
                // ms; e.g. [200, 350] gives 0.35 s for MultiCount 1, 0.2 s for MultiCount 3, and
                // an empty list gives 0.15 s.
                int delay = 150;
                if (stepItem.DamageTimem.Count > MultiCount)
                {
                    delay = stepItem.DamageTimem[MultiCount];
                }
                else if (stepItem.DamageTimem.Count > 0)
                {
                    delay = stepItem.DamageTimem[0];
                }
                DamageTimem[0] += delay / Thousand;

                // Steps without a Url add only their hit delay to the result and put nothing in
                // the sequence.
                if (!string.IsNullOrEmpty(stepItem.Url))
                {
                    Vector3 startPos = Unit.transform.position;

                    if (stepItem.BeforeDelaym > 0)
                    {
                        // Moving the caster to where it already stands acts as a wait of
                        // BeforeDelaym that keeps it in place.
                        sequence.Append(Unit.transform.DOMove(startPos, stepItem.BeforeDelaym / Thousand));
                        i++;
                        tmpTime += stepItem.BeforeDelaym / Thousand;
                    }
                    // Offsets are in hundredths of a unit, so MoveX 250 moves 2.5 units; the
                    // two-argument constructor leaves z at 0.
                    Vector3 EndPos = new Vector3(startPos.x + stepItem.MoveX / 100f, startPos.y + stepItem.MoveY / 100f);
                    bool isMove = false;
                    // A move tween is appended only for a non-zero offset; isMove lets a rotation
                    // join that move so both run together.
                    if (stepItem.MoveX / 100f != 0 || stepItem.MoveY / 100f != 0)
                    {
                        if (Unit.DisplayedData.IsEnemy)
                        {
                            // For an enemy caster only the y offset is mirrored; x keeps its sign.
                            EndPos = new Vector3(startPos.x + stepItem.MoveX / 100f, startPos.y - stepItem.MoveY / 100f);
                        }
                        sequence.Append(Unit.transform.DOMove(EndPos, stepItem.ActCostTimem / Thousand));
                        i++;
                        isMove = true;
                    }
                    if (stepItem.MoveRotaX != 0 || stepItem.MoveRotaY != 0)
                    {
                        if (isMove)
                        {
                            sequence.Join(Unit.transform.DORotate(new Vector3(stepItem.MoveRotaX, stepItem.MoveRotaY), stepItem.ActCostTimem / Thousand));
                            i++;
                        }
                        else
                        {
                            sequence.Append(Unit.transform.DORotate(new Vector3(stepItem.MoveRotaX, stepItem.MoveRotaY), stepItem.ActCostTimem / Thousand));
                            i++;
                        }
                    }
                    tmpTime += stepItem.ActCostTimem / Thousand;
                    if (stepItem.ActEndDelaym > 0)
                    {
                        // A move to the position already reached holds the caster at EndPos for
                        // ActEndDelaym.
                        sequence.Append(Unit.transform.DOMove(EndPos, stepItem.ActEndDelaym / Thousand));
                        i++;
                        tmpTime += stepItem.ActEndDelaym / Thousand;
                    }

                    // Hidden while the sequence runs its lead-in; the step's callback shows it
                    // again just before spawning effects.
                    gameObject.SetActive(false);

                    if (stepItem.AtkDelaym > 0)//攻击延迟
                    {
                        sequence.AppendInterval(stepItem.AtkDelaym / Thousand);
                        i++;
                        tmpTime += stepItem.AtkDelaym / Thousand;
                    }

                    // Appends a return of the caster to its start position over moveSkillTime;
                    // this tween is not counted in i.
                    if (moveSkillTime > 0)
                    {
                        sequence.Append(Unit.transform.DOMove(startPos, moveSkillTime));
                    }

                    if (stepItem.isMove)
                    {
                        //初始点
                        Vector3 lastpos = Unit.transform.position;
                        //距离
                        float distance = Vector2.Distance(lastpos, target.transform.position) * 100 / stepItem.moveSpeed;
                        // Travel time is distance × 100 / moveSpeed, e.g. 3 units at speed 600
                        // gives 0.5 s. It is measured from the caster's position at build time and
                        // added to the first entry as well as appended on its own.
                        DamageTimem[0] += distance;
                        DamageTimem.Add(distance);
                    }

                    int index = j;
                    // One past the last step with a Url; only the step at max − 1 attaches the
                    // finishing tween. With Urls at 0 and 2 and a null at 3, max is 3 and step 2
                    // finishes the group.
                    int max = list.FindLastIndex(s => s != null && !string.IsNullOrEmpty(s.Url)) + 1;
                    // Runs when the sequence reaches it, so the caster and target positions below
                    // are read at that moment, not when the sequence was built.
                    sequence.AppendCallback(() => { 
                    
                    Vector3 atkPos ;

                    RectTransform layer = null;
                    int layerIndex = 0;
                    // bLayer wins over sLayer; with neither set, layer stays null unless the
                    // refObj case below picks a unit's own layer.
                    if (stepItem.bLayer > 0)
                    {
                        //特效处于主角与敌人之上
                        layer = BigLayer;
                        layerIndex = stepItem.bLayer;
                    }
                    else if (stepItem.sLayer > 0)
                    {
                        //特效处于主角与敌人之下
                        layer = MiddleLayer;
                        layerIndex = stepItem.sLayer;
                    }
                    Vector3 pos = Vector3.zero;
                    Vector3 targetPos = target.transform.position;
                    Vector3 rota = Vector3.zero;
                    rota.x = stepItem.RotaX;
                    rota.y = stepItem.RotaY;
                    Vector3 scale = Vector3.one;
                    if (stepItem.dir)
                    {
                        // With dir set, scale is mirrored by side, ally in x and enemy in y; e.g.
                        // ScaleX 120 on an ally gives −1.2.
                        scale.x = stepItem.ScaleX / 100f * (Unit.DisplayedData.IsEnemy ? 1 : -1);
                        scale.y = stepItem.ScaleY / 100f * (Unit.DisplayedData.IsEnemy ? -1 : 1);
                    }
                    else
                    {
                        scale.x = stepItem.ScaleX / 100f;
                        scale.y = stepItem.ScaleY / 100f;
                    }

                    string Url;
                    // refObj picks the anchor for the X/Y offset, which is in hundredths of a
                    // unit; in cases 2, 3 and 5–8 an enemy caster negates both offsets. Cases 5–8
                    // also replace the chosen layer with the caster's or target's own TopLayer or
                    // BelowLayer. pos.z stays 0 in every case.
                    switch (stepItem.refObj)
                    {
                        case (RefObjType)1:
                            //屏幕原点做偏移显示 
                            pos.x = stepItem.X / 100f;
                            pos.y = stepItem.Y / 100f;
                            break;
                        case (RefObjType)2:
                            //施法者屏幕原点作偏移显示
                            var allyPos = Unit.transform.position;
                            pos.x = allyPos.x + stepItem.X / 100f;
                            pos.y = allyPos.y + stepItem.Y / 100f;
                            if (Unit.DisplayedData.IsEnemy)
                            {
                                pos.x = allyPos.x - stepItem.X / 100f;
                                pos.y = allyPos.y - stepItem.Y / 100f;
                            }
                            break;
                        case (RefObjType)3:
                            //目标屏幕原点作偏移显示
                            var targetPos1 = target.transform.position;
                            pos.x = targetPos1.x + stepItem.X / 100f;
                            pos.y = targetPos1.y + stepItem.Y / 100f;
                            if (Unit.DisplayedData.IsEnemy)
                            {
                                pos.x = targetPos1.x - stepItem.X / 100f;
                                pos.y = targetPos1.y - stepItem.Y / 100f;
                            }
                            break;
                        case (RefObjType)4:
                            //屏幕原点显示
                            pos.x = 0;
                            pos.y = 0;
                            break;
                        case (RefObjType)5:
                            //施法者身上作偏移显示
                            var allyPos1 = Unit.transform.position;
                            pos.x = allyPos1.x + stepItem.X / 100f;
                            pos.y = allyPos1.y + stepItem.Y / 100f;
                            if (Unit.DisplayedData.IsEnemy)
                            {
                                pos.x = allyPos1.x - stepItem.X / 100f;
                                pos.y = allyPos1.y - stepItem.Y / 100f;
                            }
                            layer = Unit.TopLayer;
                            break;
                        case (RefObjType)6:
                            //施法者身上作偏移显示
                            var allyPos2 = Unit.transform.position;
                            pos.x = allyPos2.x + stepItem.X / 100f;
                            pos.y = allyPos2.y + stepItem.Y / 100f;
                            if (Unit.DisplayedData.IsEnemy)
                            {
                                pos.x = allyPos2.x - stepItem.X / 100f;
                                pos.y = allyPos2.y - stepItem.Y / 100f;
                            }
                            layer = Unit.BelowLayer;
                            break;
                        case (RefObjType)7:
                            //目标身上作偏移显示
                            var targetPos2 = target.transform.position;
                            layer = target.TopLayer;
                            pos.x = targetPos2.x + stepItem.X / 100f;
                            pos.y = targetPos2.y + stepItem.Y / 100f;
                            if (Unit.DisplayedData.IsEnemy)
                            {
                                pos.x = targetPos2.x - stepItem.X / 100f;
                                pos.y = targetPos2.y - stepItem.Y / 100f;
                            }
                            break;
                        case (RefObjType)8:
                            //目标位置作偏移显示
                            var targetPos3 = target.transform.position;
                            layer = target.BelowLayer;
                            pos.x = targetPos3.x + stepItem.X / 100f;
                            pos.y = targetPos3.y + stepItem.Y / 100f;
                            if (Unit.DisplayedData.IsEnemy)
                            {
                                pos.x = targetPos3.x - stepItem.X / 100f;
                                pos.y = targetPos3.y - stepItem.Y / 100f;
                            }
                            break;
                        default:
                            pos.x = 0;
                            pos.y = 0;
                            break;
                    }

                    gameObject.SetActive(true);

                    // A "beatk" step also spawns "MoJi" under this transform, with its up axis
                    // pointing from the target toward the caster.
                    if (stepItem.AtkName!=null && stepItem.AtkName.Equals("beatk"))
                    {
                        atkPos = Unit.transform.position ;
                        ObjectPool.Instance.GetObj("MoJi", (GameObject obj) =>
                        {
                            if (obj != null)
                            {
                                EffectObj.Add(obj);
                                Animator animator = obj.GetComponent<Animator>();
                                if (animator != null)
                                {
                                    animator.SetTrigger("play");
                                }
                                Vector3 dir = atkPos- targetPos;
                                obj.transform.up = dir.normalized;
                            }
                        }, transform);
                    }

                    Url = stepItem.Url;

                    // An enemy caster gets the "_E" variant of this effect.
                    if (Url.Equals("JianCi") && Unit.DisplayedData.IsEnemy)
                    {
                        Url =  Url + "_E";
                    }

                    // Every spawned object goes into EffectObj so OnAnimatorEndCall can recycle
                    // it; its Animator, when present, gets the "play" trigger.
                    ObjectPool.Instance.GetObj(Url, (GameObject obj) =>
                    {
                        if (obj != null)
                        {
                            EffectObj.Add(obj);
                            Animator animator = obj.GetComponent<Animator>();
                            if (animator != null)
                            {
                                animator.SetTrigger("play");
                            }
                        }
                    }, transform);

                    // Passing false keeps local position, rotation and scale while reparenting;
                    // the sibling index then sets draw order among the layer's children.
                    transform.SetParent(layer, false);
                    transform.SetSiblingIndex(layerIndex);

                    if (stepItem.isMove)
                    {
                        // Clears the frame animator's end callback, so for a moving step only the
                        // flight tween below can finish the group.
                        animator.EndCall = null;
                        //初始点
                        Vector3 lastpos = Unit.transform.position;
                        //目标点
                        Vector3 targetPos2 = target.transform.position;
                        //距离
                        float distance = Vector2.Distance(lastpos, targetPos2) * 100 / stepItem.moveSpeed;

                        if (stepItem.relRotation)
                        {
                            Vector3 dir = targetPos2 - lastpos;
                            transform.up = dir.normalized;
                        }
                        else
                        {
                            transform.up = Vector3.zero.normalized;
                        }

                        transform.position = lastpos;
                        if (index == max - 1)
                        {
                            //move完成回调
                            transform.DOMove(targetPos2, distance, false).OnComplete(() => { OnAnimatorEndCall(1); });
                        }

                    }
                    else if (!stepItem.loop)
                    {
                        //动画播放完成回调
                        Vector3 _pos = pos;
                        // z comes from the parent's world position so the effect sits at the
                        // layer's depth; e.g. a parent at z −5 puts it at z −5.
                        transform.position = _pos + Vector3.forward * (transform.parent != null ? transform.parent.position.z : 0f);

                        if (index == max - 1)
                        {
                            // A move to its own position is a timer of ActionTime seconds that
                            // then ends playback.
                            transform.DOMove(transform.position, stepItem.ActionTime, false).OnComplete(() => { OnAnimatorEndCall(1); });
                        }

                        // Rotate adds to the current rotation, whereas the scale is set outright.
                        transform.Rotate(rota);
                        transform.localScale = scale;
                    }

                    // Every step with a Url starts the frame animator, whether it moves, loops or
                    // stays put.
                    animator.Play();
                    });
                    i++;
                }
            }
        }

        // i stays zero only when no step has a Url; the callback then ends playback once the
        // sequence runs.
        if (i == 0)
        {
            sequence.AppendCallback(() => 
            {
                //委托执行完退出释放状态
                OnAnimatorEndCall(1);
            });
        }
        return DamageTimem;
    }
    /// <summary>
    /// Stops tweens and reinitializes the animator only; unlike Reset, it leaves the sequence, the
    /// layers, EndCall and pooled objects alone.
    /// </summary>
    public void ReSet()
    {
        transform.DOKill();
        transform.up = Vector3.zero.normalized;
        animator.ReInit();
    }
    /// <summary>
    /// The value argument is not read. EndCall runs before the sequence is killed and before pooled
    /// effects are returned.
    /// </summary>
    public void OnAnimatorEndCall(int value)
    {
        transform.DOKill();
        transform.up = Vector3.zero.normalized;

        _isPlaying = false;
        animator.ReInit();
        animator.gameObject.SetActive(false);
        if (_endCall != null)
        {
            _endCall(1);
        }

        if (sequence != null)
        {
            sequence.Kill();
        }
        sequence = null;
        // Returns the objects from both spawn paths, "MoJi" and the step effects, then empties the
        // list for the next playback.
        foreach (var e in EffectObj)
        {
            ObjectPool.Instance.RecycleObj(e);
        }
        EffectObj.Clear();
    }
}
