/*
 * Computes combat numbers for units (attack, true, critical, element, heal, lifesteal and shield
 * amounts) and rolls the hit, crit, control and element-proc checks. It also serves lookups of
 * skill effects, buffs and step items, built lazily from Melvitor.DataStorage. Rates throughout
 * are integers in units of 1/10000, so 10000 means 100%. Most results are rounded up to a multiple
 * of 100 by GetValuePositiveNumber and given a floor. Damage formulas start from condition bonuses
 * from SkillBase.GetCondTempAttr merged with the attacker's own attributes, then multiply in add
 * and sub rate pairs from both sides. Every roll draws from one shared System.Random through
 * GetRandNum, and the tuning constants are read from GameConfigInfo.Default when the class is
 * first used.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Melvitor;
using Melvitor.Collections;

using UnityEngine;

using ZalreRen.Features;
using ZalreRen.Models;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.ClientHelper
{
    /// <summary>
    /// All members are static; the only state is the config copies, the group caches and one shared
    /// random generator.
    /// </summary>
    public static class BattleHelper
    {
        /// <summary>
        /// Static initializers run once before the class is first used, so later changes to
        /// GameConfigInfo.Default do not reach these copies. FixedValueA and FixedValueB form the
        /// defense curve A / (B + Def), and FixedValueF1 / FixedValueF2 scales the flat defense
        /// subtraction.
        /// </summary>
        public static int FixedValueA = GameConfigInfo.Default.SkillParam.ParamA;
        public static int FixedValueB = GameConfigInfo.Default.SkillParam.ParamB;
        public static int FixedValueF1 = GameConfigInfo.Default.SkillParam.ParamF1;
        public static int FixedValueF2 = GameConfigInfo.Default.SkillParam.ParamF2;
        /// <summary>
        /// ShieldMin and ShieldMax bound the random damage factor in 1/10000 units; GetRandNum
        /// never returns ShieldMax itself.
        /// </summary>
        public static int ShieldMin = GameConfigInfo.Default.SkillParam.ShieldMin;
        public static int ShieldMax = GameConfigInfo.Default.SkillParam.ShieldMax;
        public static int Interval = GameConfigInfo.Default.BattleSetting.AtkInterval;
        /// <summary>
        /// DefaulCritDamRate is the base crit multiplier and DefaultHit the base hit chance, both
        /// combined with unit rates in 1/10000 units.
        /// </summary>
        public static int DefaulCritDamRate = GameConfigInfo.Default.BattleSetting.DefaulCritDamRate;
        public static int DefaultHit = GameConfigInfo.Default.BattleSetting.DefaultHit;


        /// <summary>
        /// Level table used by GetTacticsSetting.
        /// </summary>
        static List<TacticsInfo> _tactics = GameConfigInfo.Default.TacticsLv;
        /// <summary>
        /// Kept as float so that an int rate divided by it is a floating division: 2500 /
        /// TenThousand gives 0.25 rather than the 0 an integer division would give.
        /// </summary>
        static float TenThousand = 10000f;
        static float one = 1f;
        /// <summary>
        /// Single generator shared by every roll in this class.
        /// </summary>
        static global::System.Random _rand = new global::System.Random();

        #region 算伤害逻辑

        /// <summary>
        /// Rounds v up to the next multiple of p by dividing, taking the ceiling and multiplying
        /// back. For example, 1234 gives ceil(12.34) = 13, so 1300, while 1300 stays 1300. -150
        /// gives ceil(-1.5) = -1, so -100, and any value in (-100, 0] becomes 0.
        /// </summary>
        public static int GetValuePositiveNumber(float v, int p = 100)
        {
            return (int)Math.Ceiling(v / p) * p;
        }

        /// <summary>
        /// 普通攻击伤害
        /// </summary>
        /// <returns></returns>
        public static int GetAtkDamageValue(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps enemyUnit, AttrTypes AtkAttr, AttrTypes AtkTtype)
        {
            // Missing inputs yield zero damage instead of an exception.
            if (effectInfo == null || Unit == null || enemyUnit == null)
            {
                return 0;
            }
            // Condition bonuses for this attacker and target pair are merged with the attacker's
            // base attributes, so every read of attr below sees both.
            AllAttrValue attr = SkillBase.GetCondTempAttr(effectInfo, Unit, enemyUnit);
            // EffArgs[0] is the skill multiplier in 1/10000 units, so "15000" means 1.5 times
            // attack; a non-numeric value makes float.Parse throw.
            float EffArgs = float.Parse(effectInfo.EffArgs[0]) / TenThousand;
            attr.Add(Unit.Attr);
            // Attack is raised by its percentage add rate: Atk 1000 with an add rate of 2000 gives
            // 1200.
            float AtkRateAdd = attr.GetAttrAddRateByValue(AttrTypes.Atk);
            float Atk = attr.Atk * (one + AtkRateAdd / TenThousand);
            float SkillRate = attr.SkillRate / TenThousand;
            float SkillAdd = attr.SkillAdd / TenThousand;
            // The defender's defense uses only its own attributes, scaled by its DefRate; attacker
            // bonuses apply only in the next step.
            float EnemyDef = enemyUnit.Attr.Def * (one + enemyUnit.Attr.DefRate/TenThousand);
            //攻击力
            float DamGood = Atk * (EffArgs * (one + SkillRate) + SkillAdd);
            //防御力
            float IgnoreDefRateVal = EnemyDef * (one - attr.IgnoreDefeRate / TenThousand) - attr.IgnoreDefeRate / TenThousand;
            // Defense after ignore-defense is floored at 1, so the divisor FixedValueB + DefVal
            // cannot shrink further from a large IgnoreDefeRate.
            float DefVal = Mathf.Max(one, IgnoreDefRateVal);
            // Raw damage is scaled by the curve A / (B + Def), so each extra point of defense
            // reduces less than the one before. It is then multiplied by the attacker's damage add
            // and divided by the defender's damage sub.
            float DamVal = DamGood * (FixedValueA / (FixedValueB + DefVal)) * (one + attr.DamageAddRate / TenThousand) / (one + enemyUnit.Attr.DamageSubRate / TenThousand);

            //减免
            int SubValue = enemyUnit.Attr.GetAttrSubTypeValueByAddType(AtkTtype);
            // AtkTtype picks the damage kind: the defender's matching resistance divides the
            // damage and the attacker's bonus of the same kind multiplies it.
            float atkReutionRate = (one + SubValue / TenThousand);
            float atkAddRate = (one + attr.GetValue(AtkTtype) / TenThousand); ;

            // A flat part of the defender's defense, EnemyDef * F1 / F2, is subtracted after the
            // multipliers, so weak hits can reach zero or below here.
            float DamageRandom = (DamVal) * atkAddRate / atkReutionRate + GetAdditionValue(effectInfo) - EnemyDef * FixedValueF1 / FixedValueF2;
            //{随机盾浮动伤害}
            int randL = BattleHelper.GetRandNum(BattleHelper.ShieldMin, BattleHelper.ShieldMax);
            //一穿多
            float as_;
            // While the defender has any DamageShield, its DamageShieldSubRate cuts the hit; a
            // rate of 3000 gives a factor of 0.7.
            if (enemyUnit.Attr.DamageShield > 0)
            {
                as_ = (one - enemyUnit.Attr.DamageShieldSubRate / TenThousand);
            }
            else
                as_ = one;

            // The final multipliers are the attacker's eventual damage bonus, the defender's
            // eventual damage reduction, the shield factor and the random factor.
            float Fval = DamageRandom * (one + attr.EventuallyDamageRate / TenThousand) * (one - enemyUnit.Attr.EventuallyDamageSubRate / TenThousand) * as_ * (randL / TenThousand);
            // Returns the larger of 10% of DamGood and Fval rounded up to a multiple of 100.
            // Example: Atk 1000, EffArgs 15000 and no skill bonuses give DamGood 1500, so the hit
            // is at least 150 even if defense drives Fval to 0.
            return (int)Math.Max(DamGood * 0.1f, GetValuePositiveNumber(Fval));
        }

        private static int GetAdditionValue(SkillEffectInfo effectInfo)
        {
            return 0;
        }
        /// <summary>
        /// 普通攻击伤害
        /// </summary>
        /// <returns></returns>
        public static int GetAtkDamageValue(SkillEffectInfo effectInfo, AllAttrValue Attr, UnitProps enemyUnit, AttrTypes AtkAttr, AttrTypes AtkTtype, UnitProps AtkUnit)
        {
            // Follows the same steps as the UnitProps overload, but the attacker's attributes come
            // in ready-made as Attr. AtkUnit only feeds SkillBase.GetCondTempAttr for condition
            // bonuses.
            if (effectInfo == null || Attr == null || enemyUnit == null)
            {
                return 0;
            }
            AllAttrValue attr = SkillBase.GetCondTempAttr(effectInfo, AtkUnit, enemyUnit);
            // The passed Attr is added onto the condition bonuses here, taking the place of
            // Unit.Attr in the other overload.
            attr.Add(Attr);
            float EffArgs = float.Parse(effectInfo.EffArgs[0]) / TenThousand;
            float AtkRateAdd = attr.GetAttrAddRateByValue(AttrTypes.Atk);
            float Atk = attr.Atk * (one + AtkRateAdd / TenThousand);

            float SkillRate = attr.SkillRate / TenThousand;
            float SkillAdd = attr.SkillAdd / TenThousand;
            float EnemyDef = enemyUnit.Attr.Def * (one + enemyUnit.Attr.DefRate / TenThousand);
            //防御力
            float IgnoreDefRateVal = EnemyDef * (one - attr.IgnoreDefeRate / TenThousand) - attr.IgnoreDefeRate / TenThousand;
            float DefVal = Mathf.Max(one, IgnoreDefRateVal); ;
            float DamGood = Atk * (EffArgs * (one + SkillRate) + SkillAdd);
            float DamVal = DamGood * (FixedValueA / (FixedValueB + DefVal)) * (one + attr.DamageAddRate / TenThousand) / (one + enemyUnit.Attr.DamageSubRate / TenThousand);

            //减免
            int SubValue = enemyUnit.Attr.GetAttrSubTypeValueByAddType(AtkTtype);

            float atkReutionRate = (one + SubValue / TenThousand);
            float atkAddRate = (one + attr.GetValue(AtkTtype) / TenThousand); ;
            float DamageRandom = (DamVal) * atkAddRate / atkReutionRate + GetAdditionValue(effectInfo) -
                EnemyDef * FixedValueF1 / FixedValueF2;
            //{随机盾浮动伤害}
            int randL = BattleHelper.GetRandNum(BattleHelper.ShieldMin, BattleHelper.ShieldMax);
            //一穿多
            float as_;
            if (enemyUnit.Attr.DamageShield > 0)
            {
                as_ = (one - enemyUnit.Attr.DamageShieldSubRate / TenThousand);
            }
            else
                as_ = one;

            float Fval = DamageRandom * (one + attr.EventuallyDamageRate / TenThousand) * (one - enemyUnit.Attr.EventuallyDamageSubRate / TenThousand) * as_ * (randL / TenThousand);
            // Same floor as the other overload: at least a tenth of the pre-defense damage.
            return (int)Math.Max(DamGood * 0.1f, GetValuePositiveNumber(Fval));
        }

        //真实伤害
        public static float GetTrueDamageValue(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps enemyUnit, AttrTypes attrType)
        {
            // True damage bypasses defense and every rate modifier; only the chosen attribute and
            // the skill ratio count.
            if (effectInfo == null || Unit == null || enemyUnit == null)
            {
                return 0;
            }
            AllAttrValue attr = SkillBase.GetCondTempAttr(effectInfo, Unit, enemyUnit);
            attr.Add(Unit.Attr);
            // EffArgs[0] must be an integer string here (int.Parse), unlike the float.Parse used
            // for attack damage.
            int EffArgs = int.Parse(effectInfo.EffArgs[0]);
            int Val = attr.GetValue(attrType);
            // Val * EffArgs is an int product, then divided by the float 10000: Val 8000 with
            // EffArgs 2500 gives 2000. This overload applies no floor of 100.
            return GetValuePositiveNumber(Val * EffArgs / TenThousand);
        }
        //真实伤害
        public static float GetTrueDamageValue(SkillEffectInfo effectInfo, int Damage)
        {
            // Takes a share of a given damage amount, floored at 100. Damage 5000 with EffArgs
            // 3000 gives 1500. Damage 200 with EffArgs 1000 gives 20, which rounds up to 100.
            int EffArgs = int.Parse(effectInfo.EffArgs[0]);
            int Val = Damage;
            return Math.Max(100, GetValuePositiveNumber(Val * EffArgs / TenThousand));
        }
        /// <summary>
        /// 暴击伤害
        /// </summary>
        /// <param name="Damage"></param>
        /// <param name="Uint"></param>
        /// <param name="enemyUnit"></param>
        /// <returns></returns>
        public static float GetAtkDamageCritValue(float Damage, UnitProps Uint, UnitProps enemyUnit)
        {
            if (Uint == null || enemyUnit == null)
            {
                return 0;
            }
            // The multiplier is (DefaulCritDamRate + attacker CirtDamRate - defender
            // CirtDamSubRate) / 10000, floored at 1 so a crit never lowers damage. For example,
            // 15000 + 2000 - 1000 gives 1.6, turning 1000 into 1600. The result is rounded up to a
            // multiple of 100 and is at least 100.
            return Math.Max(100, GetValuePositiveNumber(Damage * Math.Max(one, (DefaulCritDamRate + Uint.Attr.CirtDamRate - enemyUnit.Attr.CirtDamSubRate) / TenThousand)));
        }
        /// <summary>
        /// 是否暴击
        /// </summary>
        /// <param name="Uint"></param>
        /// <param name="enemyUint"></param>
        /// <returns></returns>
        public static bool IsCrit(UnitProps Uint, UnitProps enemyUint)
        {
            if (Uint == null || enemyUint == null)
            {
                return false;
            }
            
            // GetRandNum(0, 10000) yields 0 through 9999.
            int Val = BattleHelper.GetRandNum(0, (int)TenThousand);
            // A crit happens when the roll is at most the net rate, clamped at 0: a net rate of
            // 2500 passes on rolls 0 through 2500, which is 2501 of the 10000 outcomes.
            return Math.Max(0, Uint.Attr.CirtRate - enemyUint.Attr.CirtSubRate) - Val >= 0;
        }


        /// <summary>
        /// 破甲
        /// </summary>
        /// <param name="SkillRate"></param>
        /// <param name="Unit"></param>
        /// <param name="target"></param>
        /// <param name="attrType"></param>
        /// <returns></returns>
        public static float GetArmourDamageValue(float SkillRate, UnitProps Unit, UnitProps target, AttrTypes attrType)
        {
            if (Unit == null || target == null)
            {
                return 0;
            }
            // attrType picks the target's resistance for this damage kind, which multiplies the
            // rate up here instead of reducing it.
            int targetAttr = target.Attr.GetAttrSubTypeValueByAddType(attrType);
            // Returns the unrounded product: SkillRate 1000 with a target resistance of 5000 and
            // RendArmor 2000 gives 1000 * 1.5 * 1.2 = 1800.
            return SkillRate * (one + targetAttr / TenThousand) * (one + Unit.Attr.RendArmor / TenThousand);
        }
        /// <summary>
        /// 元素伤害
        /// </summary>
        /// <param name="effectInfo"></param>
        /// <param name="Unit"></param>
        /// <param name="enemyUnit"></param>
        /// <param name="attrType"></param>
        /// <param name="AbnormalType"></param>
        /// <returns></returns>
        public static float GetAbnormalDamageValue(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps enemyUnit, AttrTypes attrType, AttrTypes AbnormalType)
        {
            if (effectInfo == null || Unit == null || enemyUnit == null)
            {
                return 0;
            }
            // EffArgs[0] is passed raw and divided by 10000 inside the core overload.
            return GetAbnormalDamageValue(float.Parse(effectInfo.EffArgs[0]), Unit, enemyUnit, attrType, AbnormalType);
        }

        public static float GetAbnormalDamageValue(float AttrRate, UnitProps Unit, UnitProps enemyUnit, AttrTypes attrType, AttrTypes AbnormalType)
        {
            // Unwraps both units' attributes and defers to the AllAttrValue overload, which holds
            // the formula.
            return GetAbnormalDamageValue(AttrRate, Unit.Attr, enemyUnit.Attr, attrType, AbnormalType);
        }
        public static float GetAbnormalDamageValue(float AttrRate, AllAttrValue AtkAttr, AllAttrValue targetAttr, AttrTypes attrType, AttrTypes AbnormalType)
        {
            // AttrRate is raw, in 1/10000 units; a zero rate or a missing attribute set gives 0.
            if (AttrRate == 0 || AtkAttr == null || targetAttr == null)
            {
                return 0;
            }
            float InAttrRate = AttrRate / TenThousand;
            // The base is always Atk; attrType only selects which add-rate lookup raises it.
            float atkRateAdd = AtkAttr.GetAttrAddRateByValue(attrType);
            float Atk = AtkAttr.Atk * (one + atkRateAdd / TenThousand);
            // A fixed extra of 0 added to the target's AbnormalDamageSubRate.
            int AbnormalSubRate = 0;
            //易伤
            float Vulnerability = targetAttr.VulnerabilityRate / TenThousand;
            float AttrRateAdd = AtkAttr.DamageAddRate / TenThousand;
            float DamageSubRate = targetAttr.DamageSubRate / TenThousand;
            float AbnormalDamageSub = one + (targetAttr.AbnormalDamageSubRate + AbnormalSubRate) / TenThousand;
            // AbnormalType selects the element-specific bonus, such as BurnDamageRate passed by
            // GetBurnhurtVal; it is added to the general AbnormalDamageRate before the add/sub
            // ratio is taken.
            float AbnormalDamageAdd = one + (AtkAttr.AbnormalDamageRate + AtkAttr.GetValue(AbnormalType)) / TenThousand;
            // s1 is the unmodified element damage: Atk 1000 with AttrRate 5000 gives 500.
            float s1 = Atk * (InAttrRate);
            float s2 = s1 * (one + AttrRateAdd + Vulnerability);
            float s3 = s2 / (one + DamageSubRate) * AbnormalDamageAdd / AbnormalDamageSub * (one + AtkAttr.EventuallyDamageRate / TenThousand) * (one - targetAttr.EventuallyDamageSubRate / TenThousand);
            // The floor is 10% of s1, so with s1 at 500 the result is at least 50 however far
            // resistances push s3. Otherwise s3 is rounded up to a multiple of 100.
            return Math.Max(s1 * 0.1f, GetValuePositiveNumber(s3));
        }
        /// <summary>
        /// 是否命中
        /// </summary>
        /// <param name="Unit"></param>
        /// <param name="enemyUnit"></param>
        /// <returns></returns>
        public static bool IsHit(UnitProps Unit, UnitProps enemyUnit)
        {
            if (Unit == null || enemyUnit == null)
            {
                return false;
            }
            int Val = BattleHelper.GetRandNum(0, (int)TenThousand);
            // The hit threshold is DefaultHit + HitRate - MissRate, but never below 5000.
            float FixvaL = Math.Max(DefaultHit + Unit.Attr.HitRate - enemyUnit.Attr.MissRate, 5000);
            // A hit happens when the roll is at most the threshold: the clamped threshold of 5000
            // hits on 5001 of the 10000 possible rolls.
            return Val - FixvaL <= 0;
        }

        /// <summary>
        /// 是否控制
        /// </summary>
        /// <param name="effectInfo"></param>
        /// <param name="Unit"></param>
        /// <param name="enemyUnit"></param>
        /// <param name="attrType"></param>
        /// <returns></returns>
        public static bool isHitControl(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps enemyUnit, AttrTypes attrType
        )
        {
            if (effectInfo == null || Unit == null || enemyUnit == null)
            {
                return false;
            }
            int RandVal = BattleHelper.GetRandNum(0, (int)TenThousand);

            int attr = Unit.Attr.GetValue(attrType);
            // EffArgs[0] is the base chance in 1/10000 units, boosted by the attacker's attrType
            // attribute. For example, 4000 with 2500 gives 5000, so control lands on rolls 0
            // through 5000.
            float StVal1 = int.Parse(effectInfo.EffArgs[0]) * (one + attr / TenThousand);
            float Fixval = StVal1;
            bool result = Fixval - RandVal >= 0;
            return result;
        }
        /// <summary>
        /// 控制防御
        /// </summary>
        /// <param name="Unit"></param>
        /// <param name="enemyUnit"></param>
        /// <param name="effectInfo"></param>
        /// <param name="attrType"></param>
        /// <returns>0 控制成功，1 控制抵抗 2 控制免疫</returns>
        public static int GetControlDefState(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps enemyUnit, AttrTypes attrType)
        {
            if (effectInfo == null || Unit == null || enemyUnit == null)
            {
                return 0;
            }
            float FixSt;
            // While the defender has a DamageShield, its DamageShieldAbnormalSubRate scales down
            // its own resistance: a rate of 2000 gives FixSt 0.8.
            if (enemyUnit.Attr.DamageShield > 0)
            {

                FixSt = (one - enemyUnit.Attr.DamageShieldAbnormalSubRate / TenThousand);
            }
            else
                FixSt = one;
            // Gives index 1 through 6 for the six control types and 0 for any other attrType. The
            // length check means a short ControlCount list counts as zero prior controls.
            int ConIndex = BattleHelper.GetControlIndexByType(attrType);
            int UnitControlCount = 0;
            if (enemyUnit.ControlCount.Count > ConIndex)
            {

                UnitControlCount = enemyUnit.ControlCount[ConIndex];
            }
            // The defender's resistance that matches attrType, as a fraction.
            float SubValue = enemyUnit.Attr.GetAttrSubTypeValueByAddType(attrType) / TenThousand;
            float StVal = int.Parse(effectInfo.EffArgs[0]);
            //最终抵抗率
            float Fixval = one - (SubValue * FixSt + UnitControlCount * (enemyUnit.Attr.ControlSubRate / TenThousand));
            //随机率
            int RandVal = BattleHelper.GetRandNum(0, (int)TenThousand);

            // 免疫
            if (Fixval <= 0)
            {
                // At zero or below the defender is immune, and this is decided before the roll
                // matters.
                return 2;
            }
            //控制
            else if (Fixval * TenThousand - RandVal >= 0)
            {
                // With a chance of 0.5, control lands on rolls 0 through 5000 and is resisted on
                // the rest.
                return 0;
            }
            //抵抗
            else
            {
                return 1;
            }
        }



        //回血
        public static float GetBackHealthValue(float backHeal, UnitProps BeUnit, UnitProps Unit = null)
        {
            // Without both units, backHeal comes back unchanged, with no scaling, rounding or
            // floor.
            if (Unit == null || BeUnit == null)
            {
                return backHeal;
            }
            float UnitRate = one;

            if (Unit != null)
                UnitRate = one + Unit.Attr.BackHealthRate / TenThousand;
            // Combines the healer's BackHealthRate with the receiver's regeneration add and sub. A
            // heal of 1000 with 2000, 1000 and 500 gives 1000 * 1.2 * 1.1 * 0.95 = 1254, which
            // rounds up to 1300.
            float s = backHeal * UnitRate * (one + BeUnit.Attr.LifeRegenerationRate / TenThousand) * (one - BeUnit.Attr.LifeRegenerationSubRate / TenThousand);
            return Math.Max(100, GetValuePositiveNumber(s));
        }
        //吸血
        public static float GetVampireValue(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps enemyUnit, AttrTypes AtkAttr, AttrTypes AtkTtype)
        {
            if (effectInfo == null || Unit == null || enemyUnit == null)
            {
                return 0;
            }
            // Recomputes attack damage through GetAtkDamageValue, which makes its own
            // random-factor roll, so the base is a fresh roll and not damage dealt elsewhere.
            int Damage = GetAtkDamageValue(effectInfo, Unit, enemyUnit, AtkAttr, AtkTtype);
            // VampireRate takes a share of that damage, then the attacker's own regeneration add
            // and sub apply: 2000 damage with VampireRate 1000 and no regeneration modifiers gives
            // 200.
            float s = Damage * Unit.Attr.VampireRate / TenThousand * (one + Unit.Attr.LifeRegenerationRate / TenThousand) *
           (one - Unit.Attr.LifeRegenerationSubRate / TenThousand);
            // The floor of 100 applies even when VampireRate is 0.
            return Math.Max(100, GetValuePositiveNumber(s));

        }
        /// <summary>
        /// 获取护盾值
        /// </summary>
        /// <param name="effectInfo"></param>
        /// <param name="Unit"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static float GetShielValue(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target)
        {
            //计算公式 （基础属性*护盾系数+固定值）*（1+护盾加成）*（1+护盾强效）
            float CoeVal = int.Parse(effectInfo.EffArgs[1]) / TenThousand;
            // EffArgs[2] holds an AttrTypes name or numeric value parsed with Enum.Parse; an
            // unknown name throws.
            AttrTypes attrType1 = (AttrTypes)Enum.Parse(typeof(AttrTypes), effectInfo.EffArgs[2]);
            // The base attribute is read from the target, not from the caster.
            int attr = target.Attr.GetValue(attrType1);
            int CaseVal = int.Parse(effectInfo.EffArgs[3]);
            // Example: an attribute of 10000 with EffArgs[1] 2000 and EffArgs[3] 500 gives 2500.
            // ShieldRate 1000 and ShieldPotent 0 then give 2750, which rounds up to 2800.
            float s1 = attr * CoeVal + CaseVal;
            // ShieldRate comes from the caster, while ShieldPotent in the next line comes from the
            // target.
            float s2 = one + Unit.Attr.ShieldRate / TenThousand;
            float s3 = one + target.Attr.ShieldPotent / TenThousand;
            float s = s1 * s2 * s3;
            return Math.Max(100, GetValuePositiveNumber(s));
        }





        #endregion

        #region 算概率逻辑

        /// <summary>
        /// 获取攻击间隔时间
        /// </summary>
        /// <returns></returns>

        public static float GetAtkInterval()
        {
            // Returns the configured integer as a float, in whatever units
            // BattleSetting.AtkInterval uses.
            return Interval;
        }
        /// <summary>
        /// 获取随机值
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public static int GetRandNum(int min, int max)
        {
            // System.Random.Next includes min and excludes max, so (0, 10000) yields 0 through
            // 9999.
            return _rand.Next(min, max);
        }
        #endregion
        #region 元素概率
        public static bool IsAbnormalHit(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps enemyUnit)
        {
            if (effectInfo == null || Unit == null || enemyUnit == null)
            {
                return false;
            }
            float FixSub;
            if (enemyUnit.Attr.DamageShield > 0)
            {

                // While the defender has a DamageShield, its DamageShieldAbnormalSubRate lowers
                // the proc chance: 2000 gives 0.8.
                FixSub = (one - enemyUnit.Attr.DamageShieldAbnormalSubRate / TenThousand);
            }
            else
                FixSub = one;
            // The effective chance, where 1 is 100%, is rolled against a value out of 10000.
            float fl_0 = int.Parse(effectInfo.EffArgs[0]) / TenThousand * (one + Unit.Attr.AbnormalRate / TenThousand) / (one + enemyUnit.Attr.AbnormalSubRate / TenThousand) * FixSub;
            // Example: EffArgs[0] 5000, AbnormalRate 2000, AbnormalSubRate 2000 and no shield give
            // 0.5 * 1.2 / 1.2 = 0.5, a threshold of 5000, so the proc happens on rolls 0 through
            // 5000.
            int RandVal = BattleHelper.GetRandNum(0, (int)TenThousand);
            return fl_0 * TenThousand - RandVal >= 0;
        }
        public static float GetBurnhurtVal(SkillEffectInfo effectInfo, UnitProps Unit, List<UnitProps> AllUnitList)
        {
            if (effectInfo == null || Unit == null || AllUnitList == null)
            {
                return 0;
            }
            // Opponents are the units whose IsEnemy differs from Unit's. After the sort, list[0]
            // is the opponent with the largest HpMax, so AllUnitList must hold at least one
            // opponent.
            List<UnitProps> list = AllUnitList.Where(u => u.IsEnemy != Unit.IsEnemy).ToList();
            // 按生命值降序排序
            list.Sort((u1, u2) => u2.Attr.HpMax.CompareTo(u1.Attr.HpMax));


            //内部伤害
            float Burnhurt = 0;

            //敌人
            UnitProps enemy = list[0];
            // EffArgs layout: [0] is the cap coefficient on Unit's HpMax, [1] is an AttrTypes
            // name, [2] is the element rate, and the optional [3] is a flat base added to both the
            // cap and the damage.
            int coeficient = int.Parse(effectInfo.EffArgs[0]);
            AttrTypes attrType1 = (AttrTypes)Enum.Parse(typeof(AttrTypes), effectInfo.EffArgs[1]);
            int AttrRate = int.Parse(effectInfo.EffArgs[2]);
            int baseValue = 0;
            if (effectInfo.EffArgs.Count >= 4)
            {
                baseValue = int.Parse(effectInfo.EffArgs[3]);
            }
            // Example of the cap: Unit HpMax 100000 with coefficient 500 and base 0 gives 5000.
            float MaxDamge = Unit.Attr.HpMax * (coeficient / TenThousand) + baseValue;
            // The chosen opponent's attributes are the attacking side here, and Unit's attributes
            // supply the target resistances.
            float baseDamage = GetAbnormalDamageValue(AttrRate, enemy, Unit, attrType1, AttrTypes.BurnDamageRate) + baseValue;
            // The lower of the two is kept: with a cap of 5000 and a computed 7200, the value is
            // 5000.
            if (baseDamage > MaxDamge)
            {
                Burnhurt = MaxDamge;
            }
            else
            {
                Burnhurt = baseDamage;
            }

            return Math.Max(100, GetValuePositiveNumber(Burnhurt));
        }

        public static float GetBleedhurtVal(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target)
        {
            if (effectInfo == null || Unit == null || target == null)
            {
                return 0;
            }
            // Bleed reads EffArgs as [0] rate, [1] AttrTypes name and optional [2] flat base, an
            // order different from burn.
            AttrTypes attrType1 = (AttrTypes)Enum.Parse(typeof(AttrTypes), effectInfo.EffArgs[1]);
            int AttrRate = int.Parse(effectInfo.EffArgs[0]);
            int baseValue = 0;
            if (effectInfo.EffArgs.Count >= 3)
            {
                baseValue = int.Parse(effectInfo.EffArgs[2]);
            }
            // Unlike burn, there is no cap and no final floor: the core result plus the base is
            // returned as is.
            float baseDamage = GetAbnormalDamageValue(AttrRate, Unit, target, attrType1, AttrTypes.BleedDamageRate) + baseValue;
            return baseDamage;
        }
        public static float GetBleedhurtVal(SkillEffectInfo effectInfo, AllAttrValue Atk, AllAttrValue target)
        {
            if (effectInfo == null || Atk == null || target == null)
            {
                return 0;
            }
            // Same argument layout and steps as the UnitProps overload, working on attribute sets
            // directly.
            AttrTypes attrType1 = (AttrTypes)Enum.Parse(typeof(AttrTypes), effectInfo.EffArgs[1]);
            int AttrRate = int.Parse(effectInfo.EffArgs[0]);
            int baseValue = 0;
            if (effectInfo.EffArgs.Count >= 3)
            {
                baseValue = int.Parse(effectInfo.EffArgs[2]);
            }
            float baseDamage = GetAbnormalDamageValue(AttrRate, Atk, target, attrType1, AttrTypes.BleedDamageRate) + baseValue;
            return baseDamage;
        }
        /// <summary>
        /// 毒素伤害
        /// </summary>
        /// <param name="effectInfo"></param>
        /// <param name="Atk"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static float GetToxicosishurtVal(SkillEffectInfo effectInfo, AllAttrValue Atk, AllAttrValue target)
        {
            if (effectInfo == null || Atk == null || target == null)
            {
                return 0;
            }
            // Toxin uses the bleed argument layout, with ToxicDamageRate as the element bonus.
            AttrTypes attrType1 = (AttrTypes)Enum.Parse(typeof(AttrTypes), effectInfo.EffArgs[1]);
            int AttrRate = int.Parse(effectInfo.EffArgs[0]);
            int baseValue = 0;
            if (effectInfo.EffArgs.Count >= 3)
            {
                baseValue = int.Parse(effectInfo.EffArgs[2]);
            }
            float baseDamage = GetAbnormalDamageValue(AttrRate, Atk, target, attrType1, AttrTypes.ToxicDamageRate) + baseValue;
            return baseDamage;
        }

        #endregion
        #region 静态缓存列表
        /// <summary>
        /// 获取序列帧组
        /// </summary>
        static Dictionary<string, List<SkillStepItem>> _skillStepItemDic = null;
        /// <summary>
        /// Built on the first call and skipped afterwards while the dictionary is non-null. Items
        /// with an empty GroupId are left out, and the rest are grouped in the order DataStorage
        /// returns them.
        /// </summary>
        static void InitSkillStepItemGroup()
        {
            if (_skillStepItemDic == null)
            {
                _skillStepItemDic = new Dictionary<string, List<SkillStepItem>>();
                foreach (var item in Melvitor.DataStorage.GetObjects<SkillStepItem>())
                {
                    if (string.IsNullOrEmpty(item.GroupId))
                    {
                        continue;
                    }
                    if (!_skillStepItemDic.ContainsKey(item.GroupId))
                        _skillStepItemDic[item.GroupId] = new List<SkillStepItem>();
                    _skillStepItemDic[item.GroupId].Add(item);
                }
            }
        }
        public static List<SkillStepItem> GetSkillStepItemGroup(string GroupId)
        {
            InitSkillStepItemGroup();
            // Null, empty or unknown ids get a new empty list. Known ids get the cached list
            // itself, so callers that modify it change the cache.
            if (string.IsNullOrEmpty(GroupId) || !_skillStepItemDic.ContainsKey(GroupId))
            {
                return new List<SkillStepItem>();
            }
            return _skillStepItemDic[GroupId];
        }

        #endregion
        /// <summary>
        /// Group caches filled by InitConfig: effects are keyed by GroupId and buffs by Group.
        /// </summary>
        static Dictionary<string, List<SkillEffectInfo>> _skillEffectDic;
        static Dictionary<string, List<BuffInfo>> _buffGroupDic;
        /// <summary>
        /// Each dictionary is built independently the first time it is found null, skipping entries
        /// with an empty group key.
        /// </summary>
        private static void InitConfig()
        {
            if (_skillEffectDic == null)
            {
                _skillEffectDic = new Dictionary<string, List<SkillEffectInfo>>();
                foreach (var item in Melvitor.DataStorage.GetObjects<SkillEffectInfo>())
                {
                    if (string.IsNullOrEmpty(item.GroupId))
                    {
                        continue;
                    }
                    if (!_skillEffectDic.ContainsKey(item.GroupId))
                        _skillEffectDic[item.GroupId] = new List<SkillEffectInfo>();
                    _skillEffectDic[item.GroupId].Add(item);
                }
            }
            if (_buffGroupDic == null)
            {
                _buffGroupDic = new Dictionary<string, List<BuffInfo>>();
                foreach (var item in Melvitor.DataStorage.GetObjects<BuffInfo>())
                {
                    if (string.IsNullOrEmpty(item.Group))
                    {
                        continue;
                    }
                    if (!_buffGroupDic.ContainsKey(item.Group))
                        _buffGroupDic[item.Group] = new List<BuffInfo>();
                    _buffGroupDic[item.Group].Add(item);
                }
            }
        }
        /// <summary>
        /// 通过组ID获取效果列表
        /// </summary>
        /// <param name="GroupId"></param>
        /// <returns></returns>
        public static List<SkillEffectInfo> GetSkillEffectListByGroupId(string GroupId)
        {
            InitConfig();
            // An unknown group id returns null, unlike GetSkillStepItemGroup, which returns an
            // empty list.
            if (_skillEffectDic.ContainsKey(GroupId))
            {
                return _skillEffectDic[GroupId];
            }

            return null;
        }
        /// <summary>
        /// 通过技能ID获取效果列表
        /// </summary>
        /// <param name="SkillId"></param>
        /// <returns></returns>
        public static List<SkillEffectInfo> GetSkillEffectListBySkillId(string SkillId)
        {
            // Goes from skill to its EffectGroup to the cached effect list, and returns null when
            // the skill is not stored.
            var v = Melvitor.DataStorage.GetObject<SkillInfo>(SkillId);
            if (v == null)
            {
                return null;
            }
            return GetSkillEffectListByGroupId(v.EffectGroup);
        }
        /// <summary>
        /// 通过技能ID获取技能实体
        /// </summary>
        /// <param name="SkillId"></param>
        /// <returns></returns>
        public static SkillInfo GetSkillInfo(string SkillId)
        {
            var v = Melvitor.DataStorage.GetObject<SkillInfo>(SkillId);
            if (v == null)
            {
                return null;
            }
            return v;
        }
        /// <summary>
        /// 通过BuffID获取效果列表
        /// </summary>
        /// <param name="BuffId"></param>
        /// <returns></returns>
        public static List<SkillEffectInfo> GetSkillEffectListByBuffId(string BuffId)
        {
            // BuffInfo.Effect is used as the effect group id.
            var v = Melvitor.DataStorage.GetObject<BuffInfo>(BuffId);
            if (v == null)
            {
                return null;
            }
            return GetSkillEffectListByGroupId(v.Effect);
        }
        /// <summary>
        /// 通过BuffId获取Buff组列表
        /// </summary>
        /// <param name="buffId"></param>
        /// <returns></returns>
        public static List<BuffInfo> GetBuffGroupListByBuffId(string buffId)
        {
            // Returns every cached buff that shares this buff's Group, the buff itself included.
            var v = Melvitor.DataStorage.GetObject<BuffInfo>(buffId);
            if (v == null)
            {
                return null;
            }
            // The cache is built only after the buff has been found.
            InitConfig();
            return _buffGroupDic[v.Group];
        }
        /// <summary>
        /// 通过BuffGroupId获取Buff组列表
        /// </summary>
        /// <param name="GroupId"></param>
        /// <returns></returns>
        public static List<BuffInfo> GetBuffGroupList(string GroupId)
        {
            InitConfig();
            // An unknown group id returns null.
            if (!_buffGroupDic.ContainsKey(GroupId))
            {
                return null;
            }
            return _buffGroupDic[GroupId];
        }
        //抗性

        /// <summary>
        /// 计算抗性加成
        /// </summary>
        /// <param name="attr"></param>
        /// <param name="type"></param>
        public static float GetSubRateAddHuangTiaoSubRate(AllAttrValue attr, AttrTypes type)
        {
            float result = 0;
            if (attr == null)
            {
                return result;
            }
            // Returns v * (1 + r) - v, which equals v * r: v 2000 with r 5000 gives 1000. A null
            // attr gives 0.
            int UnitControlCount = attr.GetValue(type);
            result = UnitControlCount * (one + attr.DamageShieldAbnormalSubRate / TenThousand) - UnitControlCount;
            return result;
        }

        //获取控制类型
        public static AttrTypes GetControlType(string buffKey)
        {
            // Maps BuffInfo.IsControl codes 1 through 6 to control attributes; any other code, or
            // a missing buff, gives None.
            BuffInfo buffData = Melvitor.DataStorage.GetObject<BuffInfo>(buffKey);
            if (buffData == null)
            {
                return AttrTypes.None;
            }
            AttrTypes attrType = AttrTypes.None;
            switch (buffData.IsControl)
            {
                //眩晕
                case 1://{1眩晕}
                    attrType = AttrTypes.DizzinessRate;
                    break;
                //定身
                case 2://{2定身}
                    attrType = AttrTypes.ParalysisRate;
                    break;
                //冻结
                case 3://{3冻结} 
                    attrType = AttrTypes.FreezeRate;
                    break;
                //封印
                case 4://{4封印} 
                    attrType = AttrTypes.SleepRate;
                    break;
                //冰冻
                case 5://{5冰冻}
                    attrType = AttrTypes.FossilizationRate;
                    break;
                //击飞
                case 6://{6击飞}
                    attrType = AttrTypes.CharmRate;
                    break;
            }
            return attrType;
        }

        //获取控制类型
        public static int GetControlIndexByType(AttrTypes type)
        {
            // Reverses GetControlType's mapping back to codes 1 through 6. Anything else yields 0,
            // which GetControlDefState then uses as the ControlCount index.
            int attrType = 0;
            switch (type)
            {
                //眩晕
                case AttrTypes.DizzinessRate://{1眩晕}
                    attrType = 1;
                    break;
                //定身
                case AttrTypes.ParalysisRate://{2定身}
                    attrType = 2;
                    break;
                //冻结
                case AttrTypes.FreezeRate://{3冻结} 
                    attrType = 3;
                    break;
                //封印
                case AttrTypes.SleepRate://{4封印} 
                    attrType = 4;
                    break;
                //冰冻
                case AttrTypes.FossilizationRate://{5冰冻}
                    attrType = 5;
                    break;
                //击飞
                case AttrTypes.CharmRate://{6击飞}
                    attrType = 6;
                    break;
            }
            return attrType;
        }
        /// <summary>
        /// 获取策略信息
        /// </summary>
        /// <param name="Lv"></param>
        /// <returns></returns>
        public static TacticsInfo GetTacticsSetting(int Lv)
        {
            // Passes the level table and Lv to ArrayHelper.GetIListItemMinMax.
            return ArrayHelper.GetIListItemMinMax<TacticsInfo>(_tactics, Lv);
        }



    }
}
