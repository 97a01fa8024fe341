/*
 * Builds a multi-hit attack that lands only on targets carrying the buffs named by the effect's
 * type-4 conditions. GetSkillAtkActInfo wraps the entries from GetBeInjuredUnitInfoList. For each
 * target from GetTargetType, that method runs pre-damage buffs and passives and repeats
 * GetNormalAtk up to GetBuffsCount times. It then consumes the required buffs, fires post-damage
 * passives and triggered buffs, and rolls back temporary attribute changes. GetNormalAtk mutates
 * the target's shield, Hp, armour and death state directly and may add a recover-life entry for
 * the attacker. Entries from all targets accumulate in one list in the order they occur.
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
    /// 大通伤害 
    /// </summary>
    public class DatongAtkSkill : SkillBase
    {
        /// <summary>
        /// Returns null for a missing or dead target or failed conditions. Otherwise it always
        /// returns an action, even if no target ended up with entries.
        /// </summary>
        public static UnitActInfo GetSkillAtkActInfo(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId,
            bool isSkill, int ActPoint, int tacticLv, AttrTypes attrType, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
        {
            UnitActInfo info = null;
            if (target == null || target.IsDeath) return info;

            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv))
            {
                return info;
            }

            info = new UnitActInfo();
            info.AtkUnit = new UnitActExInfo();
            info.AtkUnit.Unit = Unit;
            info.AtkUnit.SkillBuffId = skillBuffId;
            info.AtkUnit.ActionId = effectInfo.ActionID;
            info.AtkUnit.isSkill = isSkill;
            info.Type = UnitActType.Atk;

            info.TargetUnit = GetBeInjuredUnitInfoList(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, tacticLv, attrType, mainInfo, otherInfo, AllUnit);

            // Unit.TempAtkAttr overrides attrType when set, the same precedence
            // GetBeInjuredUnitInfoList uses for the damage, so the displayed type matches the
            // dealt one.
            info.AtkUnit.Type = GetSkillDamageType(Unit.TempAtkAttr != AttrTypes.None ? Unit.TempAtkAttr : attrType);

            return info;
        }

        public static List<UnitActExInfo> GetBeInjuredUnitInfoList(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId,
            bool isSkill, int tacticLv, AttrTypes attrType, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
        {
            // The attacker's buff and passive lists below are gathered once and reused for every
            // target. isRemove limits the attacker's buff-data update to at most once per call, on
            // the first target that takes a hit.
            List<UnitActExInfo> list = new List<UnitActExInfo>();
            //获取攻击目标
            List<UnitProps> targetUnitList = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);

            //攻击之前增益类型删除标记
            bool isRemove = false;

            //受伤害前增益
            List<SkillEffectInfo> effList = BuffDistribute.GetBuffEffectList(Unit, 4000, 5999);

            //被动技能
            List<SkillEffectInfo> effList2 = GetPassiveSkillEffectList(Unit, 4000, 5999, 1);

            //被动技能
            List<SkillEffectInfo> effList3 = GetPassiveSkillEffectList(Unit, 6000, 8999, 1);

            //攻击属性
            AttrTypes atkType = attrType;
            if (Unit.TempAtkAttr != AttrTypes.None)
            {
                atkType = Unit.TempAtkAttr;
            }


            // listppp holds the entries of the most recent hit. Its first element is always that
            // hit's damage entry, which is later handed to triggered buffs.
            List<UnitActExInfo> listppp = new List<UnitActExInfo>();
            for (int i = 0; i < targetUnitList.Count; i++)
            {
                //被攻击者
                UnitProps targetUnit = targetUnitList[i];

                // num is the number of hits on this target. At 0 the target is skipped entirely,
                // including the temporary-attribute rollback.
                int num = GetBuffsCount(effectInfo, Unit, targetUnit, tacticLv);

                if (num > 0)
                {
                    //检测已有的Buff当中有没有特定Buff
                    if (isTargetInBuff(effectInfo, targetUnit))
                    {
                        for (int em = 0; em < effList.Count; em++)
                        {
                            List<UnitActExInfo> lis = BuffDistribute.GetTriggerBuff(effList[em], Unit, targetUnit, UnitList, "", false
                                , effList[em].ActPoint, tacticLv, null, Unit, mainInfo, otherInfo, AllUnit);

                            if (null != lis)
                            {
                                list.AddRange(lis);
                            }
                        }

                        for (int em = 0; em < effList2.Count; em++)
                        {
                            UnitActInfo info99 = BattleFeatures.GetEffectTypeAction(effList2[em], Unit, targetUnit, UnitList, skillBuffId, false, effList2[em].ActPoint, tacticLv, mainInfo, otherInfo, AllUnit);

                            if (null != info99 && null != info99.TargetUnit)
                                list.AddRange(info99.TargetUnit);
                        }


                        // The target's own passives in the same range run with roles swapped
                        // (target as source, attacker as target) and use mode 4 instead of the
                        // attacker's mode 1.
                        List<SkillEffectInfo> effList333 = GetPassiveSkillEffectList(targetUnit, 4000, 5999, 4);
                        for (int em = 0; em < effList333.Count; em++)
                        {
                            UnitActInfo info99 = BattleFeatures.GetEffectTypeAction(effList333[em], targetUnit, Unit, UnitList, skillBuffId, false, effList333[em].ActPoint, tacticLv, mainInfo, otherInfo, AllUnit);

                            if (null != info99 && null != info99.TargetUnit)
                                list.AddRange(info99.TargetUnit);
                        }

                        bool isYx = false;
                        // Each pass is a separate hit. Example: with num 3, if the target dies on
                        // the second hit, the third GetNormalAtk returns null and the loop stops
                        // after two hits. isYx turns true once one hit happened, because a
                        // non-null result always contains the damage entry.
                        for (int c = 0; c < num; c++)
                        {
                            //1.攻击力伤害计算
                            List<UnitActExInfo> hitList = GetNormalAtk(effectInfo, Unit, targetUnit, skillBuffId, atkType);
                            if (null == hitList)
                                break;

                            listppp = hitList;

                            if (listppp.Count > 0)
                                isYx = true;

                            list.AddRange(listppp);
                        }

                        // Everything below runs only after at least one hit. A target that has the
                        // required buffs but is already dead pays no buff cost and fires no
                        // post-damage effects.
                        if (isYx)
                        {

                            //2.攻击技能必定设置Buff 技能需要消耗Buff
                            if (!isRemove)
                            {
                                List<UnitActExInfo> lis2 = SetUnitActionBuffData(Unit, skillBuffId, 1);
                                if (null != lis2)
                                {
                                    list.AddRange(lis2);
                                }
                                isRemove = true;
                            }

                            // The required buffs are consumed only after the damage, so the
                            // pre-damage effects and the hits still see them.
                            list.AddRange(CostBuff(effectInfo, targetUnit, Unit));

                            //3.受伤后增益  
                            //被动技能
                            for (int ci = 0; ci < effList3.Count; ci++)
                            {
                                UnitActInfo info99 = BattleFeatures.GetEffectTypeAction(effList3[ci], Unit, targetUnit, UnitList, skillBuffId, false, effList3[ci].ActPoint, tacticLv, mainInfo, otherInfo, AllUnit);

                                if (null != info99 && null != info99.TargetUnit)
                                    list.AddRange(info99.TargetUnit);
                            }

                            List<SkillEffectInfo> effList444 = GetPassiveSkillEffectList(targetUnit, 6000, 8999, 4);
                            for (int eg = 0; eg < effList444.Count; eg++)
                            {
                                UnitActInfo info100 = BattleFeatures.GetEffectTypeAction(effList444[eg], targetUnit, Unit, UnitList, skillBuffId, false, effList444[eg].ActPoint, tacticLv, mainInfo, otherInfo, AllUnit);

                                if (null != info100 && null != info100.TargetUnit)
                                    list.AddRange(info100.TargetUnit);
                            }

                            // The target's buff data is updated with mode 2, while the attacker's
                            // update above uses mode 1.
                            List<UnitActExInfo> lis3 = SetUnitActionBuffData(targetUnit, skillBuffId, 2);
                            if (null != lis3)
                            {
                                list.AddRange(lis3);
                            }

                            //对战斗过程中触发的Buff做设置
                            foreach (UnitProps unit in UnitList)
                            {
                                // Living units offer their 6000–9000 buff effects and dead units
                                // their 14000–15000 ones. Each effect fires against this target's
                                // last hit, listppp[0], with the attacker passed directly.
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
                                    List<UnitActExInfo> lis4 = BuffDistribute.GetTriggerBuff(unitSkillBuffList, unit, targetUnit, UnitList, "", false
                                        , unitSkillBuffList.ActPoint, tacticLv, listppp[0], Unit, mainInfo, otherInfo, AllUnit);

                                    if (null != lis4)
                                    {
                                        list.AddRange(lis4);
                                    }
                                }
                            }
                        }
                    }

                    //Buff改变数值
                    foreach (UnitActExInfo info1 in list)
                    {
                        // The rollback walks the whole accumulated list, including entries from
                        // earlier targets. Clearing TempAttr afterwards keeps the same temporary
                        // change from being reduced again on the next target's pass.
                        foreach (AttrItem attrItem in info1.TempAttr)
                        {
                            info1.Unit.Attr.Reduce(attrItem);
                        }

                        if (null != info1.TempAttr)
                            info1.TempAttr.Clear();
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 大通普通攻击
        /// </summary>
        public static List<UnitActExInfo> GetNormalAtk(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, string skillBuffId, AttrTypes AtkTtype)
        {
            List<UnitActExInfo> list = new List<UnitActExInfo>();
            // Returns null when effectInfo is null or the target is dead, which ends the caller's
            // hit loop. Otherwise the list holds the damage entry first, followed by an optional
            // recover-life entry for the attacker.
            if (null == effectInfo || target.IsDeath)
            {
                return null;
            }

            float damage = 0;

            // Hit and crit are rolled independently; a miss leaves damage at 0 before the crit
            // roll is made.
            bool isHit = BattleHelper.IsHit(Unit, target);
            if (isHit)
            {
                damage = BattleHelper.GetAtkDamageValue(effectInfo, Unit, target, AttrTypes.Hp, AtkTtype);
            }

            bool isCrit = BattleHelper.IsCrit(Unit, target);
            if (isCrit)
            {
                damage = BattleHelper.GetAtkDamageCritValue(damage, Unit, target);
            }

            UnitActExInfo info = new UnitActExInfo();
            info.Attr = new AllAttrValue();
            info.Unit = target;
            AttrItem attr = new AttrItem();
            attr.Type = AttrTypes.Hp;
            info.Type = GetSkillDamageType(AtkTtype);

            info.IsMiss = !isHit;
            info.IsCrit = isCrit;

            info.ViewValue = (int)(-damage);

            info.SkillBuffId = skillBuffId;

            // Shields absorb first, so dValue = shield - damage. Example: shield 0, damage 80 and
            // Hp 60 give dValue -80, Hp 0, death, and num333 = 80 - 60 = 20 as OtValue. With a
            // shield of 100, the block below is skipped.
            int TotalValue = target.GetShieldTotalValue();
            float dValue = TotalValue - damage;

            if (TotalValue > 0)
            {
                target.ReduceShieldValue((int)damage);
            }

            if (dValue <= 0)
            {
                dValue = Math.Abs(dValue);

                int num333 = ((int)dValue) - target.Attr.Hp;

                attr.Value = (int)(-dValue);
                float hpValue = Math.Max(target.Attr.Hp - dValue, 0f);
                target.Attr.Hp = (int)hpValue;

                target.IsDeath = target.Attr.Hp <= 0;
                info.isKillTarget = target.Attr.Hp <= 0;

                info.OtValue = 0;
                SkillInfo skInfo = BattleHelper.GetSkillInfo(skillBuffId);
                if (num333 > 0)
                {
                    if (null != skInfo)
                    {
                        info.OtSkillId = skInfo.SkillId;
                    }
                    info.OtValue = num333;
                }

                // SkillHarmTypeValue records the overflow that reached Hp, not the full damage.
                if (null != skInfo)
                {
                    info.SkillHarmType = skInfo.Type;
                    info.SkillHarmTypeValue = (int)dValue;
                }

                //扣除护甲
                if (isHit && target.Attr.DamageShield > 0)
                {
                    // Armour is worn down only on a hit whose damage reached Hp. The amount comes
                    // from EffArgs[0], and DamageShield is clamped at 0.
                    AttrItem attrDun = new AttrItem();
                    attrDun.Type = AttrTypes.ShieldRate;
                    float unitArmour = BattleHelper.GetArmourDamageValue(int.Parse(effectInfo.EffArgs[0]), Unit, target, AtkTtype);
                    target.Attr.DamageShield = (int)Math.Max(0, target.Attr.DamageShield - unitArmour);
                    attrDun.Value = (int)(-unitArmour);
                    info.Attr.Add(attrDun);
                }
            }

            info.Attr.Add(attr);

            info.BeAttacked = true;
            info.ActionId = effectInfo.BeAtkActionID;

            list.Add(info);

            //气息
            int num69 = int.Parse(effectInfo.EffArgs[2]);
            // EffArgs[2] is the recovery chance compared against a roll from GetRandNum(0, 10000),
            // and EffArgs[3] is stored as TypeParam. Example: a chance of 3000 with a roll of 3000
            // still adds the entry because the test is >=. The entry only describes the recovery;
            // nothing is applied to Unit here.
            int num70 = BattleHelper.GetRandNum(0, 10000);
            if (num69 - num70 >= 0)
            {
                UnitActExInfo info69 = new UnitActExInfo();
                info69.Unit = Unit;
                info69.Type = SkillDamageType.RecoverLife;
                info69.ActionId = "";
                info69.TypeParam = int.Parse(effectInfo.EffArgs[3]);
                info69.SkillBuffId = skillBuffId;
                info69.isSkill = true;
                list.Add(info69);
            }

            return list;
        }

        /// <summary>
        /// True only when the target has at least one buff and every type-4 condition finds at
        /// least condArgs[1] buffs whose name contains condArgs[0]. With buffs but no type-4
        /// conditions it returns true; with no buffs it returns false. Example: condition "A", "2"
        /// passes for buffs "A1" and "A2".
        /// </summary>
        private static bool isTargetInBuff(SkillEffectInfo info, UnitProps target)
        {
            bool bl = false;

            if (null != target.Buff && target.Buff.Count > 0)
            {
                List<UnitBuffInfo> bufflist = target.Buff;
                if (null == bufflist)
                    return bl;

                List<ConditionInfo> conditions = info.GetEffectConditionList();

                bool isIn = true;//用以查看是否在回合Buff中

                foreach (ConditionInfo con in conditions)
                {
                    if (con.cond == 4)
                    {
                        string checkBuff = con.condArgs[0];
                        // Matching uses IndexOf as a substring test, so one condition can count
                        // several differently named buffs.
                        List<UnitBuffInfo> checkbufflist = bufflist.Where(buff => buff.Buff.IndexOf(checkBuff) >= 0).ToList();
                        int mc = int.Parse(con.condArgs[1]);

                        if (checkbufflist.Count < mc)
                        {
                            isIn = false;
                        }
                    }

                    if (!isIn)//查不到,其余不必查找
                    {
                        break;
                    }
                }

                return isIn;
            }

            return bl;
        }

        /// <summary>
        /// 消耗Buff 如果Buff数量大于1 则是减少
        /// </summary>
        private static List<UnitActExInfo> CostBuff(SkillEffectInfo info, UnitProps target, UnitProps Unit)
        {
            // For each type-4 condition, only the first matching buff entry is touched. A stack
            // above 1 loses one (Count 3 becomes 2, reported as Reduce); otherwise the entry is
            // removed (Remove). Each touched entry yields a Purification entry that names the
            // condition string, not the full buff name.
            List<UnitActExInfo> list = new List<UnitActExInfo>();

            List<ConditionInfo> conditions = info.GetEffectConditionList();
            foreach (ConditionInfo con in conditions)
            {
                if (con.cond == 4)
                {
                    string checkBuff = con.condArgs[0];
                    for (int i = 0; i < target.Buff.Count; i++)
                    {
                        if (target.Buff[i].Buff.IndexOf(checkBuff) >= 0)
                        {
                            UnitActExInfo info6 = new UnitActExInfo();
                            info6.Unit = target;
                            info6.Type = SkillDamageType.Purification;

                            if (target.Buff[i].Count > 1)
                            {
                                info6.BuffType = BuffActPointType.Reduce;
                                info6.Buff = checkBuff;
                                target.Buff[i].Count--;
                            }
                            else
                            {
                                info6.BuffType = BuffActPointType.Remove;
                                info6.Buff = checkBuff;
                                target.Buff.RemoveAt(i);
                            }

                            list.Add(info6);
                            // The break limits consumption to one entry per condition and stops
                            // the index loop from continuing after RemoveAt has shifted the list.
                            break;
                        }
                    }
                }
            }

            return list;
        }
    }
}
