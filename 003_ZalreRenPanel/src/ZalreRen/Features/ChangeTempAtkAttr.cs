/*
 * Gives units a temporary attack attribute by chance. GetActionInfo checks the effect's
 * conditions, picks the targets, and rolls once per target. SetChangeTempAtkAttr writes
 * TempAtkAttr onto the unit immediately and returns an entry that records the change.
 */
using System.Collections.Generic;
using UnityEngine;
using ZalreRen.ClientHelper;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Features
{
    /// <summary>
    /// 改变临时攻击属性技能
    /// </summary>
    public class ChangeTempAtkAttr:SkillBase
    {
        #region Public:获取技能附加的AttackList

        /// <summary>
        /// 获取技能攻击列表
        /// </summary>
        public static List<UnitActExInfo> GetActionInfo(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, UnitActInfo mainInfo, UnitActInfo otherInfo,int tacticLv)
        {
            List<UnitActExInfo> sActList = new List<UnitActExInfo>();
            if (!IsMeetSkillEffectConditions(effectInfo, Unit, target, skillBuffId, mainInfo, otherInfo,tacticLv))
            {
                return sActList;
            }
            // EffArgs[0] is a success rate out of 10000 that is compared with each draw. For
            // example, 2500 succeeds when the draw is at most 2500. Dead targets are skipped
            // whatever the draw.
            int rate = int.Parse(effectInfo.EffArgs[0]);
            //改变临时属性
            List<UnitProps> tempUnitList = GetTargetType(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);
            // The trigger is recorded before any roll, so it is recorded even when no target
            // succeeds.
            Unit.TriggerBuffs.Add(skillBuffId);
            foreach (UnitProps temp in tempUnitList)
            {
                int randNum = BattleHelper.GetRandNum(0, 10000);
                if ((rate - randNum) >= 0 && !temp.IsDeath)
                {
                    UnitActExInfo u = SetChangeTempAtkAttr(effectInfo, temp);
                    if (u != null)
                    {
                        u.SkillBuffId = skillBuffId;
                        u.isSkill = false;//回合结束触发的技能，用于技能播放次数
                        sActList.Add(u);
                    }
                }
            }
            return sActList;
        }


        /// <summary>
        /// 按回合结束调用改变临时属性,加入攻击属性列表
        /// </summary>
        /// <returns></returns>
        protected static UnitActExInfo SetChangeTempAtkAttr(SkillEffectInfo effectInfo, UnitProps target)
        {
            if (effectInfo == null) return null;
            UnitActExInfo sActInfo = new UnitActExInfo { Unit = target, Type = SkillDamageType.ChangeTempAtkAttr};
            // EffArgs[1] is parsed twice: once mapped through GetAtkAttr to set the unit's
            // attribute, and once kept as the raw code in TypeParam.
            AttrTypes type = GetAtkAttr(int.Parse(effectInfo.EffArgs[1]));
            sActInfo.TypeParam = int.Parse(effectInfo.EffArgs[1]);
            target.TempAtkAttr = type;
            return sActInfo;
        }
        #endregion
    }
}
