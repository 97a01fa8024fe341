/*
 * Decides whether an action may be repeated. When the conditions pass and a main action exists, a
 * roll from GetRandNum(0, 10000) is compared with the probability held in the first effect
 * argument.
 */
using System.Collections.Generic;
using ZalreRen.ClientHelper;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Features
{
    /// <summary>
    /// 再行动
    /// </summary>
    public class AgainActionSkill:SkillBase
    {
        #region    方法        
        /// <summary>
        /// 是否能再次攻击
        /// </summary>
        public static bool IsAgain(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, UnitActInfo mainInfo, UnitActInfo otherInfo, int tacticLv)
        {
            bool isAgain = false;
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId,  mainInfo, otherInfo, tacticLv) || mainInfo == null)
            {
                return isAgain;
            }
            // Example: an EffArgs[0] of 2500 returns true whenever the roll is 2500 or less.
            // int.Parse throws on a non-numeric argument.
            int probability = int.Parse(effectInfo.EffArgs[0]);
            int rand = BattleHelper.GetRandNum(0, 10000);
            if (probability - rand >= 0)
            {
                isAgain = true;
            }
            return isAgain;
        }
        #endregion
    }
}
