/*
 * Builds the battle actions for a skill effect that puts one or more buffs on units.
 * GetUnitAddBuffList reads the effect's arguments and rolls a chance for each target. Each target
 * that passes goes to SetBuff, which decides per buff whether to replace an existing buff, stack
 * onto it, refresh it or create it, then adds shield actions through SetBuffType. CreateBuff,
 * AddBuff and RemoveBuff keep a unit's buff entries and its Attr list in step: they add a copy of
 * the config's attribute values per stack and subtract all stacks on removal. The lookup helpers
 * read buff configs from DataStorage and return an empty string when nothing matches, which
 * callers test with string.IsNullOrEmpty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.ClientHelper;
using ZalreRen.Models;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.AttributeModel;
using UnityEngine;
using Melvitor;

namespace ZalreRen.Features
{
    public class SetUnitBuffEx : SkillBase
    {
        #region 获得单位列表
        /// <summary>
        /// Returns an empty list when the effect's conditions fail or its second argument is empty;
        /// otherwise it returns the entries for every target that passed the chance roll. EffArgs
        /// is laid out as [0] the chance against the roll, [1] and [2] the stack-count range, and
        /// [3] onward the buff config ids.
        /// </summary>
        public static List<UnitActExInfo> GetUnitAddBuffList(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit, int tacticLv)
        {
            List<UnitActExInfo> list = new List<UnitActExInfo>();
            // Checking EffArgs[1] here, before the int.Parse calls below, means an empty minimum
            // yields no actions instead of a parse exception.
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv) || string.IsNullOrEmpty(effectInfo.EffArgs[1]))
            {
                return list;
            }
            var targetList = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);
            // The trigger is recorded once the conditions pass and before any roll, so it is
            // recorded even when every target misses.
            Unit.TriggerBuffs.Add(skillBuffId);
            int randomValue = int.Parse(effectInfo.EffArgs[0]);
            int cantiyVal = 0;
            int min = int.Parse(effectInfo.EffArgs[1]);
            int max = int.Parse(effectInfo.EffArgs[2]);
            // Equal bounds skip the random call, so min 2 and max 2 always give 2 stacks, while
            // min 1 and max 3 take whatever BattleHelper.GetRandNum returns for that range. All
            // targets share this one count.
            if (min == max)
            {
                cantiyVal = min;
            }
            else
            {
                cantiyVal = BattleHelper.GetRandNum(min, max);
            }
            List<string> buffIds = new List<string>();
            for (int i = 3; i < effectInfo.EffArgs.Count; i++)
            {
                // The prefix makes each id match the keys that DataStorage.GetObject<BuffInfo>
                // looks up in SetBuff.
                buffIds.Add("SkillInfoConfig." + effectInfo.EffArgs[i]);
            }

            foreach (var unit in targetList)
            {
                // A fresh roll is made per target, and the buff lands when the roll does not
                // exceed randomValue. With randomValue 3000, a roll of 2500 applies it and a roll
                // of 3500 skips that target.
                var rd = BattleHelper.GetRandNum(0, 10000);
                if (randomValue - rd >= 0)
                {
                    var data = SetBuff(buffIds, cantiyVal, Unit, unit, effectInfo, mainInfo, otherInfo, AllUnit);
                    if (data != null)
                    {
                        list.AddRange(data);
                    }
                }
            }
            return list;
        }
        #endregion

        #region 具体添加方法
        /// <summary>
        /// Handles one target. Each buff id whose config is found adds one entry reporting Create,
        /// Replace, Add or Update, plus any shield entries, while the BattleFeatures calls change
        /// the target's buff state. Ids with no config are skipped without an entry.
        /// </summary>
        private static List<UnitActExInfo> SetBuff(List<string> buffIds, int Count, UnitProps Unit, UnitProps target, SkillEffectInfo effectInfo, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
        {
            bool isSetActionId = false;
            List<UnitActExInfo> list = new List<UnitActExInfo>();
            for (int k = 0; k < buffIds.Count; k++)
            {
                var buffInfo = DataStorage.GetObject<BuffInfo>(buffIds[k]);
                if (buffInfo != null)
                {
                    var actInfo = new UnitActExInfo();
                    actInfo.Unit = target;
                    actInfo.BuffType = BuffActPointType.Create;
                    actInfo.SkillBuffId = buffInfo.Id;
                    actInfo.isSkill = false;
                    // Only the first entry produced carries the effect's ActionID, so the action
                    // plays once for the whole set of buffs.
                    if (!isSetActionId && !string.IsNullOrEmpty(effectInfo.ActionID))
                    {
                        actInfo.ActionId = effectInfo.ActionID;
                        isSetActionId = true;
                    }
                    actInfo.Type = SkillDamageType.Buff;
                    // Replacement is checked first: a lower-level buff of the same group on the
                    // target, or, for a control buff, any control buff the target already has. For
                    // example, if the target holds level 1 of a group and level 2 arrives, level 1
                    // is removed and level 2 created.
                    var replaceBuffId = GetReplaceableBuff(target.GetBuffList(), buffIds[k]);
                    if (string.IsNullOrEmpty(replaceBuffId) && buffInfo.IsControl > 0)
                    {
                        replaceBuffId = GetControlBuff(target.GetBuffList());
                    }
                    // Read before any change to the target, this is the first buff on the target
                    // that shares this buff's group, possibly the same id. It picks which existing
                    // entry gets stacked or refreshed below.
                    string eqKey = GetEqualGroupIdByBuffId(target.GetBuffList(), buffIds[k]);
                    if (!string.IsNullOrEmpty(replaceBuffId))
                    {
                        actInfo.Buff = buffIds[k];
                        actInfo.BuffType = BuffActPointType.Replace;
                        actInfo.ReplaceBuffId = replaceBuffId;
                        // Removal comes before creation, so the old buff's attribute values are
                        // taken off the target before the new buff's values are added.
                        BattleFeatures.Instance.RemoveBuff(replaceBuffId, target);
                        BattleFeatures.Instance.CreateBuff(buffIds[k], target, Unit, Count);
                    }
                    else if (target.GetBuffList().Contains(buffIds[k]) || !string.IsNullOrEmpty(eqKey))
                    {
                        var tKey = buffIds[k];
                        if (!string.IsNullOrEmpty(eqKey))
                        {
                            tKey = eqKey;
                        }
                        var buff = target.GetBuffInfo(tKey);
                        // Stacks are added while the existing entry is under the config's Count
                        // cap; at the cap the entry's counters are only reset and the entry
                        // reports Update. With cap 3, an entry at 2 stacks gains one, while an
                        // entry at 3 is refreshed instead.
                        if (buff.Count < buffInfo.Count)
                        {
                            actInfo.Buff = tKey;
                            actInfo.BuffType = BuffActPointType.Add;
                            BattleFeatures.Instance.AddBuff(tKey, target, Unit, AllUnit, Count, buffIds[k]);
                        }
                        else
                        {
                            actInfo.BuffType = BuffActPointType.Update;
                            actInfo.Buff = buffIds[k];
                            buff.ActCount = -1;
                            buff.BeAtkCount = 0;
                            buff.ActCount = 0;
                        }
                    }
                    else if (!target.GetBuffList().Contains(buffIds[k]))
                    {
                        actInfo.BuffType = BuffActPointType.Create;
                        actInfo.Buff = buffIds[k];
                        BattleFeatures.Instance.CreateBuff(buffIds[k], target, Unit, Count);
                    }
                    // Control buffs bump the target's control tally at the index given by
                    // IsControl; otherwise abnormal buffs bump the abnormal tally at IsAbnormal.
                    // The entry then receives the target's tally after the increment.
                    if (buffInfo.IsControl > 0)
                    {
                        target.ControlCount[buffInfo.IsControl]++;
                        actInfo.ControlCount = target.ControlCount;
                    }
                    else if (buffInfo.IsAbnormal > 0)
                    {
                        target.AbnormalCount[buffInfo.IsAbnormal]++;
                        actInfo.AbnormalCount = target.AbnormalCount;
                    }
                    if (buffInfo.IsAbnormal > 0)
                    {
                        // Looks up the buff entry now on the target, falling back to the
                        // same-group entry, and uses its recorded attacker side and position to
                        // find the unit the buff is credited to.
                        var buffInfo1 = target.GetBuffInfo(buffIds[k]) ?? target.GetBuffInfo(eqKey);
                        var refUnit = GetUnitByPosAndEnemy(AllUnit, buffInfo1.AtkUnitPos, buffInfo1.AtkUnitIsEnemy, Unit);
                        // For abnormal kinds 2, 3 and 4, the entry takes side, position and
                        // attributes from whatever BattleFeatures.UnitComparison returns for
                        // refUnit against the caster on Atk. Any other kind, and every
                        // non-abnormal buff below, uses the caster.
                        switch (buffInfo.IsAbnormal)
                        {
                            case 2:
                                var getCountAtkUnitInfo = BattleFeatures.UnitComparison(refUnit, Unit, AttrTypes.Atk);
                                actInfo.AtkUnitIsEnemy = getCountAtkUnitInfo.IsEnemy;
                                actInfo.AtkUnitPos = getCountAtkUnitInfo.BattlePos;
                                actInfo.AtkAttr = getCountAtkUnitInfo.Attr;
                                break;
                            case 3:
                                var getBleedCountAtkUnitInfo = BattleFeatures.UnitComparison(refUnit, Unit, AttrTypes.Atk);
                                actInfo.AtkUnitIsEnemy = getBleedCountAtkUnitInfo.IsEnemy;
                                actInfo.AtkUnitPos = getBleedCountAtkUnitInfo.BattlePos;
                                actInfo.AtkAttr = getBleedCountAtkUnitInfo.Attr;
                                break;
                            case 4:
                                var gettoxicosisBleedCountAtkUnitInfo = BattleFeatures.UnitComparison(refUnit, Unit, AttrTypes.Atk);
                                actInfo.AtkUnitIsEnemy = gettoxicosisBleedCountAtkUnitInfo.IsEnemy;
                                actInfo.AtkUnitPos = gettoxicosisBleedCountAtkUnitInfo.BattlePos;
                                actInfo.AtkAttr = gettoxicosisBleedCountAtkUnitInfo.Attr;
                                break;
                            default:
                                actInfo.AtkAttr = Unit.Attr;
                                actInfo.AtkUnitIsEnemy = Unit.IsEnemy;
                                actInfo.AtkUnitPos = Unit.BattlePos;
                                break;
                        }

                    }
                    else
                    {
                        actInfo.AtkAttr = Unit.Attr;
                        actInfo.AtkUnitIsEnemy = Unit.IsEnemy;
                        actInfo.AtkUnitPos = Unit.BattlePos;
                    }
                    actInfo.Shield = null;
                    actInfo.TypeParam = Count;
                    list.Add(actInfo);
                    // Shield effects run once per stack, so a Count of 3 calls SetBuffType three
                    // times and can add three entries for each type-900 effect.
                    for (int o = 0; o < Count; o++)
                    {
                        var buffList = SetBuffType(buffInfo, Unit, target, mainInfo, otherInfo, replaceBuffId);
                        if (buffList != null && buffList.Count > 0)
                        {
                            list.AddRange(buffList);
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 创建状态
        /// </summary>
        /// <param name="BuffId"></param>
        /// <param name="target"></param>
        public static void CreateBuff(string BuffId, UnitProps target, UnitActExInfo info)
        {
            // Does nothing when the id is empty, the target is null or no config exists. Otherwise
            // it pushes one copy of the config's attribute values onto target.Attr and into info,
            // then sets the stack count to exactly 1 rather than incrementing it.
            var skillInfo = DataStorage.GetObject<BuffInfo>(BuffId);
            if (string.IsNullOrEmpty(BuffId) || target == null || skillInfo == null)
            {
                return;
            }
            // Reuses the target's existing entry if there is one; otherwise it adds a fresh entry
            // with zero stacks to target.Buff.
            var buff = target.GetBuffInfo(BuffId);
            if (buff == null)
            {
                buff = new UnitBuffInfo();
                buff.Buff = BuffId;
                buff.Count = 0;
                target.Buff.Add(buff);
            }
            var attrValue = new AllAttrValue();
            foreach (var item in skillInfo.Attr)
            {
                attrValue.SetValue(item.Type, item.Value);
                if (item.Type == AttrTypes.AtkRate)
                {
                    attrValue.SetValue(AttrTypes.AtkRate, item.Value);
                }
                else if (item.Type == AttrTypes.DefRate)
                {
                    attrValue.SetValue(AttrTypes.DefRate, item.Value);
                }
            }
            target.Attr.Add(attrValue);
            buff.Count = 1;
            info.Buff = BuffId;
            info.Attr = attrValue;
            buff.ActCount = -1;
        }

        /// <summary>
        /// 添加状态
        /// </summary>
        /// <param name="BuffId"></param>
        /// <param name="target"></param>
        public static void AddBuff(string BuffId, UnitProps target, UnitActExInfo info)
        {
            // Adds one stack's attribute values only while the stack count is below the config's
            // Count cap, and Math.Min keeps the count at the cap. With cap 3, an entry at 2 stacks
            // becomes 3; at 3 nothing is added and info is not filled. ActCount is reset to -1 in
            // both cases.
            var skillInfo = DataStorage.GetObject<BuffInfo>(BuffId);
            if (string.IsNullOrEmpty(BuffId) || target == null || skillInfo == null)
            {
                return;
            }
            var buff = target.GetBuffInfo(BuffId);
            if (buff == null)
            {
                buff = new UnitBuffInfo();
                buff.Buff = BuffId;
                buff.Count = 0;
                target.Buff.Add(buff);
            }
            if (buff.Count < skillInfo.Count)
            {
                var attrValue = new AllAttrValue();
                foreach (var item in skillInfo.Attr)
                {
                    attrValue.SetValue(item.Type, item.Value);
                    if (item.Type == AttrTypes.AtkRate)
                    {
                        attrValue.SetValue(AttrTypes.AtkRate, item.Value);
                    }
                    else if (item.Type == AttrTypes.DefRate)
                    {
                        attrValue.SetValue(AttrTypes.DefRate, item.Value);
                    }
                }
                target.Attr.Add(attrValue);
                buff.Count = Math.Min(buff.Count + 1, skillInfo.Count);
                info.Buff = BuffId;
                info.Attr = attrValue;
            }
            buff.ActCount = -1;
        }

        /// <summary>
        /// 移除状态
        /// </summary>
        /// <param name="BuffId"></param>
        /// <param name="target"></param>
        public static void RemoveBuff(string BuffId, UnitProps target)
        {
            // Undoes every stack at once by negating the config's values, multiplying them by the
            // stack count and adding the result to target.Attr. For example, +50 Atk per stack
            // with 3 stacks adds -150 Atk. When the target lacks the buff or no config exists,
            // nothing changes, including the buff entry.
            if (target == null)
            {
                return;
            }
            var buff = target.GetBuffInfo(BuffId);
            if (buff == null)
            {
                return;
            }
            var skillInfo = DataStorage.GetObject<BuffInfo>(BuffId);
            int count = buff.Count;
            if (skillInfo == null)
            {
                return;
            }
            var attrValue = new AllAttrValue();
            foreach (var item in skillInfo.Attr)
            {
                attrValue.SetValue(item.Type, -item.Value * count);
            }

            target.Attr.Add(attrValue);
            target.RemoveBuff(BuffId);

        }
        #endregion

        #region 未匹配都添加

        /// <summary>
        /// Walks the incoming buff's group and returns the first member the target already has at a
        /// lower Lv, or "" when there is none. A member at an equal or higher level is never
        /// returned.
        /// </summary>
        private static string GetReplaceableBuff(List<string> buffList, string buffId)
        {
            var curr = DataStorage.GetObject<BuffInfo>(buffId);
            var buffInfos = BattleHelper.GetBuffGroupList(curr.Group);
            foreach (var item in buffInfos)
            {
                if (buffList.Contains(item.Id) && item.Lv < curr.Lv)
                {
                    return item.Id;
                }
            }
            return "";
        }

        /// <summary>
        /// 只有唯一存在的才可以刷新
        /// </summary>
        /// <param name="buffList"></param>
        /// <param name="buffId"></param>
        /// <returns></returns>
        public static string GetEqualGroupIdByBuffId(List<string> buffList, string buffId)
        {
            // Returns the first buff on the target whose config shares the incoming buff's group,
            // possibly the same id. It returns "" when the incoming id has no config or nothing
            // matches, and target buffs without a config are skipped.
            var curr = DataStorage.GetObject<BuffInfo>(buffId);
            if (curr == null)
            {
                return "";
            }
            foreach (var item in buffList)
            {
                var buffInfo = DataStorage.GetObject<BuffInfo>(item);
                if (buffInfo != null && buffInfo.Group == curr.Group)
                {
                    return buffInfo.Id;
                }
            }
            return "";
        }

        /// <summary>
        /// Returns the first buff on the target, in list order, whose config has IsControl above
        /// zero, or "" when there is none.
        /// </summary>
        private static string GetControlBuff(List<string> buffList)
        {
            for (int i = 0; i < buffList.Count; i++)
            {
                var buffInfo = DataStorage.GetObject<BuffInfo>(buffList[i]);
                if (buffInfo != null && buffInfo.IsControl > 0)
                {
                    return buffInfo.Id;
                }
            }
            return "";
        }
        #endregion

        /// <summary>
        /// Only effect type 900, handled by SetShieldBuff.SetShield, produces entries; other effect
        /// types in the buff's group are ignored. Returns null when the group has no effects, and
        /// SetBuff checks for that.
        /// </summary>
        private static List<UnitActExInfo> SetBuffType(BuffInfo buffInfo, UnitProps Unit, UnitProps target, UnitActInfo mainInfo, UnitActInfo otherInfo, string oldKey)
        {
            var effectList = BattleHelper.GetSkillEffectListByGroupId(buffInfo.Effect);
            if (effectList == null || effectList.Count <= 0)
            {
                return null;
            }
            List<UnitActExInfo> list = new List<UnitActExInfo>();
            for (int i = 0; i < effectList.Count; i++)
            {
                switch (effectList[i].EffectType)
                {
                    case 900:
                        var actionInfo = SetShieldBuff.SetShield(effectList[i], Unit, target, buffInfo.Id);
                        if (actionInfo != null)
                        {
                            list.Add(actionInfo);
                        }
                        break;
                    default:
                        break;
                }
            }
            return list;
        }
    }
}
