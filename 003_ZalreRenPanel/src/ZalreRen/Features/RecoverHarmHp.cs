/*
 * Heals each target from GetTargetType by the harm recorded in that target's own LastAbnormalHarm
 * at slot EffArgs[2]. Each heal is scaled by EffArgs[3]/10000 and has the flat EffArgs[1] added.
 * Unit records the skill id in both TriggerBuffs and UseSkills before any roll. Every target gets
 * its own roll against EffArgs[0]. A hit on a living target with positive recorded harm and a
 * non-empty EffArgs[1] raises its Hp, capped at HpMax, and appends a RecoverHp entry.
 */
using System;
using System.Collections.Generic;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.ClientHelper;

namespace ZalreRen.Features
{
    /// <summary>
    /// 异常恢复生命值
    /// </summary>
    public class RecoverHarmHp : SkillBase
    {
        public static List<UnitActExInfo> GetUnitRecoverHpList(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, UnitActInfo mainInfo, UnitActInfo otherInfo, int tacticLv)
        {
            List<UnitActExInfo> ActExInfo = new List<UnitActExInfo>();
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv)) return ActExInfo;

            var TargetList = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);
            var p = Int32.Parse(effectInfo.EffArgs[0]);

            Unit.TriggerBuffs.Add(skillBuffId);
            Unit.UseSkills.Add(skillBuffId);
            // The slot index is parsed once and reused for every target; an index outside
            // LastAbnormalHarm's range throws on first use.
            var index = Int32.Parse(effectInfo.EffArgs[2]);
            foreach (var item in TargetList)
            {
                var probability = BattleHelper.GetRandNum(0, 10000);
                //命中几率
                if ((p - probability) >= 0)
                {
                    // Targets with no positive recorded harm at this slot get no heal, not even
                    // the flat part.
                    if (!String.IsNullOrEmpty(effectInfo.EffArgs[1]) && !item.IsDeath && item.LastAbnormalHarm[index] > 0)
                    {
                        var tempInfo = new UnitActExInfo();

                        var d = Int32.Parse(effectInfo.EffArgs[1]);
                        var r = Int32.Parse(effectInfo.EffArgs[3]) / 10000f;

                        // Harm 200 with EffArgs[3] = 10000 (r = 1.0) and EffArgs[1] = 50 gives 250
                        // before GetBackHealthValue adjusts it.
                        var value = BattleHelper.GetBackHealthValue((item.LastAbnormalHarm[index] * r) + d, Unit, item);

                        tempInfo.Unit = item;
                        AttrItem tempAttr = new AttrItem { Type = AttrTypes.Hp };

                        if (tempInfo.Attr == null)
                            tempInfo.Attr = new AllAttrValue();
                        tempInfo.Type = SkillDamageType.RecoverHp;
                        tempInfo.SkillBuffId = skillBuffId;
                        tempInfo.isSkill = false;

                        // Caps the gain at HpMax: Hp 800, HpMax 1000 and value 250 apply only 200.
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

                        // ViewValue keeps the unclamped heal; the attr item holds what was really
                        // added to Hp.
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
