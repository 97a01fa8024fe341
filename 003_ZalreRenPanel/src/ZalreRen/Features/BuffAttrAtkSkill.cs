/*
 * Deals damage to a unit using the attack attributes and caster position stored on a UnitBuffInfo,
 * not a live attacker's stats. GetSkillAtkActInfo checks the effect conditions and picks an
 * element from EffArgs[1]. It then passes the same unit as the target to GetBeInjuredUnitInfoList.
 * That method finds the recorded caster, applies one hit through GetNormalAtk, and lets each unit
 * in UnitList fire its triggered buffs against that hit. GetNormalAtk writes shield, Hp, armour
 * and death state straight onto the unit, so the returned entries describe changes already made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZalreRen.ClientHelper;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Features
{
    /// <summary>
    /// 根据增益状态攻击
    /// </summary>
    public class BuffAttrAtkSkill : SkillBase
    {
        /// <summary>
        /// Returns null when the effect conditions fail (checked with Unit as both source and
        /// target) or when no entries were produced. Otherwise the action lists Unit itself as the
        /// acting unit, since the damage lands on that same unit.
        /// </summary>
        public static UnitActInfo GetSkillAtkActInfo(SkillEffectInfo effectInfo, UnitProps Unit, List<UnitProps> UnitList, string skillBuffId,
            bool isSkill, int ActPoint, int tacticLv, UnitActInfo mainInfo, UnitActInfo otherInfo, UnitBuffInfo buff, List<UnitProps> AllUnit)
        {
            UnitActInfo info = null;

            if (!IsMeetSkillEffectConditions(effectInfo, Unit, Unit, skillBuffId, mainInfo, otherInfo, tacticLv))
            {
                return info;
            }

            int num = 0;
            // An empty EffArgs[1] keeps 0; a non-numeric string makes int.Parse throw.
            if (!string.IsNullOrEmpty(effectInfo.EffArgs[1]))
            {
                num = int.Parse(effectInfo.EffArgs[1]);
            }

            // Values 1 to 5 map to the five elemental add-rates, and anything else, including 0,
            // falls back to physical. For example, "3" gives FireAddRate, which GetAtkType later
            // turns into FireHarm.
            AttrTypes AtkTtype = num switch
            {
                1 => AttrTypes.WoodAddRate,
                2 => AttrTypes.SoilAddRate,
                3 => AttrTypes.FireAddRate,
                4 => AttrTypes.GoldAddRate,
                5 => AttrTypes.WaterAddRate,
                _ => AttrTypes.PhyAddRate,
            };

            // Unit goes in as the target parameter, so the unit being processed is the one
            // damaged.
            List<UnitActExInfo> list2 = GetBeInjuredUnitInfoList(effectInfo, buff.AtkAttr, Unit, UnitList, skillBuffId, isSkill, tacticLv, AtkTtype, mainInfo, otherInfo, buff, AllUnit);

            if (list2.Count > 0)
            {
                info = new UnitActInfo();
                info.AtkUnit = new UnitActExInfo();
                info.AtkUnit.Unit = Unit;
                info.AtkUnit.SkillBuffId = skillBuffId;
                info.AtkUnit.ActionId = effectInfo.ActionID;
                info.AtkUnit.isSkill = isSkill;
                info.Type = UnitActType.Atk;
                info.AtkUnit.Type = GetAtkType(AtkTtype);

                info.TargetUnit = list2;

                // Recorded only when entries exist, so a failed or empty attempt leaves UseSkills
                // untouched.
                Unit.UseSkills.Add(skillBuffId);
            }

            return info;
        }

        public static List<UnitActExInfo> GetBeInjuredUnitInfoList(SkillEffectInfo effectInfo, AllAttrValue AtkAttr, UnitProps target, List<UnitProps> UnitList, string skillBuffId,
            bool isSkill, int tacticLv, AttrTypes attrType, UnitActInfo mainInfo, UnitActInfo otherInfo, UnitBuffInfo buff, List<UnitProps> AllUnit)
        {
            List<UnitActExInfo> list = new List<UnitActExInfo>();

            // Resolves the buff's caster by battle position and side. List.Find yields null when
            // no unit matches, and that null is passed on unchanged.
            UnitProps AtkUnit = AllUnit.Find(u => u.BattlePos == buff.AtkUnitPos && u.IsEnemy == buff.AtkUnitIsEnemy);
            UnitActExInfo info2 = GetNormalAtk(effectInfo, target, AtkAttr, skillBuffId, attrType, AtkUnit);

            // GetNormalAtk returns null for a dead target. In that case no damage or buff-data
            // entries are added, but the trigger loop below still runs with a null hit.
            if (null != info2)
            {
                info2.isSkill = isSkill;
                list.Add(info2);

                List<UnitActExInfo> lis2 = SetUnitActionBuffData(target, skillBuffId, 2);
                if (null != lis2)
                {
                    list.AddRange(lis2);
                }
            }

            // Runs after the hit so triggered buffs see the updated Hp and death state. Living
            // units use their 6000–9000 buff effects and dead units their 14000–15000 ones.
            foreach (UnitProps unit in UnitList)
            {
                List<SkillEffectInfo> listEffectInfo = new List<SkillEffectInfo>();
                if (!unit.IsDeath)
                {
                    listEffectInfo.AddRange(BuffDistribute.GetBuffEffectList(unit, 6000, 9000));
                }
                else
                {
                    listEffectInfo.AddRange(BuffDistribute.GetBuffEffectList(unit, 14000, 15000));
                }

                foreach (SkillEffectInfo unitSkillBuffList in listEffectInfo)
                {
                    UnitProps AtkUnit2 = GetUnitByPosAndEnemy(AllUnit, buff.AtkUnitPos, buff.AtkUnitIsEnemy, unit);
                    List<UnitActExInfo> lis4 = BuffDistribute.GetTriggerBuff(unitSkillBuffList, unit, target, UnitList, "", false
                                            , unitSkillBuffList.ActPoint, tacticLv, info2, AtkUnit2, mainInfo, otherInfo, AllUnit);

                    if (null != lis4)
                    {
                        list.AddRange(lis4);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 属性精通类伤害
        /// </summary>
        public static UnitActExInfo GetNormalAtk(SkillEffectInfo effectInfo, UnitProps Unit, AllAttrValue AtkAttr, string skillBuffId, AttrTypes AtkTtype, UnitProps AtkUnit)
        {
            // Always a hit and never a crit. Damage is applied immediately, to shields first and
            // then to Hp.
            if (null == effectInfo || Unit.IsDeath)
            {
                return null;
            }

            float damage = BattleHelper.GetAtkDamageValue(effectInfo, AtkAttr, Unit, AttrTypes.Hp, AtkTtype, AtkUnit);

            UnitActExInfo info = new UnitActExInfo();
            info.Attr = new AllAttrValue();
            info.Unit = Unit;
            AttrItem attr = new AttrItem();
            attr.Type = AttrTypes.Hp;
            info.Type = GetAtkType(AtkTtype);

            info.IsMiss = false;
            info.IsCrit = false;

            // ViewValue shows the full damage, including any part absorbed by shields.
            info.ViewValue = (int)(-damage);

            info.SkillBuffId = skillBuffId;

            int TotalValue = Unit.GetShieldTotalValue();
            // dValue is shield minus damage. A positive value means the shield absorbed
            // everything; zero or negative is the overflow into Hp.
            float dValue = TotalValue - damage;

            if (TotalValue > 0)
            {
                Unit.ReduceShieldValue((int)damage);
            }

            // Example: shield 30, damage 100 and Hp 50 give dValue -70, so Hp is clamped to 0, the
            // unit dies, and num333 = 70 - 50 = 20 becomes OtValue. With damage 20 against the
            // same shield, this block is skipped and attr keeps its unset value.
            if (dValue <= 0)
            {
                dValue = Math.Abs(dValue);

                int num333 = ((int)dValue) - Unit.Attr.Hp;

                attr.Value = (int)(-dValue);
                float hpValue = Math.Max(Unit.Attr.Hp - dValue, 0f);
                Unit.Attr.Hp = (int)hpValue;

                Unit.IsDeath = Unit.Attr.Hp <= 0;
                info.isKillTarget = Unit.Attr.Hp <= 0;

                info.OtValue = 0;
                if (num333 > 0)
                {
                    SkillInfo skInfo = BattleHelper.GetSkillInfo(skillBuffId);
                    if (null != skInfo)
                    {
                        info.OtSkillId = skInfo.SkillId;
                    }
                    info.OtValue = num333;
                }

                //扣除护甲
                if (Unit.Attr.DamageShield > 0)
                {
                    // Armour is worn down only when damage reached Hp. The reduction comes from
                    // EffArgs[0] and is clamped so DamageShield never drops below 0. Its entry
                    // sits before the Hp entry in info.Attr.
                    AttrItem attrDun = new AttrItem();
                    attrDun.Type = AttrTypes.ShieldRate;
                    float unitArmour = BattleHelper.GetArmourDamageValue(int.Parse(effectInfo.EffArgs[0]), Unit, Unit, AtkTtype);
                    Unit.Attr.DamageShield = (int)Math.Max(0, Unit.Attr.DamageShield - unitArmour);
                    attrDun.Value = (int)(-unitArmour);
                    info.Attr.Add(attrDun);
                }
            }

            info.Attr.Add(attr);


            //攻击技能必定设置Buff 技能需要消耗Buff
            Unit.UseSkills.Add(skillBuffId);

            info.BeAttacked = true;
            // info.LastDamage is copied only for effects that have a type-10 condition, while the
            // unit's own LastDamage and LastAbnormalHarm[1] are always overwritten.
            if (effectInfo.GetEffectConditionList().Find(c => c.cond == 10) != null)
            {
                info.LastDamage = (int)damage;
            }

            Unit.LastDamage = (int)damage;
            Unit.LastAbnormalHarm[1] = (int)damage;

            Unit.isKillTarget = info.isKillTarget;
            info.ActionId = effectInfo.BeAtkActionID;

            return info;
        }

        /// <summary>
        /// Only the five elemental add-rates get an elemental harm type; physical and every other
        /// attribute yield AtkDamage.
        /// </summary>
        private static SkillDamageType GetAtkType(AttrTypes atkType)
        {
            SkillDamageType type = SkillDamageType.AtkDamage;

            switch (atkType)
            {
                case AttrTypes.WoodAddRate:
                    type = SkillDamageType.WoodHarm;
                    break;
                case AttrTypes.SoilAddRate:
                    type = SkillDamageType.SoilHarm;
                    break;
                case AttrTypes.FireAddRate:
                    type = SkillDamageType.FireHarm;
                    break;
                case AttrTypes.GoldAddRate:
                    type = SkillDamageType.GoldHarm;
                    break;
                case AttrTypes.WaterAddRate:
                    type = SkillDamageType.WaterHarm;
                    break;
            }

            return type;
        }
    }
}
