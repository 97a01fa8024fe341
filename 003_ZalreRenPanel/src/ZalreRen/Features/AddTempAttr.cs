/*
 * Gives targets a temporary attribute bonus, decided by a separate random roll for each target.
 * AddAttr checks the effect conditions, gets the level from GetTempAtteLevel and the success
 * chance from EffArgs[0], and marks the buff as triggered on the caster. Then, for each living
 * target that passes its roll, it calls SetTempAttr. SetTempAttr adds the EffArgs bonus level
 * times straight into the target's attributes and returns a record, which AddAttr tags with the
 * buff id.
 */
using System;
using System.Collections.Generic;
using ZalreRen.ClientHelper;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Features
{
    /// <summary>
    /// 临时属性(单场战斗有效)
    /// </summary>
    public class AddTempAttr : SkillBase
    {
        public static List<UnitActExInfo> AddAttr(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, UnitActInfo mainInfo,
            UnitActInfo otherInfo, int tacticLv)
        {
            var res = new List<UnitActExInfo>();
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv)) return res;
            var iLevel = GetTempAtteLevel(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo);
            var iProbability = int.Parse(effectInfo.EffArgs[0]);
            var listObj = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);

            // The caster is marked before any roll, so the buff counts as triggered even when
            // every roll fails or there are no targets.
            Unit.TriggerBuffs.Add(skillBuffId);

            foreach (var obj in listObj)
            {
                int rand = BattleHelper.GetRandNum(0, 10000);
                // A roll succeeds when the drawn number does not exceed the chance; with
                // EffArgs[0] of 3000, any draw up to 3000 succeeds.
                var iGetNum = iProbability - rand;
                if (iGetNum >= 0 && !obj.IsDeath)
                {
                    var Info = SetTempAttr(effectInfo, obj, iLevel);
                    if (Info != null)
                    {
                        Info.SkillBuffId = skillBuffId;
                        Info.isSkill = false;
                        res.Add(Info);
                    }
                }
            }
            return res;
        }

        protected static UnitActExInfo SetTempAttr(SkillEffectInfo effectInfo, UnitProps target, int iLevel)
        {
            if (effectInfo == null) return null;
            UnitActExInfo actExInfo = new UnitActExInfo
            {
                Unit = target,
                Type = SkillDamageType.AddTempAttr
            };
            if (actExInfo.TempAttr == null)
            {
                actExInfo.TempAttr = new List<AttrItem>();
            }
            // Pairs start at index 1 here, and the whole set is applied iLevel times: level 3 with
            // one pair of value 50 adds three items of 50. Level 0 adds none but still returns a
            // record. Each item object goes both into the target's Attr and into the record.
            for (int i = 0; i < iLevel; ++i)
            {
                for (int j = 1; j < effectInfo.EffArgs.Count; j += 2)
                {
                    if (!string.IsNullOrEmpty(effectInfo.EffArgs[j]))
                    {
                        AttrTypes type = ((AttrTypes)Enum.Parse(typeof(AttrTypes), effectInfo.EffArgs[j]));
                        AttrItem item = new AttrItem
                        {
                            Type = type,
                            Value = int.Parse(effectInfo.EffArgs[j + 1])
                        };

                        target.Attr.Add(item);//添加属性到目标身上
                        actExInfo.TempAttr.Add(item);
                    }
                }
            }
            return actExInfo;
        }
    }
}
