/*
 * Resolves a speed-bar effect. Once the effect's conditions pass, each chosen living target rolls
 * independently against the chance in EffArgs[0]. On success the target gets an entry of type
 * PullSpeed whose TypeParam comes from EffArgs[1], and the entries are returned as a list.
 */
using System.Collections.Generic;
using ZalreRen.Models.BattleModels;
using ZalreRen.ClientHelper;

namespace ZalreRen.Features
{
    public class PullUpSpeedBarSkill : SkillBase
    {

        /// <summary>
        /// 行动条机制，拉起拉降单位速度
        /// </summary>
        /// <param name="Unit">技能拥有者</param>
        /// <param name="target">行动角色</param>
        /// <param name="UnitList">参战角色</param>
        /// <param name="skillBuffId">当前技能Id</param>
        public static List<UnitActExInfo> PullUpSpeed(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target,
            List<UnitProps> UnitList, string skillBuffId, UnitActInfo mainInfo, UnitActInfo otherInfo,int tacticLv)
        {
            List<UnitActExInfo> infoList = new List<UnitActExInfo>();

            // A failed condition yields an empty list rather than null, so callers can iterate the
            // result directly.
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo , otherInfo, tacticLv))
                return infoList;

            int pullSpeedValue = int.Parse(effectInfo.EffArgs[0]);   //拉速概率

            var targetList = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);
            // Both TriggerBuffs and UseSkills record the skill id once the conditions pass, even
            // if no target's roll succeeds.
            Unit.TriggerBuffs.Add(skillBuffId);
            Unit.UseSkills.Add(skillBuffId);
            foreach (var otherTarget in targetList)
            {
                var rand = BattleHelper.GetRandNum(0, 10000);

                // The chance is on a 0–10000 scale: with EffArgs[0] of 3000, a target succeeds
                // when the drawn number is at most 3000. Dead targets are skipped after their
                // draw.
                if (pullSpeedValue - rand >= 0 && !otherTarget.IsDeath)
                {
                    var info = UpSpeed(effectInfo, otherTarget);

                    if (info != null)
                    {
                        info.SkillBuffId = skillBuffId;
                        info.isSkill = true;
                        infoList.Add(info);
                    }
                }
            }
            return infoList;
        }

        protected static UnitActExInfo UpSpeed(SkillEffectInfo effectInfo, UnitProps target)
        {
            if (effectInfo == null)
                return null;

            // The entry only describes the change; the target's own state is not modified here.
            return new UnitActExInfo()
            {
                Unit = target,
                Type = SkillDamageType.PullSpeed,
                ActionId = effectInfo.ActionID,
                TypeParam = int.Parse(effectInfo.EffArgs[1])
            };
        }
    }
}
