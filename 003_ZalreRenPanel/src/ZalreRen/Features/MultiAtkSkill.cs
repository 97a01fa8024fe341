/*
 * Builds a multi-target attack. For each unit chosen by the effect's targeting, it runs trigger
 * effects from the attacker's buffs and passives and from the target's passives, then deals one or
 * more hits, then fires post-damage triggers, counterattacks and buff reactions from units in
 * UnitList. GetSkillAtkActInfo wraps everything GetBeInjuredUnitInfoList collects into one attack
 * action, and GetNormalAtk does the per-target damage, changing shields, HP, death flags and
 * LastDamage on the units as it goes. Entries are appended in the order the steps run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.ClientHelper;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Features
{
    public class MultiAtkSkill : SkillBase
    {
        /// <summary>
        /// Returns null when the effect conditions fail or nothing at all was produced; a single
        /// entry, even one from a trigger alone, is enough to build the action.
        /// </summary>
        public static UnitActInfo GetSkillAtkActInfo(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, bool isSkill, int ActPoint, int tacticLv, AttrTypes attrType, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
        {
            UnitActInfo info = null;
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv))
            {
                return info;
            }
            List<UnitActExInfo> hitList = GetBeInjuredUnitInfoList(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, attrType, tacticLv, mainInfo, otherInfo, AllUnit);
            if (hitList.Count > 0)
            {
                info = new UnitActInfo();
                info.AtkUnit = new UnitActExInfo();
                info.AtkUnit.Unit = Unit;
                info.AtkUnit.SkillBuffId = skillBuffId;
                info.AtkUnit.ActionId = effectInfo.ActionID;
                info.AtkUnit.isSkill = isSkill;
                // When the unit has a temporary attack attribute set, it overrides attrType for
                // the damage type, matching the per-target override in GetBeInjuredUnitInfoList.
                info.AtkUnit.Type = GetSkillDamageType(Unit.TempAtkAttr != AttrTypes.None ? Unit.TempAtkAttr : attrType);
                info.AtkUnit.IsMulti = true;
                info.Type = UnitActType.Atk;
                info.TargetUnit = hitList;
                Unit.UseSkills.Add(skillBuffId);
            }
            return info;
        }

        /// <summary>
        /// 作用目标列表
        /// </summary>
        /// <param name="effectInfo"></param>
        /// <param name="Unit"></param>
        /// <param name="target"></param>
        /// <param name="UnitList"></param>
        /// <param name="skillBuffId"></param>
        /// <returns></returns>
        public static List<UnitActExInfo> GetBeInjuredUnitInfoList(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, bool isSkill, AttrTypes attrType, int tacticLv, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
        {
            List<UnitActExInfo> infoList = new List<UnitActExInfo>();
            // The three attacker effect lists below are read once, before the loop, and are not
            // re-read for later targets.
            List<UnitProps> list = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);

            // isFirst makes the post-use buff step run only once, at the first target that yields
            // hit entries, however many targets are hit.
            bool isFirst = false;
            // Effect id bands 4000-5999 and 6000-8999 are read here; the trailing argument is 1
            // for the attacker's passive lists and 4 for the target's lists below.
            List<SkillEffectInfo> hitTrigger = BuffDistribute.GetBuffEffectList(Unit, 4000, 5999);//触发类
            List<SkillEffectInfo> hitTrigger0 = GetPassiveSkillEffectList(Unit, 4000, 5999, 1);//触发类
            List<SkillEffectInfo> afterTrigger = GetPassiveSkillEffectList(Unit, 6000, 8999, 1);//触发类
            for (int i = 0; i < list.Count; i++)
            {
                UnitProps ut = list[i];

                //命中触发类                
                for (int j = 0; j < hitTrigger.Count; j++)
                {
                    // Each trigger is evaluated against this target before any damage, so its
                    // entries come before the hit entries.
                    List<UnitActExInfo> targetUnitInfo = BuffDistribute.GetTriggerBuff(hitTrigger[j], Unit, ut, UnitList, "", false, hitTrigger[j].ActPoint, tacticLv, null, Unit, mainInfo, otherInfo, AllUnit);
                    if (targetUnitInfo != null)
                    {
                        infoList.AddRange(targetUnitInfo);
                    }

                }

                for (int k = 0; k < hitTrigger0.Count; k++)
                {
                    UnitActInfo h1 = BattleFeatures.GetEffectTypeAction(hitTrigger0[k], Unit, ut, UnitList, skillBuffId, false, hitTrigger0[k].ActPoint, tacticLv, mainInfo, otherInfo, AllUnit);
                    if (h1 != null && h1.TargetUnit != null)
                    {
                        infoList.AddRange(h1.TargetUnit);
                    }
                }


                // Roles are swapped for the target's own passives: ut is passed as the acting unit
                // and the attacker as its target.
                List<SkillEffectInfo> hit = GetPassiveSkillEffectList(ut, 4000, 5999, 4);//触发类
                for (int k = 0; k < hit.Count; k++)
                {
                    UnitActInfo h1 = BattleFeatures.GetEffectTypeAction(hit[k], ut, Unit, UnitList, skillBuffId, false, hit[k].ActPoint, tacticLv, mainInfo, otherInfo, AllUnit);
                    if (h1 != null && h1.TargetUnit != null)
                    {
                        infoList.AddRange(h1.TargetUnit);
                    }
                }

                //获取造成的伤害
                AttrTypes atkType = attrType;
                if (Unit.TempAtkAttr != AttrTypes.None)
                {
                    atkType = Unit.TempAtkAttr;
                }
                // For example, with attrType Atk and Unit.TempAtkAttr FireAddRate, the damage is
                // computed with FireAddRate and labelled FireHarm.
                List<UnitActExInfo> MarkInfo = GetNormalAtk(effectInfo, Unit, ut, skillBuffId, atkType, isSkill);
                // The list is empty when the effect is null, the target was already dead, or the
                // rolled hit count is zero; then no post-damage steps run for this target.
                if (MarkInfo.Count > 0)
                {
                    infoList.AddRange(MarkInfo);
                    if (!isFirst)
                    {
                        //技能使用后
                        List<UnitActExInfo> buffInfo0 = SetUnitActionBuffData(Unit, skillBuffId, 1);
                        if (buffInfo0 != null)
                        {
                            infoList.AddRange(buffInfo0);
                        }
                        isFirst = true;
                    }

                    // ViewValue is the negated damage, so this branch runs only when the first
                    // hit's Value was positive.
                    if (MarkInfo[0].ViewValue < 0)
                    {
                        // Post-damage effects run in this order: attacker passives, target
                        // passives with roles swapped, the target's counterattack buffs, then buff
                        // reactions from every unit in UnitList.
                        for (int k = 0; k < afterTrigger.Count; k++)
                        {
                            UnitActInfo h1 = BattleFeatures.GetEffectTypeAction(afterTrigger[k], Unit, ut, UnitList, skillBuffId, false, afterTrigger[k].ActPoint, tacticLv, mainInfo, otherInfo, AllUnit);
                            if (h1 != null && h1.TargetUnit != null)
                            {
                                infoList.AddRange(h1.TargetUnit);
                            }
                        }
                        hit = GetPassiveSkillEffectList(ut, 6000, 8999, 4);//触发类
                        for (int k = 0; k < hit.Count; k++)
                        {
                            UnitActInfo h1 = BattleFeatures.GetEffectTypeAction(hit[k], ut, Unit, UnitList, skillBuffId, false, hit[k].ActPoint, tacticLv, mainInfo, otherInfo, AllUnit);
                            if (h1 != null && h1.TargetUnit != null)
                            {
                                infoList.AddRange(h1.TargetUnit);
                            }
                        }
                        //敌方反击
                        List<UnitActExInfo> buffInfo1 = SetUnitActionBuffData(ut, skillBuffId, 2);
                        if (buffInfo1 != null)
                        {
                            infoList.AddRange(buffInfo1);
                        }

                        foreach (UnitProps up in UnitList)
                        {
                            List<SkillEffectInfo> list0 = new List<SkillEffectInfo>();
                            // Living units react through buff band 6000-9000 and dead ones through
                            // 14000-15000, each receiving this target's first hit entry.
                            if (!up.IsDeath)
                            {
                                list0.AddRange(BuffDistribute.GetBuffEffectList(up, 6000, 9000));
                            }
                            else
                            {
                                list0.AddRange(BuffDistribute.GetBuffEffectList(up, 14000, 15000));
                            }                            
                            foreach (SkillEffectInfo buff in list0)
                            {
                                List<UnitActExInfo> targetUnitInfo = BuffDistribute.GetTriggerBuff(buff, up, ut, UnitList, "", false, buff.ActPoint, tacticLv, MarkInfo[0], Unit, mainInfo, otherInfo, AllUnit);
                                if (targetUnitInfo != null)
                                {
                                    infoList.AddRange(targetUnitInfo);
                                }
                            }
                        }

                    }
                }

                // infoList holds entries from every target so far, so each entry's temporary
                // attributes are subtracted from its unit and then cleared; an entry revisited for
                // a later target is not reduced twice.
                foreach (UnitActExInfo actInfo in infoList)
                {
                    if (actInfo.TempAttr != null)
                    {
                        foreach (AttrItem item in actInfo.TempAttr)
                        {
                            actInfo.Unit.Attr.Reduce(item);
                        }
                        actInfo.TempAttr.Clear();
                    }
                }
            }
            return infoList;
        }

        /// <summary>
        /// Rolls hit and crit once, then repeats the same damage value for a random number of hits
        /// between EffArgs[2] and EffArgs[3], each passing through the shield before HP.
        /// </summary>
        public static List<UnitActExInfo> GetNormalAtk(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, string skillBuffId, AttrTypes AtkTtype, bool isSkill)
        {
            List<UnitActExInfo> infoList = new List<UnitActExInfo>();
            if (effectInfo == null || target.IsDeath)
            {
                return infoList;
            }
            float Value = 0;
            //命中
            bool isHit = BattleHelper.IsHit(Unit, target);
            if (isHit)
            {
                // A miss leaves Value at 0, and the crit roll is made independently afterwards, so
                // an entry can be marked both missed and critical.
                Value = BattleHelper.GetAtkDamageValue(effectInfo, Unit, target, AttrTypes.Atk, AtkTtype);
            }
            //暴击
            bool isCrit = BattleHelper.IsCrit(Unit, target);
            if (isCrit)
            {
                Value = BattleHelper.GetAtkDamageCritValue(Value, Unit, target);
            }
            int value = 0;
            //次数
            int min = int.Parse(effectInfo.EffArgs[2]);
            int max = int.Parse(effectInfo.EffArgs[3]);
            int num = BattleHelper.GetRandNum(min, max);
            // This is HP before any hit; after the loop it is used to find how far the total raw
            // damage exceeds it.
            int oldValue = target.Attr.Hp;
            // The loop does not stop when the target dies: HP stays clamped at 0 and later hits
            // still add entries.
            for (int i = 0; i < num; i++)
            {
                UnitActExInfo info = new UnitActExInfo();
                info.Attr = new AllAttrValue();
                info.Unit = target;
                AttrItem item = new AttrItem();
                item.Type = AttrTypes.Hp;
                //技能伤害类型
                info.Type = GetAtkType(AtkTtype);
                info.IsMiss = !isHit;
                info.IsCrit = isCrit;
                info.ViewValue = -(int)Value;
                info.SkillBuffId = skillBuffId;
                info.isSkill = isSkill;
                int damageShield = target.GetShieldTotalValue();
                // For example, Value 200 against a shield total of 50 gives temp -150, so 150
                // comes off HP on this hit.
                float temp = damageShield - Value;
                if (damageShield > 0)
                {
                    target.ReduceShieldValue((int)Value);
                }
                if (temp <= 0)
                {
                    temp = Math.Abs(temp);
                    item.Value = -(int)temp;
                    float val = Math.Max(target.Attr.Hp - temp, 0);
                    target.Attr.Hp = (int)val;
                    target.IsDeath = target.Attr.Hp <= 0;
                    info.isKillTarget = target.Attr.Hp <= 0;

                    // Armour damage uses EffArgs[0] and the actual attack type, and applies only
                    // on a hit whose damage got past the shield.
                    if (isHit && target.Attr.DamageShield > 0)
                    {
                        AttrItem di = new AttrItem();
                        di.Type = AttrTypes.DamageShield;
                        float ds = BattleHelper.GetArmourDamageValue(int.Parse(effectInfo.EffArgs[0]), Unit, target, AtkTtype);
                        target.Attr.DamageShield = (int)Math.Max(0, target.Attr.DamageShield - ds);
                        di.Value = -(int)ds;
                        info.Attr.Add(di);
                    }
                }
                info.Attr.Add(item);
                // skillBuffId is added to UseSkills once per hit, not once per attack.
                Unit.UseSkills.Add(skillBuffId);
                info.BeAttacked = true;
                // Effects carrying condition 10 record the single-hit damage here; after the loop
                // it is replaced by the total.
                if (effectInfo.GetEffectConditionList().Find(c => c.cond == 10) != null)
                {
                    info.LastDamage = (int)Value;
                }
                target.LastDamage = (int)Value;
                // After the loop, this reflects only the last hit.
                Unit.isKillTarget = info.isKillTarget;
                info.ActionId = effectInfo.BeAtkActionID;
                value += (int)Value;
                infoList.Add(info);
            }
            // value sums the raw Value of every hit, ignoring shields. For example, HP 300 and two
            // hits of 200 give value 400 and hurt 100, which is stored as OtValue on every entry
            // along with the skill's id.
            int hurt = value - oldValue;
            SkillInfo skillInfo = BattleHelper.GetSkillInfo(skillBuffId);
            for (int i = 0; i < infoList.Count; i++)
            {
                if (effectInfo.GetEffectConditionList().Find(c => c.cond == 10) != null)
                {
                    infoList[i].LastDamage = value;
                }
                if (hurt > 0)
                {
                    if (skillInfo != null)
                    {
                        infoList[i].OtSkillId = skillInfo.SkillId;
                    }
                    infoList[i].OtValue = hurt;
                }
                if (skillInfo != null)
                {
                    infoList[i].SkillHarmType = skillInfo.Type;
                    infoList[i].SkillHarmTypeValue = value;
                }
                // Each entry's Unit is the target, so its LastDamage ends as the total rather than
                // the last single hit.
                infoList[i].Unit.LastDamage = value;
            }
            return infoList;
        }

        /// <summary>
        /// 获取伤害列表类型
        /// </summary>
        /// <param name="atkType"></param>
        /// <returns></returns>
        private static SkillDamageType GetAtkType(AttrTypes atkType)
        {
            // Elemental add-rate attributes map to their harm types; any other attribute,
            // including plain attack, falls back to AtkDamage.
            SkillDamageType damageType = SkillDamageType.AtkDamage;
            switch (atkType)
            {
                case AttrTypes.WoodAddRate:
                    damageType = SkillDamageType.WoodHarm;
                    break;
                case AttrTypes.GoldAddRate:
                    damageType = SkillDamageType.GoldHarm;
                    break;
                case AttrTypes.SoilAddRate:
                    damageType = SkillDamageType.SoilHarm;
                    break;
                case AttrTypes.WaterAddRate:
                    damageType = SkillDamageType.WaterHarm;
                    break;
                case AttrTypes.FireAddRate:
                    damageType = SkillDamageType.FireHarm;
                    break;

            }
            return damageType;
        }
    }
}
