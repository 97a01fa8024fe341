/*
 * Dispels buffs from the units a skill effect targets and returns one UnitActExInfo record per
 * buff removed or reduced, so the caller can play back each change. Each of the four Get... entry
 * methods checks the effect's conditions, resolves targets with GetTargetType and adds skillBuffId
 * to the caster's TriggerBuffs. It then runs its worker on each target, three of them only after a
 * per-target roll against EffArgs[0]. The workers differ in which buffs they match (ordinary,
 * abnormal, control types or groups), whether they cap how many buffs they touch, and whether they
 * cut stacks or remove the buff outright. All state changes go through BattleFeatures.Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.Collections;
using ZalreRen.ClientHelper;
using ZalreRen.Models;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Features
{
    public class RepellentUnitBuff : SkillBase
    {
        /// <summary>
        /// EffArgs[0] is a chance on a 0–10000 scale that is rolled separately for each target;
        /// EffArgs[1] and EffArgs[2] are read by RepellentBuff.
        /// </summary>
        public static List<UnitActExInfo> GetUnitRepellentBuff(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId,
            UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit, int tacticLv)
        {
            List<UnitActExInfo> exInfo = new List<UnitActExInfo>();
            // An empty EffArgs[1] ends the call before TriggerBuffs is touched, so no trigger is
            // recorded and an empty list is returned.
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv) || string.IsNullOrEmpty(effectInfo.EffArgs[1]))
            {
                return exInfo;
            }
            List<UnitProps> propsList = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);
            // This is recorded once per call as soon as the conditions pass, even if every target
            // later fails its roll.
            Unit.TriggerBuffs.Add(skillBuffId);
            int value = int.Parse(effectInfo.EffArgs[0]);
            foreach (UnitProps target2 in propsList)
            {
                int randNum = BattleHelper.GetRandNum(0, 10000);
                // For example, with EffArgs[0] = 3000 a target is dispelled only when the roll is
                // 3000 or lower.
                if (value - randNum >= 0)
                {
                    List<UnitActExInfo> sendInfo2 = RepellentBuff(effectInfo, Unit, target2, mainInfo, otherInfo, AllUnit);
                    if (sendInfo2 != null)
                    {
                        exInfo.AddRange(sendInfo2);
                    }
                }
            }
            return exInfo;
        }

        /// <summary>
        /// EffArgs[1] caps how many matching buffs are processed on the target, and EffArgs[2] is
        /// how many stacks each of them loses. Buffs are taken in the order GetBuffList returns
        /// them.
        /// </summary>
        public static List<UnitActExInfo> RepellentBuff(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
        {

            int groupCount = int.Parse(effectInfo.EffArgs[1]);
            int repCount = 0;


            List<string> buffIdList = target.GetBuffList();
            int RepCount = int.Parse(effectInfo.EffArgs[2]);

            bool b = false;
            //检查清除buff
            //清除指定数量的buff，如果动作id不为空，则添加一次该role动作
            List<UnitActExInfo> sendInfo = new List<UnitActExInfo>();
            for (int j = 0; j < buffIdList.Count; j++)
            {
                // Only buffs that pass the filter below count toward the cap; buffs that are
                // skipped do not use it up.
                if (repCount >= groupCount)
                {
                    break;
                }
                BuffInfo buffInfo = DataStorage.GetObject<BuffInfo>(buffIdList[j]);
                // Only removable buffs that are neither abnormal nor control buffs qualify, and
                // ids with no BuffInfo entry are skipped.
                if (buffInfo != null && buffInfo.IsRemove && buffInfo.IsAbnormal <= 0 && buffInfo.IsControl <= 0)
                {
                    UnitActExInfo exiInfo = new UnitActExInfo();
                    exiInfo.Unit = target;
                    // The flag gives ActionID only to the first record for this target, so the
                    // action plays once, not once per buff.
                    if (!string.IsNullOrEmpty(effectInfo.ActionID) && !b)
                    {
                        b = true;
                        exiInfo.ActionId = effectInfo.ActionID;
                    }
                    exiInfo.Type = SkillDamageType.Buff;
                    exiInfo.Buff = buffInfo.Id;
                    exiInfo.SkillBuffId = "";
                    exiInfo.isSkill = false;
                    var unitInfo = target.GetBuffInfo(buffIdList[j]);
                    // If the stacks to remove reach the buff's stack count, the buff is removed
                    // entirely; otherwise it is reduced. With EffArgs[2] = 3, a buff with 2 stacks
                    // is removed and one with 5 stacks drops to 2.
                    if (RepCount >= unitInfo.Count)
                    {
                        exiInfo.BuffType = BuffActPointType.Remove;
                        exiInfo.Buff = buffInfo.Id;
                        BattleFeatures.Instance.RemoveBuff(buffInfo.Id, target);
                        sendInfo.Add(exiInfo);
                    }
                    else
                    {
                        exiInfo.BuffType = BuffActPointType.Update;
                        exiInfo.Buff = buffInfo.Id;
                        BattleFeatures.Instance.ReduceBuff(buffInfo.Id, target, RepCount);
                        sendInfo.Add(exiInfo);
                    }
                    // The counter increases only after a matched buff has been handled, which is
                    // what the cap at the top of the loop checks.
                    repCount++;
                }
            }
            return sendInfo;

        }

        /// <summary>
        /// Same flow as GetUnitRepellentBuff, including the per-target roll on EffArgs[0], but it
        /// hands each target that passes to RepellentDefBuff.
        /// </summary>
        public static List<UnitActExInfo> GetUnitRepellentDeBuff(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId,
            UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit, int tacticLv)
        {
            List<UnitActExInfo> exInfo = new List<UnitActExInfo>();
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv) || string.IsNullOrEmpty(effectInfo.EffArgs[1]))
            {
                return exInfo;
            }
            List<UnitProps> propsList = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);
            Unit.TriggerBuffs.Add(skillBuffId);
            int value = int.Parse(effectInfo.EffArgs[0]);
            foreach (UnitProps target2 in propsList)
            {
                int randNum = BattleHelper.GetRandNum(0, 10000);
                if (value - randNum >= 0)
                {
                    List<UnitActExInfo> sendInfo2 = RepellentDefBuff(effectInfo, Unit, target2, mainInfo, otherInfo, AllUnit);
                    if (sendInfo2 != null)
                    {
                        exInfo.AddRange(sendInfo2);
                    }
                }
            }
            return exInfo;
        }

        /// <summary>
        /// Works like RepellentBuff but matches removable buffs with IsAbnormal above zero,
        /// whatever their IsControl value. An Update record also carries the stack reduction in
        /// TypeParam.
        /// </summary>
        public static List<UnitActExInfo> RepellentDefBuff(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
        {

            int groupCount = int.Parse(effectInfo.EffArgs[1]);
            int repCount = 0;



            List<string> buffIdList = target.GetBuffList();
            int RepCount = int.Parse(effectInfo.EffArgs[2]);

            bool b = false;
            //检查清除buff
            //清除指定数量的buff，如果动作id不为空，则添加一次该role动作
            List<UnitActExInfo> sendInfo = new List<UnitActExInfo>();
            for (int j = 0; j < buffIdList.Count; j++)
            {
                if (repCount >= groupCount)
                {
                    break;
                }
                BuffInfo buffInfo = DataStorage.GetObject<BuffInfo>(buffIdList[j]);
                if (buffInfo != null && buffInfo.IsRemove && buffInfo.IsAbnormal > 0)
                {
                    UnitActExInfo exiInfo = new UnitActExInfo();
                    exiInfo.Unit = target;
                    if (!string.IsNullOrEmpty(effectInfo.ActionID) && !b)
                    {
                        b = true;
                        exiInfo.ActionId = effectInfo.ActionID;
                    }
                    exiInfo.Type = SkillDamageType.Buff;
                    exiInfo.Buff = buffInfo.Id;
                    exiInfo.SkillBuffId = "";
                    exiInfo.isSkill = false;
                    var unitInfo = target.GetBuffInfo(buffIdList[j]);
                    if (RepCount >= unitInfo.Count)
                    {
                        exiInfo.BuffType = BuffActPointType.Remove;
                        BattleFeatures.Instance.RemoveBuff(buffInfo.Id, target);
                        sendInfo.Add(exiInfo);
                    }
                    else
                    {
                        exiInfo.BuffType = BuffActPointType.Update;
                        // This amount is the requested reduction (EffArgs[2]), not the number of
                        // stacks left on the buff.
                        exiInfo.TypeParam = RepCount;
                        BattleFeatures.Instance.ReduceBuff(buffInfo.Id, target, RepCount);
                        sendInfo.Add(exiInfo);
                    }
                    repCount++;
                }
            }
            return sendInfo;

        }

        //驱散控制异常给对应buffer
        public static List<UnitActExInfo> GetUnitRepellentControlDefBuff(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId,
            UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit, int tacticLv)
        {
            // Dispels control buffs: it follows the same condition, targeting and roll steps, then
            // calls RepellentControlDefBuff for each target that passes the roll.
            List<UnitActExInfo> exInfo = new List<UnitActExInfo>();
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv) || string.IsNullOrEmpty(effectInfo.EffArgs[1]))
            {
                return exInfo;
            }
            List<UnitProps> propsList = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);
            Unit.TriggerBuffs.Add(skillBuffId);
            int value = int.Parse(effectInfo.EffArgs[0]);
            foreach (UnitProps target2 in propsList)
            {
                int randNum = BattleHelper.GetRandNum(0, 10000);
                if (value - randNum >= 0)
                {
                    List<UnitActExInfo> sendInfo2 = RepellentControlDefBuff(effectInfo, Unit, target2, mainInfo, otherInfo, AllUnit);
                    if (sendInfo2 != null)
                    {
                        exInfo.AddRange(sendInfo2);
                    }
                }
            }
            return exInfo;
        }


        /// <summary>
        /// Every argument from EffArgs[1] on is parsed as an int control type. Any removable buff
        /// whose IsControl equals one of them is removed whole, with no cap on how many and no
        /// stack reduction.
        /// </summary>
        public static List<UnitActExInfo> RepellentControlDefBuff(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
        {
            //清除指定类型的控制buff
            List<int> list = new List<int>();
            for (int i = 1; i < effectInfo.EffArgs.Count; i++)
            {
                list.Add(int.Parse(effectInfo.EffArgs[i]));
            }
            // With no arguments after EffArgs[0], the method returns null instead of an empty
            // list; the caller checks for null and skips it.
            if (list.Count <= 0)
            {
                return null;
            }
            List<string> buffIdList = target.GetBuffList();

            bool b = false;
            //检查清除buff
            
            List<UnitActExInfo> sendInfo = new List<UnitActExInfo>();
            for (int j = 0; j < buffIdList.Count; j++)
            {
                BuffInfo buffInfo = DataStorage.GetObject<BuffInfo>(buffIdList[j]);
                // Matching is exact: a buff is picked only if its IsControl value appears in the
                // parsed list.
                if (buffInfo != null && buffInfo.IsRemove && list.IndexOf(buffInfo.IsControl) >= 0)
                {
                    UnitActExInfo exiInfo = new UnitActExInfo();
                    exiInfo.Unit = target;
                    if (!string.IsNullOrEmpty(effectInfo.ActionID) && !b)
                    {
                        b = true;
                        exiInfo.ActionId = effectInfo.ActionID;
                    }
                    exiInfo.Type = SkillDamageType.Buff;
                    exiInfo.Buff = buffInfo.Id;
                    exiInfo.SkillBuffId = "";
                    exiInfo.isSkill = false;
                    
                    exiInfo.BuffType = BuffActPointType.Remove;
                    BattleFeatures.Instance.RemoveBuff(buffInfo.Id, target);
                    sendInfo.Add(exiInfo);
                    
                }
            }
            return sendInfo;

        }

        /// <summary>
        /// 驱散
        /// </summary>
        public static List<UnitActExInfo> GetUnitRepellentBuffAndCount(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId,
            UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit, int tacticLv)
        {
            // Here EffArgs[0] is a stack count, not a chance, and EffArgs[1] onward are buff group
            // names, so no roll is made.
            List<UnitActExInfo> exInfo = new List<UnitActExInfo>();
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo, tacticLv) || string.IsNullOrEmpty(effectInfo.EffArgs[1]))
            {
                return exInfo;
            }
            List<UnitProps> propsList = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);
            Unit.TriggerBuffs.Add(skillBuffId);
            int Count = int.Parse(effectInfo.EffArgs[0]);
            // A configured count of 0 means the count comes from GetBuffsCount. If that also gives
            // 0, the method returns with nothing dispelled, though TriggerBuffs has already been
            // updated.
            if (Count == 0)
            {
                Count = GetBuffsCount(effectInfo, Unit, target, tacticLv);
            }
            if (Count == 0)
            {
                return exInfo;
            }
            // Every resolved target is processed with the same Count.
            foreach (UnitProps target2 in propsList)
            {
                {
                    List<UnitActExInfo> sendInfo2 = RepellentBuffAndCount(effectInfo, Unit, target2, mainInfo, otherInfo, AllUnit,Count);
                    if (sendInfo2 != null)
                    {
                        exInfo.AddRange(sendInfo2);
                    }
                }
            }
            return exInfo;
        }

        /// <summary>
        /// Matches removable buffs whose Group string equals one of EffArgs[1..]. There is no cap
        /// on how many buffs are affected; each matched buff loses Count stacks.
        /// </summary>
        public static List<UnitActExInfo> RepellentBuffAndCount(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit,int Count)
        {
            //清除指定类型的buff
           List<string> list = new List<string>();
            for (int i = 1; i < effectInfo.EffArgs.Count; i++)
            {
                list.Add(effectInfo.EffArgs[i]);
            }
            if (list.Count <= 0)
            {
                return null;
            }
            List<string> buffIdList = target.GetBuffList();

            bool b = false;
            //检查清除buff

            List<UnitActExInfo> sendInfo = new List<UnitActExInfo>();
            for (int j = 0; j < buffIdList.Count; j++)
            {
                BuffInfo buffInfo = DataStorage.GetObject<BuffInfo>(buffIdList[j]);
                // Group names are compared as exact, case-sensitive strings through IndexOf.
                if (buffInfo != null && buffInfo.IsRemove && list.IndexOf(buffInfo.Group) >= 0)
                {
                    UnitActExInfo exiInfo = new UnitActExInfo();
                    exiInfo.Unit = target;
                    if (!string.IsNullOrEmpty(effectInfo.ActionID) && !b)
                    {
                        b = true;
                        exiInfo.ActionId = effectInfo.ActionID;
                    }
                    exiInfo.Type = SkillDamageType.Buff;
                    exiInfo.Buff = buffInfo.Id;
                    exiInfo.SkillBuffId = "";
                    exiInfo.isSkill = false;
                    var unitInfo = target.GetBuffInfo(buffIdList[j]);
                    // For example, with Count = 2, a matched buff with 2 stacks is removed and one
                    // with 4 stacks is reduced to 2.
                    if (Count >= unitInfo.Count)
                    {
                        exiInfo.BuffType = BuffActPointType.Remove;
                        exiInfo.Buff = buffInfo.Id;
                        BattleFeatures.Instance.RemoveBuff(buffInfo.Id, target);
                        sendInfo.Add(exiInfo);
                    }
                    else
                    {
                        exiInfo.BuffType = BuffActPointType.Update;
                        exiInfo.Buff = buffInfo.Id;
                        BattleFeatures.Instance.ReduceBuff(buffInfo.Id, target, Count);
                        sendInfo.Add(exiInfo);
                    }
                    
                }
            }
            return sendInfo;

        }
    }
}
