/*
 * Turns skills, buffs and passives into lists of UnitActInfo actions for a turn-based fight, and
 * decides which combo or taolu skills a unit may use next. On first access the singleton groups
 * every skill effect and buff row from DataStorage by group, and every later lookup reads those
 * cached lists. The main entry points (OnUseSkill, GetActionOverList, OnCarryOutPassiveSkill)
 * clone the units involved and filter effects by ActPoint band. They then pass each effect to
 * GetEffectTypeAction or GetEffectTypeActionByBuff, which either builds a new action or merges
 * targets into an earlier one picked by SelectBagNode. AddBuff, CreateBuff, ReduceBuff and
 * RemoveBuff change unit attributes and stack counts directly, while GetBuffAfterAction reports
 * expiry and duration as actions without changing the buff entries. Several methods fill and
 * return per-instance scratch collections, so a returned list or frame is overwritten by the next
 * call of the same method.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Rex;
using Melvitor.Networking;
using Melvitor.Rex.Mapping;
using System.Linq;
using UnityEngine;
using ZalreRen.ClientHelper;
using ZalreRen.Models;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.MonsterModel;
using ZalreRen.Models.ZoneModel;
namespace ZalreRen.Features
{
    /// <summary>
    /// Reached through Instance, so every caller shares the caches built by init and the scratch
    /// collections below. Two calls that use the same scratch collection overwrite each other's
    /// results.
    /// </summary>
    class BattleFeatures
    {
        #region  定义常量
        /// <summary>
        /// Shared unit list filled by ResetUnitProps and GetTestUnitProps; both clear it first, and
        /// GetTestUnitProps hands out this same list rather than a copy.
        /// </summary>
        private List<UnitProps> unitProps;
        /// <summary>
        /// Scratch list for MergeExtraEffectGroups, cleared at the start of each call; only the
        /// filtered lists built from it leave that method.
        /// </summary>
        private List<SkillEffectInfo> ExtraSkillList = new List<SkillEffectInfo>();
        /// <summary>
        /// Type sequence of the matched taolu, rebuilt by each GetComboSkill call and indexed by
        /// how many skill types the unit has already used.
        /// </summary>
        private List<int> TaoluSkillTypeSort = new List<int>();
        /// <summary>
        /// The one ComboFrameData that GetComboSkill returns; every call resets it, so anyone
        /// holding an earlier result sees it change.
        /// </summary>
        private ComboFrameData comboFrame = new ComboFrameData();
        /// <summary>
        /// Tip list that GetComboTipTouch clears, refills and returns on every call.
        /// </summary>
        private List<ComboTipTouch> comboTips = new List<ComboTipTouch>();
        /// <summary>
        /// Scratch copy of a unit's type history plus one more type, rebuilt on each IsTaolu call.
        /// </summary>
        private List<int> _TypeSort = new List<int>();
        /// <summary>
        /// Scratch copy of the used skills with one candidate appended, built by
        /// IsAddUnitUseSkillCount so the caller's list is left unchanged.
        /// </summary>
        private List<string> _useSkills = new List<string>();
        #endregion


        #region 单例
        private static BattleFeatures _inst;
        /// <summary>
        /// Created on the first read, and init runs right after construction, so the group caches
        /// exist before any other member is reached through Instance.
        /// </summary>
        public static BattleFeatures Instance
        {
            get
            {
                if (_inst == null)
                {
                    _inst = new BattleFeatures();
                    _inst.init();
                }
                return _inst;
            }
        }



        #endregion

        #region 缓存
        /// <summary>
        /// GroupId to the effect rows of that group, in DataStorage order; built once by init and
        /// read by every effect lookup in this class.
        /// </summary>
        private Dictionary<string,List<SkillEffectInfo> > _skillEffectDic;
        /// <summary>
        /// Buff Group to every BuffInfo row of that group; GetReplaceableBuff walks one of these
        /// lists to compare levels inside a group.
        /// </summary>
        private Dictionary<string,List<BuffInfo> > _buffGroupDic;

        /// <summary>
        /// Returns the live cache, not a copy, so adding to one of its lists changes what every
        /// later lookup of that group returns. OnUseSkill(SkillInfo, ...) copies a group before
        /// appending to it for this reason.
        /// </summary>
        public Dictionary<string,List<SkillEffectInfo> > SkillEffectDic
        {
            get {return _skillEffectDic;}
        }
        public Dictionary<string,List<BuffInfo> > BuffGroupDic
        {
            get {return _buffGroupDic;}
        }

        #endregion

       

        /// <summary>
        /// Builds both group caches from DataStorage and creates the unit list. Each cache is only
        /// built while still null, so calling this again rebuilds nothing except unitProps. Rows
        /// sharing a key are appended in storage order, and code that filters these lists with
        /// Where keeps that order when it runs effects.
        /// </summary>
        private void init()
        {
            // 缓存技能效果
            if (_skillEffectDic == null)
            {
                _skillEffectDic = new Dictionary<string, List<SkillEffectInfo>>();
                var datas = DataStorage.GetObjects<SkillEffectInfo>();
                foreach (var data in datas)
                {
                    // The first row of a group creates its list; later rows with the same GroupId
                    // are appended to it, so a group of three rows yields one list of three.
                    if (!_skillEffectDic.ContainsKey(data.GroupId))
                    {
                        _skillEffectDic[data.GroupId] = new List<SkillEffectInfo>();
                    } 
                    _skillEffectDic[data.GroupId].Add(data);
                }
            }
            // 缓存buff配置
            if (_buffGroupDic == null)
            {
                _buffGroupDic = new Dictionary< string , List<BuffInfo> >();
                var datas = DataStorage.GetObjects<BuffInfo>();
                foreach (var data in datas)
                {
                    // Grouped the same way by the buff's Group field, which GetReplaceableBuff
                    // uses, not by its Id.
                    if (!_buffGroupDic.ContainsKey(data.Group))
                    {
                        _buffGroupDic[data.Group] = new List<BuffInfo>();
                    } 
                    _buffGroupDic[data.Group].Add(data);
                }
            }
            // 实例化队伍属性
            unitProps = new List<UnitProps>();
        }

        /// <summary>
        /// 同Group 同等级效果 最新的buff
        /// </summary>
        public string GetReplaceableBuff(List<string> buffList , string buffId)
        {            
            // Looks for a buff in buffList from the same Group as buffId but with a lower Lv, and
            // returns the first such id in the group's storage order. Example: buffId has Lv 3 and
            // buffList holds Lv 1 and Lv 2 buffs of its group; whichever of those two comes first
            // in the group list is returned.
            BuffInfo buff = DataStorage.GetObject<BuffInfo>(buffId);

            foreach (var item in _buffGroupDic[buff.Group])
            {
                // Equal or higher levels never match, so a buff cannot be replaced by one of the
                // same or a weaker level through this method.
                if (buffList.Contains(item.Id) && item.Lv < buff.Lv)
                {
                    return item.Id;
                }
            }

            // An empty string means no lower-level buff of that group is held.
            return "";
        }
        /// <summary>
        /// 获取技能效果列表
        /// </summary>
        public List<SkillEffectInfo> GetSkillEffectListByGroupId(string GroupId)
        {
            // Returns the cached list itself, or null for an unknown group. GetBuffEffectList and
            // the before- and after-action methods check for null before filtering.
            if (_skillEffectDic.ContainsKey(GroupId))
            {
                return _skillEffectDic[GroupId];
            }
            return null;
        }
        /// <summary>
        /// 获取技能效果列表
        /// </summary>
        public List<SkillEffectInfo> GetSkillEffectListBySkillId(string SkillId)
        {
            // Resolves the skill's EffectGroup and returns that cached list. An unknown skill id
            // gives null, the same as an unknown group.
            SkillInfo skillInfo = DataStorage.GetObject<SkillInfo>(SkillId);
            if (skillInfo == null)
            {
                return null;
            }
            return GetSkillEffectListByGroupId(skillInfo.EffectGroup);
        }

        public List<SkillEffectInfo> GetSkillEffectListByBuffId(string BuffId)
        {
            // Same lookup for a buff, keyed by the buff's Effect field rather than its Group; an
            // unknown buff id gives null.
            BuffInfo buffInfo = DataStorage.GetObject<BuffInfo>(BuffId);
            if (buffInfo == null)
            {
                return null;
            }
            return GetSkillEffectListByGroupId(buffInfo.Effect);
        }


        /// <summary>
        /// 重置单位属性数据
        /// </summary>
        public void ResetUnitProps(List<PlayerCharacterItem> UnitList,string FbId)
        {
            // Rebuilds the shared unit list with the player characters first and then the zone's
            // monsters. Players get BattlePos 1, 2, 3 … in list order, so three characters sit at
            // 1, 2 and 3. Monsters take the pos stored in the zone data, so both sides can hold
            // the same BattlePos and are told apart only by IsEnemy.
            unitProps.Clear();
            int count = 1;
            foreach (var item in UnitList)
            {
                // Each character supplies its own battle snapshot through GetBattleData; position
                // and side are then written onto that snapshot.
                var unit = item.GetBattleData();
                unit.BattlePos = count;
                unit.IsEnemy = false;
                count += 1;
                unitProps.Add(unit);
            }

            var zoneInfo =  DataStorage.GetObject<ZoneInfo>( FbId) ;
            var monsters = zoneInfo.GetZoneMonsters();
            foreach (var item in  monsters)
            {
                var monster = DataStorage.GetObject<MonsterInfo>(item.monster);
                // Monster ids not found in DataStorage are skipped, so the enemy side can end up
                // smaller than the zone's monster list.
                if (monster != null)
                {
                    var unit = monster.GetUnitProps();
                    unit.BattlePos = item.pos;
                    unit.IsEnemy = true;
                    unitProps.Add(unit);
                }
            }
        }

        /// <summary>
        /// 获取测试数据
        /// </summary>
        public List<UnitProps> GetTestUnitProps()
        {
            // Fills the shared list with ObjectType.Clone copies of every stored UnitProps and
            // returns that list; a later ResetUnitProps or GetTestUnitProps clears the list this
            // call returned.
            unitProps.Clear();
            foreach (var unit in DataStorage.GetObjects<UnitProps>())
            {
                unitProps.Add(ObjectType.Clone<UnitProps>(unit));
            }
            return unitProps;
        }


        /// <summary>
        /// 战斗每步行动
        /// </summary>
        public List<UnitActInfo> OnBattleStep(List<UnitProps> UnitList, int type)
        {
            var UnitList2 = new List<UnitProps>(UnitList);
            return new List<UnitActInfo>();
        }
        #region 排序处理
            /// <summary>
            /// 行动排序
            /// </summary>
            private List<UnitActInfoSort> OnActSort(List<UnitProps> UnitList, int ActPointType)
            {
                // Collects one sort entry per matching effect from every skill, and from every
                // buff that has a positive Count, on each unit. Only effects whose ActPoint lies
                // in the window ActPointType to ActPointType + 999 are taken.
                int type = ActPointType;
                List<UnitActInfoSort> ResultList = new List<UnitActInfoSort>();
                foreach (var Unit in UnitList)
                {
                    foreach (var skillid in Unit.Skills)
                    {
                        ResultList.AddRange(GetSkillUnitActInfo(Unit, skillid, type));
                    }
                    
                    foreach (var buff in Unit.Buff)
                    {
                        // A buff entry with Count 0 or below adds nothing to the sort.
                        if (buff != null && buff.Count > 0)
                        {
                            ResultList.AddRange(GetBuffUnitActInfo(Unit, buff.Buff, type));
                        }                        
                    }
                }
                // Orders by ActPoint, highest first. For a = 7000 and b = 6000 the comparator
                // gives -1, so a comes first; equal values give 0, and a lower a gives 1.
                ResultList.Sort((a, b) => { return a.ActPoint >= b.ActPoint? (a.ActPoint <= b.ActPoint? 0 : -1) : 1 ;  });
                return ResultList;
            }

            /// <summary>
            /// 获取技能单位行动信息
            /// </summary>
            public List<UnitActInfoSort> GetSkillUnitActInfo(UnitProps Unit, string SkillId, int ActPoint)
            {
                // 获取技能
                List<UnitActInfoSort> ResultList = new List<UnitActInfoSort>();
                // One entry is produced per matching effect, not per skill. A skill with effects
                // at 6100 and 6500 yields two entries when ActPoint is 6000, each carrying its own
                // effect's ActPoint.
                SkillInfo info = DataStorage.GetObject<SkillInfo>(SkillId);
                if (info != null)
                {
                    List<SkillEffectInfo> SkillEffList = GetSkillEffectListByGroupId(info.EffectGroup);
                    // 遍历技能效果
                    foreach (var EffInfo in SkillEffList)
                    {
                        // Inclusive window of 1000 points: an ActPoint of 6000 accepts effects
                        // from 6000 through 6999.
                        if (EffInfo.ActPoint >= ActPoint && EffInfo.ActPoint <= (ActPoint + 999))
                        {
                            UnitActInfoSort ActInfo = new UnitActInfoSort();
                            ActInfo.AtkUnit = Unit;
                            ActInfo.Skill = info;
                            ActInfo.ActPoint = EffInfo.ActPoint;
                            ResultList.Add(ActInfo);
                        } 
                    }
                }
                return ResultList;
            }
            /// <summary>
            /// 获取buff单位行动信息
            /// </summary>
            public List<UnitActInfoSort> GetBuffUnitActInfo(UnitProps Unit, string BuffId, int ActPoint)
            {
                // 获取buff
                List<UnitActInfoSort> ResultList = new List<UnitActInfoSort>();
                // Mirrors GetSkillUnitActInfo for a buff, reading the buff's Effect group and
                // filling Buff instead of Skill on each entry.
                BuffInfo info = DataStorage.GetObject<BuffInfo>(BuffId);
                if (info != null)
                {
                    List<SkillEffectInfo> SkillEffList = GetSkillEffectListByGroupId(info.Effect);
                    // 遍历技能效果
                    foreach (var EffInfo in SkillEffList)
                    {
                        if (EffInfo.ActPoint >= ActPoint && EffInfo.ActPoint <= (ActPoint + 999))
                        {
                            UnitActInfoSort ActInfo = new UnitActInfoSort();
                            ActInfo.AtkUnit = Unit;
                            ActInfo.Buff = info;
                            ActInfo.ActPoint = EffInfo.ActPoint;
                            ResultList.Add(ActInfo);
                        }
                    }
                }
                return ResultList;
            }
        #endregion

        #region 行动处理

            /// <summary>
            /// 技能 行动
            /// </summary>
            private List<UnitActInfo> OnSkillStep(SkillInfo skill, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, int ActPoint)
            {
                if (skill == null)
                {
                    return null;
                }
                List<SkillEffectInfo> SkillEffList = GetSkillEffectListByGroupId(skill.EffectGroup);

                if (SkillEffList.Count <= 0)
                {
                    return null;
                }
                var arrActInfo = new List<UnitActInfo>();
                // 遍历技能效果
                foreach (var EffInfo in SkillEffList)
                {
                    UnitActInfo ActInfo = GetEffectAction(EffInfo, Unit, target, UnitList, ActPoint, skill.Id);
                    if (ActInfo != null)
                    {
                        arrActInfo.Add(ActInfo);   
                    }
                }
                return arrActInfo;
            }
            /// <summary>
            /// buff 行动
            /// </summary>
            private List<UnitActInfo> OnBuffStep(BuffInfo buff, UnitProps Unit, List<UnitProps> UnitList, int ActPoint)
            {
                return null;
            }


        #endregion


        #region 效果类型处理

            /// <summary>
            /// 根据效果 获取行动信息
            /// </summary>
            /// <param name="effect"></param>
            /// <returns></returns>
            public UnitActInfo GetEffectAction(SkillEffectInfo effect, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, int ActPointType, string skillBuffId)
            {
                UnitActInfo info = null;
                return info;
            }
            /// <summary>
            /// 根据效果类型 获取行动信息
            /// </summary>
            public static UnitActInfo GetEffectTypeAction(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, bool isSkill, int ActPoint, int tacticLv, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnitList = null)
            {
                // Maps an effect's EffectType to the handler that computes it. SelectBagNode first
                // picks an earlier action to merge into. When it finds one, most cases append
                // their targets to it, fill its AtkUnit and Type if it has none, and leave actInfo
                // null. Otherwise the handler's result becomes a new action. Callers therefore get
                // null both when nothing happened and when the effect was merged.
                UnitActInfo actInfo = null;
                // FindInfo is either mainInfo, otherInfo or null, depending only on the effect's
                // TargetType.
                UnitActInfo FindInfo = SelectBagNode(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);
                // Unknown types, and 1001 to 1006, fall through to the end with actInfo still
                // null.
                switch (effectInfo.EffectType)
                {
                    case 100:// 全在atk攻击
                        {
                            if (FindInfo != null)
                            {
                                // On the merge path the handler's attacker and type are only taken
                                // when the earlier action had no attacker yet, so the first effect
                                // that supplies an attacker keeps it.
                                var SearchInfo = (NormalAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint, tacticLv, mainInfo, otherInfo, AllUnitList));
                                if (FindInfo.AtkUnit == null)
                                {
                                    FindInfo.AtkUnit = SearchInfo.AtkUnit;
                                    FindInfo.Type = SearchInfo.Type;
                                } 
                                FindInfo.TargetUnit.AddRange(SearchInfo.TargetUnit);
                            }
                            else
                            {
                                // Without a merge target, the handler's result is returned
                                // unchanged as a new action.
                                actInfo = (NormalAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint,tacticLv, mainInfo, otherInfo, AllUnitList));
                            }
                        }
                    break;
                    case 200:// 全在物理和法术Atk攻击
                        {                            
                            // EffArgs[1] picks the element add-rate that scales this attack: 1
                            // Wood, 2 Soil, 3 Fire, 4 Gold, 5 Water, and any other number Phy. An
                            // empty string keeps key 0 and so Phy; a non-numeric string makes
                            // int.Parse throw FormatException.
                            int key = 0;
                            if (!string.IsNullOrEmpty(effectInfo.EffArgs[1]))
                            {
                                key = int.Parse(effectInfo.EffArgs[1]);
                            }
                            AttrTypes attr = AttrTypes.PhyAddRate;
                            // A TempAtkAttr other than None on the unit overrides EffArgs
                            // entirely. Example: TempAtkAttr None with EffArgs[1] = "3" gives
                            // FireAddRate, while TempAtkAttr WaterAddRate gives WaterAddRate
                            // whatever EffArgs holds.
                            if (Unit.TempAtkAttr != AttrTypes.None)
                            {
                                attr = Unit.TempAtkAttr;
                            }
                            else
                            {
                                switch (key)
                                {
                                    case 1:
                                        attr = AttrTypes.WoodAddRate;
                                        break;
                                    case 2:
                                        attr = AttrTypes.SoilAddRate;
                                        break;
                                    case 3:
                                        attr = AttrTypes.FireAddRate;
                                        break;
                                    case 4:
                                        attr = AttrTypes.GoldAddRate;
                                        break;
                                    case 5:
                                        attr = AttrTypes.WaterAddRate;
                                        break;
                                    default:
                                        attr = AttrTypes.PhyAddRate;
                                        break;
                                }
                            }

                            if (FindInfo != null)
                            {
                                var SearchInfo = (AttrAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint,tacticLv, attr, mainInfo, otherInfo, AllUnitList));
                                // A null result from the handler is tolerated on this path:
                                // nothing is merged and the earlier action is left as it was.
                                if (FindInfo.AtkUnit == null && SearchInfo != null)
                                {
                                    FindInfo.AtkUnit = SearchInfo.AtkUnit;
                                    FindInfo.Type = SearchInfo.Type;
                                }
                                if (SearchInfo != null)
                                {
                                    FindInfo.TargetUnit.AddRange(SearchInfo.TargetUnit);
                                }
                            }
                            else
                            {
                                actInfo = (AttrAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint, tacticLv, attr, mainInfo, otherInfo, AllUnitList));
                            }
                        }
                    break;
                    case 201:// 全在物理和法术Atk攻击
                        {                            
                            // Same element selection as case 200, feeding MultiAtkSkill instead of
                            // AttrAtkSkill; the merge rules are the same.
                            int key = 0;
                            if (!string.IsNullOrEmpty(effectInfo.EffArgs[1]))
                            {
                                key = int.Parse(effectInfo.EffArgs[1]);
                            }
                            AttrTypes attr = AttrTypes.PhyAddRate;
                            if (Unit.TempAtkAttr != AttrTypes.None)
                            {
                                attr = Unit.TempAtkAttr;
                            }
                            else
                            {
                                switch (key)
                                {
                                    case 1:
                                        attr = AttrTypes.WoodAddRate;
                                        break;
                                    case 2:
                                        attr = AttrTypes.SoilAddRate;
                                        break;
                                    case 3:
                                        attr = AttrTypes.FireAddRate;
                                        break;
                                    case 4:
                                        attr = AttrTypes.GoldAddRate;
                                        break;
                                    case 5:
                                        attr = AttrTypes.WaterAddRate;
                                        break;
                                    default:
                                        attr = AttrTypes.PhyAddRate;
                                        break;
                                }
                            }

                            if (FindInfo != null)
                            {
                                var SearchInfo = (MultiAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint,tacticLv, attr, mainInfo, otherInfo, AllUnitList));
                                if (FindInfo.AtkUnit == null && SearchInfo != null)
                                {
                                    FindInfo.AtkUnit = SearchInfo.AtkUnit;
                                    FindInfo.Type = SearchInfo.Type;
                                }
                                if (SearchInfo != null)
                                {
                                    FindInfo.TargetUnit.AddRange(SearchInfo.TargetUnit);
                                }
                            }
                            else
                            {
                                actInfo = (MultiAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint, tacticLv, attr, mainInfo, otherInfo, AllUnitList));
                            }
                        }
                    break;
                    case 202:// 修改技能属性
                        {
                            // This handler returns target entries only. Without a merge target
                            // they are wrapped in a new Atk action whose attacker entry is marked
                            // Control, and isSkill is set true there whatever the isSkill argument
                            // says.
                            var Info = ChangeTempAtkAttr.GetActionInfo(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                            if (FindInfo != null && Info != null && Info.Count >= 1)
                            {
                                FindInfo.TargetUnit.AddRange(Info);
                            }
                            else if (Info != null && Info.Count >= 1)
                            {
                                // The wrapper's AtkUnit records the acting unit, the skill or buff
                                // id and the effect's ActionID, so the resulting action can be
                                // traced back to the effect that made it.
                                actInfo = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.Atk, AtkUnit = new UnitActExInfo() { Unit = Unit, SkillBuffId = skillBuffId, ActionId = effectInfo.ActionID, isSkill = true, Type = SkillDamageType.Control } };
                                actInfo.TargetUnit.AddRange(Info);
                            }
                        }
                    break;
                    case 300: // 造成额外伤害
                        {
                            // The handler runs before the merge check, so it runs exactly once. If
                            // either FindInfo or the result is null, the result, possibly null, is
                            // returned as a new action.
                            var SearchInfo = (AddOtDamageAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint, tacticLv, mainInfo, otherInfo, AllUnitList));
                            if (FindInfo != null && SearchInfo != null)
                            {
                                if (FindInfo.AtkUnit == null)
                                {
                                    FindInfo.AtkUnit = SearchInfo.AtkUnit;
                                    FindInfo.Type = SearchInfo.Type;
                                }
                                FindInfo.TargetUnit.AddRange(SearchInfo.TargetUnit);
                            }
                            else
                            {
                                actInfo = SearchInfo;
                            }
                        }
                    break;
                    case 301: // 触发对应疗伤东西量的额外伤害
                        {                            
                            // Same element selection as case 200, feeding RealDamageAtkSkill.
                            int key = 0;
                            if (!string.IsNullOrEmpty(effectInfo.EffArgs[1]))
                            {
                                key = int.Parse(effectInfo.EffArgs[1]);
                            }
                            AttrTypes attr = AttrTypes.PhyAddRate;
                            if (Unit.TempAtkAttr != AttrTypes.None)
                            {
                                attr = Unit.TempAtkAttr;
                            }
                            else
                            {
                                switch (key)
                                {
                                    case 1:
                                        attr = AttrTypes.WoodAddRate;
                                        break;
                                    case 2:
                                        attr = AttrTypes.SoilAddRate;
                                        break;
                                    case 3:
                                        attr = AttrTypes.FireAddRate;
                                        break;
                                    case 4:
                                        attr = AttrTypes.GoldAddRate;
                                        break;
                                    case 5:
                                        attr = AttrTypes.WaterAddRate;
                                        break;
                                    default:
                                        attr = AttrTypes.PhyAddRate;
                                        break;
                                }
                            }
                            if (FindInfo != null)
                            {
                                var SearchInfo = (RealDamageAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint, tacticLv, attr, mainInfo, otherInfo, AllUnitList));
                                if (FindInfo.AtkUnit == null && SearchInfo != null)
                                {
                                    FindInfo.AtkUnit = SearchInfo.AtkUnit;
                                    FindInfo.Type = SearchInfo.Type;
                                }
                                if (SearchInfo != null)
                                {
                                    FindInfo.TargetUnit.AddRange(SearchInfo.TargetUnit);
                                }
                            }
                            else
                            {
                                actInfo = (RealDamageAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint, tacticLv, attr, mainInfo, otherInfo, AllUnitList));
                            }
                        }
                    break;
                    case 400: // 附上对应的buff
                        {
                            // A null or empty list from the handler produces nothing and leaves
                            // actInfo null; only a non-empty list is merged or wrapped.
                            var Info = SetUnitBuff.GetUnitAddBuffList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, AllUnitList, tacticLv);
                            if (FindInfo != null && Info != null && Info.Count >= 1)
                            {
                                FindInfo.TargetUnit.AddRange(Info);
                            }
                            else if (Info != null && Info.Count >= 1)
                            {
                                // Buff wrappers use UnitActType.Buff and no damage type, so they
                                // can be told apart from attack wrappers.
                                actInfo = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.Buff, AtkUnit = new UnitActExInfo() { Unit = Unit, SkillBuffId = skillBuffId, ActionId = effectInfo.ActionID, isSkill = true, Type = SkillDamageType.None } };
                                actInfo.TargetUnit.AddRange(Info);
                            }
                        }
                    break;
                    case 401: // 如果命中后附上对应的buff
                        {
                            // Same wrapping as case 400 with the SetUnitBuffEx handler.
                            var Info = SetUnitBuffEx.GetUnitAddBuffList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, AllUnitList, tacticLv);
                            if (FindInfo != null && Info != null && Info.Count >= 1)
                            {
                                FindInfo.TargetUnit.AddRange(Info);
                            }
                            else if (Info != null && Info.Count >= 1)
                            {
                                actInfo = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.Buff, AtkUnit = new UnitActExInfo() { Unit = Unit, SkillBuffId = skillBuffId, ActionId = effectInfo.ActionID, isSkill = true, Type = SkillDamageType.None } };
                                actInfo.TargetUnit.AddRange(Info);
                            }
                        }
                    break;
                    // 500 and 600 share one handler and build the same RecoverHp wrapper.
                    case 500: //回复本方单位伤害量
                    case 600: //获得伤害转HP回复buff
                        {
                            var Info = RecoverHpBuff.GetUnitRecoverHpList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo,tacticLv);
                            if (FindInfo != null && Info != null && Info.Count > 0)
                            {
                                FindInfo.TargetUnit.AddRange(Info);
                            }
                            else if (Info != null && Info.Count > 0)
                            {
                                actInfo = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.RecoverHp, AtkUnit = new UnitActExInfo() { Unit = Unit, SkillBuffId = skillBuffId, ActionId = effectInfo.ActionID, isSkill = true, Type = SkillDamageType.None } };
                                actInfo.TargetUnit.AddRange(Info);
                            }
                        }
                    break;
                    case 501:  //回复单位自身攻击力%HP
                        {
                            // Self-heal variant; its wrapper is built exactly like the 500/600
                            // one.
                            var Info = RecoverSelfAttrHp.GetUnitRecoverHpList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                            if (FindInfo != null && Info != null && Info.Count > 0)
                            {
                                FindInfo.TargetUnit.AddRange(Info);
                            }
                            else if (Info != null && Info.Count > 0)
                            {
                                actInfo = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.RecoverHp, AtkUnit = new UnitActExInfo() { Unit = Unit, SkillBuffId = skillBuffId, ActionId = effectInfo.ActionID, isSkill = true, Type = SkillDamageType.None } };
                                actInfo.TargetUnit.AddRange(Info);
                            }
                        }
                    break;
                    case 502: //回复本方单位伤害量
                        {
                            // Uses the RecoverHarmHp handler, with the same wrapper as 500/600.
                            var Info = RecoverHarmHp.GetUnitRecoverHpList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                            if (FindInfo != null && Info != null && Info.Count > 0)
                            {
                                FindInfo.TargetUnit.AddRange(Info);
                            }
                            else if (Info != null && Info.Count > 0)
                            {
                                actInfo = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.RecoverHp, AtkUnit = new UnitActExInfo() { Unit = Unit, SkillBuffId = skillBuffId, ActionId = effectInfo.ActionID, isSkill = true, Type = SkillDamageType.None } };
                                actInfo.TargetUnit.AddRange(Info);
                            }
                        }
                    break;
                    case 503:// 吸取对方的伤害量回复自己
                        {
                            // Uses the AbnormalHemophagia handler; the result is also reported as
                            // RecoverHp.
                            var Info = AbnormalHemophagia.GetUnitRecoverHpList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                            if (FindInfo != null && Info != null && Info.Count > 0)
                            {
                                FindInfo.TargetUnit.AddRange(Info);
                            }
                            else if (Info != null && Info.Count > 0)
                            {
                                actInfo = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.RecoverHp, AtkUnit = new UnitActExInfo() { Unit = Unit, SkillBuffId = skillBuffId, ActionId = effectInfo.ActionID, isSkill = true, Type = SkillDamageType.None } };
                                actInfo.TargetUnit.AddRange(Info);
                            }
                        }
                    break;
                    case 700: // 增加人物属性
                        {
                            // Attribute changes are wrapped as an Atk action rather than a buff
                            // action.
                            var Info = AddTempAttr.AddAttr(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                            if (FindInfo != null && Info != null && Info.Count >= 1)
                            {
                                FindInfo.TargetUnit.AddRange(Info);
                            }
                            else if (Info != null && Info.Count >= 1)
                            {
                                actInfo = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.Atk, AtkUnit = new UnitActExInfo() { Unit = Unit, SkillBuffId = skillBuffId, ActionId = effectInfo.ActionID, isSkill = true, Type = SkillDamageType.None } };
                                actInfo.TargetUnit.AddRange(Info);
                            }
                        }
                    break;
                    case 800: //行动后若有增加, 则行动2次多攻击一回合{刷新回合数}
                        // Always creates a fresh Atk action with no targets and no AtkUnit,
                        // without consulting FindInfo.
                        actInfo = new UnitActInfo();
                        actInfo.TargetUnit = new List<UnitActExInfo>();
                        actInfo.Type = UnitActType.Atk;
                        break;
                    case 900: //获得护盾
                        {
                            // Shield results are wrapped with UnitActType.SetShield.
                            var Info = SetShieldBuff.AddUnitShieldList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                            if (FindInfo != null && Info != null && Info.Count >= 1)
                            {
                                FindInfo.TargetUnit.AddRange(Info);
                            }
                            else if (Info != null && Info.Count >= 1)
                            {
                                actInfo = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.SetShield, AtkUnit = new UnitActExInfo() { Unit = Unit, SkillBuffId = skillBuffId, ActionId = effectInfo.ActionID, isSkill = true, Type = SkillDamageType.None } };
                                actInfo.TargetUnit.AddRange(Info);
                            }
                        }
                    break;
                    case 1100: //增加对象行动力
                        {
                            // When not merged, the actions from this case and from 1101, 1200,
                            // 1300, 1500, 1700, 3500, 3800 and 1900 to 1903 are created without an
                            // AtkUnit.
                            var infoList = (AddActPoint.AddUnitActPointList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv));
                            if (FindInfo != null && infoList != null && infoList.Count >= 1)
                            {
                                FindInfo.TargetUnit.AddRange(infoList);
                            }
                            else if (infoList != null && infoList.Count >= 1)
                            {
                                actInfo = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.Atk };
                                actInfo.TargetUnit.AddRange(infoList);
                            }
                        }
                    break;
                    case 1101: //增加对象行动力Ex 增加治疗力度
                        {
                            // Same wrapping as 1100 with the AddTacticsExp handler.
                            var infoExList = (AddTacticsExp.AddUnitTacticsExpList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv));
                            if (FindInfo != null && infoExList != null && infoExList.Count >= 1)
                            {
                                FindInfo.TargetUnit.AddRange(infoExList);
                            }
                            else if (infoExList != null && infoExList.Count >= 1)
                            {
                                actInfo = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.Atk };
                                actInfo.TargetUnit.AddRange(infoExList);
                            }
                        }
                    break;
                    case 1200: //清除BUFF
                        {
                            // Same wrapping as 1100 with the DamageRemoveBuff handler.
                            var infoList = (DamageRemoveBuff.DamageRemoveBuffList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv));
                            if (FindInfo != null && infoList != null && infoList.Count >= 1)
                            {
                                FindInfo.TargetUnit.AddRange(infoList);
                            }
                            else if (infoList != null && infoList.Count >= 1)
                            {
                                actInfo = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.Atk };
                                actInfo.TargetUnit.AddRange(infoList);
                            }
                        }
                    break;
                    case 1300: // 拉条
                        {
                            // Same wrapping as 1100 with the PullUpSpeedBarSkill handler.
                            var infoList = (PullUpSpeedBarSkill.PullUpSpeed(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv));
                            if (FindInfo != null && infoList != null && infoList.Count >= 1)
                            {
                                FindInfo.TargetUnit.AddRange(infoList);
                            }
                            else if (infoList != null && infoList.Count >= 1)
                            {
                                actInfo = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.Atk };
                                actInfo.TargetUnit.AddRange(infoList);
                            }
                        }
                    break;
                    case 1400: //回复对方单位伤害量
                        {
                            var Info = RecoverDamageHpMaxPercent.GetUnitRecoverHpList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                            if (FindInfo != null && Info != null && Info.Count > 0)
                            {
                                FindInfo.TargetUnit.AddRange(Info);
                            }
                            else if (Info != null && Info.Count > 0)
                            {
                                // Unlike the other healing cases, this one copies the isSkill
                                // argument into the attacker entry instead of forcing true.
                                actInfo = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.RecoverHp };
                                actInfo.AtkUnit = new UnitActExInfo();
                                actInfo.AtkUnit.Unit = Unit;
                                actInfo.AtkUnit.SkillBuffId = skillBuffId;
                                actInfo.AtkUnit.ActionId = effectInfo.ActionID;
                                actInfo.AtkUnit.isSkill = isSkill;
                                actInfo.Type = UnitActType.RecoverHp;
                                actInfo.TargetUnit.AddRange(Info);
                            }
                        }
                    break;
                    case 1500: //回复一定比例的生命值
                        {
                            // Unlike 1400, the wrapper built here has no AtkUnit.
                            var Info = RecoverHpMaxPercent.GetUnitRecoverHpList(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                            if (FindInfo != null && Info != null && Info.Count > 0)
                            {
                                FindInfo.TargetUnit.AddRange(Info);
                            }
                            else if (Info != null && Info.Count > 0)
                            {
                                actInfo = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.RecoverHp };
                                actInfo.TargetUnit.AddRange(Info);
                            }
                        }
                    break;
                    case 1600: //标记下次行动
                        {
                            // Only annotates the merge target: the handler's flag goes to
                            // FindInfo.AtkUnit.AgainAction, and the method returns null. With no
                            // merge target, or one without an AtkUnit, the flag is dropped.
                            var Info = AgainActionSkill.IsAgain(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                            if (FindInfo != null && FindInfo.AtkUnit != null)
                            {
                                FindInfo.AtkUnit.AgainAction = Info;
                            }
                        }
                    break;
                    case 1700: //增加技能属性
                        {
                            var Info = AddSkillTempAttr.AddAttr(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                            if (FindInfo != null && Info != null && Info.Count >= 1)
                            {
                                FindInfo.TargetUnit.AddRange(Info);
                            }
                            else if (Info != null && Info.Count >= 1)
                            {
                                actInfo = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.Atk };
                                actInfo.TargetUnit.AddRange(Info);
                            }
                        }
                    break;
                    case 3100: //达摩：迅疾无风
                        {
                            // Same element selection as case 200, feeding DatongAtkSkill; merging
                            // follows case 300, with the handler always called once.
                            int key = 0;
                            if (!string.IsNullOrEmpty(effectInfo.EffArgs[1]))
                            {
                                key = int.Parse(effectInfo.EffArgs[1]);
                            }
                            AttrTypes attr = AttrTypes.PhyAddRate;
                            if (Unit.TempAtkAttr != AttrTypes.None)
                            {
                                attr = Unit.TempAtkAttr;
                            }
                            else
                            {
                                switch (key)
                                {
                                    case 1:
                                        attr = AttrTypes.WoodAddRate;
                                        break;
                                    case 2:
                                        attr = AttrTypes.SoilAddRate;
                                        break;
                                    case 3:
                                        attr = AttrTypes.FireAddRate;
                                        break;
                                    case 4:
                                        attr = AttrTypes.GoldAddRate;
                                        break;
                                    case 5:
                                        attr = AttrTypes.WaterAddRate;
                                        break;
                                    default:
                                        attr = AttrTypes.PhyAddRate;
                                        break;
                                }
                            }
                            var SearchInfo = (DatongAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint,tacticLv, attr, mainInfo, otherInfo, AllUnitList));
                            if (FindInfo != null && SearchInfo != null)
                            {
                                if (FindInfo.AtkUnit == null)
                                {
                                    FindInfo.AtkUnit = SearchInfo.AtkUnit;
                                    FindInfo.Type = SearchInfo.Type;
                                }
                                FindInfo.TargetUnit.AddRange(SearchInfo.TargetUnit);
                            }
                            else
                            {
                                actInfo = SearchInfo;
                            }
                        }
                    break;
                    case 3300: //太天：连袭弱点
                        {
                            // This handler takes no element; merging follows case 300.
                            var SearchInfo = (TaotianAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint, tacticLv, mainInfo, otherInfo, AllUnitList));
                            if (FindInfo != null && SearchInfo != null)
                            {
                                if (FindInfo.AtkUnit == null)
                                {
                                    FindInfo.AtkUnit = SearchInfo.AtkUnit;
                                    FindInfo.Type = SearchInfo.Type;
                                }
                                FindInfo.TargetUnit.AddRange(SearchInfo.TargetUnit);
                            }
                            else
                            {
                                actInfo = SearchInfo;
                            }
                        }
                    break;
                    case 3500: //无相：佛子无相
                        {
                            // WuxiangAtkSkill.BuffChange gets AllUnitList but not tacticLv; the
                            // wrapping follows case 1100.
                            var infoList = (WuxiangAtkSkill.BuffChange(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, AllUnitList));
                            if (FindInfo != null && infoList != null && infoList.Count >= 1)
                            {
                                FindInfo.TargetUnit.AddRange(infoList);
                            }
                            else if (infoList != null && infoList.Count >= 1)
                            {
                                actInfo = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.Atk };
                                actInfo.TargetUnit.AddRange(infoList);
                            }
                        }
                    break;
                    case 3600: //不消耗道具
                        {
                            // Like 1600, this only sets a flag on the merge target's attacker.
                            // OnUseSkill reads isNotCostItem from the first action's AtkUnit to
                            // decide whether to spend the skill's items.
                            var Info = CostItemSkill.GetNotCostItem(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, tacticLv);
                            if (FindInfo != null && FindInfo.AtkUnit != null)
                            {
                                FindInfo.AtkUnit.isNotCostItem = Info;
                            }
                        }
                    break;
                    case 3700: //特效
                        // Returned as is, with no merge even when FindInfo exists.
                        actInfo = DomanialSkill.GetSkillActInfo(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint, mainInfo, otherInfo, tacticLv);
                    break;
                    case 3800: //转移buff给目标
                        {
                            // TransferBuffSkill gets no target argument; it works from the acting
                            // unit and the unit lists alone.
                            var infoList = (TransferBuffSkill.GetSkillAtkActInfo(effectInfo, Unit, UnitList, skillBuffId, isSkill, ActPoint, mainInfo, otherInfo, AllUnitList,tacticLv));
                            if (FindInfo != null && infoList != null && infoList.Count >= 1)
                            {
                                FindInfo.TargetUnit.AddRange(infoList);
                            }
                            else if (infoList != null && infoList.Count >= 1)
                            {
                                actInfo = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.Atk };
                                actInfo.TargetUnit.AddRange(infoList);
                            }
                        }
                    break;
                    case 1900: //将所有自身delbuff转移至对方
                        {
                            // Cases 1900 to 1903 all use RepellentUnitBuff and differ only in
                            // which of its methods runs; the wrapping is the same.
                            var infoList = (RepellentUnitBuff.GetUnitRepellentBuff(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, AllUnitList, tacticLv));
                            if (FindInfo != null && infoList != null && infoList.Count >= 1)
                            {
                                FindInfo.TargetUnit.AddRange(infoList);
                            }
                            else if (infoList != null && infoList.Count >= 1)
                            {
                                actInfo = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.Atk };
                                actInfo.TargetUnit.AddRange(infoList);
                            }
                        }
                    break;
                    case 1901: //对方所有debuff对自身生效
                        {
                            var infoList = (RepellentUnitBuff.GetUnitRepellentDeBuff(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, AllUnitList,tacticLv));
                            if (FindInfo != null && infoList != null && infoList.Count >= 1)
                            {
                                FindInfo.TargetUnit.AddRange(infoList);
                            }
                            else if (infoList != null && infoList.Count >= 1)
                            {
                                actInfo = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.Atk };
                                actInfo.TargetUnit.AddRange(infoList);
                            }
                        }
                    break;
                    case 1902: //将对方delbuff转移至自身
                        {
                            var infoList = (RepellentUnitBuff.GetUnitRepellentControlDefBuff(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, AllUnitList, tacticLv));
                            if (FindInfo != null && infoList != null && infoList.Count >= 1)
                            {
                                FindInfo.TargetUnit.AddRange(infoList);
                            }
                            else if (infoList != null && infoList.Count >= 1)
                            {
                                actInfo = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.Atk };
                                actInfo.TargetUnit.AddRange(infoList);
                            }
                        }
                    break;
                    case 1903: //将目标身上的增益buff复制剥夺转移到自身
                        {
                            var infoList = (RepellentUnitBuff.GetUnitRepellentBuffAndCount(effectInfo, Unit, target, UnitList, skillBuffId, mainInfo, otherInfo, AllUnitList, tacticLv));
                            if (FindInfo != null && infoList != null && infoList.Count >= 1)
                            {
                                FindInfo.TargetUnit.AddRange(infoList);
                            }
                            else if (infoList != null && infoList.Count >= 1)
                            {
                                actInfo = new UnitActInfo() { TargetUnit = new List<UnitActExInfo>(), Type = UnitActType.Atk };
                                actInfo.TargetUnit.AddRange(infoList);
                            }
                        }
                    break;
                    case 1001:
                    case 1002:
                    case 1003:
                    case 1004:
                    case 1005:
                    case 1006:
                    default:
                        break;
                }
                return actInfo;
            }

            public UnitActInfo GetEffectTypeActionByBuff(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, string skillBuffId, bool isSkill ,int ActPoint, int tacticLv, UnitActInfo mainInfo, UnitActInfo otherInfo, UnitBuffInfo buff,List<UnitProps> AllUnit,UnitProps AtkUnit)
            {
                UnitActInfo actInfo = null;
                // Gate checked before dispatch. With no target, a given AtkUnit must share
                // BattlePos with Unit; IsEnemy is not compared, so a unit on either side at that
                // position passes. With no AtkUnit, the unit only has to be alive. With a target,
                // SkillBase.IsTriggerBuff decides, and AtkUnit is passed to it as the acting unit.
                // A failed gate returns null.
                bool IsTrue = false;
                if (target == null)
                {
                    if (AtkUnit != null)
                    {
                        IsTrue = Unit.BattlePos == AtkUnit.BattlePos;
                    }else
                    {
                        IsTrue = !Unit.IsDeath;
                    }
                }
                else
                {
                    IsTrue = SkillBase.IsTriggerBuff(effectInfo, AtkUnit, target, UnitList);
                }
                
                if (IsTrue)
                {
                    // Merge selection works as in GetEffectTypeAction, using the same mainInfo and
                    // otherInfo chain.
                    UnitActInfo FindInfo = SelectBagNode(effectInfo, Unit, target, UnitList, mainInfo, otherInfo);
                    // Types 1800 to 1803 are handled here because their handlers take the
                    // UnitBuffInfo; every other type goes to GetEffectTypeAction, with AllUnit
                    // passed as its AllUnitList.
                    switch (effectInfo.EffectType)
                    {
                        case 1800: // 属性攻击
                            {
                                // The handlers in this switch get no target, only the acting unit,
                                // the unit list and the buff entry.
                                var SearchInfo = (BuffAttrAtkSkill.GetSkillAtkActInfo(effectInfo, Unit, UnitList, skillBuffId, isSkill, ActPoint, tacticLv, mainInfo, otherInfo, buff, AllUnit));
                                if (FindInfo != null && SearchInfo != null)
                                {
                                    if (FindInfo.AtkUnit == null)
                                    {
                                        FindInfo.AtkUnit = SearchInfo.AtkUnit;
                                        FindInfo.Type = SearchInfo.Type;
                                    }
                                    FindInfo.TargetUnit.AddRange(SearchInfo.TargetUnit);
                                }
                                else
                                {
                                    actInfo = (SearchInfo);
                                }
                            }
                            break;
                        case 1801: // 灼烧
                            {
                                var SearchInfo = (BurnBuffSkill.GetSkillAtkActInfo(effectInfo, Unit, UnitList, buff, skillBuffId, isSkill, ActPoint, tacticLv, mainInfo, otherInfo, AllUnit));
                                if (FindInfo != null && SearchInfo != null)
                                {
                                    if (FindInfo.AtkUnit == null)
                                    {
                                        FindInfo.AtkUnit = SearchInfo.AtkUnit;
                                        FindInfo.Type = SearchInfo.Type;
                                    }
                                    FindInfo.TargetUnit.AddRange(SearchInfo.TargetUnit);
                                }
                                else
                                {
                                    actInfo = (SearchInfo);
                                }
                            }
                            break;
                        case 1802: // 流血
                            {
                                var SearchInfo = (BleedBuffSkill.GetSkillAtkActInfo(effectInfo, Unit, UnitList, buff, skillBuffId, isSkill, ActPoint, tacticLv, mainInfo, otherInfo, AllUnit));
                                if (FindInfo != null && SearchInfo != null)
                                {
                                    if (FindInfo.AtkUnit == null)
                                    {
                                        FindInfo.AtkUnit = SearchInfo.AtkUnit;
                                        FindInfo.Type = SearchInfo.Type;
                                    }
                                    FindInfo.TargetUnit.AddRange(SearchInfo.TargetUnit);
                                }
                                else
                                {
                                    actInfo = (SearchInfo);
                                }
                            }
                            break;
                        case 1803: // 中毒
                            {
                                var SearchInfo = (ToxicosisBuffSkill.GetSkillAtkActInfo(effectInfo, Unit, UnitList, buff, skillBuffId, isSkill, ActPoint, tacticLv, mainInfo, otherInfo, AllUnit));
                                if (FindInfo != null && SearchInfo != null)
                                {
                                    if (FindInfo.AtkUnit == null)
                                    {
                                        FindInfo.AtkUnit = SearchInfo.AtkUnit;
                                        FindInfo.Type = SearchInfo.Type;
                                    }
                                    FindInfo.TargetUnit.AddRange(SearchInfo.TargetUnit);
                                }
                                else
                                {
                                    actInfo = (SearchInfo);
                                }
                            }
                            break;
                        default:
                            {
                                // Delegating keeps a single rule set for all non-buff-specific
                                // effect types.
                                actInfo = (GetEffectTypeAction(effectInfo, Unit, target, UnitList, skillBuffId, isSkill, ActPoint, tacticLv, mainInfo, otherInfo, AllUnit));
                            }
                        break;
                    }
                }
                return actInfo;
            }

            /// <summary>
            /// 获取设置控制action
            /// </summary>
            public UnitActExInfo SetControl( SkillEffectInfo effectInfo,UnitProps Unit, UnitProps target, string skillBuffId)
            {
                // Builds a control entry on the target, with Buff and SkillBuffId both holding
                // skillBuffId. Returns null when the effect is missing or the target is dead; the
                // Unit argument is not used.
                UnitActExInfo info = new UnitActExInfo();
                if (effectInfo == null || target.IsDeath)
                {
                    return null;
                }
                info.Unit = target;
                info.Type = SkillDamageType.Control;
                info.SkillBuffId = skillBuffId;
                info.IsControl = true;
                info.Buff = skillBuffId;
                return info;
            }
            /// <summary>
            /// 增加行动力
            /// </summary>
            public UnitActExInfo GetActPointInfo(SkillEffectInfo effectInfo,UnitProps Unit, UnitProps target, string skillBuffId)
            {
                // Like SetControl, but the entry is typed AddActPoint and TypeParam takes the
                // amount parsed from EffArgs[1]; a non-numeric value throws FormatException.
                UnitActExInfo info = new UnitActExInfo();
                if (effectInfo == null || target.IsDeath)
                {
                    return null;
                }
                info.Unit = target;
                info.Type = SkillDamageType.AddActPoint;
                info.SkillBuffId = skillBuffId;
                info.TypeParam = int.Parse(effectInfo.EffArgs[1]);
                info.Buff = skillBuffId;
                return info;
            }

        #endregion

        #region buff
        /// <summary>
        /// 移除buff
        /// </summary>
        public void RemoveBuff(string BuffId ,UnitProps target)
        {
            // Undoes every stack of a buff at once: each attribute entry is written as -Value ×
            // Count into one AllAttrValue, which is then added to the unit. Example: a buff giving
            // Atk +50 held at Count 3 adds Atk -150.
            if (target == null )
            { 
                return ;
            }
            UnitBuffInfo ubInfo = target.GetBuffInfo(BuffId);
            if (ubInfo == null )
            { 
                return ;
            }
            BuffInfo buff = DataStorage.GetObject<BuffInfo>(BuffId);
            // Count is read from the unit's entry before the config lookup, so the amount removed
            // matches the stacks actually held.
            int Count = ubInfo.Count;
            if (buff == null)
            {
                return ;
            }
            // 减少属性
            AllAttrValue value = new AllAttrValue();
            foreach (var item in buff.Attr)
            {
                value.SetValue(item.Type, -item.Value * Count);
            }
            target.Attr.Add(value);
            // 判定Hp
            int maxVal = target.Attr.HpMax;
            if (target.Attr.Hp > maxVal) { target.Attr.Hp = maxVal; }
            // 判定Mp
            maxVal = target.Attr.MpMax;
            if (target.Attr.Mp > maxVal) { target.Attr.Mp = maxVal; }
            // 移除buff
            target.RemoveBuff(BuffId);

        }
        /// <summary>
        /// 增加buff
        /// </summary>
        public void CreateBuff(string BuffId , UnitProps target,UnitProps Atk ,int Count = 1)
        {
            // Applies a buff only when the target does not hold it yet; an existing entry makes
            // the call return with no change, so this method never stacks onto an earlier
            // application.
            BuffInfo buff = DataStorage.GetObject<BuffInfo>(BuffId);
            // An empty id, a missing target, an unknown buff or a Count of 0 or below does
            // nothing.
            if (string.IsNullOrEmpty(BuffId) || target == null || buff == null || Count <= 0)
            { 
                return ;
            }
            UnitBuffInfo ubInfo = target.GetBuffInfo(BuffId);
            if (ubInfo != null)
            {
                return;
            }
            if (ubInfo == null )
            {
                ubInfo = new UnitBuffInfo();
                ubInfo.Buff = BuffId;
                ubInfo.Count = 0;
                target.Buff.Add(ubInfo);

                // The attacker's Attr, BattlePos and IsEnemy are stored on the entry; AddBuff
                // later finds the source unit again through GetUnitByPosAndEnemy with the stored
                // position and side.
                if (Atk != null)
                {
                    ubInfo.AtkAttr = Atk.Attr;
                    ubInfo.AtkUnitPos = Atk.BattlePos;
                    ubInfo.AtkUnitIsEnemy = Atk.IsEnemy;
                }
            }
            // 增加属性
            AllAttrValue value = new AllAttrValue();
            // One AllAttrValue is filled in the first round and the same value set is added to the
            // unit once per round. With Count 3 and Atk +50, Atk +50 is added three times.
            for (int i = 0; i < Count; i++) {
                foreach (var item in buff.Attr)
                {
                    value.SetValue(item.Type, item.Value);
                    if (item.Type == AttrTypes.VampireRate)
                    {
                        value.SetValue(AttrTypes.VampireRate, item.Value);
                    }
                    else if (item.Type == AttrTypes.BackHealthRate)
                    {
                        value.SetValue(AttrTypes.BackHealthRate, item.Value);
                    }
                    else if (item.Type == AttrTypes.HitRate)
                    {
                        value.SetValue(AttrTypes.HitRate, item.Value);
                    }
                }
                target.Attr.Add(value);
            }
            // ControlCount and AbnormalCount are indexed by the buff's IsControl or IsAbnormal
            // kind; a buff with both set counts only as control.
            if (buff.IsControl > 0) {
                target.ControlCount[buff.IsControl] += 1;
            } else if (buff.IsAbnormal > 0) {
                target.AbnormalCount[buff.IsAbnormal] += 1;
            }
            // 设置buff数量
            if (Count > 0)
            {
                // Count is already known to be positive here, so the entry's Count equals the
                // number of stacks requested.
                ubInfo.Count = Count;
            }else
            {
                ubInfo.Count = 1;
            }
            // 设置回合数
            ubInfo.ActCount = -1;
            // The entry starts with BeAtkCount 0 and ActCount 0; GetBuffAfterAction compares
            // ActCount with the buff's Sustain.
            ubInfo.BeAtkCount = 0;
            ubInfo.ActCount = 0;

        }

        /// <summary>
        /// 增加buff
        /// </summary>
        public void AddBuff(string BuffId , UnitProps target,UnitProps Atk ,List<UnitProps> AllUnit, int Count = 1, string newBuff = "")
        {
            // Adds up to Count stacks of a buff. The cap is the buff's own Count, or the larger of
            // that and newBuff's Count when newBuff names a known buff. Example: the buff allows 3
            // stacks, newBuff allows 5, the target holds 4 and Count is 2; the cap is 5, so one
            // stack is added and the entry ends at 5.
            BuffInfo buffInfo = DataStorage.GetObject<BuffInfo>(BuffId);
            // The same guard as CreateBuff: an empty id, missing target, unknown buff or
            // non-positive Count does nothing.
            if (string.IsNullOrEmpty(BuffId) || target == null  || buffInfo == null || Count <= 0)
            { 
                return ;
            }
            int buffCount = buffInfo.Count;
            if (!string.IsNullOrEmpty(newBuff))
            {
                BuffInfo newBuffInfo = DataStorage.GetObject<BuffInfo>( newBuff) ;
                if (newBuffInfo != null)
                {
                    buffCount = Math.Max(buffCount, newBuffInfo.Count);
                }
            }

            // A new entry starts at Count 0 and records the attacker; an existing entry may have
            // its recorded source replaced below.
            UnitBuffInfo ubInfo = target.GetBuffInfo(BuffId);
            if (ubInfo == null )
            {
                ubInfo = new UnitBuffInfo();
                ubInfo.Buff = BuffId;
                ubInfo.Count = 0;
                target.Buff.Add(ubInfo);

                if (Atk != null)
                {
                    ubInfo.AtkAttr = Atk.Attr;
                    ubInfo.AtkUnitPos = Atk.BattlePos;
                    ubInfo.AtkUnitIsEnemy = Atk.IsEnemy;
                }
            }else
            {
                if (Atk != null)
                {
                    // For abnormal kinds 2, 3 and 4, the previous source, found in AllUnit by the
                    // stored position and side, is compared with the new attacker by
                    // UnitComparison on Atk, and the stronger one is recorded together with its
                    // Attr. Any other abnormal kind, or a buff that is not abnormal, always
                    // records the new attacker.
                    if (buffInfo.IsAbnormal > 0)
                    {  
                        
                        // The target is passed to the lookup along with the stored position and
                        // side.
                        UnitProps _atkUnit = SkillBase.GetUnitByPosAndEnemy(AllUnit, ubInfo.AtkUnitPos, ubInfo.AtkUnitIsEnemy,target);

                        switch (buffInfo.IsAbnormal)
                        {
                        case 2:
                            UnitProps phyAtkUnit = UnitComparison(_atkUnit, Atk, AttrTypes.Atk);
                            ubInfo.AtkUnitIsEnemy = phyAtkUnit.IsEnemy;
                            ubInfo.AtkUnitPos = phyAtkUnit.BattlePos;
                            ubInfo.AtkAttr = phyAtkUnit.Attr;
                        break;
                        case 3:
                            UnitProps burnAtkUnit = UnitComparison(_atkUnit, Atk, AttrTypes.Atk);
                            ubInfo.AtkUnitIsEnemy = burnAtkUnit.IsEnemy;
                            ubInfo.AtkUnitPos = burnAtkUnit.BattlePos;
                            ubInfo.AtkAttr = burnAtkUnit.Attr;
                        break;
                        case 4:
                            UnitProps bleedAtkUnit = UnitComparison(_atkUnit, Atk, AttrTypes.Atk);
                            ubInfo.AtkUnitIsEnemy = bleedAtkUnit.IsEnemy;
                            ubInfo.AtkUnitPos = bleedAtkUnit.BattlePos;
                            ubInfo.AtkAttr = bleedAtkUnit.Attr;
                        break;
                        default:
                            ubInfo.AtkAttr = Atk.Attr;
                            ubInfo.AtkUnitPos = Atk.BattlePos;
                            ubInfo.AtkUnitIsEnemy = Atk.IsEnemy;
                        break;
                        }
                    }else
                    {
                        ubInfo.AtkAttr = Atk.Attr;
                        ubInfo.AtkUnitPos = Atk.BattlePos;
                        ubInfo.AtkUnitIsEnemy = Atk.IsEnemy;
                    }
                }
            }

            // 增加属性
            for (int i = 0; i < Count; i++)
            {
                // A round adds the buff's attributes only while the entry is under the cap, so
                // rounds beyond the cap change nothing.
                if (ubInfo.Count < buffCount)
                {
                    // Unlike CreateBuff, a fresh AllAttrValue is built for every stack added.
                    AllAttrValue value = new AllAttrValue();
                    foreach (var item in buffInfo.Attr)
                    {
                        value.SetValue(item.Type, item.Value);
                        if (item.Type == AttrTypes.VampireRate)
                        {
                            value.SetValue(AttrTypes.VampireRate, item.Value);
                        }
                        else if (item.Type == AttrTypes.BackHealthRate)
                        {
                            value.SetValue(AttrTypes.BackHealthRate, item.Value);
                        }
                        else if (item.Type == AttrTypes.HitRate)
                        {
                            value.SetValue(AttrTypes.HitRate, item.Value);
                        }
                    }
                    target.Attr.Add(value);
                    ubInfo.Count += 1;
                }

            }

            // The control or abnormal counter goes up by one per call, however many stacks were
            // added, including none.
            if (buffInfo.IsControl > 0) {
                target.ControlCount[buffInfo.IsControl] += 1;
            } else if (buffInfo.IsAbnormal > 0) {
                target.AbnormalCount[buffInfo.IsAbnormal] += 1;
            }

            // 设置回合数
            ubInfo.ActCount = -1;
            // Refreshing an existing buff resets BeAtkCount and ActCount to 0, so its duration
            // restarts from this application.
            ubInfo.BeAtkCount = 0;
            ubInfo.ActCount = 0;

        }

        /// <summary>
        /// 减少buff
        /// </summary>
        public void ReduceBuff( string BuffId, UnitProps target, int Count = 1)
        {
            // Removes Count stacks' worth of attributes: an AllAttrValue holding -Value per
            // attribute entry is added to the unit Count times. Example: Atk +50 with Count 2
            // subtracts 50 twice, 100 in total.
            BuffInfo buff = DataStorage.GetObject<BuffInfo>(BuffId) ;
            // The same guard as AddBuff; a buff the target does not hold is also ignored.
            if (string.IsNullOrEmpty(BuffId) || target == null || buff == null || Count <= 0)
            { 
                return ;
            }
            UnitBuffInfo ubInfo = target.GetBuffInfo(BuffId);
            if (ubInfo == null)
            {
                return;
            }
            // 减少属性
            AllAttrValue value = new AllAttrValue();
            for (int i = 0; i < Count; i++)
            {
                foreach (var item in buff.Attr)
                {
                    value.SetValue(item.Type, -item.Value);
                }
                target.Attr.Add(value);
            }

            // 判定Hp
            int maxVal = target.Attr.HpMax;
            // Hp and Mp are clamped for the same reason as in RemoveBuff, since the maxima may
            // have dropped.
            if (target.Attr.Hp > maxVal) { target.Attr.Hp = maxVal; }
            // 判定Mp
            maxVal = target.Attr.MpMax;
            if (target.Attr.Mp > maxVal) { target.Attr.Mp = maxVal; }
            // 设置buff数量
            ubInfo.Count -= Count;


        }

        #endregion


        #region 公用方法
        public static UnitProps UnitComparison(UnitProps a , UnitProps b , AttrTypes type  )
        {
            // Compares effective stats: value × add-rate ÷ 10000, so an add-rate of 10000 leaves
            // the value as it is. Example: a has Atk 1000 at rate 12000 (1200) and b has Atk 1100
            // at rate 10000 (1100), so a is returned.
            float av = a.Attr.GetValue(type) * (a.Attr.GetAttrAddRateByValue(type) / 10000F);
            float bv = b.Attr.GetValue(type);
            bv *= (b.Attr.GetAttrAddRateByValue(type) / 10000F);
            if (av > bv)
            {
                return a;
            }else
            {
                // A tie returns b, so in AddBuff an equally strong new attacker replaces the
                // recorded source.
                return b;
            }

        }


        public static List<int> WeightRandom(List<int> weights , int count)
        {
            // Draws min(count, weights.Count) distinct indexes, each draw weighted by the weights
            // still left. indexList keeps the original positions, so removing a drawn entry does
            // not shift the indexes returned later.
            List<int> resultList = new List<int>();
            List<int> indexList = new List<int>();
            for (int i = 0; i < weights.Count; i++) {
                indexList.Add(i);
            }
            int end = Math.Min(weights.Count ,count );
            for (int i = 0; i < end; i++) {
                // The sum is taken again every round because the weight just drawn has been
                // removed.
                int totalWeight = weights.Sum();
                int randomValue = new global::System.Random().Next(0, totalWeight);
                int currentWeight = 0;
                int selectedIndex = 0;
                for (int j = 0; j < weights.Count; j++) {
                    // Walks cumulative ranges. With weights [1, 3] the total is 4: a roll of 0
                    // falls in [0, 1) and picks index 0, and rolls 1 to 3 fall in [1, 4) and pick
                    // index 1. When all remaining weights are 0, no range matches and index 0 is
                    // taken.
                    if (randomValue >= currentWeight && randomValue < currentWeight + weights[j]) {
                        selectedIndex = j;
                        break;
                    }
                    currentWeight += weights[j];
                }
                resultList.Add(indexList[selectedIndex]);
                indexList.RemoveAt(selectedIndex);
                // The caller's weights list is shortened in place, so after the call it holds only
                // the weights that were not drawn.
                weights.RemoveAt(selectedIndex);
            }
            return resultList;
        }


        /// <summary>
        /// 获取单位buff效果
        /// </summary>
        public List<SkillEffectInfo> GetBuffEffectList(UnitProps Unit, int minActPoint, int maxActPoint)
        {
            // Always returns a list, empty for a null unit, never null. The band is half-open:
            // with 9000 and 13000, an effect at 12999 is included and one at 13000 is not.
            List<SkillEffectInfo> list = new List<SkillEffectInfo>();
            if (Unit == null)
            {
                return list;
            }
            // Effects are gathered buff by buff in the order the unit holds its buffs, and buffs
            // with no effect group are skipped.
            foreach (var buff in Unit.Buff)
            {
                List<SkillEffectInfo> list2 = GetSkillEffectListByBuffId(buff.Buff);
                if (list2 != null)
                {
                    List<SkillEffectInfo> tlist = list2.Where(o => o.ActPoint >= minActPoint && o.ActPoint < maxActPoint).ToList();
                    list.AddRange(tlist);
                }
            }
            return list;
        }

        private List<SkillEffectInfo> MergeExtraEffectGroups(List<SkillEffectInfo> effectGroup, string Skill, UnitProps AtUnit)
        {
            // Places a unit's extra effect groups for a skill around the skill's own effects. The
            // lookup key is the skill's first combo skill when it has one, otherwise the skill
            // itself, matched against AtUnit.ExtraSkillEffect.
            List<SkillEffectInfo> mergeList = new List<SkillEffectInfo>();
            ExtraSkillList.Clear();

            SkillInfo skillInfo = DataStorage.GetObject<SkillInfo>(Skill);

            var touchSkillId = Skill;
            if (skillInfo.ComboSkills.Count > 0)
            {
                touchSkillId = skillInfo.ComboSkills[0];
            }

            // List.Find returns null when the unit has no extra effects for that key, which takes
            // the plain-copy branch below.
            ExtraSkillEffect skillEffect = AtUnit.ExtraSkillEffect.Find(e => e.SkillId == touchSkillId);
            if (skillEffect != null)
            {
                for (int i = 0; i < skillEffect.ExtraEffectGroups.Count; i++)
                {
                    List<SkillEffectInfo> skillEffectList = GetSkillEffectListByGroupId(skillEffect.ExtraEffectGroups[i]);
                    ExtraSkillList.AddRange(skillEffectList);
                }
                // Extra effects are split by ActPoint into below 6000, 6000 to 6999 and 7000 to
                // 8999. An extra effect at 9000 or above falls into none of these lists and is
                // left out.
                List<SkillEffectInfo> beginList = ExtraSkillList.Where(o => o.ActPoint < 6000).ToList();
                List<SkillEffectInfo> hurtList = ExtraSkillList.Where(o => o.ActPoint >= 6000 && o.ActPoint < 7000).ToList();
                List<SkillEffectInfo> buffList = ExtraSkillList.Where(o => o.ActPoint >= 7000 && o.ActPoint < 9000).ToList();

                // The merged order is: extra begin effects, the skill's own effects, extra hurt
                // effects, then extra buff effects, each once. Callers run this list in order.
                mergeList.AddRange(beginList);
                mergeList.AddRange(effectGroup);
                mergeList.AddRange(hurtList);
                mergeList.AddRange(buffList);
            }
            else
            {
                // Without extra effects the skill's own list is copied as it is, and a null group
                // gives an empty list. Either way a new list is returned, so the cached group is
                // never modified.
                if (effectGroup != null)
                {
                    mergeList.AddRange(effectGroup);
                }
            }

            return mergeList;
        }


        /// <summary>
        /// 使用技能
        /// </summary>
        /// <param name="Skill">技能ID</param>
        /// <param name="AtUnit">攻击人</param>
        /// <param name="AtkTarget">被攻击人</param>
        /// <param name="AllUnitList">虚拟的攻击人和被攻击人</param>
        /// <param name="AllUnit">所有人</param>
        /// <param name="tacticLv">心法等级</param>
        /// <param name="isCombo">是否连击</param>
        /// <returns></returns>
        public List<UnitActInfo> OnUseSkill(string Skill, UnitProps AtUnit, UnitProps AtkTarget, List<UnitProps> AllUnitList, List<UnitProps> AllUnit, int tacticLv = 0, bool isCombo = false)
        {
            // Works on copies. The attacker and target are cloned, and UnitList is built from
            // AllUnitList with the attacker's and target's slots, matched by BattlePos and
            // IsEnemy, replaced by those copies and every other unit cloned. Effects change these
            // copies, and the returned actions refer to them.
            var copyAtUnit = ObjectType.Clone(AtUnit);
            UnitProps copyTarget = null;
            if (AtkTarget != null)
            {
                copyTarget = ObjectType.Clone(AtkTarget);
            }

            // Marks only the cloned attacker as acting; AtUnit is not changed.
            copyAtUnit.isAction = true;

            // 获取相关单位属性
            List<UnitProps> UnitList = new List<UnitProps>();
            foreach (var unit in AllUnitList)
            {
                // Matching needs both position and side, because a player and a monster can share
                // a BattlePos.
                if (copyAtUnit.BattlePos == unit.BattlePos && copyAtUnit.IsEnemy == unit.IsEnemy)
                {
                    UnitList.Add(copyAtUnit);
                }
                else if (copyTarget != null && copyTarget.BattlePos == unit.BattlePos && copyTarget.IsEnemy == unit.IsEnemy)
                {
                    UnitList.Add(copyTarget);
                }
                else
                {
                    UnitList.Add(ObjectType.Clone(unit));
                }
            }

            // 获取技能详细信息
            SkillInfo skillInfo = DataStorage.GetObject<SkillInfo>(Skill);
            // The copy's MainUnit, NodeUnit and TargetUnit lists are cleared before the effects
            // run, and the skill's Type is appended to the copy's SkillTypeSort.
            copyAtUnit.MainUnit.Clear();
            copyAtUnit.NodeUnit.Clear();
            copyAtUnit.TargetUnit.Clear();
            copyAtUnit.SkillTypeSort.Add(skillInfo.Type);

            // 技能节点执行
            List<UnitActInfo> ActInfoList = new List<UnitActInfo>();

            // A unit under a control buff of kind 1 to 4 runs no main effects at all, but still
            // goes through the buff after-action step below.
            bool IsBan = IsBanningAction(copyAtUnit);
            List<SkillEffectInfo> SkillEffList = GetSkillEffectListByGroupId(skillInfo.EffectGroup);
            // MergeExtraEffectGroups reads ExtraSkillEffect from the original AtUnit, not the
            // copy, and returns a new list.
            SkillEffList = MergeExtraEffectGroups(SkillEffList, Skill, AtUnit);
            List<SkillEffectInfo> mainInfos = new List<SkillEffectInfo>();
            if (!IsBan)
            {
                // Main effects are those with ActPoint 5000 to 8999 inclusive and ActType 1, kept
                // in list order.
                mainInfos = SkillEffList.Where(o => o.ActPoint >= 5000 && o.ActPoint <= 8999 && o.ActType == 1).ToList();
            }
            UnitActInfo MainUnitInfo = null;
            UnitActInfo OtherUnitInfo = null;
            List<UnitProps> Targets = new List<UnitProps>();
            // 开始行动
            foreach (var EffInfo in mainInfos)
            {
                if (EffInfo.ActPoint >= 5000 && EffInfo.ActPoint <= 8999 && EffInfo.ActType == 1)
                {
                    // MainUnitInfo is the first action produced and OtherUnitInfo the latest one;
                    // GetEffectTypeAction passes them to SelectBagNode to decide where later
                    // effects merge.
                    UnitActInfo ActInfo = GetEffectTypeAction(EffInfo, copyAtUnit, copyTarget, UnitList, skillInfo.Id, true, EffInfo.ActPoint, tacticLv, MainUnitInfo, OtherUnitInfo, AllUnit);
                    if (ActInfo != null)
                    {
                        if(MainUnitInfo == null) 
                        {
                            MainUnitInfo = ActInfo;
                        }
                        // Each produced action's attacker entry also records the skill's type.
                        ActInfo.AtkUnit.SkillTypeSort.Add(skillInfo.Type);
                        OtherUnitInfo = ActInfo;
                        ActInfoList.Add(ActInfo);
                        if(ActInfo.TargetUnit != null)
                        {
                            for (int i = 0; i < ActInfo.TargetUnit.Count; i++)
                            {
                                var Ex = ActInfo.TargetUnit[i];
                                if (Ex.Unit != null)
                                {
                                    Targets.Add(Ex.Unit);
                                }
                                
                            }
                        }
                    }
                    else if (EffInfo.goOn == false)
                    {
                        break;
                    }
                }
            }
            // Once every main effect has run, each TempAttr item recorded on a target entry is
            // passed to that unit's Attr.Reduce and the record is cleared, so those values count
            // only while this skill's effects run. Buff after-actions are then appended, and the
            // skill's items are spent unless the first action's attacker has isNotCostItem set or
            // there is no such attacker.
            foreach (var actInfo in ActInfoList)
            {
                if (actInfo != null && actInfo.TargetUnit != null && actInfo.TargetUnit.Count > 0)
                {
                    foreach (var info in actInfo.TargetUnit)
                    {
                        foreach (var item in info.TempAttr)
                        {
                            info.Unit.Attr.Reduce(item);
                        }
                        if(info.TempAttr != null)
                        {
                            info.TempAttr.Clear();
                        }
                    }
                }
            }

            // buff生效
            ActInfoList.AddRange(GetBuffAfterAction(copyAtUnit, copyTarget, UnitList, AllUnit, tacticLv, isCombo));

            // 扣除道具
            if (ActInfoList.Count > 0 && ActInfoList[0] != null && ActInfoList[0].AtkUnit != null &&  ActInfoList[0].AtkUnit.isNotCostItem == false )
            {
                // 出手后 扣除道具
                CostSkillItem(Skill);
            }


            // The list holds the main-effect actions first, then the buff after-actions.
            return ActInfoList;
        }
        /// <summary>
        /// 使用技能
        /// </summary>
        /// <param name="Skill">技能ID</param>
        /// <param name="AtUnit">攻击人</param>
        /// <param name="AtkTarget">被攻击人</param>
        /// <param name="AllUnitList">虚拟的攻击人和被攻击人</param>
        /// <param name="AllUnit">所有人</param>
        /// <param name="itemSkillAp">需要消耗心力</param>
        /// <param name="tacticLv">心法等级</param>
        /// <param name="isCombo">是否连击</param>
        /// <returns></returns>
        public List<UnitActInfo> OnUseSkill(SkillInfo Skill, UnitProps AtUnit, UnitProps AtkTarget , List<UnitProps> AllUnitList, List<UnitProps> AllUnit,int itemSkillAp, int tacticLv = 0, bool isCombo = false)
        {
            // Variant for item skills. It clones the units and builds UnitList like the string
            // overload, but the copy gets DrugAp and IsUseItemSkill, isAction and SkillTypeSort
            // are left alone, and the extra effect groups come from Skill.ExtraEffectGroups
            // instead of the unit.
            var copyAtUnit = ObjectType.Clone(AtUnit);
            UnitProps copyTarget = null;
            if (AtkTarget != null)
            {
                copyTarget = ObjectType.Clone(AtkTarget);
            }

            // 获取相关单位属性
            List<UnitProps> UnitList = new List<UnitProps>();
            foreach (var unit in AllUnitList)
            {
                if (copyAtUnit.BattlePos == unit.BattlePos && copyAtUnit.IsEnemy == unit.IsEnemy)
                {
                    UnitList.Add(copyAtUnit);
                }
                else if (copyTarget != null && copyTarget.BattlePos == unit.BattlePos && copyTarget.IsEnemy == unit.IsEnemy)
                {
                    UnitList.Add(copyTarget);
                }
                else
                {
                    UnitList.Add(ObjectType.Clone(unit));
                }
            }

            // 获取技能详细信息
            SkillInfo skillInfo = Skill;
            copyAtUnit.MainUnit.Clear();
            copyAtUnit.NodeUnit.Clear();
            copyAtUnit.TargetUnit.Clear();

            copyAtUnit.DrugAp = itemSkillAp;
            copyAtUnit.IsUseItemSkill = true;
            

            // 技能节点执行
            List<UnitActInfo> ActInfoList = new List<UnitActInfo>();

            bool IsBan = IsBanningAction(copyAtUnit);
            // Copied into a new list because the extra groups are appended to it; appending to the
            // cached list would change every later lookup of that group.
            List<SkillEffectInfo> SkillEffList = new List<SkillEffectInfo>(GetSkillEffectListByGroupId(skillInfo.EffectGroup));
            
            // Extra effects follow the skill's own effects in group order and are not regrouped by
            // ActPoint the way MergeExtraEffectGroups does it.
            foreach (string extraSkillIds in Skill.ExtraEffectGroups)
            {
                List<SkillEffectInfo> extraSkillEffList = GetSkillEffectListByGroupId(extraSkillIds);
                if (extraSkillEffList != null && extraSkillEffList.Count > 0)
                {
                    SkillEffList.AddRange(extraSkillEffList);
                }
            }

            List<SkillEffectInfo> mainInfos = new List<SkillEffectInfo>();
            if (!IsBan)
            {
                // The same main-effect band and ActType filter as the string overload.
                mainInfos = SkillEffList.Where(o => o.ActPoint >= 5000 && o.ActPoint <= 8999 && o.ActType == 1).ToList();

            }
            UnitActInfo MainUnitInfo = null;
            UnitActInfo OtherUnitInfo = null;
            List<UnitProps> Targets = new List<UnitProps>();
            // 开始行动
            foreach (var EffInfo in mainInfos)
            {
                if (EffInfo.ActPoint >= 5000 && EffInfo.ActPoint <= 8999 && EffInfo.ActType == 1)
                {
                    UnitActInfo ActInfo = GetEffectTypeAction(EffInfo, copyAtUnit, copyTarget, UnitList, skillInfo.Id, true, EffInfo.ActPoint, tacticLv, MainUnitInfo, OtherUnitInfo, AllUnit);
                    if (ActInfo != null)
                    {
                        if (MainUnitInfo == null)
                        {
                            MainUnitInfo = ActInfo;
                        }
                        // Unlike the string overload, the skill type is not appended to the
                        // action's attacker entry.
                        OtherUnitInfo = ActInfo;
                        ActInfoList.Add(ActInfo);
                        if (ActInfo.TargetUnit != null)
                        {
                            for (int i = 0; i < ActInfo.TargetUnit.Count; i++)
                            {
                                var Ex = ActInfo.TargetUnit[i];
                                if (Ex.Unit != null)
                                {
                                    Targets.Add(Ex.Unit);
                                }

                            }
                        }
                    }
                    else if (EffInfo.goOn == false)
                    {
                        break;
                    }
                }
            }
            // Temporary attributes are rolled back after the main effects, as in the string
            // overload.
            foreach (var actInfo in ActInfoList)
            {
                if (actInfo != null && actInfo.TargetUnit != null && actInfo.TargetUnit.Count > 0)
                {
                    foreach (var info in actInfo.TargetUnit)
                    {
                        foreach (var item in info.TempAttr)
                        {
                            info.Unit.Attr.Reduce(item);
                        }
                        if (info.TempAttr != null)
                        {
                            info.TempAttr.Clear();
                        }
                    }
                }
            }

            // buff生效
            ActInfoList.AddRange(GetBuffAfterAction(copyAtUnit, copyTarget, UnitList, AllUnit, tacticLv, isCombo));

            // 扣除道具
            if (ActInfoList.Count > 0 && ActInfoList[0] != null && ActInfoList[0].AtkUnit != null && ActInfoList[0].AtkUnit.isNotCostItem == false)
            {
                // 出手后 扣除道具
                CostSkillItem(Skill.Id);
            }
            return ActInfoList;
        }
        /// <summary>
        /// 获取技能后相关
        /// </summary>
        public List<UnitActInfo> GetActionOverList(UnitProps AtUnit, UnitProps AtkTarget, List<UnitProps> AllUnitList, List<UnitProps> AllUnit, int tacticLv = 0)
        {
            List<UnitActInfo> actInfoList = new List<UnitActInfo>();
            // Clones the units as OnUseSkill does, then runs the acting unit's own passives in
            // 9000 to 12999 with ActType 1, followed by other units' passives that react to this
            // unit.
            var copyAtUnit = ObjectType.Clone(AtUnit);
            UnitProps copyTarget = null;
            if (AtkTarget != null)
            {
                copyTarget = ObjectType.Clone(AtkTarget);
            }

            // 获取相关单位属性
            List<UnitProps> UnitList = new List<UnitProps>();
            foreach (var unit in AllUnitList)
            {
                if (copyAtUnit.BattlePos == unit.BattlePos && copyAtUnit.IsEnemy == unit.IsEnemy)
                {
                    UnitList.Add(copyAtUnit);
                }
                else if (copyTarget != null && copyTarget.BattlePos == unit.BattlePos && copyTarget.IsEnemy == unit.IsEnemy)
                {
                    UnitList.Add(copyTarget);
                }
                else
                {
                    UnitList.Add(ObjectType.Clone(unit));
                }
            }
            // Both calls start with no merge targets, so the two passes never merge into each
            // other's first action.
            actInfoList.AddRange(GetUnitPassiveSkillAction(copyAtUnit, copyTarget, UnitList,tacticLv, null, null, AllUnit, null, 9000, 13000, 1));
            actInfoList.AddRange(GetUnitListPassiveSkillAction(copyAtUnit, copyTarget, UnitList, tacticLv, null, null, AllUnit));
            return actInfoList;
        }
        #endregion

        #region 战斗方法
            /// <summary>
            /// 获取战斗主节点
            /// </summary>
            public List<UnitProps> GetMainNodeTarget(string Skill,UnitProps Unit, UnitProps target, List<UnitProps> UnitList)
            {
                SkillInfo skillInfo = DataStorage.GetObject<SkillInfo>(Skill);
                // Uses the first effect of the skill in 6000 to 6999. Without one, the result is
                // just the given target if it is alive; with one, the list comes entirely from
                // SkillBase.GetTargetType, even when that list is empty.
                SkillEffectInfo effectInfo = GetSkillEffectListByGroupId(skillInfo.EffectGroup).Find(o=>o.ActPoint >= 6000 && o.ActPoint <= 6999);


                List<UnitProps> Targets = new List<UnitProps>();
                if (target != null && !target.IsDeath)
                {
                    Targets.Add(target);
                }
                if (effectInfo != null)
                {
                    Targets.Clear();
                    Targets.AddRange(SkillBase.GetTargetType(effectInfo, Unit, target, UnitList, null, null));;
                }
                return Targets;
            }
            /// <summary>
            /// 判定攻击对象
            /// </summary>
            public List<UnitProps> GetAimTarget(string Skill, UnitProps Unit, List<UnitProps> UnitList)
            {
                SkillInfo skillInfo = DataStorage.GetObject<SkillInfo>(Skill);
                // Passes the first 6000 to 6999 effect, or null when the skill has none, to
                // SkillBase.GetFriendorFoe.
                return SkillBase.GetFriendorFoe( GetSkillEffectListByGroupId(skillInfo.EffectGroup).Find(o=>o.ActPoint >= 6000 && o.ActPoint <= 6999), Unit, UnitList );
            }
            /// <summary>
            /// 是否全体
            /// </summary>
            public bool IsAtkAll(string Skill)
            {
                SkillInfo skillInfo = DataStorage.GetObject<SkillInfo>(Skill);
                return skillInfo.IsAll;
            }
            /// <summary>
            /// 是否是友方
            /// </summary>
            public bool IsFriend(string Skill)
            {
                SkillInfo skillInfo = DataStorage.GetObject<SkillInfo>(Skill);
                return skillInfo.IsFriend;
            }
        #endregion
        public SkillInfo GetNextComboSkillInfo(string SkillId ,Dictionary<string, int> ComboIndexDic)
        {
            // The stored combo index picks which ComboSkills entry follows. Example: ComboSkills
            // [A, B] with index 1 gives B; index 2 is out of range, so the skill itself is
            // returned. A skill missing from the dictionary uses index 0.
            int index = 0;
            if (ComboIndexDic.ContainsKey(SkillId))
            {
                index = ComboIndexDic[SkillId];
            }

            var skill = DataStorage.GetObject<SkillInfo>(SkillId);
            var touskId = skill.Id;
            if (skill.ComboSkills.Count > index)
            {
                touskId = skill.ComboSkills[index];
            }

            skill = DataStorage.GetObject<SkillInfo>(touskId);
            return skill ;
        }

        private int GetCueComboCount(Dictionary<string, int> ComboIndexDic) {
            // Total combo steps taken across all skills in the dictionary; GetSkillComboCount and
            // GetComboSkill compare it with the tactics setting's MaxActionCount.
            int result = 0;
            foreach (var item in ComboIndexDic.Values) {
                result += item;
            }
            return result;
        }

        /// <summary>
        /// 连击 五行连击
        /// </summary>
        public List<string> GetSkillComboCount(string TouchSkill,Dictionary<string,int> ComboIndexDic ,List<string> usuSkills ,int TacticsLv, List<string> skillList,  int ActPoint, Dictionary<string, int> ComboTouchDic,UnitProps Unit)
        {
            List<string> skills = new List<string>();

            int cueComboCount = GetCueComboCount(ComboIndexDic);


            // 获取可用技能
            int level = TacticsLv - 1;
            if (level < 0)
            {
                level = 0;
            }else if (level > 5)
            {
                level = 4;
            }
            TacticsInfo ti = BattleHelper.GetTacticsSetting(level);

            // 取得心法等级可用的次数
            if (cueComboCount  >= ti.MaxActionCount || ti.MaxActionCount  <= 0)
            {
                // No candidates once the combo total reaches the level's MaxActionCount, or when
                // that setting is 0 or below.
                return skills;
            }

            // 符合条件的类型
            List<int> indexs =  GetNextComboSkillInfo(TouchSkill ,ComboIndexDic).UnlockTypes;
            // The UnlockTypes of the skill that TouchSkill combos into decide which skill types
            // qualify; without any, nothing qualifies.
            if (indexs == null || indexs.Count <= 0)
            {
                return skills;
            }

            // 连击技能
            List<string> comboSkillList = new List<string>();
            // The first pass keeps skills whose Type fits those unlock types. The second pass also
            // requires GetActivateSkill to agree and ActPoint to cover the skill's own cost.
            foreach (string useskill in skillList ) {
                if ( IsSkillUnlockTypeByTyps(useskill ,indexs ) ) {
                    comboSkillList.Add(useskill);
                }
            }


            foreach ( string skillId in comboSkillList ) {
                var info = DataStorage.GetObject<SkillInfo>(skillId);
                int comboIndex = 0;
                // Each candidate's own combo index is passed to GetActivateSkill as its touch
                // count.
                if (ComboIndexDic.ContainsKey(skillId))
                {
                    comboIndex = ComboIndexDic[skillId];
                }
                // 检查状态
                    if ( GetActivateSkill(info  , TouchSkill, ComboIndexDic ,TacticsLv , comboIndex , Unit ) && ActPoint >= info.ActPoint  )
                {
                        skills.Add(skillId);
                }
            }

            return skills;
        }

        /// <summary>
        /// 获取技能行动力
        /// </summary>
        /// <param name="Skill"></param>
        /// <param name="ComboIndex"></param>
        /// <returns></returns>
        public int GetSkillActPoint(string Skill, int ComboIndex)
        {
            // Cost of the skill the combo index selects: the combo skill's ActPoint when
            // ArrayHelper returns an id, otherwise the base skill's own.
            SkillInfo info = DataStorage.GetObject<SkillInfo>(Skill);
            string comboSkillId = ArrayHelper.GetIListItemMinMax(info.ComboSkills, ComboIndex);
            if (comboSkillId == null)
            {
                return info.ActPoint;
            }
            info = DataStorage.GetObject<SkillInfo>(comboSkillId);
            return info.ActPoint;
        }

        public SkillInfo GetNextComboSkillInfo(string SkillId ,int ComboIndex )
        {

            // Index-based overload of GetNextComboSkillInfo: the same choice as GetSkillActPoint,
            // returning the SkillInfo instead of its cost.
            SkillInfo skill = DataStorage.GetObject<SkillInfo>(SkillId);
            string touskId = ArrayHelper.GetIListItemMinMax(skill.ComboSkills, ComboIndex);
            if (touskId == null)
            {
                return skill;
            }
            skill = DataStorage.GetObject<SkillInfo>(touskId);
            return skill ;
        }
        
        public bool IsShowComboTouch( string SkillId ,string LastTouchSkill,Dictionary<string,int> ComboIndexDic , Dictionary<string ,int> ComboTouchCountDic )
        {	
            // 获取下个连击技能  处理连接下一个技能是否满足
            int index = 0;
            // Decides whether the touch animation for SkillId should play by comparing touch
            // counts. ComboTouchIndex is the count stored for SkillId's current combo skill.
            // TouchIndex is the count for LastTouchSkill's current combo skill, and stays 0 when
            // there is no last skill.
            if (ComboIndexDic.ContainsKey( SkillId ) )
            {
                index = ComboIndexDic[ SkillId ];
            }
            string comboId = GetComboSkillId(SkillId , index );

            // 获取当前技能touch下一个
            int ComboTouchIndex = 0;
            if (ComboTouchCountDic.ContainsKey( comboId ))
            {
                ComboTouchIndex = ComboTouchCountDic[comboId];
            }

            int TouchIndex = 0;
            if (!string.IsNullOrEmpty( LastTouchSkill ) )
            {
                if (ComboIndexDic.ContainsKey( LastTouchSkill ) )
                {
                    // index keeps SkillId's value when LastTouchSkill has no entry, so the last
                    // skill's combo id is then looked up at SkillId's index.
                    index = ComboIndexDic[LastTouchSkill];
                }
                string comboId2 = GetComboSkillId( LastTouchSkill, index);
                if (ComboTouchCountDic.ContainsKey( comboId2 ) )
                {
                    TouchIndex = ComboTouchCountDic[ comboId2 ];
                }
                SkillInfo info =  DataStorage.GetObject<SkillInfo>(comboId2);
                // When the last skill's count has reached its combo count, TouchIndex is set to
                // ComboTouchIndex, which makes the method return true. Example: last count 3,
                // GetComboCount 3, current count 1 gives true.
                if (TouchIndex >= info.GetComboCount() )
                {
                    TouchIndex = ComboTouchIndex;
                }
            }

            // 如果下标相等 则播放动画
            return TouchIndex == ComboTouchIndex;
        }

        
        public bool GetActivateSkill( SkillInfo info, string LastTouchSkill, Dictionary<string, int> SkillComboDic, int TacticsLv ,int ComboTouchIndex, UnitProps Unit)
        {	
            // Checks, in order, whether the skill's next combo step can fire: remaining uses,
            // tactics level, prerequisite skill, unlock types, touch count, then condType.
            // Nextinfo is the combo skill that info's stored index selects, and LastNextInfo the
            // same for the last touched skill.
            var Nextinfo = GetNextComboSkillInfo(info.Id ,SkillComboDic );
            SkillInfo LastNextInfo = null;
            if(!string.IsNullOrEmpty(LastTouchSkill) ) {
                LastNextInfo = GetNextComboSkillInfo(LastTouchSkill,SkillComboDic );
            }

            // 心法等级
            // 次数
            int ComboCount = 0;
            if (SkillComboDic.ContainsKey(Nextinfo.Id))
            {
                ComboCount = SkillComboDic[Nextinfo.Id];
            }
            // Zero uses is always allowed; otherwise a use count at or above the next skill's
            // ComboSkills count rejects. Example: 2 uses with 2 combo skills gives false.
            if (ComboCount != 0 && ComboCount >= Nextinfo.ComboSkills.Count)
            {		
                return false;
            }
            // A tactics level below the next skill's condTacticsLv rejects before any sequence
            // check.
            if (TacticsLv < Nextinfo.condTacticsLv )
            {
                return false;
            }

            // 前置需求
            bool isPreCond = true;
            // When the next skill names a condSkill, the last touched skill's own condSkill must
            // equal the next skill's Id; with no last touched skill the check passes.
            if (!string.IsNullOrEmpty(Nextinfo.condSkill) && LastNextInfo != null)
            {
                isPreCond = LastNextInfo.condSkill == Nextinfo.Id;
            }
            else
            {
                isPreCond = true;
            }
            if (!isPreCond) {
                return false;
            }

            // 解锁类型
            bool unlockTypeComple = true;
            // The next skill's Type must fit the last touched skill's UnlockTypes, checked by
            // IsSkillUnlockTypeByTyps. The check is skipped when the next skill lists no unlock
            // types or there is no last skill.
            if (Nextinfo.UnlockTypes.Count > 0 && LastNextInfo != null)
            {
                List<int> unlockTypes = LastNextInfo.UnlockTypes;
                unlockTypeComple = IsSkillUnlockTypeByTyps(Nextinfo.Id , unlockTypes );
            }
            else
            {
                unlockTypeComple = true;
            }
            if (!unlockTypeComple)
            {
                return false;
            }



            // 激活逻辑
            int cueTotalCount = Nextinfo.GetComboCount();
            // The touch count limits only combos longer than one step: with GetComboCount 3, a
            // ComboTouchIndex of 3 rejects, and with GetComboCount 1 nothing is rejected here.
            if ( ComboTouchIndex >= cueTotalCount && cueTotalCount > 1) {
				 return false;
			}

            bool isActivate = false;
            switch (Nextinfo.condType)
            {
                case 1: // 击杀目标[target]时
                // condType 1 fires only when the unit has killed its target; with no unit it does
                // not fire.
                if (Unit != null)
                {
                    isActivate = Unit.isKillTarget;
                } else
                {
                    isActivate = false;
                }
                
                    break;
                case 3: // 命中[taolu]命中顺序：[skill]
                    if (Unit != null)
                    {
                        // condType 3 needs the unit to own taolu condArgs[0]. condArgs[1..] are
                        // then joined as, say, "11,21,31", and the unit's SkillTypeSort, joined
                        // the same way and cut to that length from the end, must be a substring of
                        // it. Example: SkillTypeSort [11, 21] gives "11,21", found in "11,21,31",
                        // so it fires; [31, 11, 21] gives "31,11,21", which is not found.
                        string taoLuId = Nextinfo.condArgs[0];
                        isActivate = Unit.TaoluIds.Contains(taoLuId);
                        if (isActivate)
                        {
                            string conArgs = "";
                            for (int i = 1;i<Nextinfo.condArgs.Count;i++)
                            {
                                if(!string.IsNullOrEmpty(conArgs))
                                {
                                    conArgs += ",";
                                }
                                conArgs += Nextinfo.condArgs[i];
                            }

                            string temp = "";
                            for (int i = 0; i < Unit.SkillTypeSort.Count; i++)
                            {
                                if (!string.IsNullOrEmpty(temp))
                                {
                                    temp +=",";
                                }
                                temp += Unit.SkillTypeSort[i].ToString();
                            }

                            if (temp.Length > conArgs.Length)
                            {
                                // The cut counts characters, not entries.
                                temp = temp.Substring(temp.Length - conArgs.Length);
                            }
                            isActivate = conArgs.Contains(temp);
                        }
                    }else
                    {
                        isActivate = false;
                    }
                    break;
                default:
                // Any other condType fires once the checks above have passed.
                isActivate = true;
                    break;
            }

            return isActivate;
        }

        

        public bool IsSkillUnlockTypeByTyps(string Skill, List<int> UnlockTypes)
        {
            // True when the skill's Type fits any entry. An entry below 10 matches its own value
            // and every Type from entry × 10 to entry × 10 + 9, so entry 3 matches 3 and 30 to 39.
            // An entry of 10 or more must equal Type exactly. An empty list gives false.
            bool result = false;
            SkillInfo skillInfo = DataStorage.GetObject<SkillInfo>(Skill) ;
            foreach (var type in UnlockTypes)
            {
                if (type < 10)
                {
                    int a =  type * 10;
                    int b = type * 10 + 10;
                    if ((skillInfo.Type >= a && skillInfo.Type < b) || skillInfo.Type == type)
                    {
                        result = true;
                    }
                    // A match on a small entry ends the loop; a miss moves on to the next entry.
                    if (result == false) { continue; }
                    break;
                }else
                {
                    // For large entries result is overwritten per entry, but the loop stops at the
                    // first true, so any single match is enough.
                    result = type == skillInfo.Type;
                    if (result) { break; }
                }
            }
            return result;
        }

        public string GetComboSkillId(string touchSkillId, int ComboIndex)
        {

            // Returns the combo skill at ComboIndex through ArrayHelper, or the skill's own id
            // when the helper returns null or an empty string.
            SkillInfo skill = DataStorage.GetObject<SkillInfo>(touchSkillId);
            var touchSkillIdRes = ArrayHelper.GetIListItemMinMax(skill.ComboSkills, ComboIndex);
            if (string.IsNullOrEmpty(touchSkillIdRes))
            {
                return skill.Id;
            }
            else
            {
                return touchSkillIdRes;
            }
        }

        /// <summary>
        ///  获取buff行动前的相关处理
        /// </summary>
        /// <returns></returns>
        public List<UnitActInfo> GetBuffActionBefore(UnitProps unit, UnitProps target, List<UnitProps> UnitList, int tacticLv = 0)
        {
            // Runs each buff's effects in 2000 to 5999 for one unit, in buff order, as non-skill
            // actions keyed by the buff id. No AllUnitList is passed, so the dispatcher gets null
            // there. MainUnitInfo and OtherUnitInfo carry across all of the unit's buffs, so a
            // later buff's effect can merge into an earlier buff's action.
            List<UnitActInfo> actInfoList = new List<UnitActInfo>();
            UnitActInfo MainUnitInfo = null;
            UnitActInfo OtherUnitInfo = null;
            foreach (var buff in unit.Buff)
            {
                List<SkillEffectInfo> list2 = GetSkillEffectListByBuffId(buff.Buff);
                if (list2 != null)
                {
                    List<SkillEffectInfo> tlist = list2.Where(o => o.ActPoint >= 2000 && o.ActPoint < 6000).ToList();
                    foreach (var effect in tlist)
                    {
                        var actInfo = GetEffectTypeAction(effect, unit, target, UnitList,  buff.Buff , false, effect.ActPoint, tacticLv, MainUnitInfo, OtherUnitInfo);

                        if (actInfo != null)
                        {
                            if(MainUnitInfo == null)
                            {
                                MainUnitInfo = actInfo;
                            }
                            OtherUnitInfo = actInfo;
                            actInfoList.Add(actInfo);
                        }
                    }
                }
            }
            return actInfoList;
        }
        /// <summary>
        ///  获取buff行动后的相关处理
        /// </summary>
        /// <returns></returns>
        public List<UnitActInfo> GetBuffAfterAction(UnitProps unit, UnitProps target, List<UnitProps> UnitList, List<UnitProps> AllUnit, int tacticLv = 0,bool isCombo = false)
        {
            // For each buff on the unit, runs its 9000 to 12999 effects with ActType 1 through
            // GetEffectTypeActionByBuff, with the unit itself as AtkUnit, then reports whether the
            // buff expires or lasts another step. All Remove and Update entries, and the tenacity
            // entry below, go into one shared action, BuffUnitInfo, added to the list when first
            // needed. ActCount is not changed here; the new value is only reported through
            // TypeParam.
            List<UnitActInfo> actInfoList = new List<UnitActInfo>();
            UnitActInfo BuffUnitInfo = null;
            UnitActInfo MainUnitInfo = null;
            UnitActInfo OtherUnitInfo = null;

            for (int i = 0; i < unit.Buff.Count; i++)
            {
                UnitBuffInfo buff = unit.Buff[i];
                List<SkillEffectInfo> list2 = GetSkillEffectListByBuffId(buff.Buff);
                if (list2 != null)
                {
                    List<SkillEffectInfo> tlist = list2.Where(o => o.ActPoint >= 9000 && o.ActPoint < 13000 && o.ActType == 1).ToList();
                    foreach (var effect in tlist)
                    {
                        // ActPoint is passed as 0 rather than the effect's own ActPoint, and
                        // isSkill as false.
                        var actInfo = GetEffectTypeActionByBuff(effect, unit, target, UnitList, buff.Buff,false,0, tacticLv, MainUnitInfo, OtherUnitInfo, buff, AllUnit, unit);
                        if (actInfo != null)
                        {
                            if (MainUnitInfo == null)
                            {
                                // Both are set from the produced action, so later buff effects
                                // merge into the actions these effects create.
                                MainUnitInfo = actInfo;
                            }
                            OtherUnitInfo = actInfo;
                            actInfoList.Add(actInfo);
                        }
                    }
                }
                // A combo step does not count as a turn, so only a non-combo action advances the
                // projected count. Example: ActCount 1 becomes 2 outside a combo and stays 1
                // inside one.
                int modlActCount = buff.ActCount;
                if (!isCombo)
                {
                    modlActCount = buff.ActCount + 1;
                }

                // 回合过后删除持续回合结束的buff
                BuffInfo buffInfo = DataStorage.GetObject<BuffInfo>(buff.Buff);
                // A shield buff whose value has run out is forced to expire by setting the count
                // to 999, which exceeds any Sustain up to 999.
                ShieldInfo shield = unit.GetSkillShieldBySkillId(buff.Buff);
                if (shield != null)
                {

                    shield.UpdateShieldData();
                    if (shield.GetShieldValue() <= 0)
                    {
                        modlActCount = 999;
                    }
                }
                
                // A Sustain of 0 or below never expires here. Example: Sustain 2 with a projected
                // count of 2 gives Remove; a projected count of 1 gives Update with TypeParam 1.
                if (modlActCount >= buffInfo.Sustain && buffInfo.Sustain > 0)
                {
                    // 处理buff
                    UnitActExInfo castInfo = new UnitActExInfo();
                    castInfo.Buff = buff.Buff;
                    castInfo.BuffType = BuffActPointType.Remove;
                    castInfo.Type = SkillDamageType.Buff;
                    castInfo.isSkill = false;
                    castInfo.Unit = unit;
                    if(BuffUnitInfo == null)
                    {
                        // The shared action is added to the list when it is created, so it sits
                        // after the effect actions of the first buff that reached this point.
                        BuffUnitInfo = new UnitActInfo();
                        BuffUnitInfo.TargetUnit =  new List<UnitActExInfo>();
                        actInfoList.Add(BuffUnitInfo);
                    }
                    BuffUnitInfo.TargetUnit.Add(castInfo);
                }else
                {
                    UnitActExInfo castInfo = new UnitActExInfo();
                    castInfo.Buff = buff.Buff;
                    castInfo.BuffType = BuffActPointType.Update;
                    castInfo.Type = SkillDamageType.Buff;
                    castInfo.isSkill = false;
                    castInfo.Unit = unit;
                    castInfo.TypeParam = modlActCount;
                    if (BuffUnitInfo == null)
                    {
                        BuffUnitInfo = new UnitActInfo();
                        BuffUnitInfo.TargetUnit = new List<UnitActExInfo>();
                        actInfoList.Add(BuffUnitInfo);
                    }
                    BuffUnitInfo.TargetUnit.Add(castInfo);
                }
            }

            // 坚韧恢复
            if (!isCombo && unit.Attr.DamageShieldMax > 0 && unit.Attr.DamageShield <= 0)
            {
                // Tenacity recovery runs only outside combos, for a unit that has a
                // DamageShieldMax and whose DamageShield is at or below 0.
                UnitActExInfo castInfo = new UnitActExInfo();
                castInfo.Unit = unit;
                // Once HuangtiaoCd reaches DamageShieldCD, the entry carries DamageShield = max +
                // |current| and a cooldown of 0. With max 100 and current -20 that is 120, which,
                // applied as an increase to -20, restores 100. Before that point the entry only
                // carries the cooldown plus one.
                if (unit.HuangtiaoCd >= unit.Attr.DamageShieldCD)
                { 
                    castInfo.Attr = new AllAttrValue();
                    castInfo.Attr.DamageShield = unit.Attr.DamageShieldMax + Math.Abs(unit.Attr.DamageShield);
                    castInfo.HuangtiaoCd = 0;
                }else
                {
                    castInfo.HuangtiaoCd = unit.HuangtiaoCd + 1 ;
                }

                if (BuffUnitInfo == null)
                {
                    BuffUnitInfo = new UnitActInfo();
                    BuffUnitInfo.TargetUnit = new List<UnitActExInfo>();
                    actInfoList.Add(BuffUnitInfo);
                }
                BuffUnitInfo.TargetUnit.Add(castInfo);
            }
            
            return actInfoList;
        }
        
        private bool IsMeetSkillEffectConditions(SkillEffectInfo info)
        {
            // A null effect fails and an effect without conditions passes. Only cond 1 is
            // evaluated: a roll from BattleHelper.GetRandNum(0, 10000) must be below condArgs[0],
            // so with 3000 only rolls under 3000 pass. The first failed condition ends the loop.
            if (info == null)
            {
                return false;
            }

            bool result = true;
            List<ConditionInfo> conds = info.GetEffectConditionList();
            foreach (var cond in conds)
            {
                if (cond.cond == 1)
                {
                    int odds = BattleHelper.GetRandNum(0, 10000);
                    int compareOdds = int.Parse(cond.condArgs[0]);
                    // 前者比后者小
                    if (odds >= compareOdds)
                    {
                        result = false;
                    }
                }

                if (result == false)
                {
                    break;
                }
            }

            return result;
        }

        public UnitActExInfo SetActPoint(SkillEffectInfo effectInfo, UnitProps target)
        {
            // Builds an AddActPoint entry holding the effect's ActionID and the amount from
            // EffArgs[1]; unlike GetActPointInfo it does not check whether the target is dead.
            if(effectInfo == null )
            {
                return null;
            }
            UnitActExInfo info = new UnitActExInfo();
            info.Unit = target;
            info.Type = SkillDamageType.AddActPoint;
            info.ActionId = effectInfo.ActionID;
            info.TypeParam = int.Parse(effectInfo.EffArgs[1]);
            return info;
        }
        
        /// <summary>
        /// 獲取所有行動前角色相關的 被動技能,旗幟等等。
        /// </summary>
        /// <param name="UnitList"></param>
        /// <param name="tacticLv"></param>
        /// <returns></returns>
        public List<UnitActInfo> GetActionBeforeActList(List<UnitProps> UnitList, int tacticLv = 0)
        {
            // For every unit, runs its buff effects and then its skill and passive-skill effects
            // in 2000 to 5999, all with no target. MainUnitInfo is cleared only between a unit's
            // buff effects and its skill effects, and OtherUnitInfo is never cleared, so an effect
            // with TargetType 0 can merge into the previous unit's action.
            List<UnitActInfo> actInfoList = new List<UnitActInfo>();
            UnitActInfo MainUnitInfo = null;
            UnitActInfo OtherUnitInfo = null;
            foreach (var Unit in UnitList)
            {
                // 获取buff相关
                foreach (var buff in Unit.Buff)
                {
                    List<SkillEffectInfo> list2 = GetSkillEffectListByBuffId(buff.Buff);
                    if (list2 != null)
                    {
                        List<SkillEffectInfo> tlist = list2.Where(o => o.ActPoint >= 2000 && o.ActPoint < 6000).ToList();
                        foreach (var effect in tlist)
                        {
                            // Buff effects run as non-skill actions keyed by the buff id, and no
                            // AllUnitList is passed to the dispatcher.
                            var actInfo = GetEffectTypeAction(effect, Unit, null, UnitList, buff.Buff, false, effect.ActPoint, tacticLv, MainUnitInfo, OtherUnitInfo);

                            if (actInfo != null)
                            {
                                if (MainUnitInfo == null)
                                {
                                    MainUnitInfo = actInfo;
                                }
                                OtherUnitInfo = actInfo;
                                actInfoList.Add(actInfo);
                            }
                        }
                    }
                }
                MainUnitInfo = null;
                // 旗帜以及其他被动技能相关
                var skills = new List<string>(Unit.Skills);
                skills.AddRange(Unit.PassivitySkills);
                foreach (var skill in skills)
                {
                    List<SkillEffectInfo> list2 = GetSkillEffectListBySkillId(skill);
                    if (list2 != null)
                    {
                        List<SkillEffectInfo> tlist = list2.Where(o => o.ActPoint >= 2000 && o.ActPoint < 6000).ToList();
                        foreach (var effect in tlist)
                        {
                            // Skill effects are flagged as skill actions and keyed by the skill
                            // id, unlike the buff effects above.
                            var actInfo = GetEffectTypeAction(effect, Unit, null, UnitList, skill, true, effect.ActPoint, tacticLv, MainUnitInfo, OtherUnitInfo);
                            if (actInfo != null)
                            {
                                if (MainUnitInfo == null)
                                {
                                    MainUnitInfo = actInfo;
                                }
                                OtherUnitInfo = actInfo;
                                actInfoList.Add(actInfo);
                            }
                        }
                    }
                }
            }
            return actInfoList;
        }
        /// <summary>
        /// 獲取所有行動后角色相关的 被动技能,旗幟等等。
        /// </summary>
        /// <param name="UnitList"></param>
        /// <param name="tacticLv"></param>
        /// <returns></returns>
        public List<UnitActInfo> GetActionEndActList(List<UnitProps> UnitList, int tacticLv = 0)
        {
            // The same walk as GetActionBeforeActList over 9000 to 12999. Unlike
            // GetBuffAfterAction there is no ActType filter and no expiry reporting.
            List<UnitActInfo> actInfoList = new List<UnitActInfo>();
            UnitActInfo MainUnitInfo = null;
            UnitActInfo OtherUnitInfo = null;
            foreach (var Unit in UnitList)
            {
                // 获取buff相关
                foreach (var buff in Unit.Buff)
                {
                    List<SkillEffectInfo> list2 = GetSkillEffectListByBuffId(buff.Buff);
                    if (list2 != null)
                    {
                        List<SkillEffectInfo> tlist = list2.Where(o => o.ActPoint >= 9000 && o.ActPoint < 13000).ToList();
                        foreach (var effect in tlist)
                        {
                            var actInfo = GetEffectTypeAction(effect, Unit, null, UnitList, buff.Buff, false,effect.ActPoint, tacticLv, MainUnitInfo, OtherUnitInfo);

                            if (actInfo != null)
                            {
                                if (MainUnitInfo == null)
                                {
                                    MainUnitInfo = actInfo;
                                }
                                OtherUnitInfo = actInfo;
                                actInfoList.Add(actInfo);
                            }
                        }
                    }
                }
                MainUnitInfo = null;
                // 旗帜以及其他被动技能相关
                var skills = new List<string>(Unit.Skills);
                skills.AddRange(Unit.PassivitySkills);
                foreach (var skill in skills)
                {
                    List<SkillEffectInfo> list2 = GetSkillEffectListBySkillId(skill);
                    if (list2 != null)
                    {
                        List<SkillEffectInfo> tlist = list2.Where(o => o.ActPoint >= 9000 && o.ActPoint < 13000).ToList();
                        foreach (var effect in tlist)
                        {
                            var actInfo = GetEffectTypeAction(effect, Unit, null, UnitList, skill, true,effect.ActPoint, tacticLv, MainUnitInfo, OtherUnitInfo);
                            if (actInfo != null)
                            {
                                if (MainUnitInfo == null)
                                {
                                    MainUnitInfo = actInfo;
                                }
                                OtherUnitInfo = actInfo;
                                actInfoList.Add(actInfo);
                            }
                        }
                    }

                }
            }
            return actInfoList;
        }
        /// <summary>
        ///  获取所有单位处理的action 刷新所有按钮动画使用
        /// </summary>
        public List<UnitActInfo> GetAllUnitActionBuffData(List<UnitProps> Units,List<UnitProps> AllUnit)
        {
            List<UnitActInfo> actInfoList = new List<UnitActInfo>();

            // Runs GetBuffAfterAction for every unit with no target and isCombo false, so each
            // buff's count is projected one step ahead and buffs due to expire appear as Remove
            // entries. The unit is also passed as the acting unit, so the BattlePos gate in
            // GetEffectTypeActionByBuff passes for its own buffs.
            foreach (var unit in Units)
            {
                actInfoList.AddRange( GetBuffAfterAction(unit, null, Units, AllUnit) );
            }

            return actInfoList;
        }


        /// <summary>
        /// 执行所有被动技能
        /// </summary>
        public List<UnitActInfo> OnCarryOutPassiveSkill(List<UnitProps> AllUnitList ,int tacticLv, UnitProps AtkUnit,List<UnitProps> AllUnit, int MinActPoint = 2000, int MaxActPoint = 5000)
        {


            // Runs passives and buff effects with ActPoint in [MinActPoint, MaxActPoint) for every
            // living unit, on clones. Only the unit matching AtkUnit by BattlePos and IsEnemy runs
            // its passive skills with ActType 1; every living unit runs its buff effects.
            // MainUnitInfo and OtherUnitInfo carry across all units.
            List<UnitActInfo> ActInfoList = new List<UnitActInfo>();

            int TacticsLv = tacticLv;

            UnitActInfo MainUnitInfo = null;
            UnitActInfo OtherUnitInfo = null;

            List<UnitProps> UnitList = new List<UnitProps>();
            foreach (var unit in AllUnitList)
            {
                // SkillTypeSort is cleared on the caller's units themselves, before they are
                // cloned.
                unit.SkillTypeSort.Clear();
                UnitList.Add(ObjectType.Clone(unit));
            }
                foreach (var unit in UnitList )
                {

                    if (!unit.IsDeath)
                    {
                        // Enemy units use their own TacticsLv for passive skills; player units use
                        // the tacticLv argument.
                        if (unit.IsEnemy)
                        {
                            TacticsLv = unit.TacticsLv;
                        }else
                        {
                            TacticsLv = tacticLv;
                        }
                        #region skill
                        if (AtkUnit != null && unit.BattlePos == AtkUnit.BattlePos && unit.IsEnemy == AtkUnit.IsEnemy)
                        {
                        List<SkillEffectInfo> SkillEffList = SkillBase.GetPassiveSkillEffectList(unit, MinActPoint, MaxActPoint, 1) ;
                        foreach (var EffInfo in SkillEffList)
                            {
                                // Passive effects carry an empty skill id and the effect's own
                                // ActPoint.
                                UnitActInfo ActInfo = GetEffectTypeAction(EffInfo, unit, null, UnitList, "", true, EffInfo.ActPoint, TacticsLv, MainUnitInfo, OtherUnitInfo, AllUnit);
                                if (ActInfo != null)
                                {
                                    if (MainUnitInfo == null)
                                    {
                                        MainUnitInfo = ActInfo;
                                    }
                                    OtherUnitInfo = ActInfo;
                                    ActInfoList.Add(ActInfo);
                                }
                            }
                        }
                        #endregion;
                        #region Buff
                        for (int i = 0; i < unit.Buff.Count; i++)
                        {
                            UnitBuffInfo buff = unit.Buff[i];
                            List<SkillEffectInfo> list2 = GetSkillEffectListByBuffId(buff.Buff);
                            if (list2 != null)
                            {
                                List<SkillEffectInfo> tlist = list2.Where(o => o.ActPoint >= MinActPoint && o.ActPoint < MaxActPoint).ToList();
                                foreach (var effect in tlist)
                                {
                                    // Buff effects go through GetEffectTypeActionByBuff with
                                    // AtkUnit as the source unit. When AtkUnit is null the gate
                                    // passes for any living unit; otherwise it passes only for
                                    // units at AtkUnit's BattlePos.
                                    var actInfo = GetEffectTypeActionByBuff(effect, unit, null, UnitList, buff.Buff, false,0, tacticLv, MainUnitInfo, OtherUnitInfo, buff, AllUnit , AtkUnit);

                                    if (actInfo != null)
                                    {
                                        if (MainUnitInfo == null)
                                        {
                                            MainUnitInfo = actInfo;
                                        }
                                        OtherUnitInfo = actInfo;
                                        ActInfoList.Add(actInfo);
                                    }
                                }
                            }
                        }
                        #endregion;
                    }
                }


            return ActInfoList;
        }

        /// <summary>
        /// 判定不可操作状态
        /// </summary>
        public bool IsBanningAction(UnitProps Unit)
        {
            // True when any held buff has an IsControl kind from 1 to 4. IsBan is overwritten for
            // each buff, but the loop stops at the first true, so one such buff is enough. Unknown
            // buff ids are skipped.
            bool IsBan = false;
            List<string> actionBuffs = new List<string>();
            for (int j = 0; j < Unit.Buff.Count; j++)
            {
                actionBuffs.Add(Unit.Buff[j].Buff);
            }
            for (int j = 0; j < actionBuffs.Count; j++)
            {
                BuffInfo buffInfo = DataStorage.GetObject<BuffInfo>(actionBuffs[j]);
                if (buffInfo != null)
                {
                    IsBan = buffInfo.IsControl > 0 && buffInfo.IsControl <= 4;
                }
                if (IsBan)
                {
                    break;
                }
            }
            return IsBan;
        }

        public bool IsSilence(UnitProps Unit)
        {
            // The same walk as IsBanningAction, true only for IsControl kind 5.
            bool IsBan = false;
            List<string> actionBuffs = new List<string>();
            for (int j = 0; j < Unit.Buff.Count; j++)
            {
                actionBuffs.Add(Unit.Buff[j].Buff);
            }
            for (int j = 0; j < actionBuffs.Count; j++)
            {
                BuffInfo buffInfo = DataStorage.GetObject<BuffInfo>(actionBuffs[j]);
                if (buffInfo != null)
                {
                    IsBan = buffInfo.IsControl > 0 && buffInfo.IsControl == 5;
                }
                if (IsBan)
                {
                    break;
                }
            }
            return IsBan;
        }

        public bool IsChaotic(UnitProps Unit)
        {
            // The same walk again, true only for IsControl kind 6.
            bool IsBan = false;
            List<string> actionBuffs = new List<string>();
            for (int j = 0; j < Unit.Buff.Count; j++)
            {
                actionBuffs.Add(Unit.Buff[j].Buff);
            }
            for (int j = 0; j < actionBuffs.Count; j++)
            {
                BuffInfo buffInfo = DataStorage.GetObject<BuffInfo>(actionBuffs[j]);
                if (buffInfo != null)
                {
                    IsBan = buffInfo.IsControl > 0 && buffInfo.IsControl == 6;
                }
                if (IsBan)
                {
                    break;
                }
            }
            return IsBan;
        }

        public bool IsThereSkillEffect( string effectGroupId) {
            if ( string.IsNullOrEmpty( effectGroupId ) ) {
                return false;
            }
            BattleHelper.GetSkillStepItemGroup( effectGroupId );
            return false;
        }

        /// <summary>
        /// 根据目标类型 选择合并的行动节点
        /// </summary>
        public static UnitActInfo SelectBagNode(SkillEffectInfo effectInfo, UnitProps Unit, UnitProps target, List<UnitProps> UnitList, UnitActInfo mainInfo, UnitActInfo otherInfo)
        {
            // Maps TargetType to the action an effect merges into. 0 gives the latest action
            // (otherInfo), 2, 3, 5 and 6 give the first action (mainInfo), and 1, 4 or any other
            // value give none, so the effect starts a new action.
            if (effectInfo.TargetType == 0)
            {
                return otherInfo;
            }
            if (effectInfo.TargetType == 1 || effectInfo.TargetType == 4)
            {
                return null;
            }
            if (effectInfo.TargetType == 2 || effectInfo.TargetType == 5)
            {
                return mainInfo;
            }
            if (effectInfo.TargetType == 3 || effectInfo.TargetType == 6)
            {
                return mainInfo;
            }
            return null;
        }

        /// <summary>
        /// 扣除技能消耗的道具
        /// </summary>
        public void CostSkillItem(string Skill)
        {
            // Sends one message listing every UseCost item and its count for the skill. Nothing is
            // sent when the skill has no cost or when no BattleModelSender is registered in
            // RexMapper.Global.
            SkillInfo skillInfo = DataStorage.GetObject<SkillInfo>(Skill);
            if (skillInfo.UseCost.Count > 0)
            {
                BattleModelSender sender = RexMapper.Global.Get<BattleModelSender>();
                List<ItemOperatorAgr> items = new List<ItemOperatorAgr>();
                for (int i = 0; i < skillInfo.UseCost.Count; i++)
                {
                    items.Add(new ItemOperatorAgr() { Item = skillInfo.UseCost[i].Item, Count = skillInfo.UseCost[i].Count });
                }
                if (sender != null)
                {
                    sender.SendUseSkillCostItem(new UseSkillCostItem() { list = items }, default(NetworkDeliveryMethods), 1);
                }
            }
        }

        /// <summary>
        /// 扣除道具栏中的道具
        /// </summary>
        public void CostSkillItem(string ItemId, int numRid)
        {
            // Spends one unit of the item in a specific slot, identified by NumRid, through the
            // same message type.
            List<ItemOperatorAgr> items = new List<ItemOperatorAgr>();
            items.Add(new ItemOperatorAgr() { Item = ItemId, NumRid = numRid, Count = 1 });
            BattleModelSender sender = RexMapper.Global.Get<BattleModelSender>();
            if (sender != null)
            {
                sender.SendUseSkillCostItem(new UseSkillCostItem() { list = items }, default(NetworkDeliveryMethods), 1);
            }
        }

        /// <summary>
        /// 获取药箱名称
        /// </summary>
        public string GetDrugBox(List<string> skills)
        {
            // Name of the first skill with condType 2, or an empty string when there is none.
            foreach (string skill in skills)
            {
                SkillInfo info = DataStorage.GetObject<SkillInfo>(skill);
                if (info.condType == 2)
                {
                    return info.Name;
                }
            }
            return "";
        }

        /// <summary>
        /// 获取药箱消耗行动力
        /// </summary>
        public int GetDrugBoxCostApCount(List<string> skills)
        {
            // Cost taken from the first condType 2 skill whose condArgs[1] exists and is
            // non-empty; condType 2 skills without it are passed over, and the result is 0 when
            // none qualifies.
            foreach (string skill in skills)
            {
                SkillInfo info = DataStorage.GetObject<SkillInfo>(skill);
                if (info.condType == 2 && info.condArgs.Count >= 2 && !string.IsNullOrEmpty(info.condArgs[1]))
                {
                    return int.Parse(info.condArgs[1]);
                }
            }
            return 0;
        }

        /// <summary>
        /// 获取符箱消耗行动力
        /// </summary>
        public int GetFuBoxCostApCount(string Skill, UnitProps AtUnit, int defaultAp)
        {
            // Total cost = defaultAp + extra, where extra is condArgs[1] of a condType 2 skill
            // with exactly four condArgs, plus the unit's ExtraActPoint for this skill. The total
            // is floored at 0: defaultAp 3, condArgs[1] "2" and ExtraActPoint -6 give -1, which is
            // returned as 0.
            int extraAp = 0;
            SkillInfo skillInfo = DataStorage.GetObject<SkillInfo>(Skill);
            if (AtUnit == null || skillInfo == null)
            {
                // A missing unit or skill returns 0, not defaultAp.
                return extraAp;
            }
            if (skillInfo.condType == 2 && skillInfo.condArgs.Count == 4 && !string.IsNullOrEmpty(skillInfo.condArgs[1]))
            {
                extraAp = int.Parse(skillInfo.condArgs[1]);
            }
            ExtraSkillEffect skillEffect = AtUnit.ExtraSkillEffect.Find(e => e.SkillId == Skill);
            if (skillEffect != null)
            {
                extraAp += skillEffect.ExtraActPoint;
            }
            int total = defaultAp + extraAp;
            return Math.Max(0, total);
        }

        /// <summary>
        /// 其他单位被动技能触发
        /// </summary>
        public List<UnitActInfo> GetUnitListPassiveSkillAction(UnitProps Unit, UnitProps target, List<UnitProps> UnitList, int tacticLv, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit)
        {
            // Lets every other unit, on either side, react to Unit. Their passives in 12000 to
            // 12999 with ActType 7 run with the other unit acting and Unit as the target, whenever
            // SkillBase.IsTriggerBuff agrees. otherInfo carries across units; mainInfo stays as
            // given.
            List<UnitActInfo> actInfoList = new List<UnitActInfo>();
            for (int i = 0; i < UnitList.Count; i++)
            {
                UnitProps other = UnitList[i];
                // A unit counts as "other" when either its position or its side differs, so a unit
                // on the opposite side at the same BattlePos still reacts.
                if (other.BattlePos != Unit.BattlePos || other.IsEnemy != Unit.IsEnemy)
                {
                    foreach (var effect in SkillBase.GetPassiveSkillEffectList(other, 12000, 13000, 7))
                    {
                        if (SkillBase.IsTriggerBuff(effect, other, Unit, UnitList))
                        {
                            UnitActInfo actInfo = GetEffectTypeAction(effect, other, Unit, UnitList, "", true, effect.ActPoint, tacticLv, mainInfo, otherInfo, AllUnit);
                            if (actInfo != null)
                            {
                                otherInfo = actInfo;
                                actInfoList.Add(actInfo);
                            }
                            else if (effect.goOn == false)
                            {
                                // The break leaves only the current unit's effect loop; later
                                // units still run theirs.
                                break;
                            }
                        }
                    }
                }
            }
            return actInfoList;
        }

        /// <summary>
        /// 单位自身被动技能触发
        /// </summary>
        public List<UnitActInfo> GetUnitPassiveSkillAction(UnitProps Unit, UnitProps target, List<UnitProps> UnitList, int tacticLv, UnitActInfo mainInfo, UnitActInfo otherInfo, List<UnitProps> AllUnit, List<UnitProps> targetList, int minAp, int maxAp, int ActType)
        {
            // Runs the unit's passives with ActPoint in [minAp, maxAp) and the given ActType. With
            // no target given, the first entry of targetList is taken once and used for every
            // effect. A null result stops the remaining effects unless goOn is set.
            List<UnitActInfo> actInfoList = new List<UnitActInfo>();
            foreach (var effect in SkillBase.GetPassiveSkillEffectList(Unit, minAp, maxAp, ActType))
            {
                if (target == null && targetList != null && targetList.Count > 0)
                {
                    target = targetList[0];
                }
                UnitActInfo actInfo = GetEffectTypeAction(effect, Unit, target, UnitList, "", true, effect.ActPoint, tacticLv, mainInfo, otherInfo, AllUnit);
                if (actInfo != null)
                {
                    otherInfo = actInfo;
                    actInfoList.Add(actInfo);
                }
                else if (effect.goOn == false)
                {
                    break;
                }
            }
            return actInfoList;
        }

        /// <summary>
        /// 获取可连击的技能
        /// </summary>
        public ComboFrameData GetComboSkill(List<string> useSkills, List<string> skillList, Dictionary<string, int> ComboIndexDic, int TacticsLv, UnitProps Unit)
        {
            // Decides what the player may use next. Type 1: the unit is partway through a taolu,
            // and ComboSkill holds the first skill in skillList with the next type in the
            // sequence, or stays empty when no skill has that type. Type 2: a combo continues with
            // the first skill in skillList that the last used skill lists in ComboSkills. Type 0:
            // neither applies, and ComboSkill holds all of skillList.
            comboFrame.reset();
            if (useSkills == null || useSkills.Count <= 0)
            {
                return comboFrame;
            }

            int cueComboCount = GetCueComboCount(ComboIndexDic);
            // Same level mapping as GetSkillComboCount: TacticsLv - 1, raised to 0 when negative
            // and set to 4 when above 5.
            int level = TacticsLv - 1;
            if (level < 0)
            {
                level = 0;
            }else if (level > 5)
            {
                level = 4;
            }
            TacticsInfo ti = BattleHelper.GetTacticsSetting(level);

            TaoluSkillTypeSort.Clear();
            string taoluId = "";
            int taoluCount = 0;
            string taoluSort = "";
            string usedSort = "";
            // The unit's type history joined with commas, for example [11, 21] gives "11,21".
            for (int i = 0; i < Unit.SkillTypeSort.Count; i++)
            {
                if (!string.IsNullOrEmpty(usedSort))
                {
                    usedSort += ",";
                }
                usedSort += Unit.SkillTypeSort[i].ToString();
            }

            // 套路
            for (int i = 0; i < Unit.TaoluIds.Count; i++)
            {
                // The first owned taolu whose condArgs[0] occurs within the first used skill's id
                // wins; its condArgs[1..] become the expected type sequence.
                SkillInfo taolu = DataStorage.GetObject<SkillInfo>(Unit.TaoluIds[i]);
                if (taolu != null)
                {
                    // taoluCount is set for every taolu checked, so after a match it is the
                    // matched taolu's sequence length.
                    taoluCount = taolu.condArgs.Count - 1;
                    if (useSkills[0].Contains(taolu.condArgs[0]))
                    {
                        taoluId = taolu.condArgs[0];
                        for (int j = 1; j < taolu.condArgs.Count; j++)
                        {
                            if (!string.IsNullOrEmpty(taoluSort))
                            {
                                taoluSort += ",";
                            }
                            taoluSort += taolu.condArgs[j];
                            TaoluSkillTypeSort.Add(int.Parse(taolu.condArgs[j]));
                        }
                        break;
                    }
                }
            }
            // Only the tail of the history, as many characters long as the sequence string, is
            // compared, so older types drop off the front.
            if (!string.IsNullOrEmpty(taoluSort) && usedSort.Length > taoluSort.Length)
            {
                usedSort = usedSort.Substring(usedSort.Length - taoluSort.Length);
            }
            bool isTaolu = taoluSort.Contains(usedSort);
            // Example: sequence 11,21,31 with history [11]. "11" is found in "11,21,31" and three
            // entries exceed one, so the next type is TaoluSkillTypeSort[1] = 21, provided
            // MaxActionCount is at least 3.
            if (!string.IsNullOrEmpty(taoluId) && ti.MaxActionCount >= taoluCount && TaoluSkillTypeSort.Count > Unit.SkillTypeSort.Count && isTaolu)
            {
                int nextType = TaoluSkillTypeSort[Unit.SkillTypeSort.Count];
                for (int i = 0; i < skillList.Count; i++)
                {
                    if (DataStorage.GetObject<SkillInfo>(skillList[i]).Type == nextType)
                    {
                        comboFrame.ComboSkill.Add(skillList[i]);
                        break;
                    }
                }
                comboFrame.type = 1;
                return comboFrame;
            }

            // 连击
            SkillInfo lastSkill = DataStorage.GetObject<SkillInfo>(useSkills[useSkills.Count - 1]);
            // A combo continues only while the combo total is below MaxActionCount - 1; with
            // MaxActionCount 3, totals of 0 and 1 allow it.
            if (cueComboCount < ti.MaxActionCount - 1)
            {
                for (int i = 0; i < skillList.Count; i++)
                {
                    string skillId = skillList[i];
                    // Only the first skillList entry found in the last skill's ComboSkills is
                    // offered, not every match.
                    if (lastSkill.ComboSkills.FindIndex(s => s == skillId) >= 0)
                    {
                        comboFrame.ComboSkill.Add(skillId);
                        break;
                    }
                }
                if (comboFrame.ComboSkill.Count > 0)
                {
                    comboFrame.type = 2;
                    return comboFrame;
                }
            }

            comboFrame.type = 0;
            // Type 0 offers the whole skill list, which the same shared frame now holds.
            comboFrame.ComboSkill.AddRange(skillList);
            return comboFrame;
        }

        /// <summary>
        /// 获取连击提示
        /// </summary>
        public List<ComboTipTouch> GetComboTipTouch(List<string> useSkills, int TacticsLv)
        {
            // One tip per combo skill of the last used skill, capped at MaxActionCount - 1 when
            // the setting does not exceed the combo count, followed by a closing tip with id
            // "purpose" and Type 0. Example: four combo skills with MaxActionCount 3 give two tips
            // plus the closing one.
            comboTips.Clear();
            string lastSkillId = useSkills[useSkills.Count - 1];
            int level = TacticsLv - 1;
            if (level < 0)
            {
                level = 0;
            }else if (level > 5)
            {
                level = 4;
            }
            TacticsInfo ti = BattleHelper.GetTacticsSetting(level);
            SkillInfo skill = DataStorage.GetObject<SkillInfo>(lastSkillId);
            int count = skill.ComboSkills.Count;
            if (ti.MaxActionCount <= count)
            {
                count = ti.MaxActionCount - 1;
            }
            for (int i = 0; i < count; i++)
            {
                ComboTipTouch tip = new ComboTipTouch();
                tip.SkillId = skill.ComboSkills[i];
                SkillInfo comboSkill = DataStorage.GetObject<SkillInfo>(tip.SkillId);
                tip.Type = comboSkill.Type;
                // A tip is ticked when its skill already appears anywhere in useSkills.
                tip.isTick = useSkills.IndexOf(tip.SkillId) >= 0;
                comboTips.Add(tip);
            }
            ComboTipTouch endTip = new ComboTipTouch();
            endTip.SkillId = "purpose";
            endTip.Type = 0;
            endTip.isTick = false;
            comboTips.Add(endTip);
            return comboTips;
        }

        /// <summary>
        /// 是否符合套路
        /// </summary>
        public bool IsTaolu(List<string> useSkills, UnitProps Unit)
        {
            // True when the unit's type history, cut to the length of the sequence string, is a
            // substring of the first matching taolu's sequence. The history does not include the
            // type of the last used skill.
            _TypeSort.Clear();
            _TypeSort.AddRange(Unit.SkillTypeSort);
            SkillInfo info = DataStorage.GetObject<SkillInfo>(useSkills[useSkills.Count - 1]);
            _TypeSort.Add(info.Type);

            string taoluSort = "";
            string usedSort = "";
            for (int i = 0; i < Unit.SkillTypeSort.Count; i++)
            {
                if (!string.IsNullOrEmpty(usedSort))
                {
                    usedSort += ",";
                }
                usedSort += Unit.SkillTypeSort[i].ToString();
            }
            for (int i = 0; i < Unit.TaoluIds.Count; i++)
            {
                info = DataStorage.GetObject<SkillInfo>(Unit.TaoluIds[i]);
                if (info != null)
                {
                    // The matching rule is the one GetComboSkill uses: condArgs[0] must occur
                    // within the first used skill's id.
                    if (useSkills[0].Contains(info.condArgs[0]))
                    {
                        for (int j = 1; j < info.condArgs.Count; j++)
                        {
                            if (!string.IsNullOrEmpty(taoluSort))
                            {
                                taoluSort += ",";
                            }
                            taoluSort += info.condArgs[j];
                        }
                        break;
                    }
                }
            }
            if (!string.IsNullOrEmpty(taoluSort) && usedSort.Length > taoluSort.Length)
            {
                usedSort = usedSort.Substring(usedSort.Length - taoluSort.Length);
            }
            // With no matching taolu the sequence is empty, so the result is true only when the
            // history is empty too.
            return taoluSort.Contains(usedSort);
        }

        /// <summary>
        /// 是否是连击技能
        /// </summary>
        public bool IsComboSkill(List<string> useSkills)
        {
            // Fewer than two skills always counts as a combo. Otherwise each skill must list the
            // next one in its ComboSkills: [A, B, C] fails when B does not list C, even if A lists
            // B.
            if (useSkills.Count < 2)
            {
                return true;
            }
            for (int i = 0; i < useSkills.Count; i++)
            {
                SkillInfo info = DataStorage.GetObject<SkillInfo>(useSkills[i]);
                int next = i + 1;
                if (next < useSkills.Count)
                {
                    SkillInfo nextInfo = DataStorage.GetObject<SkillInfo>(useSkills[next]);
                    if (info.ComboSkills.FindIndex(s => s == nextInfo.Id) < 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 是否增加单位技能使用次数
        /// </summary>
        public bool IsAddUnitUseSkillCount(List<string> useSkills, UnitProps Unit, string skill)
        {
            // Tests the sequence as it would look with skill appended; the scratch list leaves the
            // caller's useSkills unchanged.
            _useSkills.Clear();
            _useSkills.AddRange(useSkills);
            _useSkills.Add(skill);
            bool isTaolu = IsTaolu(_useSkills, Unit);
            bool isCombo = IsComboSkill(_useSkills);
            // Either rule is enough: a skill that fits the taolu or continues an unbroken combo
            // chain counts.
            return isTaolu || isCombo;
        }
    }
}
