/*
 * Handles a skill effect that passes part of the caster's stacks of a buff onto other units, and
 * also resolves a damage tick priced by BattleHelper.GetBleedhurtVal. GetSkillAtkActInfo derives a
 * stack count for each target from the caster's current stacks and hands it to
 * SetUnitBuff.SetBuff, with the buff's recorded attacker as the source. GetBeInjuredUnitInfoList
 * pairs the damage entry from GetNormalAtk with buffs triggered on the hit unit. GetNormalAtk
 * takes the hit from shields first and then from HP, and writes death, overkill and last-damage
 * values onto the unit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.ClientHelper;

namespace ZalreRen.Features
{
    public class TransferBuffSkill : SkillBase
    {
        #region 转移状态
        /// <summary>
        /// Returns null, not an empty list, when the conditions fail; otherwise it returns a list
        /// that may be empty. This method reads the caster's buff entry but does not change it.
        /// </summary>
        public static List<UnitActExInfo> GetSkillAtkActInfo(SkillEffectInfo effectInfo, UnitProps Unit, List<UnitProps> UnitList,
            string skillBuffId, bool isSkill, int ActPoint, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit, int tacticLv)
        {
            List<UnitActExInfo> list = null;
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, Unit, skillBuffId, mainInfo, otherInfo, tacticLv))
            {
                return list;
            }
            list = new List<UnitActExInfo>();
            var targetsType = GetTargetType(effectInfo, Unit, null, UnitList, mainInfo, otherInfo);
            var buff = Unit.GetBuffInfo(skillBuffId);
            foreach (var unit in targetsType)
            {
                // The recorded attacker of the caster's buff is located so that the new stacks are
                // credited to that unit rather than to the caster.
                var refUnit = GetUnitByPosAndEnemy(AllUnit, buff.AtkUnitPos, buff.AtkUnitIsEnemy, Unit);
                int per = int.Parse(effectInfo.EffArgs[0]);
                // EffArgs[0] is a share out of 10000, rounded up: 3 stacks at 5000 give ceil(1.5)
                // = 2. Any positive share of a positive stack count gives at least 1, while a
                // share of 0 skips the target.
                int val = Mathf.CeilToInt(buff.Count * (per / 10000f));
                if (val > 0)
                {
                    var set = SetUnitBuff.SetBuff(skillBuffId, refUnit, unit, effectInfo, mainInfo, otherInfo, AllUnit, val);
                    if (set != null && set.Count > 0)
                    {
                        list.AddRange(set);
                    }

                }
            }
            return list;
        }
        #endregion
        #region 得到被攻击单位信息

        /// <summary>
        /// 得到被攻击单位列表
        /// </summary>
        /// <param name="effectInfo"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static List<UnitActExInfo> GetBeInjuredUnitInfoList(SkillEffectInfo effectInfo, UnitProps target,
           UnitBuffInfo buff, string skillBuffId,
           bool isSkill, AttrTypes attrType, UnitActInfo mainInfo, UnitActInfo otherInfo)
        {
            // Returns an empty list when no damage entry is made, which happens when effectInfo is
            // null or the unit is dead. Otherwise the list holds the damage entry followed by
            // buffs triggered on the unit, with no per-unit trigger pass.
            List<UnitActExInfo> list = new List<UnitActExInfo>();
            var attackInfo = GetNormalAtk(effectInfo, target, buff, skillBuffId, attrType);
            if (attackInfo != null)
            {
                attackInfo.isSkill = isSkill;
                list.Add(attackInfo);
                var triggerBuff = SetUnitActionBuffData(target, skillBuffId, 2);
                if (triggerBuff != null)
                {
                    list.AddRange(triggerBuff);
                }
            }
            return list;
        }
        #endregion


        #region 普通攻击
        public static UnitActExInfo GetNormalAtk(SkillEffectInfo effectInfo, UnitProps Unit, UnitBuffInfo buff, string skillBuffId, AttrTypes AtkTtype)
        {
            if (effectInfo == null || Unit.IsDeath)
            {
                return null;
            }
            // The damage is used as returned and is not multiplied by the buff's stack count.
            float hurtVal = BattleHelper.GetBleedhurtVal(effectInfo, buff.AtkAttr, Unit.Attr);
            UnitActExInfo normalInfo = new UnitActExInfo();
            normalInfo.Attr = new AllAttrValue();
            normalInfo.Unit = Unit;
            AttrItem attr = new AttrItem();
            attr.Type = AttrTypes.Hp;
            normalInfo.Type = SkillDamageType.AtkDamage;
            normalInfo.IsMiss = false;
            normalInfo.IsCrit = false;
            normalInfo.ViewValue = (int)-hurtVal;
            normalInfo.SkillBuffId = skillBuffId;
            int shieldVal = Unit.GetShieldTotalValue();
            // Shields take the hit first: with shield 30 and damage 100, toHp is -70 and 70 comes
            // off HP, while with shield 150 HP is untouched.
            float toHp = shieldVal - hurtVal;
            if (shieldVal > 0)
            {
                Unit.ReduceShieldValue((int)hurtVal);
            }
            if (toHp <= 0)
            {
                toHp = Math.Abs(toHp);
                // Overkill is the part of the HP damage beyond current HP: 70 against 40 HP leaves
                // the unit at 0 and dead, with 30 recorded alongside the skill's SkillId when one
                // is found.
                int otHard = (int)toHp - Unit.Attr.Hp;
                attr.Value = (int)-toHp;
                float num = global::System.Math.Max(Unit.Attr.Hp - toHp, 0);
                Unit.Attr.Hp = (int)num;
                Unit.IsDeath = Unit.Attr.Hp <= 0;
                normalInfo.isKillTarget = Unit.Attr.Hp <= 0;
                normalInfo.OtValue = 0;
                if (otHard > 0)
                {
                    var skillInfo = BattleHelper.GetSkillInfo(skillBuffId);
                    if (skillInfo != null)
                    {
                        normalInfo.OtSkillId = skillInfo.SkillId;
                    }
                    normalInfo.OtValue = otHard;
                }

                if (Unit.Attr.DamageShield > 0)
                {
                    AttrItem itemShield = new AttrItem();
                    itemShield.Type = AttrTypes.DamageShield;
                    // The damage shield loses an amount computed from EffArgs[0] and is floored at
                    // zero, and only when the hit reached HP.
                    float val = BattleHelper.GetArmourDamageValue(int.Parse(effectInfo.EffArgs[0]), Unit, Unit, AtkTtype);
                    Unit.Attr.DamageShield = (int)global::System.Math.Max(0, Unit.Attr.DamageShield - val);
                    itemShield.Value = (int)-val;
                    normalInfo.Attr.Add(itemShield);
                }
            }


            normalInfo.Attr.Add(attr);
            Unit.UseSkills.Add(skillBuffId);
            normalInfo.BeAttacked = true;
            // Only condition code 10 copies the damage into the entry's LastDamage. The unit's
            // LastDamage is written on every hit and counts any part absorbed by shields.
            var lastDamageCondition = effectInfo.GetEffectConditionList().Find(c => c.cond == 10);
            if (lastDamageCondition != null)
            {
                normalInfo.LastDamage = (int)hurtVal;
            }
            Unit.LastDamage =(int) hurtVal;
            Unit.isKillTarget = normalInfo.isKillTarget;
            normalInfo.ActionId = effectInfo.BeAtkActionID;
            return normalInfo;
        }
        #endregion
    }
}
