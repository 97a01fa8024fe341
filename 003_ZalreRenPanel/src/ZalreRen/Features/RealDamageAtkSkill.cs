/*
 * Builds an attack whose damage is a percentage of an attacker value, looked up by a key taken
 * from the effect. GetSkillAtkActInfo checks the conditions and wraps the per-target entries from
 * GetBeInjuredUnitInfoList. The list method runs the same per-target sequence of pre-attack
 * triggers, hit and post-hit triggers as the ordinary attack, with a caller-supplied attribute
 * type as fallback. GetNormalAtk computes the damage, applies it to the shield and then to Hp, and
 * labels the entry through GetAtkType, which maps elemental add-rate attributes to elemental harm
 * types.
 */
using System;
using System.Collections.Generic;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.ClientHelper;

namespace ZalreRen.Features
{
    public class RealDamageAtkSkill : SkillBase
    {
        /// <summary>
        /// Returns null both when the conditions fail and when no target entry was produced, so an
        /// attack that touched nothing leaves no attacker entry.
        /// </summary>
        public static UnitActInfo GetSkillAtkActInfo(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target,
            List<UnitProps> UnitList, string skillBuffId, bool isSkill, int ActPoint, int tacticLv, AttrTypes attrType,
            UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
        {
            UnitActInfo info = null;
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv))
                return info;
            var unitActs = GetBeInjuredUnitInfoList(effectInfo, Unit, target, UnitList,
                skillBuffId, isSkill, attrType, tacticLv, mainInfo, otherInfo, AllUnit);
            if (unitActs.Count > 0)
            {
                info = new UnitActInfo()
                {
                    AtkUnit = new UnitActExInfo()
                    {
                        Unit = Unit,
                        SkillBuffId = skillBuffId,
                        ActionId = effectInfo.ActionID,
                        isSkill = isSkill,
                        Type = GetSkillDamageType(Unit.TempAtkAttr != AttrTypes.None ? Unit.TempAtkAttr : attrType)
                    },
                    Type = UnitActType.Atk,
                    TargetUnit = unitActs
                };
                // Recorded only when entries exist. GetNormalAtk also adds the id once per struck
                // target, so a call that hits two targets adds it three times.
                Unit.UseSkills.Add(skillBuffId);
            }

            return info;
        }

