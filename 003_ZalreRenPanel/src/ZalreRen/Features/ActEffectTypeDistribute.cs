/*
 * Turns one skill effect row into battle action data according to its EffectType code.
 * SelectBagNode first uses the effect's TargetType to pick which caller-supplied action bag
 * (mainInfo or otherInfo) the result should join, or null. GetEffectTypeAction then calls the
 * helper for that effect code. When a bag was picked, it appends the helper's target entries to
 * that bag in place and, for damage effects, fills the bag's attacker and action type if they are
 * still empty. When no bag was picked, it wraps the entries in a new UnitActInfo and returns that.
 * A merged effect therefore returns null, so callers must read their bags, not just the return
 * value.
 */
using System.Collections.Generic;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;

namespace ZalreRen.Features
{
    /// <summary>
    /// Holds no fields, so the only state carried between calls is whatever the caller keeps in the
    /// mainInfo and otherInfo bags it passes in.
    /// </summary>
    public class ActEffectTypeDistribute
    {
        /// <summary>
        /// 筛选出一般行为
        /// </summary>
        public static UnitActInfo SelectBagNode(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, UnitActInfo mainInfo, UnitActInfo otherInfo)
        {
            //如果是对他人生效_筛选出去他人的效果
            if (effectInfo.TargetType == 0)
            {
                // TargetType 0 routes into otherInfo. For example, a buff effect with TargetType 0
                // makes GetEffectTypeAction append its buff entries to otherInfo.TargetUnit and
                // return null.
                return otherInfo;
            }
            //如果没有持续性技能可以返回空
            if (effectInfo.TargetType == 1 || effectInfo.TargetType == 4)
            {
                // A null bag makes GetEffectTypeAction build and return a separate UnitActInfo
                // instead of merging.
                return null;
            }
            // Codes 2, 3, 5 and 6 all route into mainInfo; the branch below for 3 and 6 gives the
            // same result as this one.
            if (effectInfo.TargetType == 2 || effectInfo.TargetType == 5)
            {
                return mainInfo;
            }
            //如果是对自身生效，筛选出他自己的效果
            if (effectInfo.TargetType == 3 || effectInfo.TargetType == 6)
            {
                return mainInfo;
            }
            // Any other TargetType, including unlisted or negative codes, is treated like 1 and 4,
            // with no bag.
            return null;
        }
        /// <param name="ActPoint">技能释放者的行动值</param>
        /// <param name="tacticLv">技能释放者的棋术等级</param>
        public UnitActInfo GetEffectTypeAction(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, bool isSkill, int ActPoint, int tacticLv, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
        {
            // Stays null unless a case builds a separate action. It is still null after a merge
            // into bagNode, for cases 1600 and 3600, and for unlisted effect codes.
            UnitActInfo info = null;
            //先选择行为包保存行动组
            UnitActInfo bagNode = SelectBagNode(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);

            // EffectType codes not listed in this switch skip every case; the method then returns
            // null and leaves both bags as they were.
            switch (effectInfo.EffectType)
            {
                //攻击
                case 100:
                    if (bagNode != null)
                    {
                        // Merging rule shared by the damage cases: the first helper result to
                        // reach a bag with no attacker sets AtkUnit and Type. Later damage effects
                        // only add their targets, so the bag keeps its first attacker.
                        UnitActInfo node = NormalAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint, tacticLv, mainInfo, otherInfo, AllUnit);
                        if (bagNode.AtkUnit == null)
                        {
                            bagNode.AtkUnit = node.AtkUnit;
                            bagNode.Type = node.Type;
                        }
                        // Entries are appended in effect order, so targets from earlier effects
                        // stay ahead of later ones in the bag's list.
                        bagNode.TargetUnit.AddRange(node.TargetUnit);
                    }
                    else
                    {
                        // With no bag, the helper's result is returned as it is.
                        info = NormalAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint, tacticLv, mainInfo, otherInfo, AllUnit);
                    }
                    break;
                //属性攻击
                case 200:
                    // EffArgs[1] selects the element and must exist. A non-empty value that is not
                    // an integer makes int.Parse throw. Null or empty leaves 0, which maps to
                    // PhyAddRate like any value outside 1 to 5. For example, "3" gives FireAddRate
                    // and "7" gives PhyAddRate.
                    int index = 0;
                    if (!string.IsNullOrEmpty(effectInfo.EffArgs[1]))
                    {
                        index = int.Parse(effectInfo.EffArgs[1]);
                    }
                    AttrTypes actType;
                    switch (index)
                    {
                        case 1:
                            actType = AttrTypes.WoodAddRate;
                            break;
                        case 2:
                            actType = AttrTypes.SoilAddRate;
                            break;
                        case 3:
                            actType = AttrTypes.FireAddRate;
                            break;
                        case 4:
                            actType = AttrTypes.GoldAddRate;
                            break;
                        case 5:
                            actType = AttrTypes.WaterAddRate;
                            break;
                        default:
                            actType = AttrTypes.PhyAddRate;
                            break;
                    }
                    if (bagNode != null)
                    {
                        UnitActInfo node = AttrAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint, tacticLv, actType, mainInfo, otherInfo, AllUnit);
                        // node is checked before the attacker is set and before AddRange, so a
                        // null node merges nothing.
                        if (bagNode.AtkUnit == null && node != null)
                        {
                            bagNode.AtkUnit = node.AtkUnit;
                            bagNode.Type = node.Type;
                        }
                        if (node != null)
                        {
                            bagNode.TargetUnit.AddRange(node.TargetUnit);
                        }
                    }
                    else
                    {
                        // With no bag, the attribute helper's result is returned directly, as in
                        // case 100.
                        info = AttrAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint, tacticLv, actType, mainInfo, otherInfo, AllUnit);
                    }
                    break;
                //本次战斗，修改技能攻击类型
                case 202:
                    // The list-returning cases share one pattern. A list with at least one entry
                    // is appended to the bag, or wrapped in a new UnitActInfo when there is no
                    // bag. A null or empty list produces no action either way.
                    List<UnitActExInfo> tempAtkList = ChangeTempAtkAttr.GetActionInfo(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                    if (bagNode != null && tempAtkList != null && tempAtkList.Count >= 1)
                    {
                        bagNode.TargetUnit.AddRange(tempAtkList);
                    }
                    else
                    {
                        if (tempAtkList != null && tempAtkList.Count >= 1)
                        {
                            // The wrapper names Unit as the actor, with this skillBuffId and the
                            // effect's ActionID. isSkill is set to true whatever the isSkill
                            // argument was, and both the action type and damage type are None.
                            info = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.None, AtkUnit = new UnitActExInfo() { Unit = Unit, SkillBuffId = skillBuffId, ActionId = effectInfo.ActionID, isSkill = true, Type = SkillDamageType.None } };
                            info.TargetUnit.AddRange(tempAtkList);
                        }
                    }
                    break;

