/*
 * Builds an attack whose damage type follows an attribute: the attrType passed in, or the
 * attacker's TempAtkAttr when that is set. GetSkillAtkActInfo checks the conditions and returns an
 * action only if GetBeInjuredUnitInfoList produced entries. For each target, that method first
 * runs the attacker's prep buffs and passives and the target's passives, then calls GetNormalAtk.
 * On a hit it adds the post-hit passives of both sides and the buffs triggered across UnitList.
 * GetNormalAtk changes the target's shield, HP, damage shield and LastDamage directly. After each
 * target, the temporary attributes on the collected entries are reduced off their units.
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
    /// 属性攻击
    /// </summary>
    public class AttrAtkSkill : SkillBase
    {
        #region    方法
        /// <summary>
        /// 获得技能攻击信息
        /// </summary>
        public static UnitActInfo GetSkillAtkActInfo(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, bool isSkill, int ActPoint, int tacticLv,
            AttrTypes attrType, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
        {
            UnitActInfo unitActInfo = null;

            // Unmet conditions yield null without recording any skill use.
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId,  mainInfo, otherInfo, tacticLv))
            {
                return unitActInfo;
            }


            // attrType and tacticLv come in the opposite order from the same-named method in
            // AddOtDamageAtkSkill.
            List<UnitActExInfo> list = GetBeInjuredUnitInfoList(effectInfo, Unit, target,
              UnitList, skillBuffId, isSkill, attrType, tacticLv, mainInfo, otherInfo, AllUnit);

            // An empty entry list yields null, and the skill use is not recorded.
            if (list.Count > 0)
            {
                unitActInfo = new UnitActInfo
                {
                    AtkUnit = new UnitActExInfo
                    {
                        Unit = Unit,
                        SkillBuffId = skillBuffId,
                        ActionId = effectInfo.ActionID,
                        isSkill = isSkill,
                        Type = GetSkillDamageType(Unit.TempAtkAttr != AttrTypes.None ? Unit.TempAtkAttr : attrType)
                    },
                    Type = UnitActType.Atk,
                    TargetUnit = list
                };
                Unit.UseSkills.Add(skillBuffId);
            }

            return unitActInfo;
        }
        /// <summary>
        /// 获得被攻击者信息集
        /// </summary>
        public static List<UnitActExInfo> GetBeInjuredUnitInfoList(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, bool isSkill,
            AttrTypes attrType, int tacticLv, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
        {
            List<UnitActExInfo> list = new List<UnitActExInfo>();
            List<UnitProps> AtkTargetType = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);

            bool isGetNormalAtkEnd = false;

            // The attacker's three effect lists are fetched once and reused for every target.
            List<SkillEffectInfo> selfPrepBuffList = BuffDistribute.GetBuffEffectList(Unit, 4000, 5999);
            List<SkillEffectInfo> selfTypeList = GetPassiveSkillEffectList(Unit, 4000, 5999, 1);
            List<SkillEffectInfo> selfBeforeEffectList = GetPassiveSkillEffectList(Unit, 6000, 8999, 1);
            for (int i = 0; i < AtkTargetType.Count; i++)
            {
                UnitProps unitInfo = AtkTargetType[i];

                // Attacker prep buffs trigger against each target before damage, with null passed
                // in place of hit info.
                for (int j = 0; j < selfPrepBuffList.Count; j++)
                {
                    List<UnitActExInfo> allTriggerBuff = BuffDistribute.GetTriggerBuff(selfPrepBuffList[j], Unit, unitInfo, UnitList, "", false, selfPrepBuffList[j].ActPoint, tacticLv,
                        null, Unit, mainInfo, otherInfo, AllUnit);

                    if (allTriggerBuff != null)
                    {
                        list.AddRange(allTriggerBuff);
                    }
                }
                // Only the target entries of each returned action are kept. Its attacker entry is
                // dropped.
                for (int j = 0; j < selfTypeList.Count; j++)
                {
                    UnitActInfo actInfo = BattleFeatures.GetEffectTypeAction(selfTypeList[j], Unit, unitInfo, UnitList, skillBuffId, false, selfTypeList[j].ActPoint, tacticLv, mainInfo, otherInfo, AllUnit);
                    if (actInfo != null && actInfo.TargetUnit != null)
                    {
                        list.AddRange(actInfo.TargetUnit);
                    }
                }


                // The target's own passives run with the roles swapped, so the target acts on the
                // attacker.
                List<SkillEffectInfo> otherTypeList = GetPassiveSkillEffectList(unitInfo, 4000, 5999, 4);
                for (int j = 0; j < otherTypeList.Count; j++)
                {
                    UnitActInfo actInfo = BattleFeatures.GetEffectTypeAction(otherTypeList[j], unitInfo, Unit, UnitList, skillBuffId, false, otherTypeList[j].ActPoint, tacticLv, mainInfo, otherInfo, AllUnit);
                    if (actInfo != null && actInfo.TargetUnit != null)
                    {
                        list.AddRange(actInfo.TargetUnit);
                    }
                }

                AttrTypes attr = attrType;

                if(Unit.TempAtkAttr != AttrTypes.None)
                {
                    attr = Unit.TempAtkAttr;
                }


                UnitActExInfo NormalAtk = GetNormalAtk(effectInfo, Unit, unitInfo, skillBuffId, attr);
                if (NormalAtk != null)
                {
                    NormalAtk.isSkill = isSkill;
                    list.Add(NormalAtk);
                    // The attacker's action buffs (code 1) are added once, after the first target
                    // that produced an entry.
                    if (!isGetNormalAtkEnd)
                    {
                        List<UnitActExInfo> actAtkType = SetUnitActionBuffData(Unit, skillBuffId, 1);
                        if (actAtkType != null)
                        {
                            list.AddRange(actAtkType);
                        }
                        isGetNormalAtkEnd = true;
                    }

                    if (!NormalAtk.IsMiss)
                    {
                        // Post-hit passives run only when the hit landed: first the attacker's
                        // against the target, then the target's with roles swapped.
                        for (int j = 0; j < selfBeforeEffectList.Count; j++)
                        {
                            UnitActInfo actInfo = BattleFeatures.GetEffectTypeAction(selfBeforeEffectList[j], Unit, unitInfo, UnitList, skillBuffId, false, selfBeforeEffectList[j].ActPoint, tacticLv, mainInfo, otherInfo, AllUnit);
                            if (actInfo != null && actInfo.TargetUnit != null)
                            {
                                list.AddRange(actInfo.TargetUnit);
                            }
                        }

                        otherTypeList = GetPassiveSkillEffectList(unitInfo, 6000, 8999, 4);
                        for (int j = 0; j < otherTypeList.Count; j++)
                        {
                            UnitActInfo actInfo = BattleFeatures.GetEffectTypeAction(otherTypeList[j], unitInfo, Unit, UnitList, skillBuffId, false, otherTypeList[j].ActPoint, tacticLv, mainInfo, otherInfo, AllUnit);
                            if (actInfo != null && actInfo.TargetUnit != null)
                            {
                                list.AddRange(actInfo.TargetUnit);
                            }
                        }

                        #region   添加被击加自身buff
                        List<UnitActExInfo> typeBuff = SetUnitActionBuffData(unitInfo, skillBuffId, 2);
                        if (typeBuff != null)
                        {
                            list.AddRange(typeBuff);
                        }
                        #endregion

                        #region 自身和其他角色受击或必杀类型buff
                        // Living units supply buffs from one effect range and dead units from
                        // another. Each buff triggers against the struck unit, with this hit
                        // passed as context.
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
                                List<UnitActExInfo> allTriggerBuff = BuffDistribute.GetTriggerBuff(effect, unit, unitInfo, UnitList, "", false, effect.ActPoint, tacticLv, NormalAtk, 
                                    Unit, mainInfo, otherInfo, AllUnit);

                                if (allTriggerBuff != null)
                                {
                                    list.AddRange(allTriggerBuff);
                                }
                            }
                        }
                        #endregion
                    }
                }

                // This runs after every target, over the whole list. Because TempAttr is cleared
                // after its reduction, entries from earlier targets are not reduced twice.
                // TempAttr is enumerated before the null check, so each entry needs a non-null
                // TempAttr here.
                foreach (var item in list)
                {
                    foreach (AttrItem attr2 in item.TempAttr)
                    {
                        item.Unit.Attr.Reduce(attr2);
                    }

                    if(item.TempAttr != null)
                    {
                        item.TempAttr.Clear();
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

            // On a miss num stays 0, and the crit step then works from zero.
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

            unitActExInfo = new UnitActExInfo();
            unitActExInfo.Attr = new AllAttrValue();

            unitActExInfo.Unit = target;
            AttrItem attr = new AttrItem();
            attr.Type = AttrTypes.Hp;

            // The shown type comes from the local GetAtkType, not from GetSkillDamageType.
            unitActExInfo.Type = GetAtkType(AtkTtype);
            unitActExInfo.IsMiss = !isHit;
            unitActExInfo.IsCrit = isCrit;
            unitActExInfo.ViewValue = (int)-num;
            unitActExInfo.SkillBuffId = skillBuffId;

            // The shield is drained by the full damage, and only the remainder reaches HP. If the
            // shield covers everything, HP, attr.Value and the damage shield are untouched.
            int shield = target.GetShieldTotalValue();
            float reduceValue = shield - num;
            if (shield > 0)
            {
                target.ReduceShieldValue((int)num);
            }

            // Example: no shield, damage 80 and HP 100 give reduceValue 80. HP drops to 20, and ot
            // = -20, so no overflow is recorded.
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

                SkillInfo skillInfo = BattleHelper.GetSkillInfo(skillBuffId);

                if (ot > 0)
                {
                    if (skillInfo != null)
                        unitActExInfo.OtSkillId = skillInfo.SkillId;
                    unitActExInfo.OtValue = ot;
                }

            

                if (skillInfo != null)
                {
                    unitActExInfo.SkillHarmType = skillInfo.Type;
                    unitActExInfo.SkillHarmTypeValue = (int)reduceValue;

                }

                // The damage shield wears down only on a hit that got past the shield.
                // GetArmourDamageValue uses the first effect argument as an integer. The stored
                // shield clamps at 0, but the entry records the full computed amount.
                if (isHit && target.Attr.DamageShield > 0)
                {
                    AttrItem damageShield = new AttrItem();
                    damageShield.Type = AttrTypes.DamageShield;
                    float damageShieldValue = BattleHelper.GetArmourDamageValue(int.Parse(effectInfo.EffArgs[0]), Unit, target, AtkTtype);

                    target.Attr.DamageShield = (int)Math.Max(0, target.Attr.DamageShield - damageShieldValue);
                    damageShield.Value = (int)-damageShieldValue;

                    unitActExInfo.Attr.Add(damageShield);
                }
            }
           

            unitActExInfo.Attr.Add(attr);


            // The skill id is added once for each target entry.
            Unit.UseSkills.Add(skillBuffId);
            unitActExInfo.BeAttacked = true;

            // The pre-shield damage is copied to the entry only when the effect has a condition
            // with cond 10. It is always stored on the target.
            ConditionInfo simpleAttClear = effectInfo.GetEffectConditionList().Find(c=> c.cond == 10);
            if(simpleAttClear != null)
            {
                unitActExInfo.LastDamage = (int)num;
            }
            target.LastDamage = (int)num;

            // This is overwritten on every call, so after several targets it reflects the last
            // one.
            Unit.isKillTarget = unitActExInfo.isKillTarget;
            unitActExInfo.ActionId = effectInfo.BeAtkActionID;

            return unitActExInfo;
        }
        #endregion

        /// <summary>
        /// Maps the five elemental add-rate attributes to their harm types. Any other value,
        /// including Atk and PhyAddRate, gives AtkDamage.
        /// </summary>
        static SkillDamageType GetAtkType(AttrTypes atkType)
        {
            SkillDamageType type = SkillDamageType.AtkDamage;

            switch (atkType)
            {
                case AttrTypes.GoldAddRate:
                    type = SkillDamageType.GoldHarm;
                    break;
                case AttrTypes.WaterAddRate:
                    type = SkillDamageType.WaterHarm;

                    break;
                case AttrTypes.WoodAddRate:
                    type = SkillDamageType.WoodHarm;

                    break;
                case AttrTypes.FireAddRate:
                    type = SkillDamageType.FireHarm;

                    break;
                case AttrTypes.SoilAddRate:
                    type = SkillDamageType.SoilHarm;

                    break;
            }

            return type;
        }
    }
}
