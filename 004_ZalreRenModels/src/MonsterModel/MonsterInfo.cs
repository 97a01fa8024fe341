/*
 * Holds one monster's stored configuration and turns it into the UnitProps that GetUnitProps
 * returns. GetUnitProps fills one cached UnitProps from the fields each time it is called. It
 * takes stats with bonuses applied from GetAttr, passives from GetPassivitySkills and active
 * skills from GetSkillList, which draws them at random by weight. The weight and repeat lookups
 * pair SkillWeight and IsRebacks with Skills by position, so the three lists must stay in the same
 * order. All instances share one locked Random, so skill draws can differ from call to call.
 */
using System;
using System.Collections.Generic;
using Melvitor.Rex;
using Melvitor;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.InventoryModels;
using Melvitor.Collections;
using ZalreRen.Models.MonsterModel;

namespace ZalreRen.Models.MonsterModel
{
    public partial class MonsterInfo
    {

        public string Id;
        public string Name;  // 名称
        public bool IsNTR; //是否NTR怪
        public string Race;  // 种族
        public CharacterProfessionType Profession; // 战斗类型
        public QualityType Quality; // 品质
        public string NormalAtk; // 普通攻击
        public List<string> Skills = new List<string>(); // 技能
        public List<string> PassivitySkills = new List<string>(); // 被动技能
        public AllAttrValue Attr;   // 属性
        public List<AttrItem> AddAttr = new List<AttrItem>(); // 增加属性
        public int Lv; // 等级
        public int Scale; // 体型系数
        public string Icon; // 头像
        public string ResFight; // 资源战斗路径
        public string Rescue; // 资源解救路径
        public string RescueUI; // 资源解救界面路径
        public CharacterElementType ElementType;  // 属性相克类型
        public bool isNpc; // 是否npc
        /// <summary>
        /// Paired by index with Skills; GetSkillWeight reads the entry at the position of the
        /// skill's first occurrence in Skills.
        /// </summary>
        public List<int> SkillWeight = new List<int>(); // 技能权重
        public List<bool> IsRebacks = new List<bool>(); // 是否可重复使用
        /// <summary>
        /// Number of draws GetSkillList makes; 0 means one draw per entry in Skills.
        /// </summary>
        public int SkillCount; // 技能数量
        public string ChangeId; // 形态转变ID
        public int condType; // 形态转变条件
        public List<string> condArgs = new List<string>(); // 形态转变条件参数
        public List<SkillUselimitInfo> Uselimit = new List<SkillUselimitInfo>(); // 技能使用上限
        public List<int> FiveElements = new List<int>(); // 仙家属性列表
        public string Type; // 类型
        
        

        /// <summary>
        /// Created on the first GetUnitProps call and refilled on every later call; callers get
        /// what ObjectType.Clone returns for it, not this field.
        /// </summary>
        UnitProps _unitProps;
        public UnitProps GetUnitProps()
        {
            if (_unitProps == null)
            {
                _unitProps = new UnitProps();
            }
            _unitProps.MonsterId = Id;
            _unitProps.MonsterType = Type;
            
            _unitProps.Icon = Icon;
            _unitProps.Url = ResFight;
            _unitProps.Atk = NormalAtk;
            _unitProps.Sex = SexType.Female;
            _unitProps.Name = Name;
            _unitProps.IsNpc = isNpc;
            _unitProps.HasNtrIcon = IsNTR;

            _unitProps.Attr = GetAttr();
            _unitProps.ElementType = ElementType;
            _unitProps.PassivitySkills = GetPassivitySkills();
            _unitProps.ChangeId = ChangeId;
            _unitProps.condType = condType;
            _unitProps.condArgs = condArgs;
            _unitProps.SetSkillUselimits(Uselimit);
            _unitProps.Scale = Scale;
            // Reset on every call because the cached object is reused between calls.
            _unitProps.IsChanged = false;
            // Skills are drawn again on every call, so two calls can yield different skill sets.
            _unitProps.Skills = GetSkillList();

            // Checked after all fields are set: when NormalAtk resolves to no SkillInfo, Atk falls
            // back to the fixed skill01 entry.
            SkillInfo SkillInfo = DataStorage.GetObject<SkillInfo>(_unitProps.Atk);
            if (SkillInfo == null)
            {
                _unitProps.Atk = "SkillInfoConfig.skill01";
            }

            return ObjectType.Clone(_unitProps);
        }

        /// <summary>
        /// Draws skills by weight, then keeps only the active types. Example: Skills [A,B,C] with
        /// weights [3,1,2] give a total of 6; a roll of 5 passes A (5-3=2) and B (2-1=1) and stops
        /// at C (1-2=-1).
        /// </summary>
        public List<string> GetSkillList()
        {
            List<string> SkillList = new List<string>();
            List<string> SkillListTemp = new List<string>();
            SkillListTemp.AddRange(Skills);
            int SkillCount = this.SkillCount;
            if (SkillCount == 0)
            { 
                SkillCount = SkillListTemp.Count;
            }
            for (int i = 0; i < SkillCount; i++)
            {
                // Recomputed for each draw because the pool shrinks when a skill that cannot
                // repeat is removed.
                int totalWeight = GetTotalWeight(SkillListTemp);
                // Random.Next excludes its upper bound, so the roll lies in 1..totalWeight; with
                // an empty pool both bounds are 1 and the roll is 1.
                int randNum = GetRandNum(1, totalWeight + 1);
                string SkillId = GetRandSkill(randNum, SkillListTemp);
                SkillList.Add(SkillId);
                // Removes every copy of the chosen id; a repeatable skill is then added back once,
                // at the end of the pool.
                SkillListTemp.RemoveAll(Id => Id == SkillId);
                var IsReback =IsSkillReback(SkillId);
                if (IsReback)
                {
                    SkillListTemp.Add(SkillId);
                }
            }

            // Second pass: a draw that found nothing comes back as an empty string and is skipped
            // here; of the rest, only types 1, 2, 10-19 and 20-29 are kept.
            SkillListTemp.Clear();
            SkillListTemp.AddRange(SkillList);
            SkillList.Clear();
            foreach (var SkillId in SkillListTemp)
            {
                if (SkillId == null || string.IsNullOrEmpty(SkillId))
                { continue; }
                var SkillInfo = DataStorage.GetObject<SkillInfo>(SkillId);
                if (SkillInfo.Type == 1 || SkillInfo.Type >= 10 && SkillInfo.Type < 20 || SkillInfo.Type == 2 || SkillInfo.Type >= 20 && SkillInfo.Type < 30)
                {
                    SkillList.Add(SkillId);
                }
            }
            return SkillList;
        }