                //追加
                case 300:
                    // The helper runs before the bag check. A null result with a bag present
                    // therefore falls to the else branch, so the method returns null and leaves
                    // the bag unchanged.
                    UnitActInfo addDamageAtkSkillActInfo = AddOtDamageAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint, tacticLv, mainInfo, otherInfo, AllUnit);
                    if (bagNode != null && addDamageAtkSkillActInfo != null)
                    {
                        if (bagNode.AtkUnit == null)
                        {
                            bagNode.AtkUnit = addDamageAtkSkillActInfo.AtkUnit;
                            bagNode.Type = addDamageAtkSkillActInfo.Type;
                        }
                        bagNode.TargetUnit.AddRange(addDamageAtkSkillActInfo.TargetUnit);
                    }
                    else
                    {
                        info = addDamageAtkSkillActInfo;
                    }
                    break;

                //属性追伤,蓝魔物理追伤
                case 301:
                    // Uses the same EffArgs[1] element mapping as case 200; here the chosen rate
                    // type goes to RealDamageAtkSkill.
                    int Lindex = 0;
                    if (!string.IsNullOrEmpty(effectInfo.EffArgs[1]))
                    {
                        Lindex = int.Parse(effectInfo.EffArgs[1]);
                    }
                    AttrTypes ActionType;
                    switch (Lindex)
                    {
                        case 1:
                            ActionType = AttrTypes.WoodAddRate;
                            break;
                        case 2:
                            ActionType = AttrTypes.SoilAddRate;
                            break;
                        case 3:
                            ActionType = AttrTypes.FireAddRate;
                            break;
                        case 4:
                            ActionType = AttrTypes.GoldAddRate;
                            break;
                        case 5:
                            ActionType = AttrTypes.WaterAddRate;
                            break;
                        default:
                            ActionType = AttrTypes.PhyAddRate;
                            break;
                    }
                    if (bagNode != null)
                    {
                        UnitActInfo node = RealDamageAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint, tacticLv, ActionType, mainInfo, otherInfo, AllUnit);
                        if (bagNode.AtkUnit == null && node != null)
                        {
                            bagNode.AtkUnit = node.AtkUnit;
                            bagNode.Type = node.Type;
                        }
                        if (node != null)
                        {
                            bagNode.TargetUnit.AddRange(node.TargetUnit);
                        }
                    }
                    else
                    {
                        info = RealDamageAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint, tacticLv, ActionType, mainInfo, otherInfo, AllUnit);
                    }
                    break;

                //BUFF
                case 400:
                    // This buff helper also receives AllUnit. Its separate wrapper is typed Buff
                    // and carries the caster as actor.
                    List<UnitActExInfo> unitActExInfos = SetUnitBuff.GetUnitAddBuffList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, AllUnit, tacticLv);
                    if (bagNode != null && unitActExInfos != null && unitActExInfos.Count >= 1)
                    {
                        bagNode.TargetUnit.AddRange(unitActExInfos);
                    }
                    else
                    {
                        if (unitActExInfos != null && unitActExInfos.Count >= 1)
                        {
                            info = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.Buff, AtkUnit = new UnitActExInfo() { Unit = Unit, SkillBuffId = skillBuffId, ActionId = effectInfo.ActionID, isSkill = true, Type = SkillDamageType.None } };
                            info.TargetUnit.AddRange(unitActExInfos);
                        }
                    }
                    break;
                //回复HP
                case 500:
                    //回复HP
                    List<UnitActExInfo> unitActExInfos1 = RecoverHpBuff.GetUnitRecoverHpList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                    if (bagNode != null && unitActExInfos1 != null && unitActExInfos1.Count > 0)
                    {
                        bagNode.TargetUnit.AddRange(unitActExInfos1);
                    }
                    else
                    {
                        if (unitActExInfos1 != null && unitActExInfos1.Count > 0)
                        {
                            info = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.RecoverHp, AtkUnit = new UnitActExInfo() { Unit = Unit, SkillBuffId = skillBuffId, ActionId = effectInfo.ActionID, isSkill = true, Type = SkillDamageType.None } };
                            info.TargetUnit.AddRange(unitActExInfos1);
                        }
                    }
                    break;
                //增加HP上限
                case 600:
                    //回复HP
                    List<UnitActExInfo> unitActExInfos2 = RecoverHpBuff.GetUnitRecoverHpList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                    // This method handles codes 500 and 600 identically, with the same helper call
                    // and the same RecoverHp wrapper; any difference between them can only come
                    // from inside the helper through effectInfo.
                    if (bagNode != null && unitActExInfos2 != null && unitActExInfos2.Count > 0)
                    {
                        bagNode.TargetUnit.AddRange(unitActExInfos2);
                    }
                    else
                    {
                        if (unitActExInfos2 != null && unitActExInfos2.Count > 0)
                        {
                            info = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.RecoverHp, AtkUnit = new UnitActExInfo() { Unit = Unit, SkillBuffId = skillBuffId, ActionId = effectInfo.ActionID, isSkill = true, Type = SkillDamageType.None } };
                            info.TargetUnit.AddRange(unitActExInfos2);
                        }
                    }
                    break;
                //增加临时属性
                case 700:
                    // Temporary attribute entries use the wrapper that carries an actor, typed
                    // None.
                    List<UnitActExInfo> tempattrinfo = AddTempAttr.AddAttr(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                    if (bagNode != null && tempattrinfo != null && tempattrinfo.Count >= 1)
                    {
                        bagNode.TargetUnit.AddRange(tempattrinfo);
                    }
                    else
                    {
                        if (tempattrinfo != null && tempattrinfo.Count >= 1)
                        {
                            info = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.None, AtkUnit = new UnitActExInfo() { Unit = Unit, SkillBuffId = skillBuffId, ActionId = effectInfo.ActionID, isSkill = true, Type = SkillDamageType.None } };
                            info.TargetUnit.AddRange(tempattrinfo);
                        }
                    }
                    break;
                //BUFF清除
                case 800:
                    // Buff clearing builds an action with an empty target list and no AtkUnit. It
                    // is returned even when a bag was selected, and the bag is left untouched.
                    info = new UnitActInfo();
                    info.TargetUnit = new List<UnitActExInfo>();
                    info.Type = UnitActType.None;

                    break;
                //增加护盾
                case 900:
                    // Shield entries merge like the other list cases; the separate wrapper is
                    // typed SetShield and carries the caster as actor.
                    List<UnitActExInfo> addShieldunit = SetShieldBuff.AddUnitShieldList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                    if (bagNode != null && addShieldunit != null && addShieldunit.Count >= 1)
                    {
                        bagNode.TargetUnit.AddRange(addShieldunit);
                    }
                    else
                    {
                        if (addShieldunit != null && addShieldunit.Count >= 1)
                        {
                            info = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.SetShield, AtkUnit = new UnitActExInfo() { Unit = Unit, SkillBuffId = skillBuffId, ActionId = effectInfo.ActionID, isSkill = true, Type = SkillDamageType.None } };
                            info.TargetUnit.AddRange(addShieldunit);
                        }
                    }

                    break;
                //增加行动值
                case 1100:
                    // The separate wrappers for codes 1100, 1101, 1300, 1400, 1500, 1700 and 3500
                    // set only TargetUnit and Type and leave AtkUnit unset. Codes 1400 and 1500
                    // use RecoverHp; the rest use None.
                    List<UnitActExInfo> addActPointUnits = AddActPoint.AddUnitActPointList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                    if (bagNode != null && addActPointUnits != null && addActPointUnits.Count >= 1)
                    {
                        bagNode.TargetUnit.AddRange(addActPointUnits);
                    }
                    else
                    {
                        if (addActPointUnits != null && addActPointUnits.Count >= 1)
                        {
                            info = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.None };
                            info.TargetUnit.AddRange(addActPointUnits);
                        }
                    }

                    break;
                //增加棋术经验
                case 1101:
                    List<UnitActExInfo> addtacticsunit = AddTacticsExp.AddUnitTacticsExpList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                    if (bagNode != null && addtacticsunit != null && addtacticsunit.Count >= 1)
                    {
                        bagNode.TargetUnit.AddRange(addtacticsunit);
                    }
                    else
                    {
                        if (addtacticsunit != null && addtacticsunit.Count >= 1)
                        {
                            info = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.None };
                            info.TargetUnit.AddRange(addtacticsunit);
                        }
                    }
                    break;
                //下拉行动值
                case 1300:
                    List<UnitActExInfo> speedBar = PullUpSpeedBarSkill.PullUpSpeed(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                    if (bagNode != null && speedBar != null && speedBar.Count >= 1)
                    {
                        bagNode.TargetUnit.AddRange(speedBar);
                    }
                    else
                    {
                        if (speedBar != null && speedBar.Count >= 1)
                        {
                            info = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.None };
                            info.TargetUnit.AddRange(speedBar);
                        }
                    }
                    break;
                //回复真实伤害MAXHP
                case 1400:
                    // Both max-HP percentage recovery codes, 1400 and 1500, follow the list
                    // pattern with an actor-less RecoverHp wrapper.
                    List<UnitActExInfo> unitActExInfos14 = RecoverDamageHpMaxPercent.GetUnitRecoverHpList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                    if (bagNode != null && unitActExInfos14 != null && unitActExInfos14.Count > 0)
                    {
                        bagNode.TargetUnit.AddRange(unitActExInfos14);
                    }
                    else
                    {
                        if (unitActExInfos14 != null && unitActExInfos14.Count > 0)
                        {
                            info = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.RecoverHp };
                            info.TargetUnit.AddRange(unitActExInfos14);
                        }
                    }
                    break;
                //回复MaxHP
                case 1500:
                    List<UnitActExInfo> unitActExInfos15 = RecoverHpMaxPercent.GetUnitRecoverHpList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                    if (bagNode != null && unitActExInfos15 != null && unitActExInfos15.Count > 0)
                    {
                        bagNode.TargetUnit.AddRange(unitActExInfos15);
                    }
                    else
                    {
                        if (unitActExInfos15 != null && unitActExInfos15.Count > 0)
                        {
                            info = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.RecoverHp };
                            info.TargetUnit.AddRange(unitActExInfos15);
                        }
                    }
                    break;
                //是否继续行动
                case 1600:
                    //是否继续行动
                    bool isagaginaction = AgainActionSkill.IsAgain(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                    // The flag is recorded only on an existing attacker. If there is no bag, or
                    // the bag's AtkUnit is still null because neither the caller nor an earlier
                    // damage effect set it, the IsAgain result is discarded and null is returned.
                    // This effect therefore matters only after an attack effect has filled the
                    // bag.
                    if (bagNode != null && bagNode.AtkUnit != null)
                    {
                        bagNode.AtkUnit.AgainAction = isagaginaction;
                    }
                    break;

                //增加技能攻击等属性
                case 1700:
                    List<UnitActExInfo> TempAttrList = AddSkillTempAttr.AddAttr(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                    if (bagNode != null && TempAttrList != null && TempAttrList.Count >= 1)
                    {
                        bagNode.TargetUnit.AddRange(TempAttrList);
                    }
                    else
                    {
                        if (TempAttrList != null && TempAttrList.Count >= 1)
                        {
                            info = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.None };
                            info.TargetUnit.AddRange(TempAttrList);
                        }
                    }
                    break;
                //大攻 11-3100
                case 3100:
                    // Uses the same element mapping again; DatongAtkSkill receives the rate type,
                    // and its result merges or returns exactly as in case 300.
                    int DaTonLindex = 0;
                    if (!string.IsNullOrEmpty(effectInfo.EffArgs[1]))
                    {
                        DaTonLindex = int.Parse(effectInfo.EffArgs[1]);
                    }
                    AttrTypes DaTonActionType;
                    switch (DaTonLindex)
                    {
                        case 1:
                            DaTonActionType = AttrTypes.WoodAddRate;
                            break;
                        case 2:
                            DaTonActionType = AttrTypes.SoilAddRate;
                            break;
                        case 3:
                            DaTonActionType = AttrTypes.FireAddRate;
                            break;
                        case 4:
                            DaTonActionType = AttrTypes.GoldAddRate;
                            break;
                        case 5:
                            DaTonActionType = AttrTypes.WaterAddRate;
                            break;
                        default:
                            DaTonActionType = AttrTypes.PhyAddRate;
                            break;
                    }
                    UnitActInfo DaTonNode = DatongAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint, tacticLv, DaTonActionType, mainInfo, otherInfo, AllUnit);
                    if (bagNode != null && DaTonNode != null)
                    {
                        if (bagNode.AtkUnit == null)
                        {
                            bagNode.AtkUnit = DaTonNode.AtkUnit;
                            bagNode.Type = DaTonNode.Type;
                        }
                        bagNode.TargetUnit.AddRange(DaTonNode.TargetUnit);
                    }
                    else
                    {
                        info = DaTonNode;
                    }
                    break;
                //逃天行-33-无名技能3300
                case 3300:
                    // Merges like case 300, so a null helper result gives a null return even when
                    // a bag exists.
                    UnitActInfo TaotianNode = TaotianAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint, tacticLv, mainInfo, otherInfo, AllUnit);
                    if (bagNode != null && TaotianNode != null)
                    {
                        if (bagNode.AtkUnit == null)
                        {
                            bagNode.AtkUnit = TaotianNode.AtkUnit;
                            bagNode.Type = TaotianNode.Type;
                        }
                        bagNode.TargetUnit.AddRange(TaotianNode.TargetUnit);
                    }
                    else
                    {
                        info = TaotianNode;
                    }
                    break;
                //五象咒3500
                case 3500:
                    // Unlike the other list helpers, this one receives AllUnit and no tacticLv. A
                    // non-empty result merges, or is wrapped with type None and no actor.
                    List<UnitActExInfo> infos = WuxiangAtkSkill.BuffChange(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, AllUnit);
                    if (bagNode != null && infos != null && infos.Count >= 1)
                    {
                        bagNode.TargetUnit.AddRange(infos);
                    }
                    else
                    {
                        if (infos != null && infos.Count >= 1)
                        {
                            info = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.None };
                            info.TargetUnit.AddRange(infos);
                        }
                    }
                    break;
                //操作数量
                case 3600:
                    // As in case 1600, the result is stored as isNotCostItem only when the bag's
                    // attacker exists; otherwise it is discarded.
                    bool isNot = CostItemSkill.GetNotCostItem(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                    if (bagNode != null && bagNode.AtkUnit != null)
                    {
                        bagNode.AtkUnit.isNotCostItem = isNot;
                    }
                    break;
            }
            // Null whenever the effect merged into a bag, only set a flag, had nothing to add, or
            // had an unhandled EffectType. Callers that passed bags should read mainInfo and
            // otherInfo after the call.
            return info;
        }
    }
}
