/*
 * Rolls whether an item-cost effect fires. It returns false when the effect conditions fail, and
 * otherwise returns true only when EffArgs[0] is at least the roll from GetRandNum(0, 10000).
 */
using System.Collections.Generic;
using UnityEngine;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Features
{
    /// <summary>
    /// 花费物品使技能不触发
    /// </summary>
    public class CostItemSkill:SkillBase
    {
        public static bool GetNotCostItem(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId,
            UnitActInfo mainInfo, UnitActInfo otherInfo, int tacticLv)
        {
            bool b = true;
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv))
            {
                return false;
            }

            int hit = int.Parse(effectInfo.EffArgs[0]);
            int num59 = BattleHelper.GetRandNum(0, 10000);
            // Example: EffArgs[0] of 2500 with a roll of 1800 returns true; a roll of 2600 returns
            // false.
            if (hit - num59 >= 0)
            {
                //命中状态下启动能消耗物品
                b = false;
            }

            //最终结果为消耗物品率为英雄消耗物品率取反
            return !b;
        }
    }
}
