/*
 * Dispels one buff of a configured group from each target chosen by GetTargetType. For each target
 * it takes the first buff whose GetBuffObject().Group equals EffArgs[1] and rolls against
 * EffArgs[0]. On a hit against a living target, it removes that buff through
 * SetUnitBuff.RemoveBuff and reports a Purification/Remove entry. This effect records nothing in
 * TriggerBuffs or UseSkills. The BuffInfo overload always returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.ClientHelper;

namespace ZalreRen.Features
{
    /// <summary>
    /// 伤害驱散buff
    /// </summary>
    public class DamageRemoveBuff : SkillBase
    {
        public static List<UnitActExInfo> DamageRemoveBuffList(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, UnitActInfo mainInfo, UnitActInfo otherInfo, int tacticLv)
        {
            List<UnitActExInfo> ActExInfo = new List<UnitActExInfo>();
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv)) return ActExInfo;

            var p = Int32.Parse(effectInfo.EffArgs[0]);
            var TargetList = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);

            foreach (var item in TargetList)
            {
                // Drawn for every target, even one with no matching buff.
                var probability = BattleHelper.GetRandNum(0, 10000);

                var buffList = item.Buff.Where(unitBuff => unitBuff.GetBuffObject().Group == effectInfo.EffArgs[1]).ToList();
                // Only the first match is dispelled per target per call; other buffs of the same
                // group stay.
                var buff = buffList.FirstOrDefault();

                //命中几率
                if (buff != null && (p - probability) >= 0)
                {
                    if (!item.IsDeath)
                    {
                        UnitActExInfo tempItem = new UnitActExInfo();
                        tempItem.Unit = item;
                        tempItem.Type = SkillDamageType.Purification;
                        tempItem.BuffType = BuffActPointType.Remove;
                        tempItem.Buff = buff.Buff;
                        // The buff is removed from the unit here, so the returned entry reports a
                        // change that has already been made.
                        SetUnitBuff.RemoveBuff(tempItem.Buff, item);
                        ActExInfo.Add(tempItem);
                    }
                }
            }
            return ActExInfo;
        }

        public static List<UnitActExInfo> DamageRemoveBuffList(BuffInfo info, UnitProps target, string skillBuffId, UnitActInfo mainInfo, UnitActInfo otherInfo)
        {
            List<UnitActExInfo> ActExInfo = new List<UnitActExInfo>();
            return ActExInfo;
        }

    }
}
