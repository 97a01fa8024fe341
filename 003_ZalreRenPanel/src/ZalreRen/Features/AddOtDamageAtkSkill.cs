/*
 * Builds an attack whose damage is a normal hit plus an extra amount scaled from a unit value
 * named in the effect arguments, and applies it to the targets. GetSkillAtkActInfo checks the
 * target and the effect conditions, then wraps the attacker entry around the list from
 * GetBeInjuredUnitInfoList. That method picks targets with GetTargetType and calls GetNormalAtk
 * for each one. GetNormalAtk rolls hit and crit, adds the extra amount, and drains shield and then
 * HP on the target object itself. Each landed hit then collects the triggered buff entries into
 * the same flat list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.ClientHelper;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Features
{
    /// <summary>
    /// 附加ot值伤害
    /// </summary>
    public class AddOtDamageAtkSkill : SkillBase
    {
        #region    方法
        /// <summary>
        /// 获得技能攻击信息
        /// </summary>
        public static UnitActInfo GetSkillAtkActInfo(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, bool isSkill, int ActPoint, int tacticLv, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
        {
            // A dead target yields null, so callers must handle a missing action.
            UnitActInfo unitActInfo = null;
            if (target.IsDeath)
            {
                return unitActInfo;
            }

            // Unmet conditions also yield null, and no skill use is recorded.
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv))
            {
                return unitActInfo;
            }

            // The attacker entry is typed from AttrTypes.Atk, while the targets are damaged with
            // AttrTypes.PhyAddRate, so the shown type and the damage rate type are set separately.
            unitActInfo = new UnitActInfo
            {
                AtkUnit = new UnitActExInfo
                {
                    Unit = Unit,
                    SkillBuffId = skillBuffId,
                    ActionId = effectInfo.ActionID,
                    isSkill = isSkill,
                    Type = GetSkillDamageType(AttrTypes.Atk)
                },
                Type = UnitActType.Atk,
                TargetUnit = GetBeInjuredUnitInfoList(effectInfo, Unit, target,
                UnitList, skillBuffId, isSkill, tacticLv, AttrTypes.PhyAddRate, mainInfo, otherInfo, AllUnit)
            };
            // The skill id is recorded as soon as an action is built, even if its target list came
            // back empty.
            Unit.UseSkills.Add(skillBuffId);
            return unitActInfo;
        }

        /// <summary>
        /// 获得被攻击者信息集
        /// </summary>
        public static List<UnitActExInfo> GetBeInjuredUnitInfoList(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, bool isSkill,int tacticLv,
            AttrTypes attrType, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
        {
            List<UnitActExInfo> list = new List<UnitActExInfo>();
            // Every target from GetTargetType is processed. Targets for which GetNormalAtk returns
            // null add nothing.
            List<UnitProps> AtkTargetType = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);
            // Makes the attacker's action buffs (code 1) get added once per call. They follow the
            // first target that produced an entry, whether that hit landed or missed.
            bool isGetNormalAtkEnd = false;
            foreach (UnitProps unitInfo in AtkTargetType)
            {
                UnitActExInfo NormalAtk = GetNormalAtk(effectInfo, Unit, unitInfo, skillBuffId, attrType);
                if (NormalAtk != null)
                {
                    NormalAtk.isSkill = isSkill;
                    list.Add(NormalAtk);
                    if (!isGetNormalAtkEnd)
                    {
                        List<UnitActExInfo> actAtkType = SetUnitActionBuffData(Unit, skillBuffId, 1);
                        if (actAtkType != null)
                        {
                            list.AddRange(actAtkType);
                        }
                        isGetNormalAtkEnd = true;
                    }

                    // Everything below runs only on a hit. A miss still leaves its own entry and
                    // the one-time attacker buffs in the list.
                    if (!NormalAtk.IsMiss)
                    {
                        #region   添加被击加自身buff
                        List<UnitActExInfo> typeBuff = SetUnitActionBuffData(unitInfo, skillBuffId, 2);
                        if (typeBuff != null)
                        {
                            list.AddRange(typeBuff);
                        }
                        #endregion

                        #region 加自身和其他角色受击或必杀类型buff
                        // Living units supply buffs from one effect range and dead units from
                        // another. Each buff is then asked to trigger against the struck unit,
                        // with this hit passed as context.
                        foreach (UnitProps unit in UnitList)
                        {
                            List<SkillEffectInfo> buffEffectList = new List<SkillEffectInfo>();
                            if (!unit.IsDeath)
                            {
                                buffEffectList.AddRange(BuffDistribute.GetBuffEffectList(unit, 6000, 9000));
                            }
                            else
                            {
                                buffEffectList.AddRange(BuffDistribute.GetBuffEffectList(unit, 14000, 15000));
                            }
                            foreach (SkillEffectInfo effect in buffEffectList)
                            {
                                // Triggered buffs are requested with an empty skill id and isSkill
                                // false, independent of the skill that caused the hit.
                                List<UnitActExInfo> allTriggerBuff = BuffDistribute.GetTriggerBuff(effect, unit, unitInfo, UnitList, "", false, effect.ActPoint, tacticLv,
                                    NormalAtk, Unit, mainInfo, otherInfo, AllUnit);

                                if (allTriggerBuff != null)
                                {
                                    list.AddRange(allTriggerBuff);
                                }
                            }
                        }    
                        #endregion
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 获得普通攻击信息
        /// </summary>
        public static UnitActExInfo GetNormalAtk(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, string skillBuffId, AttrTypes AtkTtype)
        {
            UnitActExInfo unitActExInfo = null;
            if (effectInfo == null || target.IsDeath)
                return null;

            // On a miss num stays 0, but the crit step and the extra amount below still run.
            float num = 0f;
            bool isHit = BattleHelper.IsHit(Unit, target);
            if (isHit)
            {
                num = BattleHelper.GetAtkDamageValue(effectInfo, Unit, target, AttrTypes.Atk, AtkTtype);
            }

            bool isCrit = BattleHelper.IsCrit(Unit, target);
            if (isCrit)
            {
                num = BattleHelper.GetAtkDamageCritValue(num, Unit, target);
            }

            // The extra amount needs at least three effect arguments. Example: a rate of 5000 and
            // a unit value of 200 add 200 * 5000 / 10000 = 100. float.Parse throws if the argument
            // is not numeric.
            if (effectInfo.EffArgs.Count >= 3)
            {
                string ot = effectInfo.EffArgs[2];
                float otRate = float.Parse(effectInfo.EffArgs[2]);
                int otValue = Unit.GetOtValue(ot);                
                num += otValue * (otRate / 10000);
            }

            AttrItem attr = new AttrItem();
            attr.Type = AttrTypes.Hp;

            unitActExInfo = new UnitActExInfo();
            unitActExInfo.Attr = new AllAttrValue();

            unitActExInfo.Unit = target;
            unitActExInfo.Type = GetSkillDamageType(AtkTtype);
            unitActExInfo.IsMiss = !isHit;
            unitActExInfo.IsCrit = isCrit;
            // ViewValue is the full negated damage before any shield, for display.
            unitActExInfo.ViewValue = (int)-num;
            unitActExInfo.SkillBuffId = skillBuffId;

            // The shield is drained by the full damage, and only what it could not absorb reaches
            // HP. If the shield covers everything, HP and attr.Value are left untouched.
            int shield = target.GetShieldTotalValue();
            float reduceValue = shield - num;
            if (shield > 0)
            {
                target.ReduceShieldValue((int)num);
            }

            // Example: shield 30 and damage 100 give reduceValue -70, so 70 reaches HP. With 50 HP
            // left, ot = 20, HP clamps to 0, the target is marked dead and OtValue becomes 20.
            if (reduceValue <= 0)
            {
                reduceValue = Math.Abs(reduceValue);
                int ot = (int)reduceValue - target.Attr.Hp;
                attr.Value = (int)-reduceValue;
                float hp = Math.Max(target.Attr.Hp - reduceValue, 0);
                target.Attr.Hp = (int)hp;
                target.IsDeath = target.Attr.Hp <= 0;
                unitActExInfo.isKillTarget = target.Attr.Hp <= 0;
                unitActExInfo.OtValue = 0;

                // skillInfo may be null. An overflow is then still recorded, but without
                // OtSkillId.
                SkillInfo skillInfo = BattleHelper.GetSkillInfo(skillBuffId);

                if (ot > 0)
                {
                    if (skillInfo != null)
                        unitActExInfo.OtSkillId = skillInfo.SkillId;
                    unitActExInfo.OtValue = ot;
                }

                if(skillInfo != null)
                {
                    unitActExInfo.SkillHarmType = skillInfo.Type;
                    unitActExInfo.SkillHarmTypeValue = (int)reduceValue;

                }
            }

            unitActExInfo.Attr.Add(attr);

            // The skill id is added for every target entry, on top of the add done in
            // GetSkillAtkActInfo.
            Unit.UseSkills.Add(skillBuffId);
            unitActExInfo.BeAttacked = true;  
            unitActExInfo.ActionId = effectInfo.BeAtkActionID;
            return unitActExInfo;
        }
        #endregion
    }
}
