/*
 * Heals each target from GetTargetType by a flat amount plus a share of one of that target's own
 * attributes. The attribute is named in EffArgs[2] and the share is EffArgs[3]/10000. Unit records
 * the skill id in TriggerBuffs and UseSkills before the loop. Each target then gets its own roll
 * against EffArgs[0]. A hit on a living target with a non-empty EffArgs[1] raises its Hp, capped
 * at HpMax, and adds a RecoverHp entry.
 */
using System;
using System.Collections.Generic;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.ClientHelper;

namespace ZalreRen.Features
{
    public class RecoverSelfAttrHp : SkillBase
    {
        public static List<UnitActExInfo> GetUnitRecoverHpList(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, UnitActInfo mainInfo, UnitActInfo otherInfo, int tacticLv)
        {
            List<UnitActExInfo> ActExInfo = new List<UnitActExInfo>();
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv)) return ActExInfo;

            var TargetList = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);
            var p = Int32.Parse(effectInfo.EffArgs[0]);

            Unit.TriggerBuffs.Add(skillBuffId);
            Unit.UseSkills.Add(skillBuffId);
            foreach (var item in TargetList)
            {
                var probability = BattleHelper.GetRandNum(0, 10000);
                //命中几率
                if ((p - probability) >= 0)
                {
                    // Dead targets and an empty EffArgs[1] skip the whole calculation, including
                    // the attribute lookup.
                    if (!String.IsNullOrEmpty(effectInfo.EffArgs[1]) && !item.IsDeath)
                    {
                        //恢复HP=基础数值+属性系数*目标自身属性
                        var a = Int32.Parse(effectInfo.EffArgs[1]);
                        //属性类型
                        var b = (AttrTypes)Enum.Parse(typeof(AttrTypes), effectInfo.EffArgs[2]);
                        //目标自身属性
                        var c = item.Attr.GetValue(b);
                        //属性系数
                        var d = Int32.Parse(effectInfo.EffArgs[3]) / 10000f;

                        var tempInfo = new UnitActExInfo();
                        // Flat 100 with an attribute value of 400 and EffArgs[3] = 5000 (d = 0.5)
                        // gives 300 before GetBackHealthValue. Enum.Parse above throws if
                        // EffArgs[2] is not an AttrTypes name.
                        var value = BattleHelper.GetBackHealthValue((c * d) + a, Unit, item);

                        tempInfo.Unit = item;
                        AttrItem tempAttr = new AttrItem { Type = AttrTypes.Hp };

                        if (tempInfo.Attr == null)
                            tempInfo.Attr = new AllAttrValue();
                        tempInfo.Type = SkillDamageType.RecoverHp;
                        tempInfo.SkillBuffId = skillBuffId;
                        tempInfo.isSkill = false;

                        // Caps the gain at the room left: Hp 450, HpMax 500 and value 300 apply
                        // 50.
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

                        // As in the missing-HP effect, ViewValue here is the clamped amount
                        // actually applied.
                        tempInfo.ViewValue = tempValue;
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
