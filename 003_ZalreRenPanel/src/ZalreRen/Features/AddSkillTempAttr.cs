/*
 * Keeps a unit's stacks of a passive skill in line with how much health it has lost. AddAttr
 * checks the effect's conditions and picks the targets. For each living target it works out the
 * wanted stack count from its missing health and compares it with the copies of skillBuffId
 * already in the target's ExtraSkills. It then calls SetTempAttr or RemoveTempAttr once for each
 * stack of difference. Both helpers read the same type/value pairs from EffArgs, apply them
 * through AddExtraSkills or RemoveExtraSkills, and return a record of the change that AddAttr
 * collects for the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Features
{
    /// <summary>
    /// 技能临时属性(查对应列表，一项一项补充，叠层数技能)
    /// </summary>
    public class AddSkillTempAttr : SkillBase
    {
        /// <summary>
        /// Returns one record per stack added or removed. The list is empty when the conditions
        /// fail, there are no targets, or every target already carries the right count.
        /// </summary>
        public static List<UnitActExInfo> AddAttr(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, UnitActInfo mainInfo,
            UnitActInfo otherInfo, int tacticLv)
        {
            var res = new List<UnitActExInfo>();
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv)) return res;
            var listObj = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);
            foreach (var obj in listObj)
            {
                if (!obj.IsDeath)
                {
                    int nNum = 0;
                    // EffArgs[0] is the share of health lost per stack, in ten-thousandths, and
                    // EffArgs[1] is the stack cap. For example, 1000 gives a step of 0.1.
                    float fRate = int.Parse(effectInfo.EffArgs[0]) / 10000f;    
                    int nMaxCount = int.Parse(effectInfo.EffArgs[1]);

                    // Stacks equal the lost fraction divided by the step, floored and then capped.
                    // With a step of 0.1, Hp 350 of HpMax 1000 is 0.65 lost, which floors to 6 and
                    // is capped to 5 when EffArgs[1] is 5.
                    float iBloodCount = UnityEngine.Mathf.Min(UnityEngine.Mathf.Floor((1 - (float)obj.Attr.Hp / (float)obj.Attr.HpMax) / fRate), nMaxCount);
                    

                    // A unit with too little health lost counts as zero stacks, so stacks it already
                    // carries are removed below.
                    if (iBloodCount <= 0)
                    {
                        iBloodCount = 0;
                    }

                    // The current stack count is the number of times skillBuffId occurs in
                    // ExtraSkills, so repeated entries in that list are exactly what is counted.
                    foreach(var skillId in obj.ExtraSkills)
                    {
                        if (skillId == skillBuffId)
                        {
                            nNum++;
                        }
                    }

                    // Only the difference is applied: going from 2 stacks to 5 adds three, going
                    // from 5 to 2 removes three, and equal counts change nothing.
                    if (nNum < iBloodCount)
                    {
                        for (int i = 0; i < (iBloodCount - nNum); ++i)//增加属性
                        {
                            UnitActExInfo unitActExInfo = SetTempAttr(effectInfo, obj, skillBuffId);
                            if(unitActExInfo != null)
                            {
                                // Records from this path carry no buff id and are not marked as
                                // skill actions.
                                unitActExInfo.SkillBuffId = "";//初始化Buff Id
                                unitActExInfo.isSkill = false;
                                res.Add(unitActExInfo);
                            }  
                        }                   
                    }
                    else if (nNum > iBloodCount)//减少属性
                    {
                        for (int i = 0; i < (nNum - iBloodCount); ++i)
                        {
                            UnitActExInfo unitActExInfo = RemoveTempAttr(effectInfo, obj, skillBuffId);
                            if (unitActExInfo != null)
                            {
                                unitActExInfo.SkillBuffId = "";//初始化Buff Id
                                unitActExInfo.isSkill = false;
                                res.Add(unitActExInfo);
                            }
                        }
                    }
                }
            }
           return res;
        }


        /// <summary>
        /// Builds one stack's worth of attributes from EffArgs pairs (type name, value) starting at
        /// index 2 and gives them to the target under the skill id. It returns null only for a null
        /// effect. With no non-empty type name it still returns a record, but nothing is applied to
        /// the target.
        /// </summary>
        protected static UnitActExInfo SetTempAttr(SkillEffectInfo effectInfo, UnitProps target, string skil)
        {
            if (effectInfo == null)
            {
                return null;
            }
            UnitActExInfo actExInfo = new UnitActExInfo
            {
                Unit = target,
                Type = SkillDamageType.AddAttr
            };
            for (int i = 2; i < effectInfo.EffArgs.Count; i += 2)
            {
                if (!string.IsNullOrEmpty(effectInfo.EffArgs[i]))
                {
                    // Enum.Parse takes the attribute name as written and throws on an unknown
                    // name; the entry at the next index must parse as an integer.
                    AttrTypes type = ((AttrTypes)Enum.Parse(typeof(AttrTypes), effectInfo.EffArgs[i]));
                    AttrItem item = new AttrItem
                    {
                        Type = type,
                        Value = int.Parse(effectInfo.EffArgs[i + 1])
                    };
                    if (actExInfo.PassiveSkillAttr == null)
                    {
                        actExInfo.PassiveSkillAttr = new PassiveSkillAttrInfo();
                    }
                    actExInfo.PassiveSkillAttr.Skill = skil;
                    actExInfo.PassiveSkillAttr.AttrList.Add(item);
                }
            }
            if (actExInfo.PassiveSkillAttr != null)//添加属性到目标身上
            {
                target.AddExtraSkills(actExInfo.PassiveSkillAttr.Skill, actExInfo.PassiveSkillAttr.AttrList);
            }
            return actExInfo;
        }

        /// <summary>
        /// Mirrors SetTempAttr, but negates each value and hands the list to RemoveExtraSkills, so
        /// one call takes back one stack built from the same EffArgs.
        /// </summary>
        protected static UnitActExInfo RemoveTempAttr(SkillEffectInfo effectInfo, UnitProps target, string skil)
        {
            if (effectInfo == null)
            {
                return null;
            }
            UnitActExInfo actExInfo = new UnitActExInfo
            {
                Unit = target,
                Type = SkillDamageType.RemoveAttr
            };
            for (int i = 2; i < effectInfo.EffArgs.Count; i += 2)
            {
                if (!string.IsNullOrEmpty(effectInfo.EffArgs[i]))
                {
                    AttrTypes type = ((AttrTypes)Enum.Parse(typeof(AttrTypes), effectInfo.EffArgs[i]));
                    AttrItem item = new AttrItem
                    {
                        Type = type,
                        Value = -int.Parse(effectInfo.EffArgs[i + 1])
                    };
                    if (actExInfo.PassiveSkillAttr == null)
                    {
                        actExInfo.PassiveSkillAttr = new PassiveSkillAttrInfo();
                    }
                    actExInfo.PassiveSkillAttr.Skill = skil;
                    actExInfo.PassiveSkillAttr.AttrList.Add(item);
                }
            }

            if (actExInfo.PassiveSkillAttr != null)//从目标身上移除属性
            {
                target.RemoveExtraSkills(actExInfo.PassiveSkillAttr.Skill, actExInfo.PassiveSkillAttr.AttrList);
            }
            return actExInfo;
        }
    }
}
