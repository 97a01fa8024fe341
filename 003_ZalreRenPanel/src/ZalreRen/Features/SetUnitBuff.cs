/*
 * Applies configured buffs to battle units and reports each application as UnitActExInfo entries.
 * GetUnitAddBuffList checks the skill effect's conditions, picks targets, rolls or resolves a hit
 * for each one, and passes successful hits to SetBuff. SetBuff reads the buff config and decides
 * through BattleFeatures.Instance whether to replace, stack or add a buff. It then updates the
 * target's control or abnormal counters, fills in attacker details, and appends any shield entries
 * from SetBuffType. The static CreateBuff, AddBuff and RemoveBuff change a target's Buff list and
 * append attribute deltas to its Attr collection.
 */
using System.Collections.Generic;
using ZalreRen.Models.BattleModels;
using Melvitor;
using ZalreRen.Models.AttributeModel;
using ZalreRen.ClientHelper;
using System;

namespace ZalreRen.Features
{
    public class SetUnitBuff : SkillBase
    {
        public static List<UnitActExInfo> GetUnitAddBuffList(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId,
            UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit, int tacticLv)
        {
            List<UnitActExInfo> unitActList = new List<UnitActExInfo>();
            // Failing conditions or an empty EffArgs[1] returns an empty list, not null.
            // EffArgs[1] is the suffix of the buff key, prefixed with "SkillInfoConfig." below.
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv) || string.IsNullOrEmpty(effectInfo.EffArgs[1]))
            {
                return unitActList;
            }
            List<UnitProps> unitPropsList = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);
            // The trigger is recorded before any roll, so skillBuffId lands in TriggerBuffs even
            // when every target misses or no target is found.
            Unit.TriggerBuffs.Add(skillBuffId);
            // EffArgs[0] is the hit chance on the same scale as the 0 to 10000 roll. int.Parse
            // throws if it is not a number.
            int buffHit = int.Parse(effectInfo.EffArgs[0]);
            foreach (var tar in unitPropsList)
            {
                int randomValue = BattleHelper.GetRandNum(0, 10000);
                // Hit when the roll does not exceed the chance: with buffHit 3000, a roll of 2500
                // hits and a roll of 3500 misses.
                bool hasHit = buffHit - randomValue >= 0;
                AttrTypes controlType = BattleHelper.GetControlType("SkillInfoConfig." + effectInfo.EffArgs[1]);

                int buffTipState = 0;
                // For a control buff the random roll above is discarded, and isHitControl alone
                // decides the hit.
                if (controlType != AttrTypes.None)
                {
                    hasHit = BattleHelper.isHitControl(effectInfo, Unit, tar, controlType);
                    if (hasHit)
                    {
                        // A nonzero state means the target resisted the control in some way. It
                        // blocks the buff and produces only a tip entry.
                        buffTipState = BattleHelper.GetControlDefState(effectInfo, Unit, tar, controlType);
                    }
                }

                // A plain miss (state 0, no hit) adds nothing to the list for this target.
                if (hasHit && buffTipState == 0)
                {
                    List<UnitActExInfo> setBuffList = SetBuff("SkillInfoConfig." + effectInfo.EffArgs[1], Unit, tar, effectInfo, mainInfo, otherInfo, AllUnit, 1);
                    if (setBuffList != null)
                    {
                        unitActList.AddRange(setBuffList);
                    }
                }
                else if (buffTipState != 0)
                {
                    // The tip entry carries only BuffTipState and isSkill, with no Unit or Buff
                    // set.
                    UnitActExInfo unitActExInfo = new UnitActExInfo();
                    unitActExInfo.BuffTipState = buffTipState;
                    unitActExInfo.isSkill = false;
                    unitActList.Add(unitActExInfo);
                }
            }
            return unitActList;
        }

        /// <summary>
        /// Returns null when buffKey has no config. Otherwise the first element is always this
        /// buff's own entry, followed by any effect entries. Count is used only when a buff is
        /// created, not when it is stacked.
        /// </summary>
        public static List<UnitActExInfo> SetBuff(string buffKey, UnitProps Unit, UnitProps target, SkillEffectInfo effectInfo,
            UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit, int Count = 1)
        {
            BuffInfo buffInfo = DataStorage.GetObject<BuffInfo>(buffKey);
            if (buffInfo == null)
                return null;

            List<UnitActExInfo> unitExList = new List<UnitActExInfo>();
            UnitActExInfo unitActExInfo = new UnitActExInfo();
            unitActExInfo.Unit = target;
            unitActExInfo.BuffType = BuffActPointType.Add;
            unitActExInfo.SkillBuffId = buffInfo.Id;
            unitActExInfo.isSkill = false;
            unitActExInfo.ActionId = effectInfo.ActionID;
            unitActExInfo.Type = SkillDamageType.Buff;

            // A nonempty ActionId marks the target as attacked.
            if (!string.IsNullOrEmpty(unitActExInfo.ActionId))
            {
                unitActExInfo.BeAttacked = true;
            }

            // Replacement priority: first a lower-level buff the target holds from the new buff's
            // group. If there is none and the new buff is a control buff, the first control buff
            // the target holds is replaced instead.
            string oldKey = GetReplaceableBuff(target.GetBuffList(), buffKey);
            if (string.IsNullOrEmpty(oldKey) && buffInfo.IsControl > 0)
            {
                oldKey = GetControlBuff(target.GetBuffList());
            }
            string sameKey = SetUnitBuffEx.GetEqualGroupIdByBuffId(target.GetBuffList(), buffKey);
            if (!string.IsNullOrEmpty(oldKey))
            {
                unitActExInfo.Buff = buffKey;
                unitActExInfo.BuffType = BuffActPointType.Replace;
                unitActExInfo.ReplaceBuffId = oldKey;
                // The old buff is removed before the new one is created, so both are never on the
                // target at once.
                BattleFeatures.Instance.RemoveBuff(oldKey, target);
                BattleFeatures.Instance.CreateBuff(buffKey, target, Unit, Count);
            }
            else if (target.GetBuffList().Contains(buffKey) || !string.IsNullOrEmpty(sameKey))
            {
                // Stacking goes onto the equal-group buff when one exists, otherwise onto buffKey
                // itself.
                string key = buffKey;
                if (!string.IsNullOrEmpty(sameKey))
                {
                    key = sameKey;
                }

                UnitBuffInfo info = target.GetBuffInfo(key);
                // Below the configured maximum one stack is added to key. At the maximum, only the
                // counters are reset and no stack is added.
                if (info.Count < buffInfo.Count)
                {
                    unitActExInfo.Buff = key;
                    unitActExInfo.BuffType = BuffActPointType.Update;
                    BattleFeatures.Instance.AddBuff(key, target, Unit, AllUnit, 1, buffKey);
                }
                else
                {
                    unitActExInfo.BuffType = BuffActPointType.Update;
                    unitActExInfo.Buff = buffKey;
                    // ActCount ends at 0 together with BeAtkCount; the entry still reports Update
                    // with buffKey.
                    info.ActCount = -1;
                    info.BeAtkCount = 0;
                    info.ActCount = 0;
                }
            }
            else if (!target.GetBuffList().Contains(buffKey))
            {
                unitActExInfo.BuffType = BuffActPointType.Add;
                unitActExInfo.Buff = buffKey;
                BattleFeatures.Instance.CreateBuff(buffKey, target, Unit, Count);
            }

            // Counters increase on every application, including replace and update. A buff that is
            // both control and abnormal increases only ControlCount, but still takes the abnormal
            // attacker branch below.
            if (buffInfo.IsControl > 0)
            {
                // IsControl serves as the index into ControlCount, so its values must lie within
                // that collection's range.
                target.ControlCount[(int)buffInfo.IsControl]++;
                unitActExInfo.ControlCount = target.ControlCount;
            }
            else if (buffInfo.IsAbnormal > 0)
            {
                target.AbnormalCount[(int)buffInfo.IsAbnormal]++;
                unitActExInfo.AbnormalCount = target.AbnormalCount;
            }

            if (buffInfo.IsAbnormal > 0)
            {
                // Falls back to the equal-group entry when the stack went onto sameKey rather than
                // buffKey.
                UnitBuffInfo buff = target.GetBuffInfo(buffKey) ?? target.GetBuffInfo(sameKey);
                // Finds the unit recorded as the buff's applier by battle position and side,
                // relative to the caster.
                UnitProps unitProps = GetUnitByPosAndEnemy(AllUnit, buff.AtkUnitPos, buff.AtkUnitIsEnemy, Unit);
                switch (buffInfo.IsAbnormal)
                {
                    case (int)AbnormalBuffType.AbnormalBuffType_3:
                        {
                            // Type 3 compares by HpRate, types 4 and 5 by Atk. The unit chosen by
                            // UnitComparison supplies the attacker side, position and attributes.
                            UnitProps mtkUnit = BattleFeatures.UnitComparison(unitProps, Unit, AttrTypes.HpRate);
                            unitActExInfo.AtkUnitIsEnemy = mtkUnit.IsEnemy;
                            unitActExInfo.AtkUnitPos = mtkUnit.BattlePos;
                            unitActExInfo.AtkAttr = mtkUnit.Attr;
                            break;
                        }
                    case (int)AbnormalBuffType.AbnormalBuffType_4:
                        {
                            UnitProps atkUnit = BattleFeatures.UnitComparison(unitProps, Unit, AttrTypes.Atk);
                            unitActExInfo.AtkUnitIsEnemy = atkUnit.IsEnemy;
                            unitActExInfo.AtkUnitPos = atkUnit.BattlePos;
                            unitActExInfo.AtkAttr = atkUnit.Attr;
                            break;
                        }
                    case (int)AbnormalBuffType.AbnormalBuffType_5:
                        {
                            UnitProps atkUnit = BattleFeatures.UnitComparison(unitProps, Unit, AttrTypes.Atk);
                            unitActExInfo.AtkUnitIsEnemy = atkUnit.IsEnemy;
                            unitActExInfo.AtkUnitPos = atkUnit.BattlePos;
                            unitActExInfo.AtkAttr = atkUnit.Attr;
                            break;
                        }
                    default:
                        {
                            // Other abnormal types report the caster as the attacker.
                            unitActExInfo.AtkAttr = Unit.Attr;
                            unitActExInfo.AtkUnitIsEnemy = Unit.IsEnemy;
                            unitActExInfo.AtkUnitPos = Unit.BattlePos;
                            break;
                        }
                }
                
            }
            else
            {
                unitActExInfo.AtkAttr = Unit.Attr;
                unitActExInfo.AtkUnitIsEnemy = Unit.IsEnemy;
                unitActExInfo.AtkUnitPos = Unit.BattlePos;
            }
            unitActExInfo.Shield = null;
            unitActExInfo.TypeParam = Count;
            unitExList.Add(unitActExInfo);
            // Effect entries come after the buff entry and are skipped when the effect group
            // yields none.
            var effList = SetBuffType(buffInfo, Unit, target, mainInfo, otherInfo, oldKey);
            if (effList != null && effList.Count > 0)
            {
                unitExList.AddRange(effList);
            }

            return unitExList;
        }

        /// <summary>
        /// Sets the stack count to 1 whatever it was before, and appends one attribute delta built
        /// from the buff's config. HpRate values are also written as Hp, and MpRate values as Mp.
        /// An empty BuffId, null target or missing config leaves everything unchanged.
        /// </summary>
        public static void CreateBuff(string BuffId, UnitProps target, UnitActExInfo info)
        {
            BuffInfo buffInfo = DataStorage.GetObject<BuffInfo>(BuffId);
            if (string.IsNullOrEmpty(BuffId) || target == null || buffInfo == null)
            {
                return;
            }

            UnitBuffInfo unitInfo = target.GetBuffInfo(BuffId);
            if (unitInfo == null)
            {
                unitInfo = new UnitBuffInfo();
                unitInfo.Buff = BuffId;
                unitInfo.Count = 0;
                target.Buff.Add(unitInfo);
            }

            AllAttrValue res = new AllAttrValue();
            foreach (var item in buffInfo.Attr)
            {
                res.SetValue(item.Type, item.Value);

                if (item.Type == AttrTypes.HpRate)
                {
                    res.SetValue(AttrTypes.Hp, item.Value);
                }
                else if (item.Type == AttrTypes.MpRate)
                {
                    res.SetValue(AttrTypes.Mp, item.Value);
                }
            }

            target.Attr.Add(res);
            unitInfo.Count = 1;
            info.Buff = BuffId;
            info.Attr = res;
            // ActCount is reset to -1 on every successful create.
            unitInfo.ActCount = -1;
        }

        /// <summary>
        /// Adds one stack while under the configured maximum. For example, with a maximum of 3 and
        /// a count of 2, one delta is appended and the count becomes 3. At a count of 3 no delta is
        /// appended, but ActCount is still reset to -1.
        /// </summary>
        public static void AddBuff(string BuffId, UnitProps target, UnitActExInfo info)
        {
            BuffInfo buffInfo = DataStorage.GetObject<BuffInfo>(BuffId);
            if (string.IsNullOrEmpty(BuffId) || target == null || buffInfo == null)
            {
                return;
            }

            UnitBuffInfo unitInfo = target.GetBuffInfo(BuffId);
            if (unitInfo == null)
            {
                unitInfo = new UnitBuffInfo();
                unitInfo.Buff = BuffId;
                unitInfo.Count = 0;
                target.Buff.Add(unitInfo);
            }

            if (unitInfo.Count < buffInfo.Count)
            {
                AllAttrValue res = new AllAttrValue();
                foreach (var item in buffInfo.Attr)
                {
                    res.SetValue(item.Type, item.Value);

                    if (item.Type == AttrTypes.HpRate)
                    {
                        res.SetValue(AttrTypes.Hp, item.Value);
                    }
                    else if (item.Type == AttrTypes.MpRate)
                    {
                        res.SetValue(AttrTypes.Mp, item.Value);
                    }
                }
                target.Attr.Add(res);
                unitInfo.Count += 1;
                // Clamps the count so it cannot pass the configured maximum.
                unitInfo.Count = Math.Min(unitInfo.Count, buffInfo.Count);
                info.Buff = BuffId;
                info.Attr = res;
            }

            unitInfo.ActCount = -1;
        }
        /// <summary>
        /// Reverses a buff by appending a negated delta scaled by the current stack count: Atk 50
        /// at 3 stacks appends Atk -150. It then drops the buff from the target. A null target, an
        /// unheld buff or missing config returns without any change.
        /// </summary>
        public static void RemoveBuff(string BuffId, UnitProps target)
        {
            if (target == null)
            {
                return;
            }

            UnitBuffInfo buffInfo = target.GetBuffInfo(BuffId);
            if (buffInfo == null)
            {
                return;
            }

            BuffInfo carrier = DataStorage.GetObject<BuffInfo>(BuffId);
            // The stack count is read before the entry is removed, because the scaling needs it.
            int count = buffInfo.Count;
            if (carrier == null)
                return;
            AllAttrValue res = new AllAttrValue();
            foreach (var item in carrier.Attr)
            {
                res.SetValue(item.Type, -item.Value * count);

            }
            target.Attr.Add(res);
            target.RemoveBuff(BuffId);
        }
        /// <summary>
        /// Returns the first held buff in the new buff's group with a strictly lower Lv, or an
        /// empty string. A buff of equal level is never replaced.
        /// </summary>
        private static string GetReplaceableBuff(List<string> buffList, string buffId)
        {
            BuffInfo addBuffInfo = DataStorage.GetObject<BuffInfo>(buffId);
            List<BuffInfo> selectBuff = BattleHelper.GetBuffGroupList(addBuffInfo.Group);
            foreach (var buff in selectBuff)
            {
                if (buffList.Contains(buff.Id) && buff.Lv < addBuffInfo.Lv)
                {
                    return buff.Id;
                }
            }

            return "";
        }

        /// <summary>
        /// Returns the id of the first held buff whose config marks it as control, in list order.
        /// Ids without config are skipped. Returns an empty string if none matches.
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

        /// <summary>
        /// Returns null when the buff's effect group is empty or missing. Only BeAtkShield effects
        /// produce entries, and only when SetShield returns one. All other effect types, listed or
        /// not, add nothing.
        /// </summary>
        private static List<UnitActExInfo> SetBuffType(BuffInfo buffInfo, UnitProps Unit, UnitProps target,
            UnitActInfo mainInfo, UnitActInfo otherInfo, string oldKey)
        {
            List<SkillEffectInfo> skillEffectInfoList = BattleHelper.GetSkillEffectListByGroupId(buffInfo.Effect);
            if (skillEffectInfoList == null || skillEffectInfoList.Count <= 0)
            {
                return null;
            }

            List<UnitActExInfo> res = new List<UnitActExInfo>();
            for (int i = 0; i < skillEffectInfoList.Count; i++)
            {
                switch (skillEffectInfoList[i].EffectType)
                {
                    case (int)SkillEffect.BuffTrigger:
                        // Inside this switch, continue and break both move on to the next effect.
                        continue;
                    case (int)SkillEffect.BeAtkShield:
                        {
                            UnitActExInfo unitActExInfo = SetShieldBuff.SetShield(skillEffectInfoList[i], Unit, target, buffInfo.Id);
                            if (unitActExInfo != null)
                            {
                                res.Add(unitActExInfo);
                            }
                            break;
                        }
                    case (int)SkillEffect.BeAtkEx_src_AtkCount:
                    case (int)SkillEffect.BeAtkEx_src_DmgRate_HihtChance:
                    case (int)SkillEffect.BeAtkEx_src_Atk:
                    case (int)SkillEffect.BeAtkEx_tar_Atk:
                    case (int)SkillEffect.BeAtkEx_tar_MaxHp:
                    case (int)SkillEffect.BeAtkEx_tar_MissingHp:
                        {
                            continue;
                        }
                }
            }
            return res;
        }
    }
}
