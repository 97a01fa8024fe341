/*
 * Heals each target from GetTargetType by a share of its maximum HP, EffArgs[1]/10000 of HpMax,
 * with one roll per target against EffArgs[0]. Only Unit.UseSkills gets the skill id; TriggerBuffs
 * is not touched. Each hit on a living target raises its Hp, capped at HpMax, and returns a
 * RecoverHp entry marked isSkill = true. An empty or null EffArgs[1] makes every target produce no
 * entry.
 */
using System;
using System.Collections.Generic;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.ClientHelper;

namespace ZalreRen.Features
{
    /// <summary>
    /// 恢复百分比最大生命值
    /// </summary>
    public class RecoverHpMaxPercent : SkillBase
    {
        /// <summary>
        /// 百分比最大生命值
        /// </summary>
        public static List<UnitActExInfo> GetUnitRecoverHpList(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, UnitActInfo mainInfo, UnitActInfo otherInfo, int tacticLv)
        {
            List<UnitActExInfo> ActExInfo = new List<UnitActExInfo>();
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv)) return ActExInfo;

            var TargetList = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);
            var p = Int32.Parse(effectInfo.EffArgs[0]);
            // Recorded once before the loop, so it is set even when all targets miss.
            Unit.UseSkills.Add(skillBuffId);

            foreach (var item in TargetList)
            {
                var probability = BattleHelper.GetRandNum(0, 10000);
                //命中几率
                if ((p - probability) >= 0)
                {
                    // The empty check guards the Int32.Parse of EffArgs[1] below.
                    if (!String.IsNullOrEmpty(effectInfo.EffArgs[1]) && !item.IsDeath)
                    {
                        var tempInfo = new UnitActExInfo();

                        // Ratio on a 10000 scale: 1500 becomes 0.15.
                        var r = Int32.Parse(effectInfo.EffArgs[1]) / 10000f;
                        // HpMax 2000 with r = 0.15 gives 300 before GetBackHealthValue; this share
                        // is of maximum HP, not missing HP.
                        var value = BattleHelper.GetBackHealthValue((item.Attr.HpMax * r), Unit, item);

                        tempInfo.Unit = item;
                        AttrItem tempAttr = new AttrItem { Type = AttrTypes.Hp };
                        if (tempInfo.Attr == null)
                            tempInfo.Attr = new AllAttrValue();
                        tempInfo.Type = SkillDamageType.RecoverHp;
                        tempInfo.SkillBuffId = skillBuffId;
                        tempInfo.isSkill = true;

                        // Caps the gain: Hp 1900, HpMax 2000 and value 300 add only 100.
                        var tempValue = item.Attr.Hp + (int)value;
                        if (tempValue > item.Attr.HpMax)
                        {
                            tempValue = item.Attr.HpMax - item.Attr.Hp;
                        }
                        else
                        {
                            tempValue = (int)value;
                        }
                        item.Attr.Hp += tempValue;

                        // ViewValue shows the unclamped heal, while the attr item shows the
                        // clamped gain.
                        tempInfo.ViewValue = (int)value;
                        tempAttr.Value = tempValue;
                        tempInfo.Attr.Add(tempAttr);
                        tempInfo.ActionId = effectInfo.ActionID;
                        ActExInfo.Add(tempInfo);
                    }
                }
            }
            return ActExInfo;
        }
    }
}
