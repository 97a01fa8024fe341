/*
 * Turns a skill's configured steps into a timeline of effect entries and works out hit timing for
 * an attacker striking a target. OnPlaySkillEffect reads each step and uses GetAtkStartPos to
 * resolve its start point and layer. It appends entries to the static effectData list and sums
 * delays and travel times into the static DamageTimem list it returns. PlaySkillEnumerator walks
 * such a list, spawning pooled effects, tweening moving ones and waiting each entry's time, then
 * reports completion to EndCall through OnAnimatorEndCall.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Melvitor;
using UnityEngine;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;
using ZalreRenFight.Unit;

public class BattleSkillEffectHelp
{
    /// <summary>
    /// Parents for effects chosen by a step's layer flags; set only by Init and nulled by Reset, so
    /// effects get no parent until Init runs.
    /// </summary>
    private static RectTransform BigLayer;
    private static RectTransform MiddleLayer;
    private static RectTransform SmallLayer;

    private static List<GameObject> effectObjs = new List<GameObject>();
    /// <summary>
    /// Shared timeline built by OnPlaySkillEffect; each call appends to it and only Reset empties
    /// it.
    /// </summary>
    private static List<BattleEffectData> effectData = new List<BattleEffectData>();
    private OnFrameAnimatorEnd _endCall;

    private static bool _isPlaying = false;
    public static bool IsPlaying { get { return _isPlaying; } }

    /// <summary>
    /// Divisor that turns step delays from milliseconds into seconds, e.g. AtkDelaym 200 gives 0.2.
    /// </summary>
    private static float Thousand = 1000;

    /// <summary>
    /// Entry 0 is the total time until the hit lands; later entries are each moving step's travel
    /// time. Callers receive this same instance, so the next call overwrites what they hold.
    /// </summary>
    private static List<float> DamageTimem = new List<float>();

    /// <summary>
    /// Write-only from outside; OnAnimatorEndCall invokes it when a sequence finishes.
    /// </summary>
    public OnFrameAnimatorEnd EndCall
    {
        private get
        {
            return _endCall;
        }
        set
        {
            _endCall = value;
        }
    }
    public static void Init(RectTransform bLayer, RectTransform mLayer, RectTransform sLayer)
    {
        BigLayer = bLayer;
        MiddleLayer = mLayer;
        SmallLayer = sLayer;
    }

    /// <summary>
    /// Clears the instance callback as well as the static layers and lists, so Init must run again
    /// before effects get a parent.
    /// </summary>
    public void Reset()
    {
        _endCall = null;
        BigLayer = null;
        MiddleLayer = null;
        SmallLayer = null;
        effectObjs.Clear();
        effectData.Clear();
    }

    public static List<float> OnPlaySkillEffect(string effectGroupId, UnitPropBase Unit, UnitPropBase target, float moveSkillTime = 0)
    {
        // With no effect group the only timing is a fixed 0.15 s hit; just entry 0 is written, and
        // nothing is added to effectData.
        if (string.IsNullOrEmpty(effectGroupId))
        {
            _isPlaying = false;
            if (DamageTimem.Count == 0)
                DamageTimem.Add(0.15f);
            else
                DamageTimem[0] = 0.15f;
            return DamageTimem;
        }
        // Entry 0 starts at the pre-skill movement time and accumulates every later delay.
        DamageTimem.Clear();
        DamageTimem.Add(moveSkillTime);
        if (moveSkillTime > 0)//必须要有一个移动
        {
            // A type 0 entry only waits moveSkillTime before the effects start.
            BattleEffectData data = new BattleEffectData();
            data.time = moveSkillTime;
            data.type = 0;
            effectData.Add(data);
        }

        List<SkillStepItem> skillStepItemGroup = BattleHelper.GetSkillStepItemGroup(effectGroupId);

        for (int i = 0; i < skillStepItemGroup.Count; i++)
        {
            SkillStepItem item = skillStepItemGroup[i];
            if (item == null)
                continue;
            // Delays count even for steps without a resource, since this runs before the Url
            // check: moveSkillTime 0.3 plus AtkDelaym 200 gives 0.5.
            DamageTimem[0] += item.AtkDelaym / Thousand;
            if (string.IsNullOrEmpty(item.Url))
                continue;
            Transform parent = null;
            int layerIndex = 0;
            // bLayer wins over sLayer; when neither is positive, parent stays null unless
            // GetAtkStartPos supplies a unit layer.
            if (item.bLayer > 0)
            {
                parent = BigLayer;
                layerIndex = item.bLayer;
            }
            else if (item.sLayer > 0)
            {
                parent = MiddleLayer;
                layerIndex = item.sLayer;
            }

            BattleEffectLayer AtkStartPos = GetAtkStartPos(item, Unit, target);

            Vector3 endPos = target.transform.position;

            Vector3 rot = Vector3.zero;
            rot.x = item.RotaX;
            rot.y = item.RotaY;

            Vector3 scale = Vector3.one;
            scale.x = item.ScaleX / 100f;
            // Scale fields are percentages; for an enemy attacker Y is negated to mirror the
            // effect, so ScaleY 150 becomes -1.5.
            scale.y = item.ScaleY / 100f * (Unit.DisplayedData.IsEnemy ? -1 : 1);

            if (AtkStartPos.Layer != null)
                parent = AtkStartPos.Layer;
            var startPos = AtkStartPos.pos;

            if (item.isMove)
            {
                BattleEffectData data = new BattleEffectData();


                // Moving effects start at the attacker's position rather than the computed start
                // position, and their Rota is not set.
                Vector3 StartPos = Unit.transform.position;
                // Travel time in seconds from distance over speed scaled by 100: distance 3 with
                // moveSpeed 600 gives 0.5 s.
                float time = Vector2.Distance(StartPos, endPos) * 100 / item.moveSpeed;
                DamageTimem[0] += time;
                DamageTimem.Add(time);
                // With relRotation the entry carries the unit direction toward the target;
                // otherwise a zero vector.
                if (item.relRotation)
                {
                    Vector3 dir = endPos - StartPos;
                    data.Dir = dir.normalized;
                }
                else
                {
                    data.Dir = Vector3.zero.normalized;
                }
                data.type = 2;
                data.time = time;
                data.StartPos = StartPos;
                data.EndPos = endPos;
                data.Scale = scale;
                data.LayerIndex = layerIndex;
                data.Url = item.Url;
                data.Layer = parent;
                effectData.Add(data);
            }
            else
            {
                BattleEffectData data = new BattleEffectData();
                data.type = 1;
                data.time = 0;
                // Static effects take the parent's depth and have equal start and end points; time
                // 0 means the next entry starts immediately.
                data.StartPos = startPos + Vector3.forward * (parent != null ? parent.position.z : 0f);
                data.EndPos = startPos + Vector3.forward * (parent != null ? parent.position.z : 0f);
                data.Scale = scale;
                data.Rota = rot;
                data.LayerIndex = layerIndex;
                data.Layer = parent;
                data.Url = item.Url;
                effectData.Add(data);
            }
        }

        // Closing type -1 entry adds a 0.5 s wait after the last effect before completion is
        // reported.
        BattleEffectData data1 = new BattleEffectData();
        data1.type = -1;
        data1.time = 0.5f;
        effectData.Add(data1);

        return DamageTimem;
    }

    /// <summary>
    /// Offsets X and Y are in hundredths of a unit and are subtracted instead of added when the
    /// attacker is an enemy, mirroring placement even for target-relative cases. Unit-attached
    /// cases also return that unit's top or below layer as parent; z always stays 0.
    /// </summary>
    static BattleEffectLayer GetAtkStartPos(SkillStepItem stepItem, UnitPropBase Unit, UnitPropBase target)
    {
        Vector3 pos = Vector3.zero;
        Transform layer = null;
        switch (stepItem.refObj)
        {
            case RefObjType.AppointPos:
                pos.x = stepItem.X / 100.0f;
                pos.y = stepItem.Y / 100.0f;
                break;
            case RefObjType.AtkUnitPos:
                var Leftpos = Unit.transform.position;
                pos.x = Leftpos.x + (stepItem.X / 100.0f);
                pos.y = Leftpos.y + (stepItem.Y / 100.0f);
                if (Unit.DisplayedData.IsEnemy)
                {
                    pos.x = Leftpos.x - (stepItem.X / 100.0f);
                    pos.y = Leftpos.y - (stepItem.Y / 100.0f);
                }
                break;
            case RefObjType.beAtkUnitPos:
                var Rightpos = target.transform.position;
                pos.x = Rightpos.x + (stepItem.X / 100.0f);
                pos.y = Rightpos.y + (stepItem.Y / 100.0f);
                if (Unit.DisplayedData.IsEnemy)
                {
                    pos.x = Rightpos.x - (stepItem.X / 100.0f);
                    pos.y = Rightpos.y - (stepItem.Y / 100.0f);
                }
                break;
            // Centre and unknown reference types both place the effect at the origin.
            case RefObjType.CentrePos:
                pos.x = 0;
                pos.y = 0;
                break;
            case RefObjType.AtkUnit:
                var fixturepos = Unit.transform.position;
                pos.x = fixturepos.x + (stepItem.X / 100.0f);
                pos.y = fixturepos.y + (stepItem.Y / 100.0f);
                if (Unit.DisplayedData.IsEnemy)
                {
                    pos.x = fixturepos.x - (stepItem.X / 100.0f);
                    pos.y = fixturepos.y - (stepItem.Y / 100.0f);
                }
                layer = Unit.TopLayer;
                break;

            case RefObjType.AtkUnitBelow:
                var spritepos = Unit.transform.position;
                pos.x = spritepos.x + (stepItem.X / 100.0f);
                pos.y = spritepos.y + (stepItem.Y / 100.0f);
                if (Unit.DisplayedData.IsEnemy)
                {
                    pos.x = spritepos.x - (stepItem.X / 100.0f);
                    pos.y = spritepos.y - (stepItem.Y / 100.0f);
                }
                layer = Unit.BelowLayer;
                break;
            case RefObjType.BeAtkUnit:
                var Rfixturepos = target.transform.position;
                layer = target.TopLayer;
                pos.x = Rfixturepos.x + (stepItem.X / 100.0f);
                pos.y = Rfixturepos.y + (stepItem.Y / 100.0f);
                if (Unit.DisplayedData.IsEnemy)
                {
                    pos.x = Rfixturepos.x - (stepItem.X / 100.0f);
                    pos.y = Rfixturepos.y - (stepItem.Y / 100.0f);
                }
                break;
            case RefObjType.BeAtkUnitBelow:
                var Rspritepos = target.transform.position;
                layer = target.BelowLayer;
                pos.x = Rspritepos.x + (stepItem.X / 100.0f);
                pos.y = Rspritepos.y + (stepItem.Y / 100.0f);
                if (Unit.DisplayedData.IsEnemy)
                {
                    pos.x = Rspritepos.x - (stepItem.X / 100.0f);
                    pos.y = Rspritepos.y - (stepItem.Y / 100.0f);
                }
                break;
            default:
                pos.x = 0;
                pos.y = 0;
                break;
        }
        return new BattleEffectLayer() { pos = pos, Layer = layer };
    }

    /// <summary>
    /// Runs entries in order, waiting each entry's time after starting it; the pool callback stores
    /// obj in the entry and places the object whenever the pool delivers it.
    /// </summary>
    private IEnumerator PlaySkillEnumerator(List<BattleEffectData> effectData)
    {
        for (int i = 0; i < effectData.Count; i++)
        {
            switch (effectData[i].type)
            {
                case 1:
                    // The loop variable is shared across iterations, so a copy is captured for the
                    // callback to reach the right entry.
                    int index = i;
                    ObjectPool.Instance.GetObj(effectData[i].Url, obj =>
                    {
                        if (obj != null)
                        {
                            effectData[index].obj = obj;
                            obj.transform.Rotate(effectData[index].Rota);
                            obj.transform.localScale = effectData[index].Scale;
                            // Type 1 uses EndPos, which equals StartPos for static effects.
                            obj.transform.position = effectData[index].EndPos;
                            Animator anim = obj.GetComponent<Animator>();
                            if (anim != null)
                            {
                                anim.SetTrigger("play");
                            }
                        }
                    }, effectData[i].Layer);
                    break;
                case 2:
                    int index1 = i;
                    ObjectPool.Instance.GetObj(effectData[i].Url, obj =>
                    {
                        if (obj != null)
                        {
                            effectData[index1].obj = obj;
                            obj.transform.Rotate(effectData[index1].Rota);
                            obj.transform.localScale = effectData[index1].Scale;
                            obj.transform.position = effectData[index1].StartPos;
                            Animator anim = obj.GetComponent<Animator>();
                            if (anim != null)
                            {
                                anim.SetTrigger("play");
                            }
                            // Moves from StartPos to EndPos over the entry's travel time, matching
                            // the wait that follows.
                            obj.transform.DOMove(effectData[index1].EndPos, effectData[index1].time, false);

                        }
                    }, effectData[i].Layer);
                    break;
                case 0://等待1个时间 
                    break;
            }

            yield return new WaitForSeconds(effectData[i].time);
        }

        OnAnimatorEndCall(1);
    }

    public static List<BattleEffectData> GetActionData()
    {
        return effectData;
    }

    /// <summary>
    /// The argument is ignored; the callback always receives 1.
    /// </summary>
    public void OnAnimatorEndCall(int value)
    {
        _isPlaying = false;
        if (_endCall != null)
        {
            _endCall(1);
        }
    }
}
