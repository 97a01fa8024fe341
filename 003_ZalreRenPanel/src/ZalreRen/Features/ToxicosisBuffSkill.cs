/*
 * Resolves one damage tick on a unit carrying a poisoning buff. GetSkillAtkActInfo checks the
 * effect conditions and wraps the entries from GetBeInjuredUnitInfoList in a Buff action. That
 * list starts with the damage entry from GetNormalAtk, then adds buffs triggered on the hit unit
 * and buff effects fired from every unit in UnitList. GetNormalAtk scales the per-stack damage by
 * the buff's stack count, takes it from shields first, and writes HP, death, overkill and
 * last-damage values straight onto the unit.
 */
using System.Collections.Generic;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.ClientHelper;

namespace ZalreRen.Features
{
    public class ToxicosisBuffSkill : SkillBase
    {
        #region 中毒
        /// <summary>
        /// Returns null when the conditions fail or no entry was produced. Unit serves as both
        /// actor and target in the condition check, and skillBuffId goes into UseSkills only when
        /// an action is returned.
        /// </summary>
        public static UnitActInfo GetSkillAtkActInfo(SkillEffectInfo effectInfo, UnitProps Unit, List<UnitProps> UnitList, UnitBuffInfo buff,
            string skillBuffId, bool isSkill, int ActPoint, int tacticLv, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
        {
            UnitActInfo actInfo = null;
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, Unit, skillBuffId, mainInfo, otherInfo, tacticLv))
            {
                return actInfo;
            }
            var list = GetBeInjuredUnitInfoList(effectInfo, Unit, UnitList, buff, skillBuffId, isSkill, tacticLv, AttrTypes.ToxicDamageRate, mainInfo, otherInfo, AllUnit);
            if (list.Count > 0)
            {
                actInfo = new UnitActInfo()
                {
                    Type = UnitActType.Buff,
                    TargetUnit = list,
                };
                Unit.UseSkills.Add(skillBuffId);
            }
            return actInfo;
        }
        #endregion

        #region 得到被攻击单位信息

        /// <summary>
        /// 得到被攻击单位列表
        /// </summary>
        /// <param name="effectInfo"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static List<UnitActExInfo> GetBeInjuredUnitInfoList(SkillEffectInfo effectInfo, UnitProps target, List<UnitProps> UnitList, UnitBuffInfo buff, string skillBuffId,
           bool isSkill, int tacticLv, AttrTypes attrType, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
        {
            List<UnitActExInfo> list = new List<UnitActExInfo>();
            var attackInfo = GetNormalAtk(effectInfo, target, buff, skillBuffId, attrType);
            if (attackInfo != null)
            {
                attackInfo.isSkill = isSkill;
                list.Add(attackInfo);
                // Triggered buffs and the UnitList pass run only when the tick produced an entry;
                // no entry is produced when effectInfo is null or the unit is already dead.
                var triggerBuff = SetUnitActionBuffData(target, skillBuffId, 2);
                if (triggerBuff != null)
                {
                    list.AddRange(triggerBuff);
                }

                foreach (var unit in UnitList)
                {
                    var skillEffectList = new List<SkillEffectInfo>();
                    // Living units contribute their buff effects in the 6000–9000 range and dead
                    // units those in 14000–15000. Each effect fires with the damage entry as
                    // context and with the unit found from the poison's recorded attacker side and
                    // position.
                    if (!unit.IsDeath)
                    {
                        skillEffectList.AddRange(BuffDistribute.GetBuffEffectList(unit, 6000, 9000));
                    }
                    else
                    {
                        skillEffectList.AddRange(BuffDistribute.GetBuffEffectList(unit, 14000, 15000));
                    }

                    foreach (var item in skillEffectList)
                    {
                        var refUnit = GetUnitByPosAndEnemy(AllUnit, buff.AtkUnitPos, buff.AtkUnitIsEnemy, unit);
                        var data = BuffDistribute.GetTriggerBuff(item, unit, target, UnitList, "", false, item.ActPoint, tacticLv, attackInfo, refUnit, mainInfo, otherInfo, AllUnit);
                        if (data != null)
                        {
                            list.AddRange(data);
                        }
                    }

                }
            }
            return list;
        }
        #endregion


        #region 普通攻击
        public static UnitActExInfo GetNormalAtk(SkillEffectInfo effectInfo, UnitProps Unit, UnitBuffInfo buff, string skillBuffId, AttrTypes AtkTtype)
        {
            if(effectInfo == null || Unit.IsDeath)
            {
                return null;
            }
            // Damage is the per-stack amount times the stack count, so 40 per stack with 3 stacks
            // gives 120.
            float hurtVal = BattleHelper.GetToxicosishurtVal(effectInfo, buff.AtkAttr, Unit.Attr);
            hurtVal = hurtVal *= buff.Count;
            UnitActExInfo normalInfo = new UnitActExInfo();
            normalInfo.Attr = new AllAttrValue();
            normalInfo.Unit = Unit;
            AttrItem attr = new AttrItem();
            attr.Type = AttrTypes.Hp;
            normalInfo.Type = SkillDamageType.AtkDamage;
            normalInfo.IsMiss = false;
            normalInfo.IsCrit = false;
            // The shown value is the whole hit, including any part a shield absorbs.
            normalInfo.ViewValue = (int)-hurtVal;
            normalInfo.SkillBuffId = skillBuffId;
            int shieldVal = Unit.GetShieldTotalValue();
            // Shields absorb first, so toHp is what is left of the shield after the hit and a
            // negative value is the part that reaches HP. With shield 50 and damage 120, toHp is
            // -70 and 70 comes off HP.
            float toHp = shieldVal - hurtVal;
            if (shieldVal > 0)
            {
                Unit.ReduceShieldValue((int)hurtVal);
            }

            // When shields cover the whole hit, HP, death state and the damage shield stay
            // unchanged, and the Hp entry is added without its value being set.
            if(toHp <= 0)
            {
                toHp = global::System.Math.Abs(toHp);
                // Overkill is the HP damage beyond current HP. With 70 damage against 60 HP, the
                // unit drops to 0 and dies, and 10 is recorded together with the skill's SkillId
                // when one is found.
                int otHard = (int)toHp - Unit.Attr.Hp;
                attr.Value= (int)-toHp;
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
                    // zero.
                    float val = BattleHelper.GetArmourDamageValue(int.Parse(effectInfo.EffArgs[0]), Unit, Unit, AtkTtype);
                    Unit.Attr.DamageShield =(int)global::System.Math.Max(0, Unit.Attr.DamageShield - val);
                    itemShield.Value = (int)-val;
                    normalInfo.Attr.Add(itemShield);
                }
            }
            
            normalInfo.Attr.Add(attr);
            Unit.UseSkills.Add(skillBuffId);
            normalInfo.BeAttacked = true;
            // Only condition code 10 copies the damage into the entry's LastDamage. The unit's own
            // LastDamage and slot 4 of LastAbnormalHarm are written on every tick, counting any
            // absorbed part.
            var lastDamageCondition = effectInfo.GetEffectConditionList().Find(c => c.cond == 10);
            if (lastDamageCondition != null)
            {
                normalInfo.LastDamage = (int)hurtVal;
            }
            Unit.LastAbnormalHarm[4] =(int) hurtVal;
            Unit.LastDamage = (int)hurtVal;
            Unit.isKillTarget = normalInfo.isKillTarget;
            normalInfo.ActionId = effectInfo.BeAtkActionID;
            return normalInfo;
        }
        #endregion
    }
}
