/*
 * Builds the result of an ordinary attack. GetSkillAtkActInfo checks the effect's conditions, asks
 * GetBeInjuredUnitInfoList for every per-target entry, and wraps them with an entry for the
 * attacker. For each chosen target, the list method first fires the pre-attack buffs and passives
 * of both sides. It then calls GetNormalAtk, which rolls hit and crit and writes damage straight
 * into the target's shield, Hp and death state. Post-hit passives, the target's action buff data
 * and battlefield-wide buff triggers run only on a hit, and each of them receives the hit entry.
 */
using System;
using System.Collections.Generic;
using ZalreRen.Models.BattleModels;
using ZalreRen.ClientHelper;
using ZalreRen.Models.AttributeModel;

namespace ZalreRen.Features
{
    /// <summary>
    /// 普通攻击技能逻辑
    /// </summary>
    public class NormalAtkSkill : SkillBase
    {
        /// <summary>
        /// Returns null when IsMeetSkillEffectConditions rejects the effect, so callers must handle
        /// a missing action. Otherwise an action is always built, even when the target list comes
        /// back empty.
        /// </summary>
        public static UnitActInfo GetSkillAtkActInfo(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target,
            List<UnitProps> UnitList, string skillBuffId,bool isSkill,int ActPoint,
            int tacticLv, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
        {
            UnitActInfo info = null;
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv))
                return info;

            info = new UnitActInfo()
            {
                AtkUnit = new UnitActExInfo()
                {
                    Unit = Unit,
                    SkillBuffId = skillBuffId,
                    ActionId = effectInfo.ActionID,
                    isSkill = isSkill  
                },
                Type = UnitActType.Atk,
                TargetUnit = GetBeInjuredUnitInfoList(effectInfo, Unit, target, UnitList
                ,skillBuffId, isSkill, tacticLv, mainInfo, otherInfo, AllUnit)
            };

            // The attacker's damage type is derived from Unit.TempAtkAttr only after the whole
            // target list has been built, so it reflects the value at that point.
            info.AtkUnit.Type = GetSkillDamageType(Unit.TempAtkAttr);

            // The skill id is recorded once per successful call, after all target entries exist.
            Unit.UseSkills.Add(skillBuffId);
            return info;
        }

