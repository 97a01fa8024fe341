/*
 * Applies one tick of bleed damage to a unit and collects everything that follows from it.
 * GetSkillAtkActInfo checks the effect's conditions with the bleeding unit as both source and
 * target, then wraps the results in a BeInjured action. GetBeInjuredUnitInfoList takes the damage
 * record from GetNormalAtk and adds the buffs the unit triggers when hit. It also adds the buff
 * effects of every unit in UnitList, each resolved against the attacker stored on the bleed buff.
 * GetNormalAtk scales the damage by the buff's stack count, takes it from shields first and writes
 * the rest to Hp.
 */
using System.Collections.Generic;
using System.Linq;
using ZalreRen.ClientHelper;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Features
{
    /// <summary>
    /// 流血Buff技能
    /// </summary>
    public class BleedBuffSkill : SkillBase
    {
        /// <summary>
        /// Returns null when the conditions fail or when no damage record was produced, for example
        /// because the unit is already dead.
        /// </summary>
        public static UnitActInfo GetSkillAtkActInfo(SkillEffectInfo effectInfo, UnitProps Unit, List<UnitProps> UnitList, UnitBuffInfo buff, string skillBuffId,
            bool isSkill, int ActPoint, int tacticLv, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
        {
            UnitActInfo res = null;
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, Unit, skillBuffId, mainInfo, otherInfo, tacticLv)) return res;
            var targets = GetBeInjuredUnitInfoList(effectInfo, Unit, UnitList, buff, skillBuffId, isSkill, tacticLv, AttrTypes.BleedDamageRate, mainInfo, otherInfo, AllUnit);
            if (targets.Count > 0)
            {
                res = new UnitActInfo
                {
                    Type = UnitActType.BeInjured,
                    TargetUnit = targets
                };
                Unit.UseSkills.Add(skillBuffId);
            }
            return res;
        }

        /// <summary>
        /// 获取被攻击小兵信息列表
        /// </summary>
        public static List<UnitActExInfo> GetBeInjuredUnitInfoList(SkillEffectInfo effectInfo, UnitProps target, List<UnitProps> UnitList, UnitBuffInfo buff,
            string skillBuffId, bool isSkill, int tacticLv, AttrTypes attrType, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
        {
            List<UnitActExInfo> res = new List<UnitActExInfo>();
            //被攻击  
            var BeInjurdAct = GetNormalAtk(effectInfo, target, buff, skillBuffId, attrType);
            // When the bleeding unit is dead or the effect is null, no damage is dealt and no
            // follow-up buffs are collected, so the list comes back empty.
            if (BeInjurdAct != null)
            {
                BeInjurdAct.isSkill = isSkill;
                res.Add(BeInjurdAct);
                //被攻击触发Buff
                var list = SetUnitActionBuffData(target, skillBuffId, 2);
                if (list != null)
                {
                    res.AddRange(list);
                }
                //处理存活的小兵身上的buff列表
                foreach (var unitProps in UnitList)
                {
                    // Each unit gets a fresh list. Living units contribute effects from the
                    // 6000–9000 range passed to GetBuffEffectList, and dead units contribute those
                    // from the 14000–15000 range.
                    List<SkillEffectInfo> listBuff = new List<SkillEffectInfo>();
                    if (!unitProps.IsDeath)
                    {
                        //添加小兵存活时的 被攻击的buff效果
                        listBuff.AddRange(BuffDistribute.GetBuffEffectList(unitProps, 6000, 9000));
                    }
                    else
                    {
                        listBuff.AddRange(BuffDistribute.GetBuffEffectList(unitProps, 14000, 15000));
                    }

                    foreach (var effecInfo in listBuff)
                    {
                        // The unit that applied the bleed is looked up from the position and side
                        // stored on the buff, and the damage record is passed in as the action
                        // that triggered the effect.
                        var newtarget = GetUnitByPosAndEnemy(AllUnit, buff.AtkUnitPos, buff.AtkUnitIsEnemy, unitProps);
                        var res2 = BuffDistribute.GetTriggerBuff(effecInfo, unitProps, target, UnitList, "", false, effecInfo.ActPoint, tacticLv, BeInjurdAct, newtarget, mainInfo, otherInfo, AllUnit);
                        if (res2 != null)
                        {
                            res.AddRange(res2);
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// 获取普通攻击类型的伤害
        /// </summary>
        public static UnitActExInfo GetNormalAtk(SkillEffectInfo effectInfo, UnitProps Unit, UnitBuffInfo buff, string skillBuffId, AttrTypes AtkTtype)
        {
            // Dead units take no further bleed damage.
            if (effectInfo == null || Unit.IsDeath)
            {
                return null;
            }
            // The per-stack value is multiplied by buff.Count: 120 per stack with 3 stacks deals
            // 360.
            var destruction = BattleHelper.GetBleedhurtVal(effectInfo, buff.AtkAttr, Unit.Attr);
            //按层数计算伤害
            destruction *= buff.Count;
            UnitActExInfo actExInfo = new UnitActExInfo
            {
                Attr = new AllAttrValue(),
                Unit = Unit
            };
            AttrItem item = new AttrItem
            {
                Type = AttrTypes.Hp
            };
            actExInfo.Type = SkillDamageType.AbnormalDamage;
            actExInfo.IsMiss = false;
            actExInfo.IsCrit = false;
            actExInfo.ViewValue = (int)(-destruction);
            actExInfo.SkillBuffId = skillBuffId;//buff Id

            int shield = Unit.GetShieldTotalValue();
            // A positive num2 means the shield absorbs everything and Hp is untouched. Zero or
            // negative means the shield is used up, and its absolute value is the damage that
            // reaches Hp.
            float num2 = shield - destruction;//小于0时 代表击穿盾
            if (shield > 0)
            {
                Unit.ReduceShieldValue((int)destruction);
            }
            if (num2 <= 0)
            {
                num2 = global::System.Math.Abs(num2);
                // Overkill is the damage beyond the remaining Hp. With shield 100 and damage 360,
                // num2 is -260, so 260 hits Hp; with Hp 200 the unit drops to 0, dies, and OtValue
                // becomes 60.
                int iOtValue = (int)num2 - Unit.Attr.Hp;

                item.Value = (int)-num2;
                float num3 = global::System.Math.Max(Unit.Attr.Hp - num2, 0);
                Unit.Attr.Hp = (int)num3;

                Unit.IsDeath = Unit.Attr.Hp <= 0;
                actExInfo.isKillTarget = Unit.Attr.Hp <= 0;

                actExInfo.OtValue = 0;
                if (iOtValue > 0)
                {
                    var skillInfo = BattleHelper.GetSkillInfo(skillBuffId);
                    if (skillInfo != null)
                    {
                        actExInfo.OtSkillId = skillInfo.SkillId;
                    }
                    actExInfo.OtValue = iOtValue;
                }

                // Armour loss applies only when damage got past the shield. It uses EffArgs[0]
                // with the unit on both sides of the calculation and is clamped so DamageShield
                // never goes below 0.
                if (Unit.Attr.DamageShield > 0)
                {
                    AttrItem item7 = new AttrItem();
                    item7.Type = AttrTypes.DamageShield;
                    float armourDamageValue = BattleHelper.GetArmourDamageValue(int.Parse(effectInfo.EffArgs[0]), Unit, Unit, AtkTtype);
                    Unit.Attr.DamageShield = (int)global::System.Math.Max(0, Unit.Attr.DamageShield - armourDamageValue);
                    item7.Value = (int)-armourDamageValue;
                    actExInfo.Attr.Add(item7);
                }
            }
            // The Hp item is added even when the shield took everything; in that case this method
            // never sets its Value.
            actExInfo.Attr.Add(item);
            //技能包括Buff、被动、主动技能

            Unit.UseSkills.Add(skillBuffId);
            actExInfo.BeAttacked = true;
            if (effectInfo.GetEffectConditionList().Find(c => c.cond == 10) != null)//触发"招架BUff时"需要特殊处理
            {
                actExInfo.LastDamage = (int)destruction;
            }

            //Last数据结果
            Unit.LastDamage = (int)destruction;
            // Like LastDamage above, this slot keeps the full damage before shields, not the Hp
            // actually lost.
            Unit.LastAbnormalHarm[3] = (int)destruction;

            // Copies the record's flag, which this method sets only in the branch where damage
            // reached Hp.
            Unit.isKillTarget = actExInfo.isKillTarget;
            actExInfo.ActionId = effectInfo.BeAtkActionID;
            return actExInfo;
        }
    }
}
