/*
 * Heals the acting unit Unit by an amount sized from the harm recorded on target.LastAbnormalHarm
 * at slot EffArgs[2]. Once IsMeetSkillEffectConditions passes, the skill id is recorded on Unit
 * and a single roll decides whether the heal lands. A hit raises Unit's Hp, capped at HpMax. The
 * returned list holds at most one RecoverHp entry and is empty when the conditions fail, the roll
 * misses, Unit is dead or the recorded harm is not positive.
 */
using System;
using System.Collections.Generic;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.ClientHelper;

namespace ZalreRen.Features
{
    /// <summary>
    /// 异常吸血
    /// </summary>
    public class AbnormalHemophagia : SkillBase
    {
        public static List<UnitActExInfo> GetUnitRecoverHpList(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, UnitActInfo mainInfo, UnitActInfo otherInfo, int tacticLv)
        {
            List<UnitActExInfo> ActExInfo = new List<UnitActExInfo>();
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv)) return ActExInfo;

            var p = Int32.Parse(effectInfo.EffArgs[0]);

            // Recorded before the roll, so the id reaches TriggerBuffs and UseSkills even when the
            // heal misses.
            Unit.TriggerBuffs.Add(skillBuffId);
            Unit.UseSkills.Add(skillBuffId);


            var index = Int32.Parse(effectInfo.EffArgs[2]);
            // The heal lands when the roll is at most p (EffArgs[0]): with p = 3000, a roll of
            // 2999 hits and a roll of 3001 misses.
            var probability = BattleHelper.GetRandNum(0, 10000);
            //命中几率
            if ((p - probability) >= 0)
            {
                // The harm is read from target but the heal goes to Unit.
                if (!Unit.IsDeath && target.LastAbnormalHarm[index] > 0)
                {
                    var tempInfo = new UnitActExInfo();

                    var b = Int32.Parse(effectInfo.EffArgs[1]);
                    var r = Int32.Parse(effectInfo.EffArgs[3]) / 10000f;

                    // Raw heal is harm * ratio + flat: harm 400 with EffArgs[3] = 5000 (r = 0.5)
                    // and EffArgs[1] = 100 gives 300, which GetBackHealthValue then adjusts.
                    var value = BattleHelper.GetBackHealthValue((target.LastAbnormalHarm[index] * r) + b, Unit, target);

                    tempInfo.Unit = Unit;
                    AttrItem item = new AttrItem();
                    item.Type = AttrTypes.Hp;

                    if (tempInfo.Attr == null)
                        tempInfo.Attr = new AllAttrValue();
                    tempInfo.Type = SkillDamageType.RecoverHp;
                    tempInfo.SkillBuffId = skillBuffId;
                    tempInfo.isSkill = false;

                    // Caps the gain at the room left below HpMax: Hp 900, HpMax 1000 and value 250
                    // sum to 1150, so the gain becomes 100; otherwise the full value applies.
                    var tempValue = Unit.Attr.Hp + (int)value;
                    if (tempValue > Unit.Attr.HpMax)
                    {
                        tempValue = Unit.Attr.HpMax - Unit.Attr.Hp;
                    }
                    else
                    {
                        tempValue = (int)value;
                    }
                    Unit.Attr.Hp += tempValue;

                    // ViewValue keeps the unclamped heal, while the Hp attr item carries the
                    // amount actually added.
                    tempInfo.ViewValue = (int)value;
                    item.Value = tempValue;
                    tempInfo.Attr.Add(item);
                    tempInfo.ActionId = effectInfo.ActionID;
                    ActExInfo.Add(tempInfo);
                }
            }
            return ActExInfo;
        }
    }
}
