/*
 * Builds shields on battle units and records each change in a UnitActExInfo. AddUnitShieldList
 * resolves targets, rolls a chance for each one and calls the public SetShield, which works out
 * the shield size and decides whether to add, update or replace it. SetBuffShield takes a record
 * whose BuffType the caller has already set, rolls once, and has the private SetShield apply that
 * type using a value from BattleHelper.GetShielValue. SetControlBuff declares no members of its
 * own.
 */
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.Collections;
using ZalreRen.ClientHelper;
using ZalreRen.Models;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Features
{
    public class SetControlBuff : SkillBase
    {

    }

    public class SetShieldBuff : SkillBase
    {
        /// <summary>
        /// Once the conditions pass, TriggerBuffs is updated before any roll. Each living target
        /// then gets a shield if the 0–10000 roll is not above EffArgs[0].
        /// </summary>
        public static List<UnitActExInfo> AddUnitShieldList(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId,
            UnitActInfo mainInfo, UnitActInfo otherInfo, int tacticLv)
        {
            List<UnitActExInfo> exInfo = new List<UnitActExInfo>();

            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv))
            {
                return exInfo;
            }
            Unit.TriggerBuffs.Add(skillBuffId);
            int value = int.Parse(effectInfo.EffArgs[0]);
            List<UnitProps> propsList = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);
            foreach (UnitProps target2 in propsList)
            {
                int randNum = BattleHelper.GetRandNum(0, 10000);
                if (value - randNum >= 0 && !target2.IsDeath)
                {
                    UnitActExInfo sendInfo2 = SetShield(effectInfo, Unit, target2, skillBuffId);
                    if (sendInfo2 != null)
                    {
                        // SetShield marks its record as a skill, but records made through this
                        // list are set back to non-skill.
                        sendInfo2.isSkill = false;
                        exInfo.Add(sendInfo2);
                    }
                }
            }
            return exInfo;
        }

        /// <summary>
        /// Returns null for a null effect or a dead target. The shield amount is EffArgs[1]/10000
        /// of the target attribute named by EffArgs[2], plus the flat EffArgs[3].
        /// </summary>
        public static UnitActExInfo SetShield(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, string skillBuffId)
        {
            if (effectInfo == null || target.IsDeath)
            {
                return  null;
            }
            UnitActExInfo exiInfo = new UnitActExInfo();
            exiInfo.Unit = target;
            exiInfo.Type = SkillDamageType.Buff;
            exiInfo.SkillBuffId = skillBuffId;
            exiInfo.isSkill = true;
            exiInfo.ActionId = effectInfo.ActionID;
            exiInfo.TypeParam = -1;
            // For example, EffArgs[1] = 2500, an attribute of 4000 and EffArgs[3] = 100 give 0.25
            // × 4000 + 100 = 1100, which is then truncated to an int.
            float ratio = int.Parse(effectInfo.EffArgs[1]) / 10000.0f;
            // Enum.Parse accepts either an AttrTypes member name or its numeric value as a string.
            AttrTypes type = (AttrTypes)global::System.Enum.Parse(typeof(AttrTypes), effectInfo.EffArgs[2]);
            int unitValue = target.Attr.GetValue(type);
            int extraValue = int.Parse(effectInfo.EffArgs[3]);
            exiInfo.Buff = skillBuffId;
            //目标的护盾替换规则    如果已经有护盾数量，不改变生效护盾，生效护盾的剩余次数+1，如果无护盾，替换护盾生效
         
            ShieldInfo shieldInfo = new ShieldInfo(skillBuffId, (int)(ratio * unitValue + extraValue));
            // An existing shield from the same buff is counted up (Update) while its Count is
            // below the buff's Sustain. Once Count reaches Sustain, it is replaced in place
            // (Replace) instead.
            ShieldInfo preShield= target.Shield.Find(o => o.BuffId.Equals(skillBuffId));
            if (preShield!=null)
            {
                //buff剩余次数+1
                int count = DataStorage.GetObject<BuffInfo>(skillBuffId).Sustain;
                if (preShield.Count < count)
                {
                    exiInfo.BuffType = BuffActPointType.Update;
                    target.AddShieldOrCount(shieldInfo);
                    exiInfo.Shield = shieldInfo;
                }
                else
                {
                    exiInfo.BuffType = BuffActPointType.Replace;
                    exiInfo.ReplaceBuffId = skillBuffId;
                    target.ReplaceShieldCount(shieldInfo, skillBuffId);
                    exiInfo.Shield = shieldInfo;
                }
                
            }
            else
            {
                exiInfo.BuffType = BuffActPointType.Add;
                target.AddShieldOrCount(shieldInfo);
                exiInfo.Shield = shieldInfo;

            }
            return exiInfo;
        }

        /// <summary>
        /// Unlike AddUnitShieldList, this applies to a single target, rolls EffArgs[0] only once,
        /// and leaves TriggerBuffs unchanged.
        /// </summary>
        public static void SetBuffShield(UnitActExInfo info, SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, UnitActInfo mainInfo, UnitActInfo otherInfo, string oldKey,int tacticLv)
        {
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, info.SkillBuffId, mainInfo, otherInfo, tacticLv))
            {
                return;
            }
            int randNum = int.Parse(effectInfo.EffArgs[0]);
            int rand = BattleHelper.GetRandNum(0, 10000);
            if (randNum - rand >= 0 && !target.IsDeath)
            {
                SetShield(info, effectInfo, Unit, target, oldKey);
            }
        }

        /// <summary>
        /// Applies the shield according to the BuffType already stored on info. Add and Update both
        /// go through AddShieldOrCount, Remove replaces the shield under oldkey, and Replace
        /// replaces the one under info.SkillBuffId. For any other BuffType nothing changes and
        /// info.Shield is left as it was.
        /// </summary>
        private static void SetShield(UnitActExInfo info, SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, string oldkey)
        {
            //目标的护盾替换规则    如果已经有护盾数量，不改变生效护盾，生效护盾的剩余次数+1，如果无护盾，替换护盾生效
            float hudun = BattleHelper.GetShielValue(effectInfo, Unit, target);
            ShieldInfo shieldInfo = new ShieldInfo(info.SkillBuffId, (int)hudun);

            if (info.BuffType == BuffActPointType.Add)
            {
                target.AddShieldOrCount(shieldInfo);
                info.Shield = shieldInfo;
            }
            else if (info.BuffType == BuffActPointType.Remove)
            {
                target.ReplaceShieldCount(shieldInfo, oldkey);
                info.Shield = shieldInfo;
            }
            else if (info.BuffType == BuffActPointType.Update)
            {
                target.AddShieldOrCount(shieldInfo);
                info.Shield = shieldInfo;
            }
            else if (info.BuffType == BuffActPointType.Replace)
            {
                target.ReplaceShieldCount(shieldInfo, info.SkillBuffId);
                info.Shield = shieldInfo;
            }
        }
    }


}
