/*
 * Holds the client's state for a single battle: the combined list of player and monster units, the
 * tactics level with its action point pool, per-unit usage and meter statistics, and cached effect
 * sprites. OnChallengeFb sends the challenge request, guarded by the in-fight and sending flags.
 * SetFightData then rebuilds the unit list from the zone config, resets the tactics state and
 * statistics, and preloads effect resources. During the battle, other code feeds the tactics,
 * action point and statistics methods. OnFightResult turns the collected state into the result
 * message, sends it, sets FightExitCall and clears the battle so the next challenge can start;
 * Init should run once beforehand, because it fills the effect resource list that SetFightData
 * loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.Events;
using Melvitor.Rex.Mapping;
using Melvitor;
using ZalreRen.Models;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.ZoneModel;
using ZalreRen.Models.MonsterModel;
using ZalreRen.ClientHelper;
using ZalreRen.Features;
using IxmeNo;

namespace ZalreRen
{
    public class FightData
    {
        /// <summary>
        /// Backing field for Data. It stays null until the first read, then holds the DataManager
        /// resolved from the global mapper for the rest of this object's life.
        /// </summary>
        private DataManager _data;
        public DataManager Data
        {
            get
            {
                // The lookup runs only on first access, so Data can be read freely without
                // repeated mapper queries.
                if (_data == null)
                {
                    _data = RexMapper.Global.Get<DataManager>();
                }

                return _data;
            }
        }

        /// <summary>
        /// Loaded effect sprites keyed by their resource path. LoadSkillRes fills it
        /// asynchronously, and ResetFight and OnFightResult release and clear it.
        /// </summary>
        Dictionary<string, Sprite> _fightEffectImg = new Dictionary<string, Sprite>(); 
        
        /// <summary>
        /// Pooled effect objects keyed by name. ResetFight returns every entry to the ObjectPool
        /// and then clears the map.
        /// </summary>
        Dictionary<string, GameObject> _fightEffectObj = new Dictionary<string, GameObject>();

        /// <summary>
        /// Invoked through FightExitCall after a result is sent, with the zone info, the win flag
        /// and the player HP list built in OnFightResult.
        /// </summary>
        private OnFightEndCall _fightEndCall;
        public OnFightEndCall FightEndCall
        {
            get { return _fightEndCall; }
            set { _fightEndCall = value; }
        }

        /// <summary>
        /// Replaced at the end of each OnFightResult with a closure that forwards that battle's
        /// result to FightEndCall, so it must be invoked only after a result has been processed.
        /// </summary>
        public UnityAction FightExitCall;
        /// <summary>
        /// 是否第几回合开始战斗
        /// </summary>
        public int BattleActCount = 0;
        /// <summary>
        /// 战斗开始可计算机
        /// </summary>
        private bool isInFight = false;
        public bool IsInFight
        {
            get { return isInFight; }
        }
        /// <summary>
        /// 避免重复挑战
        /// </summary>
        private bool isSendFight = false;

        public bool isFightWin;
        public bool isFightOver;

        /// <summary>
        /// Overwrites any sprite already stored under the same path rather than keeping the first
        /// one.
        /// </summary>
        public void SaveFightEffectImg(string url, Sprite sprite)
        {
            _fightEffectImg[url] = sprite;
        }

        /// <summary>
        /// Sprites arrive through asynchronous load callbacks, so this returns false for a path
        /// until its load has finished.
        /// </summary>
        public bool IsFightEffectImg(string url)
        {
            return _fightEffectImg.ContainsKey(url);
        }

        /// <summary>
        /// Indexes the dictionary directly, so a path that was never stored throws
        /// KeyNotFoundException; check it with IsFightEffectImg first.
        /// </summary>
        public Sprite GetFightEffectImg(string url)
        {
            return _fightEffectImg[url];
        }

        /// <summary>
        /// Collects the effect URLs that a skill's effect group needs. For each effect entry, it
        /// takes the attacker step URLs only when ActPoint is positive and the hit step URLs only
        /// when BeAtkActionID is set. An unknown skill, an empty group or a missing effect list
        /// yields an empty list. URLs can repeat, and SetFightData removes duplicates.
        /// </summary>
        private List<string> GetSkillResPath(string SkillId)
        {
            List<string> resList = new List<string>();

            SkillInfo skill = DataStorage.GetObject<SkillInfo>(SkillId);
            if (skill == null)
                return resList;

            // A skill with no effect group needs no effect resources, so the empty list is
            // returned as is.
            if (!string.IsNullOrEmpty(skill.EffectGroup))
            {
                List<SkillEffectInfo> skillEffectList = BattleHelper.GetSkillEffectListByGroupId(skill.EffectGroup);
                if (skillEffectList == null)
                    return resList;

                foreach (var v in skillEffectList)
                {
                    // Entries with ActPoint of zero or less contribute no attacker-side step URLs.
                    if (v.ActPoint > 0)
                    {
                        var list = BattleHelper.GetSkillStepItemGroup(v.ActionID);
                        foreach (var item in list)
                        {
                            if (!string.IsNullOrEmpty(item.Url))
                            {
                                resList.Add(item.Url);
                            }
                        }
                    }
                    // The hit reaction URLs are gathered independently of ActPoint, so an entry
                    // can add both sets of URLs.
                    if (!string.IsNullOrEmpty(v.BeAtkActionID))
                    {
                        var list = BattleHelper.GetSkillStepItemGroup(v.BeAtkActionID);
                        foreach (var item in list)
                        {
                            if (!string.IsNullOrEmpty(item.Url))
                            {
                                resList.Add(item.Url);
                            }
                        }
                    }
                }
            }

            return resList;
        }

        /// <summary>
        /// Unlike the skill lookup, this expands each step URL into one path per frame through
        /// ResHelper.GetSkillEffectPath; for example, FrameCount 3 on Url "a" gives a/0, a/1 and
        /// a/2. The buff id must resolve, because the result of the lookup is dereferenced right
        /// away.
        /// </summary>
        private List<string> GetBuffResResPath(string BuffId)
        {
            List<string> resList = new List<string>();

            BuffInfo buffinfo = DataStorage.GetObject<BuffInfo>(BuffId);
            var list = BattleHelper.GetSkillStepItemGroup(buffinfo.Effect);
            foreach (var item in list)
            {
                if (!string.IsNullOrEmpty(item.Url))
                    for (int i = 0; i < item.FrameCount; i++)
                    {
                        resList.Add(ResHelper.GetSkillEffectPath(item.Url + "/" +
                                                                 i));
                    }
            }
            return resList;
        }

        /// <summary>
        /// 需要加载的技能特效图片
        /// </summary>
        List<EffectResInfo> effectResInfos = new List<EffectResInfo>();

        /// <summary>
        /// 对战前加载战斗需要的资源
        /// </summary>
        /// <param name="skillList"></param>
        private void LoadSkillRes(List<string> skillList)
        {
            // Expands each UI effect entry into numbered frame paths; an entry with ResCount 5
            // gives path/0 through path/4. The list is empty unless Init has filled
            // effectResInfos.
            List<string> resInfos = new List<string>();
            for (int i = 0; i < effectResInfos.Count; i++)
            {
                var info = effectResInfos[i];
                string path = ResHelper.GetUiEffectResPath(info.ResKey);
                for (int j = 0; j < info.ResCount; j++)
                {
                    resInfos.Add(path + "/" + j);
                }
            }

            foreach (var resPath in resInfos)
            {
                // The loop variable is copied into a local so that each asynchronous callback
                // stores its sprite under its own path.
                string path = resPath;
                ResHelper.LoadAssetAsyncSprite(resPath, (Sprite Result) =>
                {
                    _fightEffectImg[path] = Result;
                });
            }

            // Each skill effect path is requested from the ObjectPool, and any object it hands
            // back is deactivated at once so that nothing shows before the effect is played.
            for (int i = 0; i < skillList.Count; i++)
            {
                string resPath = skillList[i];
                ObjectPool.Instance.GetObj(resPath, obj =>
                {
                    if (obj != null)
                    {
                        obj.SetActive(false);
                    }
                }, null);
            }
        }

        /// <summary>
        /// 战法等级
        /// </summary>
        public int TacticsLv
            {
                // The stored level is a zero-based index into the config list, so the property
                // reports it one-based; index 0 reads as level 1.
                get { return _tacticsLv + 1; }
            }

            private int eventsRecorded = 1;

            public int EventsRecorded
            {
                get { return eventsRecorded; }
                set { eventsRecorded = value; }
            }

            public TacticsInfo Tactics
        {
            get { return _tactics; }
        }

        public int ActPoint
        {
            get { return _actPoint; }
        }

        public int MaxActPoint
        {
            get { return _maxActPoint; }
            private set { _maxActPoint = value; }
        }

        /// <summary>
        /// Resolved from DataStorage on every read, so it follows CurFbId as it changes.
        /// </summary>
        public ZoneInfo CurFbInfo
        {
            get { return DataStorage.GetObject<ZoneInfo>(CurFbId); }
        }

        /// <summary>
        /// 当前角色可达到的最低战法等
        /// </summary>
        public int MinTacticsLv
        {
            get { return _minTacticsLv + 1; }
        }

        /// <summary>
        /// 当前角色可达到的最高战法等
        /// </summary>
        public int MaxTacticsLv
        {
            get { return _maxTacticsLv+1; }
        }

        /// <summary>
        /// 是否初始化过
        /// </summary>
        private bool IsInit = false;

        /// <summary>
        /// 初始化战斗数据
        /// </summary>
        public void Init()
        {
            // The guard makes Init run once, which keeps the four effect entries from being added
            // again on later calls.
            if (IsInit)
                return;

            // Reads the config entry at the current index, which is 0 unless a level was set
            // before Init ran.
            _tactics = GameConfigInfo.Default.TacticsLv[_tacticsLv];

            _minTacticsLv = 0;
            _maxTacticsLv = GameConfigInfo.Default.TacticsLv.Count;
            // These entries are the only UI effect frames that LoadSkillRes preloads; ResCount
            // sets how many numbered frames each key has.
            effectResInfos.Add(new EffectResInfo{ResKey = "xingdongdengji",ResCount = 5});
            effectResInfos.Add(new EffectResInfo{ResKey = "xingdongtiao",ResCount = 5});
            effectResInfos.Add(new EffectResInfo{ResKey = "dj001",ResCount = 6});
            effectResInfos.Add(new EffectResInfo{ResKey = "dj002",ResCount = 6});
            IsInit = true;
        }

        /// <summary>
        /// 初始化战法数据
        /// </summary>
        public void ReInit(int tacticsLv = 0)
        {
            // Level 0 is assigned first so that _tactics already holds an entry before the clamped
            // level is applied.
            _tactics = GameConfigInfo.Default.TacticsLv[0];
            // Clamps the requested level to the last config index; with 5 entries, a request for 7
            // becomes 4. Callers must pass a non-negative level, because the value is used as a
            // list index.
            _tacticsLv = Math.Min(tacticsLv, GameConfigInfo.Default.TacticsLv.Count - 1);
            TacticsPoint = 0;
            _actPoint = 0;
            _rewardActPoint = 0;
            // A battle starts with the level's RewardActPoint as its action points and with the
            // level's Max as the cap. TacticsPoint and the reward value start at zero.
            TacticsInfo _info = GameConfigInfo.Default.TacticsLv[_tacticsLv];
            if (_info != null)
            {
                _actPoint = _info.RewardActPoint;
                _maxActPoint = _info.Max;
                _tactics = _info;
            }
        }

        /// <summary>
        /// 设置战法等级并满行动力
        /// </summary>
        /// <param name="lv"></param>
        public void SetTacticsLvAndFullAp(int lv)
        {
            // Uses the same clamping as ReInit but keeps TacticsPoint, and then tops the action
            // points up to the new cap.
            _tacticsLv = Math.Min(lv, GameConfigInfo.Default.TacticsLv.Count - 1);
            TacticsInfo _info = GameConfigInfo.Default.TacticsLv[_tacticsLv];
            if (_info != null)
            {
                _maxActPoint = _info.Max;
                // The reward is the gap that the top-up fills; with 3 current points and a new Max
                // of 10, the reward is 7 and the points become 10.
                _rewardActPoint = _maxActPoint - _actPoint;
                _actPoint = _info.Max;
                _tactics = _info;
            }
        }

        List<string> _fightRoleIds = new List<string>();
        /// <summary>
        /// Replaces the stored ids with a copy of the given list's contents, so later changes to
        /// the caller's list do not affect it.
        /// </summary>
        public void SetFightRoleIds(List<string> ids)
        {
            _fightRoleIds.Clear();
            _fightRoleIds.AddRange(ids);
        }

        /// <summary>
        /// 副本id
        /// </summary>
        public string CurFbId = "";
        /// <summary>
        /// 副本的战斗背景图片
        /// </summary>
        public string FightBgPath = "zdjm_45";
        /// <summary>
        /// 领域
        /// </summary>
        public string DomanialId = "";

        public string MonsterInfoId;
        public string LineupId;
        public bool isChangeMonster;

        /// <summary>
        /// Holds the units of the current battle, players first and then monsters, as SetFightData
        /// builds it. GetFightData and GetUnitProp read this same list.
        /// </summary>
        private List<UnitProps> _unitProps = new List<UnitProps>();

        /// <summary>
        /// 设置战斗信息
        /// </summary>
        public void SetFightData(string FbId, List<UnitProps> roleList, int tLv = 0,List<string> DemonizingSkills = null)
        {
            LogHelperClient.Log("Fight:" + FbId);
            // Statistics from the previous battle are cleared here, at setup, rather than when a
            // result is sent, so they stay readable after the battle ends until the next battle
            // starts.
            _simpleMeterUnit.Clear();
            _unitUseSkillSave.Clear();
            _unitUseSkillItemSave.Clear();
            SkillFrame.Clear();
            SkillComboFail.Clear();
            SkillComboPerfect.Clear();
            SkillComboSucc.Clear();

            // The player units are added by reference, so the roles passed in are the objects the
            // battle modifies and OnFightResult later reads.
            _unitProps.Clear();
            _unitProps.AddRange(roleList);
            // Resets the tactics and action point state to the requested starting level before the
            // units are built.
            ReInit(tLv);
            BattleActCount = 0;
            // The zone id must resolve to a ZoneInfo, because its fields are read without a null
            // check.
            ZoneInfo Fbinfo = DataStorage.GetObject<ZoneInfo>(FbId);
            isChangeMonster = Fbinfo.IsChangeMonster;
            DomanialId = Fbinfo.DomanialId;
            //战斗背景图
            if (!string.IsNullOrEmpty(Fbinfo.BgImg))
            {
                FightBgPath = Fbinfo.BgImg;
            }
            else
            {
                FightBgPath = "zdjm_45";
            }
            // Resolves the lineup before the monsters are built so that GetLineupDataByPos answers
            // for this zone.
            var zoneMonsters = Fbinfo.GetZoneMonsters(); 
            MonsterInfoId = Fbinfo.GetMonsterInfoId();
            LineupId = Fbinfo.GetLineupId();
            SetLineupData(LineupId);

            List<string> allResSprite = new List<string>();

            int i = 0;
            // Each monster gets a fresh UnitProps from its config, is flagged as an enemy, and
            // starts with 0 action points and an empty shield.
            foreach (var v in zoneMonsters)
            {
                MonsterInfo monster = v.GetmonsterObject();
                UnitProps unitprop = monster.GetUnitProps();

                unitprop.BattlePos = v.pos;
                unitprop.IsEnemy = true;
                unitprop.HasNtrIcon = monster.IsNTR;
                if (monster.Uselimit != null && monster.Uselimit.Count > 0)
                {
                    unitprop.SetSkillUselimits(monster.Uselimit);
                }
                unitprop.Url = monster.ResFight;
                unitprop.Icon = monster.Icon;
                unitprop.Lv = monster.Lv;
                unitprop.ActPoint = 0;
                // Monster uids are built from the loop counter, so the monsters of a zone get
                // monster0, monster1 and so on in order. These uids are the identities used by the
                // meter statistics.
                unitprop.UnitUid = "monster" + i;
                unitprop.Key = DataStorage.GetDataId(v.monster);
                unitprop.Shield.Clear();
                // A monster's action point cap is taken from the ActPoint of its first skill; a
                // monster without skills keeps the cap that its config gave it.
                if (unitprop.Skills.Count > 0)
                {
                    var skill = DataStorage.GetObject<SkillInfo>(unitprop.Skills[0]);
                    unitprop.MaxActPoint = skill.ActPoint;
                }

                // The extra skills that the challenge requested are added to every monster.
                // SetFightData passes through whatever it receives, including null.
                unitprop.AddExtraSkills(DemonizingSkills);
                _unitProps.Add(unitprop);

                // The normal attack, the active skills and the passive skills are all treated as
                // skill ids whose effect resources must be preloaded.
                allResSprite.Add(unitprop.Atk);
                //资源
                allResSprite.AddRange(unitprop.Skills);
                allResSprite.AddRange(unitprop.PassivitySkills);
                i++;
            }
            //添加玩家
            CurFbId = FbId;

            // CurFbId is assigned only after the monsters are built, so CurFbInfo still points to
            // the previous zone during the loop above.
            foreach (var role in roleList)
            {
                allResSprite.Add(role.Atk);
                for (int i1 = 0; i1 < role.RoleSkills.Count; i1++)
                {
                    var skill = role.RoleSkills[i1];
                    // Only the first skill of each equipped item is queued for preloading.
                    if (skill.EquipItem.GetSkills().Count > 0)
                    {
                        allResSprite.Add(skill.EquipItem.GetSkills()[0].Id);
                    }
                }
                allResSprite.AddRange(role.PassivitySkills);
            }


            // The HashSet removes URLs that several skills share, so each resource is requested
            // once.
            HashSet<string> allResHashSet = new HashSet<string>();
            foreach (string id in allResSprite)
            {
                var list = GetSkillResPath(id);
                foreach (string resPath in list)
                {
                    allResHashSet.Add(resPath);
                }
            }

            // The flag is set before the resources are loaded, so sprite callbacks can still be
            // arriving while the battle already counts as running.
            isInFight = true;

            LoadSkillRes(allResHashSet.ToList());
            

            // Clearing the request flag here completes the handshake that OnChallengeFb started.
            isSendFight = false;
         }

        /// <summary>
        /// Returns the live list rather than a copy, so changes made by callers affect the battle
        /// state directly.
        /// </summary>
        public List<UnitProps> GetFightData()
        {
            return _unitProps;
        }

        public List<UnitProps> GetTestFightData()
        {
            return BattleFeatures.Instance.GetTestUnitProps();
        }

        /// <summary>
        /// 当前战法等级
        /// </summary>
        TacticsInfo _tactics;
        /// <summary>
        /// 当前战法等级索引
        /// </summary>
        int _tacticsLv = 0;
        /// <summary>
        /// 当前战法点总数
        /// </summary>
        public int TacticsPoint = 0;

        /// <summary>
        /// 当前角色行动力,
        /// 有行动力的情况下，才可使用战技，
        /// 当行动力不足时，角色可以继续连招，但此时行动力为负，
        /// 直到负值达到该角色“硬直”后，
        /// 该角色进入“硬直状态”，此时无法进行任何操作。
        /// </summary>
        private int _actPoint = 0;
        private int _maxActPoint = 0;
        /// <summary>
        /// 当前角色可达到的最低战法
        /// </summary>
        private int _minTacticsLv = 0;

        /// <summary>
        /// 当前角色可达到的最高战法
        /// </summary>
        private int _maxTacticsLv = 0;

        /// <summary>
        /// 检查战法等级是否升级
        /// </summary>
        public TacticsInfo CheckTacticsAndUpLv()
        {
            // A level-up needs TacticsPoint to reach the current level's Exp. Only one level is
            // gained per call, even when enough points remain for another.
            if (TacticsPoint >= _tactics.Exp)
            {
                // At the last config level there is no next entry, so nothing changes and the
                // reward value is left untouched.
                TacticsInfo _info = _tacticsLv + 1 < GameConfigInfo.Default.TacticsLv.Count
                    ? GameConfigInfo.Default.TacticsLv[_tacticsLv + 1]
                    : null;
                if (_info != null)
                {
                    _tacticsLv++;
                    // _tactics still holds the old level at this point, so the old level's Exp is
                    // subtracted; 9 points against an Exp of 6 carry 3 into the new level.
                    TacticsPoint = TacticsPoint - _tactics.Exp;
                    _maxActPoint = _info.Max;
                    _tactics = GameConfigInfo.Default.TacticsLv[_tacticsLv];
                    // The new level's reward is added but capped at the new Max; 4 points plus a
                    // reward of 3 under a Max of 6 give 6.
                    _actPoint = Math.Min(_actPoint + _info.RewardActPoint, _tactics.Max);

                    _rewardActPoint = _info.RewardActPoint;
                }
            }
            else
            {
                // Without a level-up, the reward is cleared so that RewardActPoint reports a gain
                // only for the call that levelled up.
                _rewardActPoint = 0;
            }

            return _tactics;
        }

        /// <summary>
        /// 进战斗时的奖励行动力(升级时才有)
        /// </summary>
        private int _rewardActPoint;

        public int RewardActPoint
        {
            get { return _rewardActPoint; }
        }

        /// <summary>
        /// 添加战法点数
        /// </summary>
        public void AddTacticsPoint(int value = 1)
        {
            // The reward is cleared on every gain, so RewardActPoint is non-zero only after a
            // level-up in CheckTacticsAndUpLv.
            _rewardActPoint = 0;
            //设置上限12
            TacticsPoint = Math.Min(TacticsPoint + value, 12);
        }

        /// <summary>
        /// 根据技能添加战法点数
        /// </summary>
        public void AddTacticsPoint(string SkillId)
        {
            _rewardActPoint = 0;
            int value = 0;
            // A skill id that does not resolve adds 0 points but still clears the reward.
            SkillInfo info = DataStorage.GetObject<SkillInfo>(SkillId);
            if (info != null)
            {
                value = info.ActPoint;
            }
            //设置上限12
            TacticsPoint = Math.Min(TacticsPoint + value, 12);
        }

        /// <summary>
        /// 获取战法条宽度值
        /// </summary>
        /// <param name="Width"></param>
        /// <returns></returns>
        public float GetTacticsBar(int Width)
        {
            // Equivalent to Width * 4 / min(12, Exp); with a Width of 300 and an Exp of 6 this
            // gives 200, and any Exp of 12 or more gives 100.
            return Width * (1f / (Math.Min(12f, (float)_tactics.Exp) / 4f));
        }

        /// <summary>
        /// 获取战法点格子宽度值
        /// </summary>
        /// <param name="Width"></param>
        /// <returns></returns>
        public float  GetTacticsGridWidth(int Width)
        {
            // The cap is taken in integer arithmetic before the division; with a Width of 400 and
            // an Exp of 6 this gives about 24.97.
            return Width * 0.374474f / Math.Min(_tactics.Exp, 12);
        }

        /// <summary>
        /// 战法升级
        /// </summary>
        /// <param name="lv"></param>
        public void AddTacticsLv(int lv = 1)
        {
            // Levels up relative to the current index, with the same clamping and level-up check
            // as SetTacticsLv.
            SetTacticsLv(_tacticsLv + lv);
        }

        /// <summary>
        /// 战法升级
        /// </summary>
        /// <param name="Lv"></param>
        public void SetTacticsLv(int Lv)
        {
            // The level is clamped to the last config index, the level's entry and cap are
            // adopted, and the existing tactics points are then checked so that a pending level-up
            // applies at once.
            _tacticsLv = Math.Min(Lv, GameConfigInfo.Default.TacticsLv.Count - 1);
            _tactics = GameConfigInfo.Default.TacticsLv[_tacticsLv];
            _maxActPoint = _tactics.Max;
            CheckTacticsAndUpLv();
        }

        /// <summary>
        /// 增加战法行动力
        /// </summary>
        public void AddActPoint(int p = 0)
        {
            int value = 0;
            // The gain is the current level's AtkPoint regardless of the argument, and the result
            // is capped at the level's Max.
            value = _tactics.AtkPoint;
            _actPoint = Math.Min(_actPoint + value, _tactics.Max);
        }

        /// <summary>
        /// 消耗打法行动力
        /// </summary>
        /// <param name="value"></param>
        public void CostActPoint(int value)
        {
            // The value is added as given, so a cost has to be passed as a negative number. The
            // result is not clamped and may fall below zero, which is the overdraft that the
            // following methods measure.
            _actPoint += value;
        }

        /// <summary>
        /// 获取行动力透支上限
        /// </summary>
        /// <returns></returns>
        public int GetActPointOverdraftLimit()
        {
            // The overdraft limit comes from the current level's ActPoint field, not from the
            // unit's own points.
            return _tactics.ActPoint;
        }

        /// <summary>
        /// 获取当前角色的行动力透支百分比
        /// </summary>
        public float GetActPointOverdraftPercent()
        {
            if (_actPoint < 0)
            {
                // Returns a negative percentage of the level's Max; -3 points against a Max of 12
                // give -25.
                return (float)_actPoint / (float)_tactics.Max * 100;
            }

            return 0f;
        }

        /// <summary>
        /// 获取降低行动速度值
        /// </summary>
        public float GetReduceSpeedPercent()
        {
            float percent = GetActPointOverdraftPercent();
            // Scales the overdraft percentage to a negative fraction; -25 gives -0.0625, and no
            // overdraft gives 0.
            return percent == 0 ? 0 : percent * 0.25f / 100f;
        }

        /// <summary>
        /// 行动力
        /// </summary>
        /// <returns></returns>
        public int GetActPointAndOverdraftLimit()
        {
            // The current points plus the overdraft limit give the total that can be spent before
            // the limit is reached.
            return ActPoint + GetActPointOverdraftLimit();
        }

        /// <summary>
        /// 重置战斗
        /// </summary>
        public void ResetFight()
        {
            // Restores the tactics state to level 0 with its starting action points.
            ReInit(0);

            // Every cached sprite is released back to ResHelper before the map is cleared, so no
            // handle outlives the battle.
            foreach (var o in _fightEffectImg.Values)
            {
                ResHelper.ReleaseAssetSprite(o);
            }

            _fightEffectImg.Clear();
            // Pooled effect objects are returned to the ObjectPool rather than destroyed.
            foreach (var o in _fightEffectObj.Values)
            {
                ObjectPool.GetInstance().RecycleObj(o);
            }
            _fightEffectObj.Clear();
            DomanialId = "";
            FightBgPath = "zdjm_45";

            isInFight = false;
        }

        /// <summary>
        /// 战斗结果普通Boss
        /// </summary>
        /// <param name="isWin"></param>
        /// <param name="isGameOver"></param>
        /// <param name="rewardCall"></param>
        public void OnFightResult(bool isWin, bool isGameOver, UnityAction<List<RewardInfo>> rewardCall = null)
        {
            // Reads the zone of the battle that is ending; its ExpRatio drives the skill
            // experience that is awarded on a win.
            ZoneInfo Fbinfo = DataStorage.GetObject<ZoneInfo>(CurFbId);
            var Sender = RexMapper.Global.Get<BattleModelSender>();
            BattleResultInfo resultInfo = new BattleResultInfo();
            resultInfo.FbId = CurFbId;
            // Null-conditional access leaves MapMonster null when the battle was not started from
            // a map monster block.
            resultInfo.MapMonster = fightMonsterBlock?.BlockInfo?.ExInfo?.MapMonster;
            resultInfo.UnitData = new List<UnitHp>();

            {
                //玩家
                
                var list = _unitProps.Where(o => !o.IsEnemy );
                // Both lists are created once, outside the role loop, so every player unit ends up
                // referencing the same two lists, which hold entries for all roles processed.
                List<UseSkillData> allSkill = new List<UseSkillData>();
                List<UseSkillDrugData> allDrug = new List<UseSkillDrugData>();
                foreach (var role in list)
                {
                    UnitHp unit = new UnitHp();
                    //战斗中的属性要重新计算一遍数据,把属于战斗加成部分的属性清空(属于复阅界)
                    role.SetDomanialLevelAttrs(0);
                    unit.Id = role.RoleId;

                    //设置生命值
                    unit.Hp = (int)Math.Max(1, role.Attr.Hp);
                    // Clamps the reported HP to the range 1 to HpMax; an HP of 0 becomes 1, and
                    // 120 against an HpMax of 100 becomes 100.
                    unit.Hp = (int) Math.Min(unit.Hp, role.Attr.HpMax);

                    resultInfo.UnitData.Add(unit);
                    //设置角色状态的血量
                    PlayerCharacterItem roleInfo = Data.GetPlayerCharacter(role.RoleId);

                    // The totals are read under the same keys that AddUnitUseSkillCount uses for
                    // skill types and combos; a missing key counts as 0.
                    if (UnitUseSkillCount.ContainsKey(role.RoleId))
                    {
                        var dic = UnitUseSkillCount[role.RoleId];

                        int value = 0;
                        if (dic.ContainsKey("1"))
                            value = dic["1"];
                        unit.AtkCount = value;

                        value = 0;
                        if (dic.ContainsKey("21"))
                            value = dic["21"];
                        unit.SkillCount1 = value;

                        value = 0;
                        if (dic.ContainsKey("22"))
                            value = dic["22"];
                        unit.SkillCount2 = value;

                        value = 0;
                        if (dic.ContainsKey("Combo"))
                            value = dic["Combo"];
                        unit.ComboCount = value;
                    }

                    // When isGameOver is set the role is restored to full HP; otherwise it keeps
                    // the clamped battle HP.
                    if (isGameOver)
                    {
                        //胜利后
                        roleInfo.CurHp = role.Attr.HpMax;
                    }
                    else
                    {
                        roleInfo.CurHp = unit.Hp;
                    }

                    if (isWin)
                    {
                        // Skill experience is built only on a win, and only from counts recorded
                        // under the unit's UnitUid.
                        if (UnitUseSkillCount.ContainsKey(role.UnitUid))
                        {
                            List<UnitUseSkillInfo> unitUseSkillInfos = new List<UnitUseSkillInfo>();
                            for (int i = 0; i < role.Skills.Count; i++)
                            {
                                UnitUseSkillInfo _skillInfo = new UnitUseSkillInfo();
                                _skillInfo.Skill = role.Skills[i];
                                unitUseSkillInfos.Add(_skillInfo);
                            }

                            var _dic = UnitUseSkillCount[role.UnitUid];
                            foreach (var item in _dic)
                            {
                                for (int i = 0; i < role.Skills.Count; i++)
                                {
                                    // Count keys are matched by substring, so a key that contains
                                    // the skill id and PerfectKey adds to ComboPerfect, and any
                                    // other key that contains the id adds to UseCount.
                                    if (item.Key.Contains(role.Skills[i]))
                                    {
                                        UnitUseSkillInfo _skillInfo = unitUseSkillInfos.Find(o =>
                                            o.Skill == role.Skills[i]);
                                        if (item.Key.Contains(PerfectKey) && _skillInfo != null)
                                        {
                                            _skillInfo.ComboPerfect += item.Value;
                                        }
                                        else if (_skillInfo != null)
                                        {
                                            _skillInfo.UseCount += item.Value;
                                        }
                                    }
                                }
                            }

                            //胜利增加经验
                            for (int i = 0; i < unitUseSkillInfos.Count; i++)
                            {
                                // ExpRatio is read as ten-thousandths; a UseCount of 5 and a
                                // ComboPerfect of 2 with an ExpRatio of 15000 give floor(7 * 1.5)
                                // = 10.
                                unitUseSkillInfos[i].Exp =
                                    Mathf.FloorToInt(
                                        (unitUseSkillInfos[i].UseCount + unitUseSkillInfos[i].ComboPerfect) *
                                        (Fbinfo.ExpRatio / 10000f));
                            }

                            unit.Exp.AddRange(unitUseSkillInfos);
                        }

                        // On a win the monster block that started the fight is moved into its dead
                        // cooldown state.
                        if (fightMonsterBlock != null)
                        {
                            fightMonsterBlock.AiStateMachine.SetState(fightMonsterBlock.DeadCdState);
                        }
                    }

                    // One entry is reported per skill of each active skill item, counting how
                    // often that skill id appears in the role's recorded usage; skills that were
                    // never used are reported with a count of 0.
                    var skillIEqs = roleInfo.GetActiveSkillEqs();
                    List<string> useSkillList = new List<string>();
                    if (_unitUseSkillSave.ContainsKey(role.RoleId))
                    {
                        useSkillList.AddRange(_unitUseSkillSave[role.RoleId]);
                    }

                    for (int i = 0; i < skillIEqs.Count; i++)
                    {
                        var allSkillInfos = skillIEqs[i].GetSkills();
                        for (int j = 0; j < allSkillInfos.Count; j++)
                        {
                            UseSkillData _data = new UseSkillData();
                            _data.GongfaId = skillIEqs[i].Item;
                            _data.SkillId = allSkillInfos[j].Id;
                            _data.Count = useSkillList.FindAll(id => id == allSkillInfos[j].Id).Count;
                            allSkill.Add(_data);
                        }
                    }

                    if (_unitUseSkillItemSave.ContainsKey(role.RoleId))
                    {
                        var useDrugList = _unitUseSkillItemSave[role.RoleId];
                        for (int i = 0; i < useDrugList.Count; i++)
                        {
                            // Drug entries are merged by item id alone, so the same item used by
                            // two roles is counted on the entry created for the first of them.
                            UseSkillDrugData _data =
                                allDrug.Find(o => o.itemId == useDrugList[i]);
                            if (_data == null)
                            {
                                _data = new UseSkillDrugData();
                                _data.Count = 0;
                                _data.itemId = useDrugList[i];
                                _data.RoleId = role.RoleId;
                                allDrug.Add(_data);
                            }

                            _data.Count++;
                        }
                    }


                    unit.UseSkillData = allSkill;
                    unit.UseSkillDrugData = allDrug;
                }
            }

            bool IsOnDemItem = false;
            // The map check runs only for a fight that started from a monster block; IsDemItem is
            // asked only when the player is not already in that map state.
            if (fightMonsterBlock != null && !Data.Map.currMapManager.IsOnDem())
            {
                IsOnDemItem = Data.Map.currMapManager.IsDemItem(fightMonsterBlock.BlockInfo.LocationType, fightMonsterBlock
                    .BlockInfo.LocationIndex);
            }

            // The last flag is true only for a loss that did not end the game and lasted fewer
            // than 2 acts.
            SendMsgHelper.BattleResult(resultInfo, isWin, isGameOver, IsOnDemItem, MonsterInfoId, BattleActCount,
                !isWin && !isGameOver && BattleActCount < 2, rewardCall);

            // The skill frame and combo logs are sent before the state below is reset; the lists
            // themselves are cleared only in SetFightData.
            HandleStateLogData();

            // The closure captures this battle's zone, result and HP list, so invoking
            // FightExitCall later still reports this battle after the fields below are reset.
            FightExitCall = () => { FightEndCall.Invoke(Fbinfo, isWin, resultInfo.UnitData); };
            fightMonsterBlock = null;
            isInFight = false;
            isSendFight = false;
            // Resetting the flags and tactics here lets OnChallengeFb accept the next challenge.
            // The usage counts are cleared, but the meter and usage lists remain until
            // SetFightData runs.
            ReInit(0);
            UnitUseSkillCount.Clear();
            foreach (var o in _fightEffectImg.Values)
            {
                ResHelper.ReleaseAssetSprite(o);
            }
            _fightEffectImg.Clear();
            DomanialId = "";
            FightBgPath = "zdjm_45";
        }

        /// <summary>
        /// Set before a map fight starts. OnChallengeFb reads its map monster string, and
        /// OnFightResult uses the block and then sets it back to null.
        /// </summary>
        private IxmeNo.MonsterMapBlockContrl fightMonsterBlock;

        public void SetFightMonsterBlock(IxmeNo.MonsterMapBlockContrl monsterBlock)
        {
            fightMonsterBlock = monsterBlock;
        }

        /// <summary>
        /// 挑战副本
        /// </summary>
        /// <param name="fbId"></param>
        /// <param name="monsterSkills">额外添加到每个怪物身上的技能,常用用附魔</param>
        /// <param name="TacticsLv">战法等级</param>
        public void OnChallengeFb(string fbId ,List<string> monsterSkills = null,int TacticsLv = 0)
        {
            var mapMgr = MapManager.Instance;
            mapMgr.monsterPosManager.ResetMonsterBackTrigger();
            
            // A new request is sent only when no battle is running and no earlier request is
            // pending; otherwise the call only logs.
            if (!isInFight && !isSendFight)
            {
                // The flag blocks duplicate sends until SetFightData clears it, or until the
                // request fails.
                isSendFight = true;
                var Sender = RexMapper.Global.Get<BattleModelSender>();
                string monsterStr = "";
                if (fightMonsterBlock != null && fightMonsterBlock.BlockInfo != null)
                {
                    monsterStr = fightMonsterBlock.BlockInfo.ExInfo.MapMonster;
                }
                OnChallenge onChallenge = new OnChallenge
                {
                    FbId = fbId,
                    DemonizingSkills = monsterSkills,
                    TacticsLv = TacticsLv,
                    MapMonster = monsterStr
                };
                // The success callback runs only the Guide and help checks; the battle itself
                // begins when SetFightData is called with the returned data.
                Sender.SendOnChallenge(onChallenge).OnResult((result) =>
                {
                    // Selected zone ids trigger the matching Guide checks; other zones skip
                    // straight to the help manual check.
                    if (fbId == "ZoneConfig.gwl_fb_008")
                    {
                        Data.Guide.CheckFristMeetHuaPo();
                    }
                    else if (fbId == "ZoneConfig.fubenyindao01")
                    {
                        Data.Guide.CheckBattle_Atk();
                    }
                    else if (fbId == "ZoneConfig.fubenyindao02")
                    {
                        Data.Guide.CheckBattle_SkillAtk();
                        Data.Guide.CheckBattle_Combo();
                    }
                    else if (fbId == "ZoneConfig.fubenyindao03")
                    {
                        Data.Guide.CheckBattle_Breakout();
                    }
                    else if (fbId == "ZoneConfig.xs_out_002")
                    {
                        Data.Guide.CheckBattle_Atk2();
                    }
                    
                    Data.HelpManualData.CheckFristEnterCopy(fbId);
                    
                    
                })
                .OnError((error) =>
                {
                    // A failed request clears the flag so that the challenge can be sent again.
                    isSendFight = false;
                });
            }
            else
            {
                LogHelperClient.Log("战斗中.......");
            }
        }


        /// <summary>
        /// 技能使用次数统计
        /// </summary>
        private Dictionary<string, Dictionary<string, int>> UnitUseSkillCount =
            new Dictionary<string, Dictionary<string, int>>();

        /// <summary>
        /// 添加技能使用次数
        /// </summary>
        /// <param name="roleId"></param>
        /// <param name="key"></param>
        /// <param name="Count"></param>
        /// <param name="isCombo"></param>
        /// <param name="isDrug"></param>
        public void AddUnitUseSkillCount(string roleId, string key, int Count = 1, bool isCombo = false, bool isDrug = false)
        {
            // Each call adds Count under the raw key, and also under the aggregate keys that
            // apply: Combo, the skill type, and Drug.
            if (!UnitUseSkillCount.ContainsKey(roleId))
            {
                UnitUseSkillCount.Add(roleId, new Dictionary<string, int>());
            }

            if (!UnitUseSkillCount[roleId].ContainsKey(key))
            {
                UnitUseSkillCount[roleId].Add(key, 0);
            }

            UnitUseSkillCount[roleId][key] += Count;
            // A key that contains PerfectKey or SuccKey also counts toward the Combo total that
            // OnFightResult reports as ComboCount.
            if (key.Contains(PerfectKey) || key.Contains(SuccKey))
            {
                if (!UnitUseSkillCount[roleId].ContainsKey("Combo"))
                {
                    UnitUseSkillCount[roleId].Add("Combo", 0);
                }

                UnitUseSkillCount[roleId]["Combo"] += Count;
            }

            // Non-combo keys are looked up as skill ids, and their counts are added to a bucket
            // named by the skill's Type; keys that do not resolve add nothing there.
            if (!isCombo)
            {
                SkillInfo _info = DataStorage.GetObject<SkillInfo>(key);
                if (_info != null)
                {
                    if (!UnitUseSkillCount[roleId].ContainsKey(_info.Type.ToString()))
                    {
                        UnitUseSkillCount[roleId].Add(_info.Type.ToString(), 0);
                    }

                    UnitUseSkillCount[roleId][_info.Type.ToString()] += Count;
                }
            }

            if (isDrug)
            {
                if (!UnitUseSkillCount[roleId].ContainsKey("Drug"))
                {
                    UnitUseSkillCount[roleId].Add("Drug", 0);
                }

                UnitUseSkillCount[roleId]["Drug"] += Count;
            }
        }
        /// <summary>
        /// The combo and result counting code matches keys by substring against these two values,
        /// so changing them changes which recorded keys count as perfect or successful.
        /// </summary>
        public string PerfectKey = "Perfect";
        public string SuccKey = "Succ";

        /// <summary>
        /// 记录战斗期间角色使用技能情况
        /// </summary>
        private Dictionary<string, List<string>> _unitUseSkillSave = new Dictionary<string, List<string>>();

        /// <summary>
        /// Every use is appended, duplicates included, so OnFightResult can count the uses of each
        /// skill id.
        /// </summary>
        public void AddUnitUseSkill(string RoleId, string SkillId)
        {
            if (!_unitUseSkillSave.ContainsKey(RoleId))
            {
                _unitUseSkillSave[RoleId] = new List<string>();
            }

            _unitUseSkillSave[RoleId].Add(SkillId);
        }

        /// <summary>
        /// Records every item a role used, one entry per use; OnFightResult turns the entries into
        /// per-item counts.
        /// </summary>
        private Dictionary<string, List<string>> _unitUseSkillItemSave = new Dictionary<string, List<string>>();

        public void AddUnitUseSkillItem(string RoleId, string itemId)
        {
            if (!_unitUseSkillItemSave.ContainsKey(RoleId))
            {
                _unitUseSkillItemSave[RoleId] = new List<string>();
            }

            _unitUseSkillItemSave[RoleId].Add(itemId);
        }

        /// <summary>
        /// These four lists are filled by battle code, merged into state logs by HandleStateLogData
        /// and cleared by SetFightData.
        /// </summary>
        public List<string> SkillFrame = new List<string>();
        public List<string> SkillComboSucc = new List<string>();
        public List<string> SkillComboFail = new List<string>();
        public List<string> SkillComboPerfect = new List<string>();

        private Dictionary<string, LineupData> _lineupDic = new Dictionary<string, LineupData>();

        private void SetLineupData(string configId)
        {
            LineupInfo info = DataStorage.GetObject<LineupInfo>(configId);
            if (info != null)
            {
                // The old lineup is dropped only when the new config exists; an unknown id keeps
                // the previous zone's positions.
                _lineupDic.Clear();
                // A position is kept only when it is non-null and its X, Y and Scale are all
                // non-zero, so a slot placed at X equal to 0 is left out.
                if (info.Pos1 != null && info.Pos1.X != 0 && info.Pos1.Y != 0 && info.Pos1.Scale != 0)
                    _lineupDic.Add("1", info.Pos1);
                if (info.Pos2 != null && info.Pos2.X != 0 && info.Pos2.Y != 0 && info.Pos2.Scale != 0)
                    _lineupDic.Add("2", info.Pos2);
                if (info.Pos3 != null && info.Pos3.X != 0 && info.Pos3.Y != 0 && info.Pos3.Scale != 0)
                    _lineupDic.Add("3", info.Pos3);
                if (info.Pos4 != null && info.Pos4.X != 0 && info.Pos4.Y != 0 && info.Pos4.Scale != 0)
                    _lineupDic.Add("4", info.Pos4);
                if (info.Pos5 != null && info.Pos5.X != 0 && info.Pos5.Y != 0 && info.Pos5.Scale != 0)
                    _lineupDic.Add("5", info.Pos5);
            }
        }

        /// <summary>
        /// Positions are stored under string keys "1" to "5"; any other position, or a skipped
        /// slot, returns null.
        /// </summary>
        public LineupData GetLineupDataByPos(int Pos)
        {
            if (_lineupDic.ContainsKey(Pos.ToString()))
            {
                return _lineupDic[Pos.ToString()];
            }

            return null;
        }

        private List<ServerStateInfo> serverStates = new List<ServerStateInfo>();

        private void HandleStateLogData()
        {
            // Builds one log entry per distinct string across the four lists, each list
            // incrementing its own counter; SkillFrame ["a","a"] with SkillComboSucc ["a"] gives
            // one entry "a" with logAgrs0 2 and logAgrs1 1.
            serverStates.Clear();
            for (int i = 0; i < SkillFrame.Count; i++)
            {
                // Each lookup is a linear search of the entries built so far.
                var state =
                    serverStates.Find(t => t.appendStr == SkillFrame[i]);
                if (state == null)
                {
                    state = new ServerStateInfo();
                    state.logAgrs0 = 0;
                    state.logType = 5;
                    state.appendStr = SkillFrame[i];
                    
                    serverStates.Add(state);
                }

                state.logAgrs0++;
            }


            for (int i = 0; i < SkillComboSucc.Count; i++)
            {
                var state =
                    serverStates.Find(t => t.appendStr == SkillComboSucc[i]);
                if (state == null)
                {
                    state = new ServerStateInfo();
                    state.logAgrs1 = 0;
                    state.logType = 5;
                    state.appendStr = SkillComboSucc[i];
                    serverStates.Add(state);
                }

                state.logAgrs1++;
            }


            for (int i = 0; i < SkillComboPerfect.Count; i++)
            {
                var state =
                    serverStates.Find(t => t.appendStr == SkillComboPerfect[i]);
                if (state == null)
                {
                    state = new ServerStateInfo();
                    state.logAgrs2 = 0;
                    state.logType = 5;
                    state.appendStr = SkillComboPerfect[i];
                    serverStates.Add(state);
                }

                state.logAgrs2++;
            }


            for (int i = 0; i < SkillComboFail.Count; i++)
            {
                var state =
                    serverStates.Find(t => t.appendStr == SkillComboFail[i]);
                if (state == null)
                {
                    state = new ServerStateInfo();
                    state.logAgrs3 = 0;
                    state.logType = 5;
                    state.appendStr = SkillComboFail[i];
                    serverStates.Add(state);
                }

                state.logAgrs3++;
            }

            // The merged entries are sent in a single call after all four lists are processed.
            SendMsgHelper.SendServerStateLogs(serverStates);
        }

        /// <summary>
        /// Per-unit attack, hits taken and healing totals keyed by UnitUid, or by MonsterId when
        /// the uid is empty; SetFightData clears it and GetSimpleMeter exposes it.
        /// </summary>
        private Dictionary<string, SimpleMeterUnit> _simpleMeterUnit = new Dictionary<string, SimpleMeterUnit>();

        /// <summary>
        /// 统计战斗中各单位的伤害、承伤与治疗数据
        /// </summary>
        /// <param name="actInfoList"></param>
        public void AddSimpleMeter(List<UnitActInfo> actInfoList)
        {
            // Each act credits its targets first, then credits the attacker with the absolute sum
            // over all targets; two targets hit for -30 and -20 record 30 and 20 as hits taken and
            // 50 as attack.
            for (int i = 0; i < actInfoList.Count; i++)
            {
                int allAtkValue = 0;
                int allCure = 0;
                var actInfo = actInfoList[i];

                bool isSkill = false;
                foreach (var target in actInfo.TargetUnit)
                {
                    // isSkill is set inside the loop, so an act with no targets credits no
                    // attacker.
                    isSkill = actInfo.AtkUnit != null;
                    int value = Math.Abs(target.ViewValue);
                    allAtkValue += value;
                    // A negative value counts as damage taken, while zero or a positive value
                    // counts as healing received.
                    SimpleMeterType Type =
                        target.ViewValue < 0 ? SimpleMeterType.BeAtk : SimpleMeterType.Cure;
                    bool IsMonster = target.Unit.IsEnemy;
                    AddSimpleMeterUnit(
                        string.IsNullOrEmpty(target.Unit.UnitUid) ? target.Unit.MonsterId : target.Unit.UnitUid, Type,
                        value, IsMonster);

                    if (target.ViewValue > 0)
                    {
                        allCure += target.ViewValue;
                    }

                    //如果不是技能都需要统计,技能伤害被闪避招架等要统计
                    if (!target.isSkill)
                    {
                        // For non-skill targets the attacker is found by battle position and side,
                        // and is credited only when the act has no attacker unit, so the sum below
                        // does not count it twice.
                        UnitProps prop = GetUnitProp(target.AtkUnitPos, target.AtkUnitIsEnemy);
                        if (!isSkill && prop != null)
                        {
                            Type =
                                target.ViewValue < 0 ? SimpleMeterType.Atk : SimpleMeterType.Cure;
                            AddSimpleMeterUnit(string.IsNullOrEmpty(prop.UnitUid) ? prop.MonsterId : prop.UnitUid, Type,
                                value, prop.IsEnemy);
                        }
                    }
                }

                // The attacker's total includes healing values as well as damage, because
                // allAtkValue adds the absolute value of every target.
                if (isSkill)
                {
                    string unitId = string.IsNullOrEmpty(actInfo.AtkUnit.Unit.UnitUid)
                        ? actInfo.AtkUnit.Unit.MonsterId
                        : actInfo.AtkUnit.Unit.UnitUid;
                    AddSimpleMeterUnit(unitId, SimpleMeterType.Atk, allAtkValue,
                        actInfo.AtkUnit.Unit.IsEnemy);
                }
            }
        }

        private void AddSimpleMeterUnit(string UnitId, SimpleMeterType type, int v, bool IsMonster)
        {
            // Units with neither a uid nor a monster id are not tracked.
            if (string.IsNullOrEmpty(UnitId))
                return;
            if (!_simpleMeterUnit.ContainsKey(UnitId))
            {
                SimpleMeterUnit _unit = new SimpleMeterUnit();
                _unit.Unit = UnitId;
                // IsMonster is fixed when a unit first appears and is not updated later.
                _unit.IsMonster = IsMonster;
                _simpleMeterUnit.Add(UnitId, _unit);
            }

            switch (type)
            {
                case SimpleMeterType.Atk:
                    _simpleMeterUnit[UnitId].Atk += v;
                    break;

                case SimpleMeterType.BeAtk:
                    _simpleMeterUnit[UnitId].BeAtk += v;
                    break;

                case SimpleMeterType.Cure:
                    _simpleMeterUnit[UnitId].Cure += v;
                    break;
            }
        }

        public Dictionary<string, SimpleMeterUnit> GetSimpleMeter()
        {
            return _simpleMeterUnit;
        }

        /// <summary>
        /// Returns the first unit in the current battle list that matches both position and side,
        /// or null if none does.
        /// </summary>
        private UnitProps GetUnitProp(int Pos, bool isEnemy)
        {
            return GetFightData().Find(u => u.BattlePos == Pos && isEnemy == u.IsEnemy);
        }
    }
}
