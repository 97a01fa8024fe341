/*
 * Applies a flat heal of EffArgs[1] to each unit chosen by GetTargetType, with one roll per target
 * against EffArgs[0]. Unit records the skill id in TriggerBuffs and UseSkills up front. Each hit
 * on a living target passes the flat amount through GetBackHealthValue, raises Hp up to HpMax, and
 * adds a RecoverHp entry with isSkill = false. Targets that miss, are dead, or face an empty
 * EffArgs[1] produce nothing, so the list may be empty.
 */
using System;
using System.Collections.Generic;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.ClientHelper;

namespace ZalreRen.Features
{
    /// <summary>
    /// 恢复生命值技能效果
    /// </summary>
    public class RecoverHpBuff : SkillBase
    {
        /// <summary>
        /// 恢复生命
        /// </summary>
        public static List<UnitActExInfo> GetUnitRecoverHpList(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, UnitActInfo mainInfo, UnitActInfo otherInfo, int tacticLv)
        {
            List<UnitActExInfo> ActExInfo = new List<UnitActExInfo>();
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv)) return ActExInfo;

            var TargetList = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);
            var p = Int32.Parse(effectInfo.EffArgs[0]);
            // Set once before the loop, whether or not any target is later hit.
            Unit.TriggerBuffs.Add(skillBuffId);
            Unit.UseSkills.Add(skillBuffId);

            foreach (var item in TargetList)
            {
                // Each target gets its own roll; a roll at most EffArgs[0] lands, so 10000 lands
                // on any roll up to 10000.
                var probability = BattleHelper.GetRandNum(0, 10000);
                //命中几率
                if ((p - probability) >= 0)
                {
                    if (!String.IsNullOrEmpty(effectInfo.EffArgs[1]) && !item.IsDeath)
                    {
                        var tempInfo = new UnitActExInfo();
                        // The flat amount is parsed for each target and adjusted by
                        // GetBackHealthValue with the caster Unit and this target.
                        var value = BattleHelper.GetBackHealthValue(Int32.Parse(effectInfo.EffArgs[1]), Unit, item);

                        tempInfo.Unit = item;
                        AttrItem tempAttr = new AttrItem { Type = AttrTypes.Hp };
                        if (tempInfo.Attr == null)
                            tempInfo.Attr = new AllAttrValue();
                        tempInfo.Type = SkillDamageType.RecoverHp;
                        tempInfo.SkillBuffId = skillBuffId;
                        tempInfo.isSkill = false;

                        // Caps the gain: Hp 300, HpMax 400 and value 150 give 450 > 400, so 100 is
                        // applied.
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

                        // The displayed value stays the unclamped heal, which can be larger than
                        // the Hp change stored in the attr item.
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
