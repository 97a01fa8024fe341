/*
 * Applies burn damage from a stacked buff to a unit and lets other units' buffs react to it.
 * GetSkillAtkActInfo checks the effect's conditions, calls GetBeInjuredUnitInfoList, and wraps any
 * non-empty result as an Atk action. GetBeInjuredUnitInfoList builds the damage entry through
 * GetNormalAtk. It then adds the burned unit's own on-hit effects and, for each unit in UnitList,
 * the trigger buffs resolved by BuffDistribute.GetTriggerBuff. GetNormalAtk changes the unit's
 * shield, HP, death flag and last-damage fields directly, so the returned entries describe changes
 * that are already applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.ClientHelper;

namespace ZalreRen.Features
{
    /// <summary>
    /// 燃烧buff技能
    /// </summary>
    public class BurnBuffSkill:SkillBase
    {
        #region Public:获取技能附加的AttackList
        /// <summary>
        /// 获取燃烧技能的攻击列表
        /// </summary>
        public static UnitActInfo GetSkillAtkActInfo(SkillEffectInfo effectInfo, UnitProps Unit, List<UnitProps> UnitList, UnitBuffInfo buff, string skillBuffId, bool isSkill,int ActPoint, int tacticLv,UnitActInfo mainInfo,UnitActInfo otherInfo,List<UnitProps> AllUnit)
        {
            UnitActInfo sActInfo = null;
            // The burning unit is passed as both actor and target for the condition check. A
            // failed check returns null, not an empty action.
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, Unit, skillBuffId, mainInfo, otherInfo,tacticLv)) //条件是否满足
                return sActInfo;
            // BurnDamageRate is the attribute type handed down to GetNormalAtk and, from there, to
            // the damage-shield calculation.
            List<UnitActExInfo> sActList = GetBeInjuredUnitInfoList(effectInfo, Unit, UnitList, buff, skillBuffId, isSkill, tacticLv, AttrTypes.BurnDamageRate, mainInfo, otherInfo, AllUnit);
            if (sActList.Count > 0)
            {
                sActInfo = new UnitActInfo { Type = UnitActType.Atk, TargetUnit = sActList };
                // The skill id is recorded as used only when at least one entry was produced.
                Unit.UseSkills.Add(skillBuffId);
            }
            return sActInfo;
        }

        /// <summary>
        /// 获取攻击列表
        /// </summary>
        public static List<UnitActExInfo> GetBeInjuredUnitInfoList(SkillEffectInfo effectInfo, UnitProps target, List<UnitProps> UnitList, UnitBuffInfo buff, string skillBuffId, bool isSkill, int tacticLv, AttrTypes attrType,UnitActInfo mainInfo,UnitActInfo otherInfo,List<UnitProps> AllUnit)
        {
            List<UnitActExInfo> sActList = new List<UnitActExInfo>();
            //被攻击单位伤害计算
            UnitActExInfo unitActExInfo = GetNormalAtk(effectInfo, target, AllUnit, buff, skillBuffId, attrType);
            if (unitActExInfo != null)
            {
                unitActExInfo.isSkill = isSkill;
                sActList.Add(unitActExInfo);
                //设置被攻击单位行动时添加的效果
                List<UnitActExInfo> list = SetUnitActionBuffData(target, skillBuffId, 2);//被攻击处理的效果
                if (list != null)
                {
                    sActList.AddRange(list);
                }
                //根据单位buff效果得到触发对象
                foreach (UnitProps unit in UnitList)
                {
                    // A living unit contributes effects whose ActPoint starts at 其他单位被攻击或死亡触发buff则
                    // and stops before its Max member minus one. A dead unit uses the
                    // 角色死亡触发技能或Buff window in the same way, because GetBuffEffectList excludes its
                    // upper bound.
                    List<SkillEffectInfo> skillEffectInfos = new List<SkillEffectInfo>();
                    if (!unit.IsDeath)
                    {
                        skillEffectInfos.AddRange(BuffDistribute.GetBuffEffectList(unit, (int)TriggerBuffIndex.其他单位被攻击或死亡触发buff则, (int)TriggerBuffIndex.其他单位被攻击或死亡触发buff则Max - 1));
                    }
                    else
                    {
                        skillEffectInfos.AddRange(BuffDistribute.GetBuffEffectList(unit, (int)TriggerBuffIndex.角色死亡触发技能或Buff, (int)TriggerBuffIndex.角色死亡触发技能或Buffmax - 1));
                    }
                    foreach (SkillEffectInfo info in skillEffectInfos)
                    {
                        // Finds the unit that applied the burn from the buff's stored position and
                        // side, looked up relative to the current unit. That unit is then passed
                        // as AtkUnit.
                        UnitProps atkTarget = GetUnitByPosAndEnemy(AllUnit, buff.AtkUnitPos, buff.AtkUnitIsEnemy, unit);
                        // Triggered effects get an empty skill id and isSkill false, with the burn
                        // entry passed as actInfo and the burned unit as target.
                        List<UnitActExInfo> skillInfo = BuffDistribute.GetTriggerBuff(info, unit, target, UnitList, "", false, info.ActPoint,tacticLv, unitActExInfo, atkTarget,mainInfo,otherInfo,AllUnit);
                        if (skillInfo != null)
                        {
                            sActList.AddRange(skillInfo);
                        }
                    }
                }
            }
            return sActList;
        }
        #endregion

        #region Public：计算普通攻击伤害

        /// <summary>
        /// 燃烧buff搞分
        /// </summary>
        public static UnitActExInfo GetNormalAtk(SkillEffectInfo effectInfo, UnitProps Unit, List<UnitProps> UnitList, UnitBuffInfo buff, string skillBuffId, AttrTypes AtkTtype)
        {
            if (effectInfo == null || Unit.IsDeath) return null;
            #region 计算伤害值
            // The total damage is the per-stack value times buff.Count. For example, 120 per stack
            // with 3 stacks gives 360, which is shown as a ViewValue of -360.
            float fHPReduceVal = BattleHelper.GetBurnhurtVal(effectInfo, Unit, UnitList);
            fHPReduceVal *= buff.Count;
            #endregion

            UnitActExInfo sActInfo = new UnitActExInfo();
            sActInfo.Attr = new AllAttrValue();
            sActInfo.Unit = Unit;
            AttrItem sAAV = new AttrItem();
            sAAV.Type = AttrTypes.Hp;
            sActInfo.Type = SkillDamageType.AbnormalDamage;
            sActInfo.IsMiss = false;
            sActInfo.IsCrit = false;
            sActInfo.ViewValue = (int)-fHPReduceVal;
            sActInfo.SkillBuffId = skillBuffId;
            // The shield absorbs damage first, and curHpVal holds the shield minus the damage.
            // With a shield of 100 and damage of 360 it is -260. With a shield of 500 it is 140,
            // so HP is untouched, sAAV.Value is left unset and isKillTarget keeps its default.
            int shieldV = Unit.GetShieldTotalValue();
            float curHpVal = shieldV - fHPReduceVal;
            if (shieldV > 0)
            {
                Unit.ReduceShieldValue((int)fHPReduceVal);
            }
            if (curHpVal <= 0)
            {
                // Continuing the trace, 260 reaches HP. With 200 HP, diffHPVal is 60 and becomes
                // OtValue, HP is clamped to 0 and the unit is marked dead.
                curHpVal = Math.Abs(curHpVal);
                int diffHPVal = (int)curHpVal - Unit.Attr.Hp;

                sAAV.Value = (int)-curHpVal;
                float dHp = Math.Max(Unit.Attr.Hp - curHpVal, 0);
                Unit.Attr.Hp = (int)dHp;
                Unit.IsDeath = Unit.Attr.Hp <= 0;
                sActInfo.isKillTarget = Unit.Attr.Hp <= 0;
                #region 如果伤害超过当前血量，计算溢出伤害
                sActInfo.OtValue=0;
                if (diffHPVal > 0)
                {
                    SkillInfo skillInfo = BattleHelper.GetSkillInfo(skillBuffId);
                    if (skillInfo != null)
                    {
                        sActInfo.OtSkillId = skillInfo.SkillId;
                    }
                    sActInfo.OtValue = diffHPVal;
                }
                #endregion
                // DamageShield is reduced only when the damage got through to HP. The amount is
                // computed from EffArgs[0], floored at 0, and recorded as a negative value.
                if (Unit.Attr.DamageShield > 0)
                {
                    AttrItem attrItem = new AttrItem { Type = AttrTypes.DamageShield };
                    float val = BattleHelper.GetArmourDamageValue(int.Parse(effectInfo.EffArgs[0]), Unit, Unit, AtkTtype);
                    Unit.Attr.DamageShield = (int)Math.Max(0, Unit.Attr.DamageShield - val);
                    attrItem.Value = (int)-val;//护盾数值
                    sActInfo.Attr.Add(attrItem);
                }
            }
            sActInfo.Attr.Add(sAAV);
            Unit.UseSkills.Add(skillBuffId);
            sActInfo.BeAttacked = true;
            #region 判断是否有特殊技能效果需求，保存数据
            // The entry stores LastDamage only when the effect has an ActEnd condition. The unit's
            // own fields always receive the full damage before shield absorption, with slot 2 of
            // LastAbnormalHarm used for burn.
            if (effectInfo.GetEffectConditionList().Find(c => c.cond == (int)ConditionType.ActEnd) != null)
            {
                sActInfo.LastDamage = (int)fHPReduceVal;//最近受到的伤害
            }
            Unit.LastAbnormalHarm[2] = (int)fHPReduceVal;
            Unit.LastDamage = (int)fHPReduceVal;
            #endregion
            Unit.isKillTarget = sActInfo.isKillTarget;
            sActInfo.ActionId = effectInfo.BeAtkActionID;
            return sActInfo;
        }
        #endregion
    }
}