        /// <summary>
        /// Skills of type 5 or 50-59 come first; the PassivitySkills list is then appended as it
        /// is, without removing duplicates.
        /// </summary>
        public List<string> GetPassivitySkills()
        {
            List<string> PassivitySkills = new List<string>();

            foreach (var SkillId in Skills)
            {
                if (SkillId == null || string.IsNullOrEmpty(SkillId))
                { continue; }
                var SkillInfo = DataStorage.GetObject<SkillInfo>(SkillId);
                if (SkillInfo.Type == 5 || SkillInfo.Type >= 50 && SkillInfo.Type <= 59)
                {
                    PassivitySkills.Add(SkillId);

                }
            }
            PassivitySkills.AddRange(this.PassivitySkills);

            return PassivitySkills;
        }
        /// <summary>
        /// Example: Hp 100 plus one AddAttr Hp +20 ends with Hp and HpMax both at 120; MpMax
        /// changes only when an Mp bonus is present, because it is not seeded from Mp.
        /// </summary>
        public AllAttrValue GetAttr()
        {
            AllAttrValue Attr = ObjectType.Clone(this.Attr);
            Attr.SetValue(AttrTypes.HpMax, this.Attr.Hp);
            Attr.SetValue(AttrTypes.DamageShieldMax, this.Attr.DamageShield);
            foreach (var Item in AddAttr)
            {
                var value = Attr.GetValue(Item.Type);
                value += Item.Value;
                Attr.SetValue(Item.Type, value); 
                if (Item.Type == AttrTypes.Hp)
                {
                    Attr.SetValue(AttrTypes.HpMax, value);
                }
                if (Item.Type == AttrTypes.Mp)
                {
                    Attr.SetValue(AttrTypes.MpMax, value);
                }
                if (Item.Type == AttrTypes.DamageShield)
                {
                    Attr.SetValue(AttrTypes.DamageShieldMax, value);
                }
            }

            return Attr;
        }

        public int GetTotalWeight(List<string> SkillList)
        {
            int TotalWeight = 0;
            foreach (var item in SkillList)
            {
                TotalWeight += GetSkillWeight(item);
            }
            return TotalWeight;
        }
        public int GetSkillWeight(string SkillId)
        {
            // FindIndex returns -1 for an id that is not in Skills, and the first position when
            // the id appears more than once; that index goes to ArrayHelper.GetIListItemMinMax.
            var index = Skills.FindIndex(Id => Id == SkillId);
            int SkillWeight = ArrayHelper.GetIListItemMinMax(this.SkillWeight, index);
            return SkillWeight;
        }

        public bool IsSkillReback(string SkillId)
        {
            var index = Skills.FindIndex(Id => Id == SkillId);
            bool IsReback = ArrayHelper.GetIListItemMinMax(IsRebacks, index);
            return IsReback;
        }

        private static readonly Random _rd = new Random((int)DateTime.Now.Ticks);//这里使用了系统的当前时间的嘀嗒数（10000/毫秒）,为参数，所以不同时刻产生随机对象的种子值就不同，当然这个种子也可以随便指定。
        public int GetRandNum(int min, int max)
        {
            // One generator, seeded once from the clock, is shared by all calls, so calls within
            // one clock tick still give independent numbers.
            lock (_rd)
            {
                int rdNum = _rd.Next(min, max);
                return rdNum;
            }
        }

        /// <summary>
        /// Subtracts each pool entry's weight from the roll until the remainder is zero or less.
        /// The result is an empty string when the roll exceeds the pool's weight sum, as with an
        /// empty pool or when every weight is zero.
        /// </summary>
        public string GetRandSkill(int rand, List<string> AllSkill)
        {
            var temp = rand;
            string SkillId = "";
           
            foreach (var item in AllSkill)
            {
                var SkillWeight = GetSkillWeight(item);
                temp -= SkillWeight;
                if (temp <= 0)
                {
                    SkillId = item;
                    break;
                }
            }
            return SkillId;
        }

        /// <summary>
        /// The as cast yields null when the id resolves to something other than a SkillInfo.
        /// </summary>
        public SkillInfo GetNormalAtkObject()
        {
            return DataStorage.GetObject(NormalAtk, typeof(SkillInfo)) as SkillInfo;
        }
        /// <summary>
        /// Returns null when ChangeId resolves to no MonsterInfo.
        /// </summary>
        public MonsterInfo GetChangeIdObject()
        {
            return DataStorage.GetObject(ChangeId, typeof(MonsterInfo)) as MonsterInfo;
        }
    }
}
