/*
 * Grants action points (出手度) to each unit picked by GetTargetType, with an independent roll for
 * each target. The skill id goes once into Unit.TriggerBuffs and into every candidate's UseSkills.
 * Each hit on a living target yields an AddActPoint entry built by SetActPoint, with the amount
 * from EffArgs[1] carried in TypeParam. This code does not change any unit's stats; it only
 * describes the change in the returned list.
 */
using System;
using System.Collections.Generic;
using ZalreRen.Models.BattleModels;
using ZalreRen.ClientHelper;

namespace ZalreRen.Features
{
    public class AddActPoint : SkillBase
    {
        /// <summary>
        /// 为target增加出手度
        /// </summary>
        public static List<UnitActExInfo> AddUnitActPointList(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, UnitActInfo mainInfo, UnitActInfo otherInfo, int tacticLv)
        {
            List<UnitActExInfo> ActExInfo = new List<UnitActExInfo>();

            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv)) return ActExInfo;

            var p = Int32.Parse(effectInfo.EffArgs[0]);
            List<UnitProps> TargetList = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);

            Unit.TriggerBuffs.Add(skillBuffId);

            foreach (var item in TargetList)
            {
                // Rolled separately for each target; a target is hit when its roll is at most
                // EffArgs[0].
                var probability = BattleHelper.GetRandNum(0, 10000);
                // Recorded before the roll and the death check, so targets that miss or are dead
                // are marked too.
                item.UseSkills.Add(skillBuffId);
                //命中几率
                if ((p - probability) >= 0)
                {
                    //循环增加出手度
                    if (!item.IsDeath)
                    {
                        //目标已死亡不增加
                        UnitActExInfo SetActPonitActTemp = SetActPoint(effectInfo, item);
                        // SetActPoint returns null only when effectInfo is null, so this check
                        // never drops an entry once effectInfo is set.
                        if (SetActPonitActTemp != null)
                        {
                            //设置BuffId
                            SetActPonitActTemp.SkillBuffId = skillBuffId;
                            SetActPonitActTemp.isSkill = false;
                            ActExInfo.Add(SetActPonitActTemp);
                        }
                    }
                }
            }
            return ActExInfo;
        }

        /// <summary>
        /// 对target设置出手度
        /// </summary>
        protected static UnitActExInfo SetActPoint(SkillEffectInfo effectInfo, UnitProps target)
        {
            if (effectInfo == null) return null;
            // TypeParam carries the amount from EffArgs[1]; Int32.Parse throws if that value is
            // null or not numeric.
            UnitActExInfo ActExInfo = new UnitActExInfo()
            {
                Unit = target,
                Type = SkillDamageType.AddActPoint,
                ActionId = effectInfo.ActionID,
                TypeParam = Int32.Parse(effectInfo.EffArgs[1]),
            };
            return ActExInfo;
        }
    }
}
