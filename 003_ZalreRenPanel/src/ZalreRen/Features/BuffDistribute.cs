/*
 * Turns the buffs a unit carries into battle actions when those buffs fire. GetBuffEffectList
 * gathers a unit's buff effects whose ActPoint falls in a window. Callers such as BurnBuffSkill
 * pass each of those effects to GetTriggerBuff. GetTriggerBuff first runs IsTriggerBuff, then
 * picks a parent action through ActEffectTypeDistribute.SelectBagNode, then routes on EffectType
 * to the matching skill class. Each handler's entries go either into the returned list or onto the
 * parent action's TargetUnit. Which of the two the caller must read therefore depends on whether a
 * parent action was found.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.ClientHelper;

namespace ZalreRen.Features
{
	/// <summary>
	/// Holds only static helpers. Unqualified calls such as IsTriggerBuff are not defined here, so
	/// they resolve through SkillBase.
	/// </summary>
	public class BuffDistribute:SkillBase
    {
        /// <summary>
        /// Collects the effects of every buff on Unit whose ActPoint lies in the half-open range
        /// from minActPoint up to, but not including, maxActPoint. For example, a window of 100 and
        /// 200 keeps effects with ActPoint 100 through 199 and drops 200. The result keeps the
        /// order of Unit.Buff, and within each buff the order of its effect list.
        /// </summary>
        public static List<SkillEffectInfo> GetBuffEffectList(UnitProps Unit, int minActPoint, int maxActPoint)
        {
            List<SkillEffectInfo> skillEffectInfos = new List<SkillEffectInfo>();
            // A null unit gives an empty list rather than an exception, so callers can pass units
            // that may be missing.
            if (Unit == null) return skillEffectInfos;
            foreach (var buff in Unit.Buff)
            {
                // Looks the effects up by the buff's id. A null result means the id has no effect
                // list, and that buff adds nothing.
                List<SkillEffectInfo> l = BattleHelper.GetSkillEffectListByBuffId(buff.Buff);
                if (l != null)
                {
                    List<SkillEffectInfo> l1 = l.Where(o => o.ActPoint >= minActPoint && o.ActPoint < maxActPoint).ToList();
                    skillEffectInfos.AddRange(l1);
                }
            }
            return skillEffectInfos;
        }
        /// <summary>
        /// Resolves one triggered buff effect into action entries. Unit is the buff owner and
        /// target is the unit the event concerns. mainInfo and otherInfo go both to the parent
        /// selection and to each handler. The result is empty when the trigger check fails, when a
        /// parent action takes the entries, or when EffectType matches no case below.
        /// </summary>
        public static List<UnitActExInfo> GetTriggerBuff(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, bool isSkill, int ActPoint, int tacticLv, UnitActExInfo actInfo,UnitProps AtkUnit,UnitActInfo mainInfo, UnitActInfo otherInfo,List<UnitProps> AllUnit)
        {
            List<UnitActExInfo> sActExInfos = new List<UnitActExInfo>();
            // The trigger check runs before SelectBagNode, so a rejected effect neither selects
            // nor touches any parent action.
            if (!IsTriggerBuff(effectInfo, Unit, target, UnitList))
            {
                return sActExInfos;
            }
            // When a parent action is found, each case below appends its entries to that action's
            // TargetUnit instead of to sActExInfos. The returned list then stays empty, and the
            // caller sees the outcome only through the parent action.
            UnitActInfo bagNodeActInfo = ActEffectTypeDistribute.SelectBagNode(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);
            switch (effectInfo.EffectType)
            {
                case (int)SkillEffType.NORMAL_ATK:
                    // The handler returns a whole UnitActInfo, but only its TargetUnit entries are
                    // kept. Its action type and other fields are dropped here.
                    UnitActInfo uAtkInfo = NormalAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint, tacticLv,mainInfo,otherInfo,AllUnit);
                    if (bagNodeActInfo == null)
                    {
                        sActExInfos.AddRange(uAtkInfo.TargetUnit);
                    }
                    else
                    {
                        bagNodeActInfo.TargetUnit.AddRange(uAtkInfo.TargetUnit);
                    }
                    break;
                case (int)SkillEffType.ATTR_ATK:
                    // EffArgs[1] selects the attribute the attack works from: 1 is HpMax, 2 is
                    // Atk, 3 is Def, 4 is Speed and 5 is MissRate. An empty value, or any other
                    // number, falls back to Hp. A non-numeric value makes int.Parse throw.
                    int iType = 0;
                    if (!string.IsNullOrEmpty(effectInfo.EffArgs[1]))
                    {
                        iType = int.Parse(effectInfo.EffArgs[1]);
                    }
                    AttrTypes attrType;
                    switch (iType)
                    {
                        case 1:attrType=AttrTypes.HpMax;
                            break;
                        case 2:attrType=AttrTypes.Atk;
                            break;
                        case 3: attrType = AttrTypes.Def;
                            break;
                        case 4: attrType = AttrTypes.Speed;
                            break;
                        case 5: attrType = AttrTypes.MissRate;
                            break;
                        default:attrType=AttrTypes.Hp;
                            break;
                    }
                    UnitActInfo uAttrInfo = AttrAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill,ActPoint, tacticLv, attrType,mainInfo,otherInfo,AllUnit);
                    if (bagNodeActInfo == null)
                        sActExInfos.AddRange(uAttrInfo.TargetUnit);
                    else
                        bagNodeActInfo.TargetUnit.AddRange(uAttrInfo.TargetUnit);
                    break;
                case (int)SkillEffType.TEMP_ATK: 
                    // ChangeTempAtkAttr returns its entries directly rather than inside a
                    // UnitActInfo, so they are added as they are.
                    List<UnitActExInfo> tempAtkInfo = ChangeTempAtkAttr.GetActionInfo(effectInfo, Unit, target, UnitList, skillBuffId,mainInfo,otherInfo, tacticLv);
                    if (bagNodeActInfo == null)
                        sActExInfos.AddRange(tempAtkInfo);
                    else
                        bagNodeActInfo.TargetUnit.AddRange(tempAtkInfo);
                    break;
                case (int)SkillEffType.OT_DAMAGE_ATK: 
                    // As with the other attack handlers, only the TargetUnit list of the returned
                    // action is used.
                    UnitActInfo mdAtkInfo = AddOtDamageAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill,ActPoint, tacticLv,mainInfo,otherInfo,AllUnit);
                    if (bagNodeActInfo == null)
                        sActExInfos.AddRange(mdAtkInfo.TargetUnit);
                    else
                        bagNodeActInfo.TargetUnit.AddRange(mdAtkInfo.TargetUnit);
                    break;
                case (int)SkillEffType.REAL_DAMAGE_ATK: 
                    // The mapping of EffArgs[1] to an attribute below is a separate copy of the
                    // one in the ATTR_ATK case, so editing one does not change the other.
                    int iTypeShow = 0;                      
                    if (!string.IsNullOrEmpty(effectInfo.EffArgs[1]))
                    {
                        iTypeShow = int.Parse(effectInfo.EffArgs[1]);
                    }
                    AttrTypes attrTypeShow;
                    switch (iTypeShow)
                    {
                        case 1:
                            attrTypeShow = AttrTypes.HpMax;
                            break;
                        case 2:
                            attrTypeShow = AttrTypes.Atk;
                            break;
                        case 3:
                            attrTypeShow = AttrTypes.Def;
                            break;
                        case 4:
                            attrTypeShow = AttrTypes.Speed;
                            break;
                        case 5:
                            attrTypeShow = AttrTypes.MissRate;
                            break;
                        default:
                            attrTypeShow = AttrTypes.Hp;
                            break;
                    }
                    UnitActInfo mdrAtkInfo = RealDamageAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill,ActPoint, tacticLv, attrTypeShow,mainInfo,otherInfo,AllUnit);
                    if (bagNodeActInfo == null)
                        sActExInfos.AddRange(mdrAtkInfo.TargetUnit);
                    else
                        bagNodeActInfo.TargetUnit.AddRange(mdrAtkInfo.TargetUnit);
                    break;
                case (int)SkillEffType.BUFF: 
                    // Unlike most handlers, the buff handler also receives AllUnit, so it can
                    // reach units outside UnitList.
                    List<UnitActExInfo> buffInfo = SetUnitBuff.GetUnitAddBuffList(effectInfo, Unit, target, UnitList, skillBuffId,mainInfo,otherInfo,AllUnit, tacticLv);
                    if (bagNodeActInfo == null)
                        sActExInfos.AddRange(buffInfo);
                    else
                        bagNodeActInfo.TargetUnit.AddRange(buffInfo);
                    break;
                case (int)SkillEffType.END_RECOVER_HP: 
                // The end and start recover types fall through to the same handler with identical
                // arguments.
                case (int)SkillEffType.START_RECOVER_HP:
                    List<UnitActExInfo> bRHInfo = RecoverHpBuff.GetUnitRecoverHpList(effectInfo, Unit, target, UnitList, skillBuffId,mainInfo,otherInfo,tacticLv);
                    if (bagNodeActInfo == null)
                        sActExInfos.AddRange(bRHInfo);
                    else
                        bagNodeActInfo.TargetUnit.AddRange(bRHInfo);
                    break;
                case (int)SkillEffType.EXTRACTION_NUMBER_RECOVER_HP:
                    // This case and the next two all call handlers named GetUnitRecoverHpList,
                    // each on a different class, with the same argument list.
                    List<UnitActExInfo> mRHInfo = RecoverSelfAttrHp.GetUnitRecoverHpList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                    if (bagNodeActInfo == null)
                        sActExInfos.AddRange(mRHInfo);
                    else
                        bagNodeActInfo.TargetUnit.AddRange(mRHInfo);
                    break;
                case (int)SkillEffType.RECOVER_DAMAGE_HP:
                    List<UnitActExInfo> hRHInfo = RecoverHarmHp.GetUnitRecoverHpList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                    if (bagNodeActInfo == null)
                        sActExInfos.AddRange(hRHInfo);
                    else
                        bagNodeActInfo.TargetUnit.AddRange(hRHInfo);
                    break;
                case (int)SkillEffType.TEMP_ADD_ATTR:
                    List<UnitActExInfo> unitActExInfoA = AddTempAttr.AddAttr(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                    if (bagNodeActInfo == null)
                        sActExInfos.AddRange(unitActExInfoA);
                    else
                        bagNodeActInfo.TargetUnit.AddRange(unitActExInfoA);
                    break;
                case (int)SkillEffType.UNIT_ADD_ACT_POINT:
                    // The action-point, tactics-experience, buff-removal and speed-bar cases that
                    // follow all share this shape: the handler takes the same arguments and
                    // returns a list that is appended whole.
                    List<UnitActExInfo> addAPUnitActInfoA = AddActPoint.AddUnitActPointList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                    if (bagNodeActInfo == null)
                        sActExInfos.AddRange(addAPUnitActInfoA);
                    else
                        bagNodeActInfo.TargetUnit.AddRange(addAPUnitActInfoA);
                    break;
                case (int)SkillEffType.UNIT_ADD_TACTICS_EXP:
                    List<UnitActExInfo> addExpUnitActInfoA = AddTacticsExp.AddUnitTacticsExpList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                    if (bagNodeActInfo == null)
                        sActExInfos.AddRange(addExpUnitActInfoA);
                    else
                        bagNodeActInfo.TargetUnit.AddRange(addExpUnitActInfoA);
                    break;
                case (int)SkillEffType.DAMAGE_REMOVE_BUFF:
                    List<UnitActExInfo> dRemoveBuffInfoA = DamageRemoveBuff.DamageRemoveBuffList(effectInfo, Unit, target, UnitList, skillBuffId,mainInfo, otherInfo,tacticLv);
                    if (bagNodeActInfo == null)
                        sActExInfos.AddRange(dRemoveBuffInfoA);
                    else
                        bagNodeActInfo.TargetUnit.AddRange(dRemoveBuffInfoA);
                    break;
                case (int)SkillEffType.PULL_UP_SPEED_BAR:
                    List<UnitActExInfo> pullUpSpeedBarInfoA = PullUpSpeedBarSkill.PullUpSpeed(effectInfo, Unit, target, UnitList, skillBuffId,mainInfo, otherInfo,tacticLv);
                    if (bagNodeActInfo == null)
                        sActExInfos.AddRange(pullUpSpeedBarInfoA);
                    else
                        bagNodeActInfo.TargetUnit.AddRange(pullUpSpeedBarInfoA);
                    break;
                case (int)SkillEffType.RECOVER_DAMAGE_HP_MAX_PERCENT:
                    List<UnitActExInfo> bRDInfo = RecoverDamageHpMaxPercent.GetUnitRecoverHpList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                    if (bagNodeActInfo == null)
                        sActExInfos.AddRange(bRDInfo);
                    else
                        bagNodeActInfo.TargetUnit.AddRange(bRDInfo);
                    break;
                case (int)SkillEffType.RECOVER_HP_MAX_PERCENT:
                    List<UnitActExInfo> bEHInfo = RecoverHpMaxPercent.GetUnitRecoverHpList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                    if (bagNodeActInfo == null)
                        sActExInfos.AddRange(bEHInfo);
                    else
                        bagNodeActInfo.TargetUnit.AddRange(bEHInfo);
                    break;
                // AGAIN_ACTION adds no entries at all. It only sets AgainAction on the parent
                // action's attacker. Without a parent action, or with a parent whose AtkUnit is
                // null, the computed flag is dropped and the returned list stays empty.
                case (int)SkillEffType.AGAIN_ACTION:
                    var playAgain = AgainActionSkill.IsAgain(effectInfo, Unit, target, UnitList, skillBuffId,mainInfo,otherInfo,tacticLv);
                    if (bagNodeActInfo != null && bagNodeActInfo.AtkUnit != null)
                    {
                        bagNodeActInfo.AtkUnit.AgainAction = playAgain;
                    }
                    break;
                case (int)SkillEffType.UNIT_ADD_TEMP_ATTR:
                    var unitActExInfos = AddSkillTempAttr.AddAttr(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                    if (bagNodeActInfo == null)
                        sActExInfos.AddRange(unitActExInfos);
                    else
                        bagNodeActInfo.TargetUnit.AddRange(unitActExInfos);
                    break;
                case (int)SkillEffType.AMMO_DAMAGE_PERCENT:
                    // This is the only case that receives actInfo, the entry of the hit that
                    // triggered the buff. It adds a single entry with Add rather than a range.
                    var fentanHarmInfo = FentanAtkSkill.FentanHarm(effectInfo, Unit, target, UnitList, skillBuffId, actInfo, mainInfo, otherInfo, tacticLv);
                    if (bagNodeActInfo == null)
                        sActExInfos.Add(fentanHarmInfo);
                    else
                        bagNodeActInfo.TargetUnit.Add(fentanHarmInfo);
                    break;
                case (int)SkillEffType.TRANSFER_BUFF:
                    // The transfer handler takes no target argument; it works from Unit, UnitList
                    // and AllUnit.
                    List<UnitActExInfo> transferBuffInfo=TransferBuffSkill.GetSkillAtkActInfo(effectInfo, Unit, UnitList, skillBuffId, isSkill, ActPoint,mainInfo, otherInfo,AllUnit, tacticLv);
                    if (bagNodeActInfo == null)
                        sActExInfos.AddRange(transferBuffInfo);
                    else
                        bagNodeActInfo.TargetUnit.AddRange(transferBuffInfo);
                    break;
                case (int)SkillEffType.REPELLENT_UNIT_BUFF:
                        // The repellent cases check the result for null and for zero entries
                        // before adding it. An empty result leaves both the parent action and the
                        // returned list untouched, whereas the earlier cases hand their results
                        // straight to AddRange.
                        var buffInfos =RepellentUnitBuff.GetUnitRepellentBuff(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, AllUnit,tacticLv);
                        if (bagNodeActInfo != null && buffInfos != null&& buffInfos.Count>0)
                        {
                            bagNodeActInfo.TargetUnit.AddRange(buffInfos);
                        }
                        else if (buffInfos!=null&&buffInfos.Count>0)
                        {
                            sActExInfos.AddRange(buffInfos);
                        }
                    break;
                case (int)SkillEffType.REPELLENT_UNIT_DEBUFF:
                    var debuffInfos =RepellentUnitBuff.GetUnitRepellentDeBuff(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, AllUnit,tacticLv);
                    if (bagNodeActInfo != null && debuffInfos != null && debuffInfos.Count > 0)
                    {
                        bagNodeActInfo.TargetUnit.AddRange(debuffInfos);
                    }
                    else if (debuffInfos != null && debuffInfos.Count > 0)
                    {
                        sActExInfos.AddRange(debuffInfos);
                    }
                    break;
                case (int)SkillEffType.REPELLENT_UNIT_CONTROL_DEF_BUFF:
                    var controlDefInfos =RepellentUnitBuff.GetUnitRepellentControlDefBuff(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, AllUnit,tacticLv);
                    if (bagNodeActInfo != null && controlDefInfos != null && controlDefInfos.Count > 0)
                    {
                        bagNodeActInfo.TargetUnit.AddRange(controlDefInfos);
                    }
                    else if (controlDefInfos != null && controlDefInfos.Count > 0)
                    {
                        sActExInfos.AddRange(controlDefInfos);
                    }
                    break;
                case (int)SkillEffType.REPELLENT_COUNT_DEF_BUFF:
                    // This count variant uses a different RepellentUnitBuff method but the same
                    // null and empty guard as the three cases above.
                    var countDefInfos = RepellentUnitBuff.GetUnitRepellentBuffAndCount(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, AllUnit,tacticLv);
                    if (bagNodeActInfo != null && countDefInfos != null && countDefInfos.Count > 0)
                    { 
                        bagNodeActInfo.TargetUnit.AddRange(countDefInfos);
                    }
                    else if (countDefInfos != null && countDefInfos.Count > 0)
                    {
                        sActExInfos.AddRange(countDefInfos);
                    }
                    break;
            }
            // The returned list is empty whenever a parent action received the entries, so callers
            // that merge this result must also account for the parent action.
            return sActExInfos;
        }

    }
}
