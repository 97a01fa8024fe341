/*
 * Grants tactic experience to each unit chosen by GetTargetType, with one roll per target against
 * EffArgs[0]. Unit gets the skill id in TriggerBuffs once, and every candidate gets it in
 * UseSkills before its roll. A hit on a living target produces an AddTacticsExp entry from
 * SetTacticsExp, with the experience amount parsed from EffArgs[1] into TypeParam. No unit data is
 * changed here; the returned entries alone describe the gain.
 */
using System;
using System.Collections.Generic;
using ZalreRen.Models.BattleModels;
using ZalreRen.ClientHelper;

namespace ZalreRen.Features
{
    /// <summary>
    /// 增加战法经验
    /// </summary>
    public class AddTacticsExp : SkillBase
    {
        public static List<UnitActExInfo> AddUnitTacticsExpList(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, UnitActInfo mainInfo, UnitActInfo otherInfo, int tacticLv)
        {
            List<UnitActExInfo> ActExInfo = new List<UnitActExInfo>();

            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv)) return ActExInfo;

            var p = Int32.Parse(effectInfo.EffArgs[0]);
            List<UnitProps> TargetList = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);

            Unit.TriggerBuffs.Add(skillBuffId);

            foreach (var item in TargetList)
            {
                // Independent roll for each target; the target is hit when the roll does not
                // exceed EffArgs[0].
                var probability = BattleHelper.GetRandNum(0, 10000);
                // Added before the roll, so every candidate, including dead ones and ones that
                // miss, is marked.
                item.UseSkills.Add(skillBuffId);
                //命中几率
                if ((p - probability) >= 0)
                {
                    //循环增加战法经验
                    if (!item.IsDeath)
                    {
                        //目标已死亡不增加
                        UnitActExInfo SetTacticsExpActTemp = SetTacticsExp(effectInfo, item);
                        // Null comes back only when effectInfo is null.
                        if (SetTacticsExpActTemp != null)
                        {
                            //设置BuffId
                            SetTacticsExpActTemp.SkillBuffId = skillBuffId;
                            SetTacticsExpActTemp.isSkill = false;
                            ActExInfo.Add(SetTacticsExpActTemp);
                        }
                    }
                }
            }
            return ActExInfo;
        }

        /// <summary>
        /// 对target设置战法经验
        /// </summary>
        protected static UnitActExInfo SetTacticsExp(SkillEffectInfo effectInfo, UnitProps target)
        {
            if (effectInfo == null) return null;

            // Int32.Parse on EffArgs[1] throws for a null or non-numeric amount.
            UnitActExInfo ActExInfo = new UnitActExInfo()
            {
                Unit = target,
                Type = SkillDamageType.AddTacticsExp,
                ActionId = effectInfo.ActionID,
                TypeParam = Int32.Parse(effectInfo.EffArgs[1]),
            };
            return ActExInfo;
        }
    }
}