        public static List<UnitActExInfo> GetBeInjuredUnitInfoList(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target,
            List<UnitProps> UnitList, string skillBuffId, bool isSkill, AttrTypes attrType, int tacticLv, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
        {

            // Entries from all targets accumulate in the order produced: pre-attack triggers, hit,
            // attacker buff data, then post-hit triggers.
            List<UnitActExInfo> infoList = new List<UnitActExInfo>();

            var targetList = GetTargetType(effectInfo, Unit, target, UnitList,mainInfo, otherInfo);
            // Makes the attacker's SetUnitActionBuffData run once per call, on the first target
            // that yields a hit entry.
            bool isSetBaseAtkBuff = false;

            // Fetched once before the loop, so every target sees the attacker's buffs and kind-1
            // passives as they stood at the start.
            var skillBuff4000List = BuffDistribute.GetBuffEffectList(Unit, 4000, 5999);//效果技能类型需要时间点的
            var passiveSkill4000List = GetPassiveSkillEffectList(Unit, 4000, 5999, 1);
            var passiveSkill6000List = GetPassiveSkillEffectList(Unit, 6000, 8999, 1);

            // Each target is finished, Hp changes included, before the next one, so later triggers
            // see earlier damage.
            foreach (var otherTarget in targetList)
            {
                foreach (var effInfo in skillBuff4000List)
                {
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
                // Kind-4 passives come from the current target and run with the roles swapped, the
                // target acting against the attacker.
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

                // Falls back to attrType unless the attacker carries a temporary attack attribute.
                // Example: attrType WoodAddRate with TempAtkAttr None keeps WoodAddRate, which
                // GetAtkType turns into WoodHarm.
                AttrTypes atkTtype = attrType;

                if (Unit.TempAtkAttr != AttrTypes.None)
                    atkTtype = Unit.TempAtkAttr;


                // This class's GetNormalAtk is used, not the ordinary attack's; it returns null
                // for a dead target, which skips all hit-dependent steps.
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

                    // A miss keeps its entry but fires no post-hit passives, target buff data or
                    // battlefield triggers.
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
                        // attacker's default call.
                        var xxAcspacity = SetUnitActionBuffData(otherTarget, skillBuffId, 2);
                        if (xxAcspacity != null)
                            infoList.AddRange(xxAcspacity);


                        // Living units offer buffs in the 6000–9000 range and dead units in the
                        // 14000–15000 range; each trigger receives the hit entry and the attacker.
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



                // Temporary attributes are subtracted and then cleared, because the whole list is
                // walked again after every later target and would otherwise be subtracted twice.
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
        /// Changes the target's shield, Hp, IsDeath and LastDamage, plus the attacker's
        /// isKillTarget and UseSkills. Returns null for a null effect or an already dead target.
        /// </summary>
        public static UnitActExInfo GetNormalAtk(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, string skillBuffId, AttrTypes AtkTtype)
        {
            UnitActExInfo beInjureUnitInfo = null;
            if (effectInfo == null || target.IsDeath)
                return null;

            float damageValue = 0;

            bool isHit = BattleHelper.IsHit(Unit, target);
            if (isHit)
            {
                // EffArgs[1] is read in ten-thousandths: with a looked-up value of 800 and a
                // percentage of 2500, the damage is 800 × 0.25 = 200. On a miss the damage stays
                // 0.
                string species = effectInfo.EffArgs[0];
                float percentage = float.Parse(effectInfo.EffArgs[1]);
                float speciesDamageValue = Unit.GetSkillTypeHarmValue(species);
                damageValue = speciesDamageValue * (percentage / 10000);
            }

            // The crit roll is independent of the hit roll and is made even after a miss.
            bool isCrit = BattleHelper.IsCrit(Unit, target);
            //计算是否暴击
            if (isCrit)
                damageValue = BattleHelper.GetAtkDamageCritValue(damageValue, Unit, target);

            //获取当前据点攻击消息
            beInjureUnitInfo = new UnitActExInfo();
            beInjureUnitInfo.Attr = new AllAttrValue();
            beInjureUnitInfo.Unit = target;

            var attrItem = new AttrItem()//新建atrItem，其他作用
            {
                Type = AttrTypes.Hp
            };
            // The entry type comes from GetAtkType, so only the five elemental add-rate attributes
            // give elemental harm types.
            beInjureUnitInfo.Type = GetAtkType(AtkTtype);
            beInjureUnitInfo.IsMiss = !isHit;
            beInjureUnitInfo.IsCrit = isCrit;
            beInjureUnitInfo.ViewValue = (int)-damageValue;
            beInjureUnitInfo.SkillBuffId = skillBuffId;

            // The shield absorbs damage first. Example: shield 0, damage 200, Hp 150 gives
            // remanValue 200 and overflowValue 50; Hp drops to 0, the target dies and OtValue is
            // 50.
            var shieldValue = target.GetShieldTotalValue();
            var remanValue = shieldValue - damageValue;

            if (shieldValue > 0)
            {
                target.ReduceShieldValue((int)damageValue);
            }

            if (remanValue <= 0)
            {
                remanValue = Math.Abs(remanValue);
                var overflowValue = ((int)remanValue) - target.Attr.Hp;
                // The Hp item holds the full amount past the shield, while the stored Hp is
                // clamped at 0.
                attrItem.Value = (int)-remanValue;
                float tempHp = Math.Max(target.Attr.Hp - remanValue, 0);
                target.Attr.Hp = (int)tempHp;
                //目标强制死亡状态
                target.IsDeath = target.Attr.Hp <= 0;

                beInjureUnitInfo.isKillTarget = target.Attr.Hp <= 0;

                beInjureUnitInfo.OtValue = 0;
                var skillInfo = BattleHelper.GetSkillInfo(skillBuffId);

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
                // The damage shield attribute drops only on a hit after the ordinary shield is
                // exhausted. The drop comes from BattleHelper.GetArmourDamageValue, is clamped at
                // 0 and is reported as its own item.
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

            beInjureUnitInfo.Attr.Add(attrItem);
            // The skill id is recorded once per struck target, on hits and misses alike.
            Unit.UseSkills.Add(skillBuffId);
            beInjureUnitInfo.BeAttacked = true;
            // The entry's LastDamage is set only when the effect has a condition with code 10;
            // target.LastDamage is always overwritten.
            var list1 = effectInfo.GetEffectConditionList();
            var findCondition = list1.Find(c => c.cond == 10);
            if (findCondition != null)
            {
                beInjureUnitInfo.LastDamage = (int)damageValue;
            }
            target.LastDamage = (int)damageValue;
            // Overwritten per target, so the attacker's isKillTarget ends up reflecting only the
            // last target.
            Unit.isKillTarget = beInjureUnitInfo.isKillTarget;
            beInjureUnitInfo.ActionId = effectInfo.BeAtkActionID;
            return beInjureUnitInfo;
        }

        /// <summary>
        /// Maps only the five elemental add-rate attributes; any other value, None included, yields
        /// AtkDamage.
        /// </summary>
        private static SkillDamageType GetAtkType(AttrTypes atkType)
        {
            SkillDamageType type = SkillDamageType.AtkDamage;
            switch (atkType)
            {
                case AttrTypes.WoodAddRate:
                    {
                        type = SkillDamageType.WoodHarm;
                    }
                    break;
                case AttrTypes.SoilAddRate:
                    {
                        type = SkillDamageType.SoilHarm;
                    }
                    break;
                case AttrTypes.WaterAddRate:
                    {
                        type = SkillDamageType.WaterHarm;
                    }
                    break;
                case AttrTypes.FireAddRate:
                    {
                        type = SkillDamageType.FireHarm;
                    }
                    break;
                case AttrTypes.GoldAddRate:
                    {
                        type = SkillDamageType.GoldHarm;
                    }
                    break;
                default:
                    break;

            }
            return type;
        }

    }
}