        /// <summary>
        /// 获得被攻击目标列表
        /// </summary>
        public static List<UnitActExInfo> GetBeInjuredUnitInfoList(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target,
            List<UnitProps> UnitList, string skillBuffId, bool isSkill, int tacticLv, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
        {
            // Entries from every target are appended in the order they are produced: pre-attack
            // triggers, the hit itself, the attacker's action buff data, then post-hit triggers.
            List<UnitActExInfo> infoList = new List<UnitActExInfo>();


            // Makes SetUnitActionBuffData for the attacker run once per call, on the first target
            // that yields a hit entry, even when several targets are struck.
            bool isSetBaseAtkBuff = false;
            //任务指定目标分发
            var targetList = GetTargetType(effectInfo, Unit, target, UnitList,mainInfo, otherInfo);

            // The attacker's buff and passive lists are fetched once before the loop, so every
            // target sees them as they stood at the start; the kind-1 passives come from the
            // attacker.
            var skillBuff4000List = BuffDistribute.GetBuffEffectList(Unit, 4000, 5999);//效果技能类型需要时间点的
            var passiveSkill4000List = GetPassiveSkillEffectList(Unit, 4000, 5999, 1);
            var passiveSkill6000List = GetPassiveSkillEffectList(Unit, 6000, 8999, 1);

            // Each target is handled fully, including the Hp changes made by GetNormalAtk, before
            // the next one starts, so a later target's triggers see earlier damage.
            foreach (var otherTarget in targetList)
            {
                foreach (var effInfo in skillBuff4000List)
                {
                    // Attacker buffs are triggered with an empty skill id and no hit entry,
                    // because no attack has happened yet for this target.
                    var infoList4000 = BuffDistribute.GetTriggerBuff(effInfo,
                    Unit, otherTarget, UnitList, "", false, effInfo.ActPoint, tacticLv, null
                    , Unit, mainInfo, otherInfo, AllUnit);
                    if (infoList4000 != null)
                        infoList.AddRange(infoList4000);
                }
                foreach (var effInfo in passiveSkill4000List)
                {
                    var info = BattleFeatures.GetEffectTypeAction(effInfo,
                        Unit, otherTarget, UnitList, skillBuffId, false, effInfo.ActPoint, tacticLv,
                        mainInfo, otherInfo, AllUnit);
                    if (info != null && info.TargetUnit != null)
                        infoList.AddRange(info.TargetUnit);
                }
                // Fetched per target: kind-4 passives belong to the target and are fired with the
                // roles swapped, so the target acts and the attacker is its target.
                var passiveSkill4004List = GetPassiveSkillEffectList(otherTarget, 4000, 5999, 4);
                for (int j = 0; j < passiveSkill4004List.Count; j++)
                {
                    var effInfo = passiveSkill4004List[j];

                    var info = BattleFeatures.GetEffectTypeAction(effInfo,
                        otherTarget, Unit, UnitList, skillBuffId, false, effInfo.ActPoint, tacticLv,
                        mainInfo, otherInfo, AllUnit);
                    if (info != null && info.TargetUnit != null)
                        infoList.AddRange(info.TargetUnit);
                }

                // The result always equals Unit.TempAtkAttr; None is passed on to
                // GetSkillDamageType like any other value.
                AttrTypes atkTtype = AttrTypes.None;

                if (Unit.TempAtkAttr == AttrTypes.None)
                    atkTtype = AttrTypes.None;
                else
                    atkTtype = Unit.TempAtkAttr;


                // Null comes back when the target is already dead, and then every hit-dependent
                // step is skipped for that target.
                var normalAtkInfo = GetNormalAtk(effectInfo, Unit, otherTarget, skillBuffId, atkTtype);
                if (normalAtkInfo != null)
                {
                    normalAtkInfo.isSkill = isSkill;
                    infoList.Add(normalAtkInfo);

                    if (!isSetBaseAtkBuff)
                    {
                        var buffSetList = SetUnitActionBuffData(Unit, skillBuffId);
                        if (buffSetList != null)
                            infoList.AddRange(buffSetList);

                        isSetBaseAtkBuff = true;
                    }

                    // A miss still keeps its entry in the list, but no post-hit passives, target
                    // buff data or battlefield triggers run.
                    if (!normalAtkInfo.IsMiss)
                    {
                        for (int j = 0; j < passiveSkill6000List.Count; j++)
                        {
                            var effInfo = passiveSkill6000List[j];

                            var info = BattleFeatures.GetEffectTypeAction(effInfo,
                                Unit, otherTarget, UnitList, skillBuffId, false, effInfo.ActPoint, tacticLv,
                                mainInfo, otherInfo, AllUnit);
                            if (info != null && info.TargetUnit != null)
                                infoList.AddRange(info.TargetUnit);
                        }
                        // Like the pre-attack kind-4 list, these come from the target and run with
                        // the target acting against the attacker.
                        var passiveSkill6004List = GetPassiveSkillEffectList(otherTarget, 6000, 8999, 4);
                        for (int j = 0; j < passiveSkill6004List.Count; j++)
                        {
                            var effInfo = passiveSkill6004List[j];

                            var info = BattleFeatures.GetEffectTypeAction(effInfo,
                                otherTarget, Unit, UnitList, skillBuffId, false, effInfo.ActPoint, tacticLv,
                                mainInfo, otherInfo, AllUnit);
                            if (info != null && info.TargetUnit != null)
                                infoList.AddRange(info.TargetUnit);
                        }

                        // The target's action buff data is requested with mode 2, unlike the
                        // attacker's call, which uses the default.
                        var xxAcspacity = SetUnitActionBuffData(otherTarget, skillBuffId, 2);
                        if (xxAcspacity != null)
                            infoList.AddRange(xxAcspacity);


                        // Every unit in UnitList may react to the hit: living units contribute
                        // buffs in the 6000–9000 range and dead ones in the 14000–15000 range.
                        // Each trigger receives normalAtkInfo and the attacker.
                        foreach (var unit in UnitList)
                        {
                            List<SkillEffectInfo> effList = new List<SkillEffectInfo>();
                            if (!unit.IsDeath)
                            {
                                effList.AddRange(BuffDistribute.GetBuffEffectList(unit, 6000, 9000));
                            }
                            else
                            {
                                effList.AddRange(BuffDistribute.GetBuffEffectList(unit, 14000, 15000));
                            }

                            foreach (var effInfo in effList)
                            {
                                var infoList60xx = BuffDistribute.GetTriggerBuff(effInfo,
                                    unit, otherTarget, UnitList, "", false, effInfo.ActPoint, tacticLv, normalAtkInfo, Unit, mainInfo, otherInfo, AllUnit);
                                if (infoList60xx != null)
                                    infoList.AddRange(infoList60xx);
                            }
                        }
                    }
                }


                // Temporary attribute changes carried by the entries are subtracted from their
                // units and then cleared. Clearing matters because the whole accumulated list is
                // walked again after each later target, and an uncleared entry would be subtracted
                // twice.
                foreach (var actInfo in infoList)
                {
                    foreach (var item in actInfo.TempAttr)
                    {
                        actInfo.Unit.Attr.Reduce(item);
                    }
                    if (actInfo.TempAttr != null)
                    {
                        actInfo.TempAttr.Clear();
                    }
                }
            }
            return infoList;
        }


        /// <summary>
        /// Changes the target directly (shield, Hp, IsDeath, LastDamage) and the attacker's
        /// isKillTarget, then returns the entry describing the change. Returns null for a null
        /// effect or a target that is already dead.
        /// </summary>
        public static UnitActExInfo GetNormalAtk(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, string skillBuffId, AttrTypes AtkTtype)
        {
            UnitActExInfo beInjureUnitInfo = null;
            if (effectInfo == null || target.IsDeath)
                return null;


            float damageValue = 0;

            // Hit and crit are rolled independently, and the crit roll is made even after a miss,
            // when damageValue is still 0.
            bool isHit = BattleHelper.IsHit(Unit, target);
            if (isHit)
                damageValue = BattleHelper.GetAtkDamageValue(effectInfo, Unit, target, AttrTypes.Atk, AtkTtype);

            bool isCrit = BattleHelper.IsCrit(Unit, target);
            //计算是否暴击
            if (isCrit)
                damageValue = BattleHelper.GetAtkDamageCritValue(damageValue, Unit, target);


            //获取当前据点攻击消息
            beInjureUnitInfo = new UnitActExInfo()
            {
                Attr = new AllAttrValue(),
                Unit = target
            };

            var attrItem = new AttrItem()//新建atrItem，其他作用
            {
                Type = AttrTypes.Hp
            };



            beInjureUnitInfo.Type = GetSkillDamageType(AtkTtype);
            beInjureUnitInfo.IsMiss = !isHit;
            beInjureUnitInfo.IsCrit = isCrit;

            // ViewValue carries the full damage as a negative number, before any shield
            // absorption.
            beInjureUnitInfo.ViewValue = (int)-damageValue;
            beInjureUnitInfo.SkillBuffId = skillBuffId;

            // The shield absorbs damage first. Example: shield 30, damage 100, Hp 50 gives
            // remanValue -70, which becomes 70; overflowValue is 70-50 = 20, Hp becomes max(50-70,
            // 0) = 0, the target is marked dead and OtValue is 20.
            var shieldValue = target.GetShieldTotalValue();
            var remanValue = shieldValue - damageValue;

            if (shieldValue > 0)
            {
                target.ReduceShieldValue((int)damageValue);
            }

            // When the shield covers the whole damage, remanValue stays positive, so Hp and the Hp
            // item are untouched and isKillTarget and OtValue keep their defaults.
            if (remanValue <= 0)
            {
                remanValue = Math.Abs(remanValue);

                var overflowValue = ((int)remanValue) - target.Attr.Hp;


                // The Hp item records the whole amount that got past the shield, not capped at the
                // remaining Hp; only the stored Hp is clamped at 0.
                attrItem.Value = (int)-remanValue;
                float tempHp = Math.Max(target.Attr.Hp - remanValue, 0);
                target.Attr.Hp = (int)tempHp;

                //目标强制死亡状态
                target.IsDeath = target.Attr.Hp <= 0;

                beInjureUnitInfo.isKillTarget = target.Attr.Hp <= 0;

                beInjureUnitInfo.OtValue = 0;
                var skillInfo = BattleHelper.GetSkillInfo(skillBuffId);


                // OtSkillId is set only when damage exceeds the remaining Hp and the skill id
                // resolves through BattleHelper.GetSkillInfo.
                if (overflowValue > 0)
                {
                    if (skillInfo != null)
                        beInjureUnitInfo.OtSkillId = skillInfo.SkillId;

                    beInjureUnitInfo.OtValue = overflowValue;
                }


                if (skillInfo != null)
                {
                    beInjureUnitInfo.SkillHarmType = skillInfo.Type;
                    beInjureUnitInfo.SkillHarmTypeValue = (int)remanValue;
                }


                // The damage shield attribute is reduced only on a hit and only once the ordinary
                // shield is used up. It is clamped at 0, and its reduction is reported as a
                // separate item added before the Hp item.
                if (isHit && target.Attr.DamageShield > 0)
                {
                    var attrItem2 = new AttrItem()
                    {
                        Type = AttrTypes.DamageShield
                    };

                    float currAmouDamage = BattleHelper.GetArmourDamageValue(int.Parse(effectInfo.EffArgs[0]), Unit, target, AtkTtype);
                    target.Attr.DamageShield = (int)Math.Max(0, target.Attr.DamageShield - currAmouDamage);

                    
                    attrItem2.Value = (int)-currAmouDamage;
                    beInjureUnitInfo.Attr.Add(attrItem2);
                }
            }

            // The Hp item is always added, with value 0 when the shield absorbed everything.
            beInjureUnitInfo.Attr.Add(attrItem);

            beInjureUnitInfo.BeAttacked = true;

            // The entry's LastDamage is filled only when the effect has a condition with code 10,
            // while target.LastDamage is always overwritten with the pre-shield damage.
            var list1 = effectInfo.GetEffectConditionList();
            var findCondition = list1.Find(c => c.cond == 10);
            if (findCondition != null)
            {
                beInjureUnitInfo.LastDamage = (int)damageValue;
            }
            target.LastDamage = (int)damageValue;


            beInjureUnitInfo.ActionId = effectInfo.BeAtkActionID;
            // Overwritten on each call, so after a multi-target attack the attacker's isKillTarget
            // reflects only the last target processed.
            Unit.isKillTarget = beInjureUnitInfo.isKillTarget;
            return beInjureUnitInfo;
        }

    }
}
