/*
 * Runtime model of one character: persisted state such as level, element aptitude, equipment and
 * skill items, active-skill slots, current HP, sect and shape, plus attribute totals derived from
 * game data in DataStorage. Totals are rebuilt in a fixed cascade. ReCalcBaseAttr fills m_baseAttr
 * and then calls ReCalcAddAttr, which sums equipment, skill, element-reward, temporary and buff
 * values into m_addAttr and then calls ReCalcAllAttr. That last step combines the two into
 * m_allAttr, increments sn and stores the changed items in characterAttrChanged. Several derived
 * properties read BaseAttr, which is why the base step runs first. The Get/Set method pairs move
 * state in and out of LoginRoleBaseInfo, LoginRoleOtherInfo and CharacterAttrChanged packets,
 * mostly by reference, without recalculating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Helpers;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.BattleModels;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.RefineEffectModel;
using ZalreRen.Models.SectModels;
using Enum = ZalreRen.Models.AttributeModel.AttrTypes;

namespace ZalreRen.Models.CoreModels
{
	public partial class PlayerCharacterItem
    {
        CharacterProfessionType _characterProfessionType;
        CharacterElementType _characterElementType;
        UnitProps _unit;
        /// <summary>
        /// Favorability levels keyed by level, built on the first call to
        /// GetDateCharacterFavorabilityLvInfo and never rebuilt afterwards, so a later change of
        /// Info does not refresh it.
        /// </summary>
        Dictionary<int, DateCharacterFavorabilityLvInfo> DateCharacterFavorabilityLvDic;

        #region 人物属性
        public string Info;                                     //人物状态名称
        public int Lv;                                          //人物状态等级
        public int LvExp;                                       //人物状态等级经验

        public AllAttrValue EleAptitude; //后天五行

        public AllAttrValue DrugAddAttr; //药品加成的属性值

        public PlayerCharacterItemEx ExInfo;                   //人物状态附加信息
        public int CurHp;                                       //当前血量
        public PlayerBreakSkillEvent CurBreakEvent;            //当前破招事件
        public string CurSect;                                     //当前门派
        public string CurSectStatus;                               //当前门派在做的事情

        public RoleShapeInfo RoleShape;             //角色形象信息
        public RoleShapeAvatarInfo RoleShapeAvatar; //角色形象头像信息
        public RoleShapeBmAvatarInfo RoleShapeBmAvatar; //角色形象小头像信息

        public NormalBuffManager NormalBuffMgr;      //正常状态的属性计算

        /// <summary>
        /// Besides zeroing HP, this guarantees NormalBuffMgr exists, because ReCalcAddAttr calls it
        /// without a null check; an HP of 0 is refilled to AllAttr.Hp by the next GetBattleData.
        /// </summary>
        public void FixData()
        {
            //修正当前血量
            CurHp = 0;
            if (NormalBuffMgr == null)
            {
                NormalBuffMgr = new NormalBuffManager();
            }
        }
        #endregion

        #region 私有属性
        /// <summary>
        /// One scratch buffer shared by the three recalc methods; each clears it before filling it,
        /// and ReCalcBaseAttr replaces it outright with MergeAttribute's result.
        /// </summary>
        protected AllAttrValue m_temp2CalcAttr = new AllAttrValue();
        /// <summary>
        /// The three totals are updated in place by CmpAndSetValue2AttrItem, so AllAttr, BaseAttr
        /// and AddAttr keep returning the same instances across recalculations.
        /// </summary>
        public AllAttrValue m_allAttr = new AllAttrValue();
        public AllAttrValue m_baseAttr = new AllAttrValue();
        public AllAttrValue m_addAttr = new AllAttrValue();
        /// <summary>
        /// Holds the change lists from the latest recalc; GetPlayerAttrChanged hands out this same
        /// object, so its contents change with the next recalc.
        /// </summary>
        CharacterAttrChanged characterAttrChanged = new CharacterAttrChanged();
        public bool isGetAllAttrs = false;     //是否获取了全部数据

        //加上setMark的目的是为了区分 第N次赋值,分发时通过此标志区分
        public int sn = 0;

        /// <summary>
        /// Both buff lists are refilled from NormalBuffMgr on every ReCalcAddAttr; BuffAppendAttr
        /// is also replaced by SetPlayerAttrInfo and refilled by SetPlayerAttrChanged.
        /// </summary>
        public List<AttrItem> BuffAttr = new List<AttrItem>();                 //角色身上的BUFF加成
        public List<Int2> BuffAppendAttr = new List<Int2>();                //角色身上的BUFF附加属性

        /// <summary>
        /// These result lists are reused: each Get…ByGongfaId call clears and returns the same
        /// instance, so a caller keeping an earlier result sees it change on the next call.
        /// </summary>
        private List<PlayerInventoryItem> _loadSkillItems = new List<PlayerInventoryItem>();
        private List<PlayerInventoryItem> _loadSkillDrugItems = new List<PlayerInventoryItem>();
        /// <summary>
        /// Highest favorability level found by InitDateCharacterFavorabilityLvDic; it only ever
        /// rises and bounds the walk in GetDateCharacterFavorabilityLvInfo.
        /// </summary>
        private int MaxLv = 0;

        #endregion

        #region 属性

        public List<PlayerCharacterLvItem> LvSpecBreakItem = new List<PlayerCharacterLvItem>();        //指定突破

        public List<string> DestinySkill = new List<string>();        //天赋技能

        public List<PlayerInventoryItem> Equips = new List<PlayerInventoryItem>();        //装备

        public List<PlayerInventoryItem> Skills = new List<PlayerInventoryItem>();        //技能

        public List<string> SkillActive = new List<string>();        //技能装配

        public List<int> ReBreakLv = new List<int>();       //已经突破的等级

        public List<TempAttr> TempAttr = new List<TempAttr>();       //临时属性

        public List<string> LoadItemSkills = new List<string>();     //附加技能

        public List<SkillItem> UseSkills = new List<SkillItem>();     //攻击技能

        public List<SkillItem> XinFaSkills = new List<SkillItem>();   //心法技能

        #endregion

        /// <summary>
        /// NormalBuffMgr is created here so that a freshly constructed or freshly read instance can
        /// go through ReCalcAddAttr without a null check.
        /// </summary>
        public PlayerCharacterItem()
        {
            CurHp = 0;
            NormalBuffMgr = new NormalBuffManager();
        }

        /// <summary>
        /// Fills a new character from configuration. It sets the lowest configured level, copies
        /// the template chosen by getDynamicAttr (breakthroughs, aptitude, destiny skills,
        /// equipment, skills and active slots), runs the full attribute cascade, and finally sets
        /// HP to the computed maximum.
        /// </summary>
        public void Init(PlayerDataCache dataCache)
        {
            // Level rows are sorted ascending, so the lowest configured level wins: rows for
            // levels 3, 1 and 2 give Lv 1. A character with no rows starts at 1.
            var allInfo = DataStorage.GetObjects<CharacterLvInfo>().Where((CharacterLvInfo o) => o.Character != null && o.Character.Equals(Info)).ToList();
            if (allInfo.Count > 0)
            {
                allInfo.Sort((a, b) => a.Lv.CompareTo(b.Lv));
                Lv = allInfo[0].Lv;
            }
            else
            {
                Lv = 1;
            }

            // getDynamicAttr returns null when the character info is missing or its ExInfo kind is
            // not handled; the template part is then skipped and only level and attributes are
            // set.
            CharacterDynamicAttr item = getDynamicAttr(dataCache);
            if (item != null)
            {
                CharacterTemplateInfo initInfo = item.FightInfo;
                if (initInfo != null)
                {
                    // The template's list is assigned by reference, so this character and the
                    // template share one list instance; DestinySkill below is copied into a new
                    // list instead.
                    LvSpecBreakItem = initInfo.LvSpecBreakItem;

                    EleAptitude = new AllAttrValue();
                    EleAptitude.EleFire = initInfo.EleAptitude.Fire;
                    EleAptitude.EleGold = initInfo.EleAptitude.Gold;
                    EleAptitude.EleSoil = initInfo.EleAptitude.Soil;
                    EleAptitude.EleWater = initInfo.EleAptitude.Water;
                    EleAptitude.EleWood = initInfo.EleAptitude.Wood;

                    DestinySkill = new List<string>(initInfo.DestinySkill);

                    //装备
                    var equips = new List<PlayerInventoryItem>();
                    foreach (var equip in initInfo.Equips)
                    {
                        var equipItem = new PlayerInventoryItem()
                        {
                            Item = equip,
                            Count = 1
                        };
                        equips.Add(equipItem);
                    }

                    //技能
                    var skills = new List<PlayerInventoryItem>();
                    foreach (var skill in initInfo.Skills)
                    {
                        Melvitor.Logs.LogDebug(" Init Role Skill:" + skill);

                        var skillItem = new PlayerInventoryItem()
                        {
                            Item = skill,
                            Count = 1
                        };

                        // A skill with no SkillEquipInventoryExInfo is dropped entirely: it is not
                        // added to Skills and gets no Rid.
                        if (skillItem.GetPropertiesExInfo<SkillEquipInventoryExInfo>() == null)
                        {
                            continue;
                        }

                        skills.Add(skillItem);
                        // The Rid is assigned after the item is added, which still reaches the
                        // stored entry because the list holds the same object.
                        skillItem.Rid = dataCache.CreatItemRid(out skillItem.NumRid, skill);

                        var exInfo = skillItem.GetPropertiesExInfo<SkillEquipEffectExInfo>();
                        exInfo.IsShowed = true;

                        //初始化生成词缀
                        skillItem.RefreshWordSkill();
                    }

                    // Equips and Skills are replaced wholesale rather than merged with any earlier
                    // contents.
                    this.Equips = equips;
                    this.Skills = skills;

                    //设置技能
                    var XinfaPos = 4;
                    for (int i = 0; i < initInfo.SkillActive.Count; i++)
                    {
                        var activeSkill = Skills.Find((o) => o.Item.Equals(initInfo.SkillActive[i]));
                        var exInfo = activeSkill.GetPropertiesExInfo<SkillEquipInventoryExInfo>();
                        // For these two kinds the GonfaType value itself is the UseSkills
                        // position, so each kind holds at most one entry; a later active id of the
                        // same kind evicts the earlier entry and removes its id from SkillActive.
                        if (exInfo.GonfaType == (int) GonfaType.Special || exInfo.GonfaType == (int) GonfaType.Common)
                        {
                            //功法
                            var skillIndex = UseSkills.FindIndex((o) => o.Pos == exInfo.GonfaType);
                            if (skillIndex >= 0)
                            {
                                var oldSkill = UseSkills[skillIndex];
                                SkillActive.Remove(oldSkill.EquipItem.Item);
                                UseSkills.RemoveAt(skillIndex);
                            }

                            UseSkills.Add(new SkillItem()
                            {
                                Pos = exInfo.GonfaType,
                                EquipItem = activeSkill
                            });
                        }
                        else if (exInfo.GonfaType == (int) GonfaType.XinfaBattle)
                        {
                            // 心法
                            var skillIndex = XinFaSkills.FindIndex((o) => o.Pos == XinfaPos);
                            // An existing entry is evicted if it either occupies the next position
                            // or holds the same item. For example, SkillActive [A, A] first puts A
                            // at 4; the second A finds its old entry through skillIndex2, removes
                            // it, and re-adds A at 5, so one entry remains.
                            var skillIndex2 = XinFaSkills.FindIndex((o) => o.EquipItem.Item == initInfo.SkillActive[i]);
                            if (skillIndex >= 0 || skillIndex2 >= 0)
                            {
                                if (skillIndex < 0)
                                {
                                    skillIndex = skillIndex2;
                                }

                                var oldSkill = XinFaSkills[skillIndex];
                                SkillActive.Remove(oldSkill.EquipItem.Item);
                                XinFaSkills.RemoveAt(skillIndex);
                            }

                            XinFaSkills.Add(new SkillItem()
                            {
                                Pos = XinfaPos,
                                EquipItem = activeSkill
                            });

                            XinfaPos++;
                        }

                        // Every active id is appended, including kinds not handled above; because
                        // evictions remove the old id first, SkillActive ends with one id per
                        // slotted entry.
                        SkillActive.Add(initInfo.SkillActive[i]);
                    }

                    CurSect = item.CurSect;
                    CurSectStatus = item.CurSectStatus;

                    // 获取属性图片对象
                    RoleShape = item.GetRoleShapeObject();
                }
            }

            // HP is read only after the cascade has rebuilt AllAttr, so the character starts at
            // full computed HP.
            NeedReCalcBaseAttr();

            CurHp = AllAttr.Hp;
        }

        /// <summary>
        /// Ceiling of Lv divided by the number of level-name sub entries. With 10 sub entries, Lv 1
        /// to 10 give 1 and Lv 11 gives 2. An empty Sub list throws DivideByZeroException.
        /// </summary>
        public int BreakLv => (Lv - 1 + GameConfigInfo.Default.LvNameInfo.Sub.Count) / GameConfigInfo.Default.LvNameInfo.Sub.Count;

        /// <summary>
        /// 角色属性计算器
        /// </summary>
        AllAttrValue CharacterAttrMath(AllAttrValue attr, AllAttrValue baseAttr, List<AttrItem> addAttr)
        {
            attr.Add(baseAttr);
            var rateAttrs =
                addAttr.Where(o =>
                    CharacterAttrHelper.GetAttrInfo(o.Type)?.ExIfo as RateMathAttrExInfo != null).ToList();

            foreach (var o in addAttr)
            {
                if (rateAttrs.Contains(o))
                {
                    var info = CharacterAttrHelper.GetAttrInfo(o.Type).ExIfo as RateMathAttrExInfo;
                    attr.Add(info.RateMathAttr, attr.GetValue(info.RateMathAttr) * o.Value / 10000);
                }
                else
                {
                    attr.Add(o.Type, o.Value);
                }
            }

            return attr;
        }

        public void NeedReCalcBaseAttr()
        {
            ReCalcBaseAttr();
        }

        /// <summary>
        /// Only the add and all stages rerun here; the base change list is cleared so the shared
        /// change record does not report base deltas from an earlier run.
        /// </summary>
        public void NeedReCalcAddAttr()
        {
            characterAttrChanged.baseAttrChanged.Clear();
            ReCalcAddAttr();
        }

        /// <summary>
        /// Runs the whole cascade, since the base step chains into the add step and the add step
        /// into the all step.
        /// </summary>
        public void NeedReCalcAllAttr()
        {
            NeedReCalcBaseAttr();
        }

        /// <summary>
        /// 基础属性 (来源 人物基础属性、升级基础属性、属性突破/后天五行属性、药品属性)
        /// </summary>
        public void ReCalcBaseAttr()
        {
            m_temp2CalcAttr.Clear();
            // Base sources are merged into a new value that replaces the scratch buffer;
            // m_baseAttr is then updated in place and the returned items become baseAttrChanged.
            m_temp2CalcAttr = CharacterAttrHelper.MergeAttribute(m_temp2CalcAttr, new AllAttrValue[]
            {
                this.LvAttr,
                this.LvBreakAttrPlus,
                this.EleAptitude,
                this.DrugAddAttr,
            });

            var baseAttrChanged = m_baseAttr.CmpAndSetValue2AttrItem(m_temp2CalcAttr);
            this.characterAttrChanged.baseAttrChanged = baseAttrChanged;

            // The add step must follow the base update, because XinFaChangeAttr, XinFaEffectAttr
            // and DestinySkillChangeAttr read BaseAttr.
            ReCalcAddAttr();
        }

        /// <summary>
        /// 附加属性 (来源 基础属性, 装备属性,技能效果 ,心法属性,BUFF加成)
        /// </summary>
        public void ReCalcAddAttr()
        {
            m_temp2CalcAttr.Clear();
            m_temp2CalcAttr.Add(this.EquipsAttr);
            m_temp2CalcAttr.Add(this.DestinySkillAttr);
            m_temp2CalcAttr.Add(this.BreakSkillAttr);
            m_temp2CalcAttr.Add(this.EleRewardAttr);
            m_temp2CalcAttr.Add(this.GetTempAttrList());

            // The buff manager is recalculated before its lists are copied, so BuffAttr and
            // BuffAppendAttr reflect the current buffs.
            NormalBuffMgr.ReCalcBuffAttrs();
            BuffAttr.Clear();
            BuffAttr.AddRange(NormalBuffMgr.m_buffAttrs);
            BuffAppendAttr.Clear();
            BuffAppendAttr.AddRange(NormalBuffMgr.m_appendAttrs);
            m_temp2CalcAttr.Add(this.BuffAttr);
            // These four sources are AllAttrValue totals and are converted to item lists before
            // being added.
            m_temp2CalcAttr.Add(CharacterAttrHelper.ParseAttributeItems(this.XinFaAttr));
            m_temp2CalcAttr.Add(CharacterAttrHelper.ParseAttributeItems(this.XinFaEffectAttr));
            m_temp2CalcAttr.Add(CharacterAttrHelper.ParseAttributeItems(this.XinFaChangeAttr));
            m_temp2CalcAttr.Add(CharacterAttrHelper.ParseAttributeItems(this.DestinySkillChangeAttr));
            var addAttrChanged = m_addAttr.CmpAndSetValue2AttrItem(m_temp2CalcAttr);
            this.characterAttrChanged.addAttrChanged = addAttrChanged;
            // appendAttr references BuffAppendAttr itself, not a copy.
            this.characterAttrChanged.appendAttr = this.BuffAppendAttr;

            ReCalcAllAttr();
        }

        /// <summary>
        /// 全属性 (来源 基础属性 + 附加属性)
        /// </summary>
        public void ReCalcAllAttr()
        {  
            // sn advances on every full recalc, even when no value changed.
            sn++;
            
            //算法1:计算加法
            m_temp2CalcAttr.Clear();
            // AddAttr, as items, is applied to the base through CharacterAttrMath, so rate-type
            // add attributes scale the accumulated base totals instead of adding raw values.
            this.CharacterAttrMath(m_temp2CalcAttr, this.m_baseAttr, CharacterAttrHelper.ParseAttributeItems(this.m_addAttr));
            var allAttrChanged = m_allAttr.CmpAndSetValue2AttrItem(m_temp2CalcAttr);
            this.characterAttrChanged.allAttrChanged = allAttrChanged;
            this.characterAttrChanged.RoleId = this.Info;

            this.characterAttrChanged.sn = sn;
        }

        #region 属性同步
        /// <summary>
        /// 获取基础属性
        /// </summary>
        /// <returns></returns>
        public LoginRoleBaseInfo GetPlayerAttrInfo()
        {
            // maxHp and psMax come from AllAttr, so they are only current after a recalc;
            // buffAppendAttr and the shape objects are passed by reference.
            LoginRoleBaseInfo loginRoleBaseInfo = new LoginRoleBaseInfo();
            loginRoleBaseInfo.RoleId = Info;
            loginRoleBaseInfo.curHp = CurHp;
            loginRoleBaseInfo.maxHp = this.AllAttr.Hp;

            loginRoleBaseInfo.lv = Lv;
            loginRoleBaseInfo.lvExp = LvExp;

            loginRoleBaseInfo.psMax = this.AllAttr.PsMax;
            loginRoleBaseInfo.buffAppendAttr = this.BuffAppendAttr;
            loginRoleBaseInfo.RoleShape = this.RoleShape;
            loginRoleBaseInfo.RoleShapeAvatar = this.RoleShapeAvatar;
            loginRoleBaseInfo.RoleShapeBmAvatar = this.RoleShapeBmAvatar;

            return loginRoleBaseInfo;
        }

        /// <summary>
        /// 设置基础属性
        /// </summary>
        public void SetPlayerAttrInfo(LoginRoleBaseInfo loginRoleBaseInfo)
        {
            Info = loginRoleBaseInfo.RoleId;
            CurHp = loginRoleBaseInfo.curHp;
            // Hp and PsMax are written straight into m_allAttr with no recalc, so the next
            // ReCalcAllAttr overwrites them with computed values.
            this.AllAttr.Hp = loginRoleBaseInfo.maxHp;

            Lv = loginRoleBaseInfo.lv;
            LvExp = loginRoleBaseInfo.lvExp;

            this.AllAttr.PsMax = loginRoleBaseInfo.psMax;
            this.BuffAppendAttr = loginRoleBaseInfo.buffAppendAttr;

            RoleShape = loginRoleBaseInfo.RoleShape;
            RoleShapeAvatar = loginRoleBaseInfo.RoleShapeAvatar;
            RoleShapeBmAvatar = loginRoleBaseInfo.RoleShapeBmAvatar;
        }

        /// <summary>
        /// 获取其他属性
        /// </summary>
        public LoginRoleOtherInfo GetPlayerOtherInfo()
        {
            // Marks the full data as fetched; every list and object below goes out by reference,
            // so editing the packet edits this character.
            this.isGetAllAttrs = true;
            LoginRoleOtherInfo loginRoleOtherInfo = new LoginRoleOtherInfo();
            loginRoleOtherInfo.RoleId = this.Info;
            loginRoleOtherInfo.LvSpecBreakItem = this.LvSpecBreakItem;
            loginRoleOtherInfo.DestinySkill = this.DestinySkill;
            loginRoleOtherInfo.EleAptitude = this.EleAptitude;
            loginRoleOtherInfo.DrugAddAttr = this.DrugAddAttr;
            loginRoleOtherInfo.Equips = this.Equips;
            loginRoleOtherInfo.Skills = this.Skills;
            loginRoleOtherInfo.SkillActive = this.SkillActive;
            loginRoleOtherInfo.ExInfo = this.ExInfo;
            loginRoleOtherInfo.CurBreakEvent = this.CurBreakEvent;
            loginRoleOtherInfo.ReBreakLv = this.ReBreakLv;
            loginRoleOtherInfo.CurSect = this.CurSect;
            loginRoleOtherInfo.CurSectStatus = this.CurSectStatus;
            loginRoleOtherInfo.TempAttr = this.TempAttr;
            loginRoleOtherInfo.LoadItemSkills = LoadItemSkills;
            loginRoleOtherInfo.UseSkills = UseSkills;
            loginRoleOtherInfo.XinFaSkills = XinFaSkills;

            return loginRoleOtherInfo;
        }

        /// <summary>
        /// 设置其他属性
        /// </summary>
        public void SetPlayerOtherInfo(LoginRoleOtherInfo loginRoleOtherInfo)
        {
            // Replaces each field with the packet's instance and triggers no recalculation; any
            // field the packet leaves null becomes null here.
            this.isGetAllAttrs = true;
            Info = loginRoleOtherInfo.RoleId;
            this.LvSpecBreakItem = loginRoleOtherInfo.LvSpecBreakItem;
            this.DestinySkill = loginRoleOtherInfo.DestinySkill;
            this.EleAptitude = loginRoleOtherInfo.EleAptitude;
            this.DrugAddAttr = loginRoleOtherInfo.DrugAddAttr;
            this.Equips = loginRoleOtherInfo.Equips;
            this.Skills = loginRoleOtherInfo.Skills;
            this.SkillActive = loginRoleOtherInfo.SkillActive;
            this.ExInfo = loginRoleOtherInfo.ExInfo;
            this.CurBreakEvent = loginRoleOtherInfo.CurBreakEvent;
            this.ReBreakLv = loginRoleOtherInfo.ReBreakLv;
            this.CurSect = loginRoleOtherInfo.CurSect;
            this.CurSectStatus = loginRoleOtherInfo.CurSectStatus;
            this.TempAttr = loginRoleOtherInfo.TempAttr;
            this.LoadItemSkills = loginRoleOtherInfo.LoadItemSkills;
            this.UseSkills = loginRoleOtherInfo.UseSkills;
            this.XinFaSkills = loginRoleOtherInfo.XinFaSkills;
        }
        #endregion

        #region 属性值计算及同步
        // 获取角色属性
        public CharacterAttrChanged GetPlayerAttrAll()
        {
            // Returns a full snapshot rather than a delta: each total is converted to an item list
            // and tagged with the current sn.
            CharacterAttrChanged characterAttrChanged = new CharacterAttrChanged();
            characterAttrChanged.RoleId = Info;
            characterAttrChanged.sn = this.sn;
            characterAttrChanged.baseAttrChanged = CharacterAttrHelper.ParseAttributeItems(m_baseAttr);
            characterAttrChanged.addAttrChanged = CharacterAttrHelper.ParseAttributeItems(m_addAttr);
            characterAttrChanged.allAttrChanged = CharacterAttrHelper.ParseAttributeItems(m_allAttr);
            characterAttrChanged.appendAttr = this.BuffAppendAttr;
            characterAttrChanged.UseSkills = UseSkills;
            characterAttrChanged.XinFaSkills = XinFaSkills;
            return characterAttrChanged;
        }
        // 设置角色属性
        public void SetPlayerAttrAll(CharacterAttrChanged characterAttrAll)
        {
            // All three totals are cleared before applying, so attributes absent from the packet
            // end up at their cleared value instead of keeping old ones; the sequence result is
            // discarded.
            this.m_baseAttr.Clear();
            this.m_addAttr.Clear();
            this.m_allAttr.Clear();
            SetPlayerAttrChanged(characterAttrAll);
        }
        // 获取角色改变的属性
        public CharacterAttrChanged GetPlayerAttrChanged()
        {
            return this.characterAttrChanged;
        }
        // 设置角色改变的属性
        public bool SetPlayerAttrChanged(CharacterAttrChanged attrChanged)
        {
            // Applies incoming items onto the existing totals and adopts the sender's sn. It
            // returns true only when that sn is exactly one more than the local one: local 7 and
            // incoming 8 give true, incoming 9 gives false, though the values and sn are taken
            // either way.
            this.m_baseAttr.SetValuesByAttrItem(attrChanged.baseAttrChanged);
            this.m_addAttr.SetValuesByAttrItem(attrChanged.addAttrChanged);
            this.m_allAttr.SetValuesByAttrItem(attrChanged.allAttrChanged);
            this.BuffAppendAttr.Clear();
            this.BuffAppendAttr.AddRange(attrChanged.appendAttr);
            //相等返回真
            var r = sn;
            sn = attrChanged.sn;        
            return (r + 1) == sn;
        }

        #endregion

        #region 随机初始化
        public List<String> RandomSkill()
        {
            var skills = new List<string>();
            // Candidates are create-time destiny skills whose skill object type matches the
            // configured DestinyPassive type id; missing skill objects are filtered out.
            var skillTypeID = GameConfigInfo.Default.SkillId.GetTypeID(SkillType.DestinyPassive);
            var list = DataStorage.GetObjects<RoleCreateDestinySkillInfo>()
                .Where(o => o.GetSkillObject() != null && o.GetSkillObject().Type == skillTypeID).ToList();
            var weightList = new List<int>();
            for (int i = 0; i < list.Count; i++)
            {
                weightList.Add(list[i].Weight);
            }

            if (weightList.Count > 0)
            {
                // weightList runs parallel to list, so the returned indices select skills
                // directly; with no candidates the result stays empty.
                var skillidx = MathfHelper.WeightRandom(weightList, 5);
                for (int i = 0; i < skillidx.Count; i++)
                {
                    skills.Add(list[skillidx[i]].Skill);
                }
            }

            return skills;
        }

        /// <summary>
        /// Sets each element aptitude to its minimum, then hands out the remaining EleTotal minus
        /// the sum of minimums one point at a time to a randomly chosen element. An element leaves
        /// the pool once it reaches its maximum. Minimums 2+2+2+2+2 = 10 with EleTotal 15
        /// distribute 5 points. Relies on EleAptitude being non-null.
        /// </summary>
        public void RandomEle()
        {
            var lvinfo = GetInfoObject().ExInfo as MainPlayerExInfo;
            if (lvinfo == null)
            {
                return;
            }

            var min = lvinfo.EleMin.Gold
                      + lvinfo.EleMin.Wood
                      + lvinfo.EleMin.Water
                      + lvinfo.EleMin.Fire
                      + lvinfo.EleMin.Soil;

            // If the minimums alone exceed the total, an error is logged and EleAptitude is left
            // unchanged.
            if (min > lvinfo.EleTotal)
            {
                Logs.LogError("五行最小值总和大于五行总值要求");
                return;
            }

            var currTotal = lvinfo.EleTotal;
            EleAptitude.EleGold = lvinfo.EleMin.Gold;
            EleAptitude.EleWood = lvinfo.EleMin.Wood;
            EleAptitude.EleWater =  lvinfo.EleMin.Water;
            EleAptitude.EleFire = lvinfo.EleMin.Fire;
            EleAptitude.EleSoil =  lvinfo.EleMin.Soil;

            // Pool codes 0 to 4 map, through the switch below, to Gold, Wood, Water, Fire and
            // Soil.
            var listType = new List<int>() {0, 1, 2, 3, 4};
            for (int i = 0; i < currTotal-min; i++)
            {
                // When every element has reached its maximum, the remaining points are not handed
                // out.
                if (!(listType.Count > 0))
                {
                    return;
                }

                var idx = MathfHelper.GetRandInt(0, listType.Count);
                switch  (listType[idx])
                {
                    case 0:
                        EleAptitude.EleGold++;
                        if (EleAptitude.EleGold >= lvinfo.EleMax.Gold)
                        {
                            listType.RemoveAt(idx);
                        }
                        break;
                    case 1:
                        EleAptitude.EleWood++;
                        if (EleAptitude.EleWood >= lvinfo.EleMax.Wood)
                        {
                            listType.RemoveAt(idx);
                        }
                        break;
                    case 2:
                        EleAptitude.EleWater++;
                        if (EleAptitude.EleWater >= lvinfo.EleMax.Water)
                        {
                            listType.RemoveAt(idx);
                        }
                        break;
                    case 3:
                        EleAptitude.EleFire++;
                        if (EleAptitude.EleFire >= lvinfo.EleMax.Fire)
                        {
                            listType.RemoveAt(idx);
                        }
                        break;
                    case 4:
                        EleAptitude.EleSoil++;
                        if (EleAptitude.EleSoil >= lvinfo.EleMax.Soil)
                        {
                            listType.RemoveAt(idx);
                        }
                        break;
                }
            }
        }


        #endregion

        /// <summary>
        /// 最终属性
        /// </summary>
        public virtual AllAttrValue AllAttr { get { return this.m_allAttr; } }
        /// <summary>
        /// 基础属性
        /// </summary>
        public virtual AllAttrValue BaseAttr { get { return this.m_baseAttr; } }

        /// <summary>
        /// 获取附加属性值
        /// </summary>
        /// <param name="key">``key int 属性key值见 ZalreRen_Proto.Cores.AttrTypes</param>
        /// <returns></returns>
        public virtual int GetAppendAttrValue(int key)
        {
            // The first append entry whose U equals key wins; keys with no entry read as 0.
            Int2 append = (from v in this.BuffAppendAttr where (((Int2)v).U == key) select v).FirstOrDefault();
            if (append == null)
            {
                return 0;
            }

            return append.V;
        }

        /// <summary>
        /// 附加属性
        /// </summary>
        public virtual AllAttrValue AddAttr { get { return this.m_addAttr; } }

        /// <summary>
        /// Flattens every temporary entry's attribute items into one list in order, keeping
        /// duplicates, so the same attribute from two entries is summed later.
        /// </summary>
        public List<AttrItem> GetTempAttrList()
        {
            List<AttrItem> list = new List<AttrItem>();
            for (int i = 0; i < TempAttr.Count; i++)
            {
                TempAttr temp = TempAttr[i];
                for (int j = 0; j < temp.AttrItem.Count; j++)
                {
                    list.Add(temp.AttrItem[j]);
                }
            }

            return list;
        }

        /// <summary>
        /// Cumulative level bonus: sums AddAttr and AddAttr2 from every level row of this character
        /// at or below the current Lv. With rows for 1, 2 and 3 and Lv 2, rows 1 and 2 are summed.
        /// It is rebuilt from DataStorage on each access.
        /// </summary>
        public AllAttrValue LvAttr
        {
            get
            {
                AllAttrValue retAttr = new AllAttrValue();
                var allLvInfo = Melvitor.DataStorage.GetObjects<CharacterLvInfo>()
                    .Where((o) => o.Character != null && o.Character.Equals(Info)).ToList();
                foreach (var LvInfo in allLvInfo)
                {
                    if (LvInfo.Lv > this.Lv)
                    {
                        continue;
                    }
                    retAttr.Add(CharacterAttrHelper.MergeAttribute(LvInfo.AddAttr, LvInfo.AddAttr2));
                }

                return retAttr;
            }
        }

        // 心法转换属性2021年1月4日 改变基础属性
        public AllAttrValue XinFaChangeAttr
        {
            // Scans all owned skills that have xinfa level info, active or not, and adds each word
            // skill's change attributes as evaluated against the current BaseAttr; empty or
            // unknown ids are skipped.
            get
            {
                AllAttrValue result = new AllAttrValue();
                List<PlayerInventoryItem> empList = this.Skills.Where(o => o.GetLvInfoByXinfa() != null).ToList();
                var baseAttr = this.BaseAttr;
                for (int i = 0; i < empList.Count; i++)
                {
                    PlayerInventoryItem e = empList[i];
                    SkillEquipEffectExInfo skillEquipEffectExInfo = e.GetPropertiesExInfo<SkillEquipEffectExInfo>();

                    for (int j = 0; j < skillEquipEffectExInfo.WordSkills.Count; j++)
                    {
                        var skillId = skillEquipEffectExInfo.WordSkills[j];
                        if (string.IsNullOrEmpty(skillId))
                        {
                            continue;
                        }

                        SkillInfo skillInfo = DataStorage.GetObject<SkillInfo>(skillId);
                        if (skillInfo == null) continue;
                        result.Add(skillInfo.ChangeAttr.GetEleAttrChangeAttr(baseAttr));
                    }
                }

                return result;
            }
        }

        // 天赋属性2021年1月18日 改变基础属性
        public AllAttrValue DestinySkillChangeAttr
        {
            // Each destiny skill's change attributes are evaluated against the current BaseAttr;
            // ids with no SkillInfo are skipped.
            get
            {
                AllAttrValue result = new AllAttrValue();
                var baseAttr = this.BaseAttr;
                for (int j = 0; j < DestinySkill.Count; j++)
                {
                    var skillId = DestinySkill[j];

                    SkillInfo skillInfo = DataStorage.GetObject<SkillInfo>(skillId);
                    if (skillInfo == null) continue;
                    result.Add(skillInfo.ChangeAttr.GetEleAttrChangeAttr(baseAttr));
                }

                return result;
            }
        }

        public AllAttrValue XinFaAttr
        {
            // Only active xinfa items count: each adds its level attributes and its word skills'
            // flat Attr, and the configured collide attributes are added once when
            // IsGongFaAndXinFaCollide holds.
            get
            {
                AllAttrValue retAttr = new AllAttrValue();
                List<PlayerInventoryItem> EquipList = this.GetActiveSkillEqs().Where(o => o.GetLvInfoByXinfa() != null).ToList();
                var baseAttr = this.BaseAttr;
                for (int i = 0; i < EquipList.Count; i++)
                {
                    PlayerInventoryItem e = EquipList[i];
                    XinfaEquipLvInfo lvInfo = e.GetLvInfoByXinfa();
                    retAttr.Add(lvInfo.Attr);

                    SkillEquipEffectExInfo skillEquipEffectExInfo = e.GetPropertiesExInfo<SkillEquipEffectExInfo>();

                    for (int j = 0; j < skillEquipEffectExInfo.WordSkills.Count; j++)
                    {
                        var skillId = skillEquipEffectExInfo.WordSkills[j];

                        SkillInfo skillInfo = DataStorage.GetObject<SkillInfo>(skillId);
                        if (skillInfo != null) retAttr.Add(skillInfo.Attr);
                    }
                }

                if (this.IsGongFaAndXinFaCollide)
                {
                    retAttr.Add(GameConfigInfo.Default.RoleCollideAttrs);
                }

                return retAttr;
            }
        }
        public bool IsGongFaAndXinFaCollide
        {
            // True when the active skill items carry at least two different GenreType values. The
            // -100 start value marks that no genre has been recorded yet. Genres [2, 2, 3] become
            // true at the third item; zero or one item gives false.
            get
            {
                bool isCollide = false;
                int checkGenre = -100;
                List<PlayerInventoryItem> EquipList = this.GetActiveSkillEqs();
                for (int i = 0; i < EquipList.Count; i++)
                {
                    PlayerInventoryItem e = EquipList[i];
                    SkillEquipInventoryExInfo skillEquipInventoryExInfo = e.GetPropertiesExInfo<SkillEquipInventoryExInfo>();
                    if (checkGenre == -100)
                    {
                        checkGenre = skillEquipInventoryExInfo.GenreType;
                    }

                    isCollide = (checkGenre != skillEquipInventoryExInfo.GenreType);

                    if (isCollide)
                    {
                        break;
                    }
                }

                return isCollide;
            }
        }

        public AllAttrValue XinFaEffectAttr
        {
            // For each active xinfa word skill, attributes flagged as percent are converted
            // against BaseAttr by GetAttrRateByBaseAttr, and all others are added unchanged.
            get
            {
                AllAttrValue retAttr = new AllAttrValue();
                List<PlayerInventoryItem> EquipList = this.GetActiveSkillEqs().Where(o => o.GetLvInfoByXinfa() != null).ToList();
                //原始属性值
                var baseAttr = this.BaseAttr;
                //心法影响就是基础属性
                for (int i = 0; i < EquipList.Count; i++)
                {
                    PlayerInventoryItem e = EquipList[i];
                    SkillEquipEffectExInfo skillEquipEffectExInfo = e.GetPropertiesExInfo<SkillEquipEffectExInfo>();
                    if (skillEquipEffectExInfo == null) continue;
                    var wordSkills = skillEquipEffectExInfo.WordSkills;
                    for (int j = 0; j < wordSkills.Count; j++)
                    {
                        if (string.IsNullOrEmpty(wordSkills[j]))
                        {
                            continue;
                        }

                        SkillInfo skillInfo = DataStorage.GetObject<SkillInfo>(wordSkills[j]);
                        if (skillInfo == null) continue;
                        foreach (AttrItem item in skillInfo.Attr)
                        {
                            //判断该属性是否是百分比
                            BaseAttrInfo skillAttrBase = CharacterAttrHelper.GetAttrInfo(item.Type);
                            if (skillAttrBase.IsPercent)
                            {
                                retAttr.Add(CharacterAttrHelper.GetAttrRateByBaseAttr(item, baseAttr));
                            }
                            else
                            {
                                retAttr.Add(item);
                            }
                        }
                    }
                }

                return retAttr;
            }
        }

        public AllAttrValue LvBreakAttrPlus
        {
            get
            {
                AllAttrValue retAttr = new AllAttrValue();
                return retAttr;
            }
        }

        public List<AttrItem> EquipsAttr
        {
            get
            {
                // Null equipment entries and items without EquipEffectExInfo contribute nothing;
                // the rest are merged into one item list.
                List<List<AttrItem>> temp = new List<List<AttrItem>>();
                foreach (var equip in Equips)
                {
                    if (equip == null)
                        continue;

                    var equipInfo = equip.GetPropertiesExInfo<EquipEffectExInfo>();
                    if (equipInfo != null)
                    {
                        temp.Add(CharacterAttrHelper.ParseAttributeItems(equipInfo.GetAttr()));
                    }
                }

                return CharacterAttrHelper.MergeAttribute(temp);
            }
        }

        public List<AttrItem> EleRewardAttr
        {
            // Builds a provisional total with CharacterAttrMath from BaseAttr plus equipment,
            // destiny, breakthrough, temporary and drug attributes, leaving out buffs and xinfa.
            // Each element-attribute skill of the character is unlocked when every limit's summed
            // attributes reach LimitNum, and all unlocked AddAttrs are merged. For example, Fire
            // 30 plus Wood 25 against a limit of 50 passes; a skill with no limits always unlocks.
            get
            {
                var attrList = new List<List<AttrItem>>();
                var skillIds = this.GetInfoObject().BaseInfo.EleAttrSkills;
                // Reading this property creates DrugAddAttr when it is null, so the getter can
                // change state.
                if (DrugAddAttr == null)
                {
                    DrugAddAttr = new AllAttrValue();
                }

                var TotalEleAttrItem = CharacterAttrHelper.MergeAttribute(new List<List<AttrItem>>()
                {
                    this.EquipsAttr,
                    this.DestinySkillAttr,
                    this.BreakSkillAttr,
                    this.GetTempAttrList(),
                    CharacterAttrHelper.ParseAttributeItems(DrugAddAttr)
                });
                var TotalAttr = new AllAttrValue();
                TotalAttr = this.CharacterAttrMath(TotalAttr, this.BaseAttr, TotalEleAttrItem);
                foreach (var skillId in skillIds)
                {
                    var info = DataStorage.GetObject<CharacterEleAttrSkillInfo>(skillId);
                    if (info != null)
                    {
                        bool isOk = true;
                        for (int j = 0; j < info.UnLockLimit.Count; j++)
                        {
                            var limitInfo = info.UnLockLimit[j];
                            var limitSum = 0;
                            for (int i = 0; i < limitInfo.Attrs.Count; i++)
                            {
                                limitSum += TotalAttr.GetValue(limitInfo.Attrs[i]);
                            }

                            if (limitSum < limitInfo.LimitNum)
                            {
                                isOk = false;
                                break;
                            }
                        }

                        if (isOk)
                        {
                            attrList.Add(info.AddAttrs);
                        }
                    }
                }

                return CharacterAttrHelper.MergeAttribute(attrList);
            }
        }

        /// <summary>
        /// 判断是否有五行属性解锁
        /// </summary>
        /// <returns></returns>
        public string IsEleAttrUnLock()
        {
            var skillIds = this.GetInfoObject().BaseInfo.EleAttrSkills;

            foreach (var skillId in skillIds)
            {
                var info = (Melvitor.DataStorage.GetObject(skillId, typeof(CharacterEleAttrSkillInfo))) as
                    CharacterEleAttrSkillInfo;

                if (info != null)
                {
                    bool isOk = true;
                    for (int j = 0; j < info.UnLockLimit.Count; j++)
                    {
                        var limitInfo = info.UnLockLimit[j];
                        var limitSum = 0;
                        for (int i = 0; i < limitInfo.Attrs.Count; i++)
                        {
                            limitSum += this.AllAttr.GetValue(limitInfo.Attrs[i]);
                        }

                        if (limitSum < limitInfo.LimitNum)
                        {
                            isOk = false;
                            break;
                        }
                    }

                    if (isOk)
                    {
                        return skillId;
                    }
                }
            }

            return "";
        }

        public List<AttrItem> DestinySkillAttr
        {
            get
            {
                List<List<AttrItem>> DestinySkillAttrList = new List<List<AttrItem>>();
                for (int i = 0; i < DestinySkill.Count; i++)
                {
                    var currDSkillInfo = Melvitor.DataStorage.GetObject<SkillInfo>(this.DestinySkill[i]);
                    // Skills that are unknown or have no Attr list are skipped.
                    if (currDSkillInfo != null && currDSkillInfo.Attr != null)
                    {
                        DestinySkillAttrList.Add(currDSkillInfo.Attr);
                    }
                }

                return CharacterAttrHelper.MergeAttribute(DestinySkillAttrList);
            }
        }

        public List<AttrItem> BreakSkillAttr
        {
            get
            {
                List<List<AttrItem>> BreakSkillAttrList = new List<List<AttrItem>>();
                foreach (var t in this.LvSpecBreakItem)
                {
                    // Breakthrough entries whose break skill object is missing contribute nothing.
                    var currInfo = t.GetBreakSkillObject();
                    if (currInfo == null) continue;
                    BreakSkillAttrList.Add(currInfo.Attr);
                }

                return CharacterAttrHelper.MergeAttribute(BreakSkillAttrList);
            }
        }

        /// <summary>
        /// Maps each of the five element attributes to its MaxAdd cap attribute and returns any
        /// other type unchanged; for such types AddEleAttr then compares a value with itself and
        /// adds nothing.
        /// </summary>
        public Enum GetEleMaxAddValue(Enum type)
        {
            switch (type)
            {
                case Enum.EleGold:
                    return Enum.EleGoldMaxAdd;
                case Enum.EleWood:
                    return Enum.EleWoodMaxAdd;
                case Enum.EleWater:
                    return Enum.EleWaterMaxAdd;
                case Enum.EleFire:
                    return Enum.EleFireMaxAdd;
                case Enum.EleSoil:
                    return Enum.EleSoilMaxAdd;
            }

            return type;
        }

        /// <summary>
        /// 添加五行属性
        /// </summary>
        /// <param name="list"></param>
        public void AddEleAttr(List<AttrItem> list)
        {
            if (list == null || list.Count <= 0) return;

            var attr = this.AllAttr;
            // 检查限制
            var lv = this.GetLvInfo();

            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                var curr = attr.GetValue(item.Type);
                var max = attr.GetValue(GetEleMaxAddValue(item.Type));

                var add = item.Value;
                if (curr < max)
                {
                    int delNum = 0;
                    if ((curr + add) > max)
                    {
                        var Overflow = curr + add - max;
                        delNum = add - Overflow;
                    }
                    else
                    {
                        delNum = add;
                    }

                    var setCurr = DrugAddAttr.GetValue(item.Type) + delNum;
                    DrugAddAttr.SetValue(item.Type, setCurr);
                }
            }
        }

        public CharacterProfessionType ProfessionType
        {
            get => _characterProfessionType;
            set => _characterProfessionType = value;
        }

        public CharacterElementType CharacterElementType
        {
            get => _characterElementType;
            set => _characterElementType = value;
        }

        /// <summary>
        /// 根据功法获取加载的战斗技能
        /// </summary>
        /// <param name="GongfaId"></param>
        /// <returns></returns>
        public List<PlayerInventoryItem> GetLoadItemsByGongfaId(string GongfaId, string SkillId)
        {
            _loadSkillItems.Clear();
            var skills = Skills.Find((o) => o.Item.Equals(GongfaId));
            if (skills == null)
            {
                return _loadSkillItems;
            }

            var t = skills.GetPropertiesExInfo<SkillSlotProperties>();
            if (t == null)
            {
                return _loadSkillItems;
            }

            var st = t.Items.Find((s) => s.SkillId == SkillId);
            if (st == null)
            {
                return _loadSkillItems;
            }

            _loadSkillItems.AddRange(st.Items);
            return _loadSkillItems;
        }

        public List<PlayerInventoryItem> GetLoadDrugItemsByGongfaId(string GongfaId)
        {
            _loadSkillDrugItems.Clear();
            var skills = Skills.Find((o) => o.Item.Equals(GongfaId));
            if (skills == null)
            {
                return _loadSkillDrugItems;
            }

            var t = skills.GetPropertiesExInfo<SkillSlotProperties>();
            if (t == null)
            {
                return _loadSkillDrugItems;
            }

            // Collects the items of every slot whose skill id object has condType 2, across all
            // slots of the skill.
            for (int i = 0; i < t.Items.Count; i++)
            {
                var st = t.Items[i];
                if (st.GetSkillIdObject().condType == 2)
                {
                    _loadSkillDrugItems.AddRange(st.Items);
                }
            }

            return _loadSkillDrugItems;
        }

        /// <summary>
        /// 获取角色的BATTLE信息
        /// </summary>
        /// <returns></returns>
        public UnitProps GetBattleData()
        {
            if (_unit == null)
            {
                _unit = new UnitProps();
            }

            // Attributes are cloned from AllAttr, so battle changes to them do not feed back into
            // the character's totals.
            _unit.Attr = Melvitor.ObjectType.Clone(AllAttr);
            if (this.CurHp == 0)
            {
                this.CurHp = AllAttr.Hp;
            }

            _unit.Attr.HpMax = _unit.Attr.Hp;
            _unit.Attr.HpMax = _unit.Attr.Hp;
            _unit.Attr.DamageShieldMax = _unit.Attr.DamageShield;
            var baseInfo = GetInfoObject().BaseInfo;
            _unit.Name = baseInfo.Name;
            _unit.Sex = baseInfo.Sex;
            _unit.Shape = this.RoleShape;
            _unit.ShapeAvatar = this.RoleShapeAvatar;
            _unit.ShapeBmAvatar = this.RoleShapeBmAvatar;

            var skills = this.GetActiveSkills();
            _unit.Atk = "SkillInfoConfig.DefaultSkill";
            _unit.Skills.Clear();
            _unit.PassivitySkills.Clear();
            _unit.RoleSkills.Clear();
            var mainAtk = this.UseSkills.Find((o) => o.Pos == (int) SkillPosType.MainSkillAtk);
            if (mainAtk != null)
            {
                if (mainAtk.EquipItem.GetSkills().Count > 0)
                {
                    _unit.Atk = mainAtk.EquipItem.GetSkills()[0].Id;
                }
            }

            for (int i = 0; i < this.UseSkills.Count; i++)
            {
                if (this.UseSkills[i].Pos != (int) SkillPosType.MainSkillAtk)
                {
                    _unit.RoleSkills.Add(this.UseSkills[i]);
                    // Each non-main slot's equipment must yield at least one skill; an empty list
                    // throws ArgumentOutOfRangeException here.
                    var skill = this.UseSkills[i].EquipItem.GetSkills()[0];
                    if (!this.IsSkillTypEqual((int) SkillType.PassiveAddPro, skill.Type))
                        _unit.Skills.Add(this.UseSkills[i].EquipItem.GetSkills()[0].Id);
                }
            }

            // Passive skills are taken from every active skill item, not only those placed in
            // UseSkills.
            foreach (var t in skills)
            {
                if (this.IsSkillTypEqual((int) SkillType.PassiveAddPro, t.Type))
                {
                    _unit.PassivitySkills.Add(t.Id);
                }
            }
            
            for (int i = 0; i < this.DestinySkill.Count; i++)
            {
                _unit.PassivitySkills.Add(this.DestinySkill[i]);
            }

            // LoadItem is set to the character's own list and only separated from it by the clone
            // below.
            _unit.LoadItem = this.LoadItemSkills;
            _unit.Url = "";
            _unit.UnitUid = this.Info;
            UnitProps unit = Melvitor.ObjectType.Clone(_unit);
            return unit;
        }

        /// <summary>
        /// A type below 10 acts as a group: type 3 matches skill types 3 and 30 through 39, but not
        /// 40. A type of 10 or more needs an exact match.
        /// </summary>
        public bool IsSkillTypEqual(int type, int skillType)
        {
            if (type < 10)
            {
                var min = type * 10;
                var max = type * 10 + 10;
                if ((skillType >= min && skillType < max) || skillType == type)
                {
                    return true;
                }

                return false;
            }

            return type == skillType;
        }
        public void SetCurHp(int v)
        {
            // HP is floored at 1, so this setter never leaves the 0 that GetBattleData treats as a
            // refill signal.
            CurHp = Math.Max(1, v);
        }

        /// <summary>
        /// Each access rebuilds the snapshot through GetBattleData, including its HP refill side
        /// effect.
        /// </summary>
        public UnitProps Uint => GetBattleData();

        public CharacterLvInfo GetLvInfo()
        {
            // Looks for the row of this character at exactly the current Lv; when no row exists
            // the result is null.
            var lvinfo = Melvitor.DataStorage.GetObjects<CharacterLvInfo>()
                .Where((o) => o != null && o.Character != null && o.Character.Equals(Info)
                              && o.Lv == Lv).FirstOrDefault();
            return lvinfo;
        }

        public List<PlayerInventoryItem> GetActiveSkillEqs()
        {
            // Returns owned skill items whose id appears in SkillActive, in Skills order rather
            // than SkillActive order; null items and items with null ids are skipped.
            return Skills.FindAll((o) => o != null && o.Item != null
                                         && SkillActive.Contains(o.Item));
        }

        public List<SkillInfo> GetActiveSkills()
        {
            List<SkillInfo> allSkill = new List<SkillInfo>();
            List<PlayerInventoryItem> eqs = GetActiveSkillEqs();
            foreach (PlayerInventoryItem t in eqs)
            {
                // Skill infos of all active items are concatenated in order, keeping duplicates.
                allSkill = allSkill.Concat(t.GetSkills()).ToList();
            }

            return allSkill;
        }

        public List<PlayerRoutineInfo> GetActiveRoutineList(PlayerDataCache dataCache)
        {
            List<PlayerInventoryItem> eqs = this.GetActiveSkillEqs();
            List<PlayerRoutineInfo> routineList = new List<PlayerRoutineInfo>();
            for (int i = 0; i < eqs.Count; i++)
            {
                routineList.AddRange(eqs[i].GetCurrRoutineList(dataCache, Info));
            }

            return routineList;
        }

        /// <summary>
        /// Selects the dynamic template by ExInfo kind. The main player uses the first DynamicAttr
        /// or a new empty one, an NPC uses the cache's CurrentAP, and a partner uses its own Lv. A
        /// missing character info or an unhandled kind yields null.
        /// </summary>
        CharacterDynamicAttr getDynamicAttr(PlayerDataCache dataCache)
        {
            if (GetInfoObject() == null)
            {
                return null;
            }

            CharacterBaseInfo baseInfo = this.GetInfoObject().BaseInfo;
            CharacterExInfo exInfo = GetInfoObject().ExInfo;
            switch (exInfo)
            {
                case MainPlayerExInfo _:
                    return baseInfo.DynamicAttr.Count > 0 ? baseInfo.DynamicAttr[0] : new CharacterDynamicAttr();
                case NpcCharacterExInfo npcexInfo:
                {
                    var currAP = dataCache.Data.CurrentAP;
                    return npcexInfo.GetCurrCharacterDynamicAttr(baseInfo, currAP);
                }
                case PartnerCharacterExInfo partnerInfo:
                    return partnerInfo.GetCurrCharacterDynamicAttr(baseInfo, this.Lv);
            }

            return null;
        }

        /// <summary>
        /// Replaces the first entry with the same ItemId and moves the new one to the end, or
        /// appends when no match exists; null is ignored. For example, [X1, Y] plus X2 gives [Y,
        /// X2].
        /// </summary>
        public void AddTemp(TempAttr attr)
        {
            if (attr == null)
            {
                return;
            }

            var isAdd = false;
            for (int i = 0; i < TempAttr.Count; i++)
            {
                if (TempAttr[i].ItemId == attr.ItemId)
                {
                    TempAttr.RemoveAt(i);
                    TempAttr.Add(attr);
                    isAdd = true;
                    break;
                }
            }

            if (!isAdd)
            {
                TempAttr.Add(attr);
            }
        }

        void InitDateCharacterFavorabilityLvDic()
        {
            DateCharacterFavorabilityLvDic= new Dictionary<int, DateCharacterFavorabilityLvInfo>();
            var allInfo = DataStorage.GetObjects<DateCharacterFavorabilityLvInfo>().Where(o => o.Character.Equals(this.Info)).ToList();
            for (int i = 0; i < allInfo.Count; i++)
            {
                // Dictionary.Add throws ArgumentException when two rows for this character share a
                // level, so levels must be unique.
                DateCharacterFavorabilityLvDic.Add(allInfo[i].Lv,allInfo[i]);
                if (allInfo[i].Lv > MaxLv)
                {
                    MaxLv = allInfo[i].Lv;
                }
            }
        }
        /// <summary>
        /// Walks levels upward from 0 and returns the highest level whose LimitNum the favorability
        /// reaches, stopping at the first unmet level. With limits 0, 100 and 300 and favorability
        /// 150, it returns level 1. Every level from 0 to MaxLv must exist, or the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public DateCharacterFavorabilityLvInfo GetDateCharacterFavorabilityLvInfo()
        {
            if (DateCharacterFavorabilityLvDic == null)
            {
                InitDateCharacterFavorabilityLvDic();
            }

            // Returns null for characters whose ExInfo is not a PlayerDateCharacterItem, even
            // though the table above has already been built.
            var playerInfo = this.ExInfo as PlayerDateCharacterItem;
            if(playerInfo ==null)
                return null;

            DateCharacterFavorabilityLvInfo retInfo = null;
            for (int i = 0; i <= MaxLv; i++)
            {
                var limits = this.DateCharacterFavorabilityLvDic[i];
                if (playerInfo.Favorability >= limits.LimitNum)
                {
                    retInfo = limits;
                }
                else
                {
                    break;
                }
            }

            return retInfo;
        }

        /// <summary>
        /// Slots an owned skill only into a free slot and never evicts, unlike Init. Gongfa and
        /// drug kinds use their GonfaType value as the position and return early when it is taken.
        /// Xinfa takes the first free position in its range. The id is then appended to SkillActive
        /// without checking whether it is already listed.
        /// </summary>
        public void AutoActiveSkillEquip(string equipId)
        {
            var tmpEq = this.Skills.Find((o) => o.Item.Equals(equipId));
            if (tmpEq == null)
            {
                return;
            }

            var spExInfo = tmpEq.GetPropertiesExInfo<SkillEquipInventoryExInfo>();
            if (spExInfo == null)
            {
                return;
            }
            if (spExInfo.GonfaType == (int) GonfaType.Special || spExInfo.GonfaType == (int) GonfaType.Common)
            {
                //功法
                var skillIndex = UseSkills.FindIndex((o) => o.Pos == spExInfo.GonfaType);
                if (skillIndex >= 0)
                {
                    return;
                }

                UseSkills.Add(new SkillItem()
                {
                    Pos = spExInfo.GonfaType,
                    EquipItem = tmpEq
                });
            }
            else if (spExInfo.GonfaType == (int) GonfaType.XinfaBattle)
            {
                var isXinFaSlots = false;
                var SlotIndex = (int) SkillPosType.XinfaBattle;
                // isXinFaSlots stays true only when every position in the range is occupied;
                // otherwise SlotIndex is left at the first free position.
                for (int i = (int) SkillPosType.XinfaBattle; i <= (int) SkillPosType.XinfaSlot3; i++)
                {
                    SlotIndex = i;
                    var skillIndex = XinFaSkills.FindIndex((o) => o.Pos == i);
                    if (skillIndex >= 0)
                    {
                        isXinFaSlots = true;
                    }
                    else
                    {
                        isXinFaSlots = false;
                        break;
                    }
                }

                // When all xinfa positions are full, nothing is slotted, but the method still
                // falls through and adds the id to SkillActive.
                if (!isXinFaSlots)
                {
                    XinFaSkills.Add(new SkillItem()
                    {
                        Pos = SlotIndex,
                        EquipItem = tmpEq
                    });
                }
            }
            else if (spExInfo.GonfaType == (int) GonfaType.Drug)
            {
                var skillIndex = UseSkills.FindIndex((o) => o.Pos == spExInfo.GonfaType);
                if (skillIndex >= 0)
                {
                    return;
                }

                UseSkills.Add(new SkillItem()
                {
                    Pos = spExInfo.GonfaType,
                    EquipItem = tmpEq
                });
            }

            SkillActive.Add(equipId);
        }

        public CharacterInfo GetInfoObject()
        {
            // Configuration lookups keyed by Info, CurSect and CurSectStatus; the as cast yields
            // null when the id is missing or maps to another type.
            return Melvitor.DataStorage.GetObject(Info, typeof(CharacterInfo)) as CharacterInfo;
        }

        public SectInfo GetCurSectObject()
        {
            return Melvitor.DataStorage.GetObject(CurSect, typeof(SectInfo)) as SectInfo;
        }

        public SectStatus GetCurSectStatusObject()
        {
            return Melvitor.DataStorage.GetObject(CurSectStatus, typeof(SectStatus)) as SectStatus;
        }
    }
}
