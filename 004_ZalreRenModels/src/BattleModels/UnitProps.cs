/*
 * Holds the battle state of one combatant and keeps its numbers consistent as skills, domains,
 * shields and a transformation are applied and taken away. Attribute bonuses come from skill and
 * domain records fetched from Melvitor.DataStorage and are added into the shared Attr totals, with
 * Hp items also raising HpMax. The remove methods subtract the same item values that the matching
 * add methods added, so adds and removes must be paired with the same ids. Buffs, shields and
 * keyed values sit in plain lists searched by id. IsChange tests the transformation condition, and
 * ChangeUnitData then swaps in the monster's data. The static routines at the end read, write,
 * clone, compare and exchange one named set of fields, so a new field has to be added to all five
 * to survive those paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.AttributeModel;
using ZalreRen.Models.MonsterModel;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.BattleModels
{
	/// <summary>
	/// Attr is the one running total that every skill, domain and transformation step edits in
	/// place. A removal only undoes an earlier add when it gets the same ids and the records in
	/// DataStorage still hold the same values, so the order of calls matters.
	/// </summary>
	public class UnitProps
	{
        /// <summary>
        /// Gives ControlCount, AbnormalCount and LastAbnormalHarm six zero entries each, so indexed
        /// access into these counters works on a freshly built unit. ReadUnitProps and
        /// CloneUnitProps start from this constructor and then refill those lists, so afterwards
        /// their length is whatever the source held rather than six.
        /// </summary>
        public UnitProps()
        {
            ControlCount = new List<int>();
            AbnormalCount = new List<int>();
            LastAbnormalHarm= new List<int>();
            // The count of six is set only here; apart from the read, clone and exchange routines,
            // nothing in this class changes the length of these lists.
            for (int i = 0; i < 6; i++)
            {
                ControlCount.Add(0);
                AbnormalCount.Add(0);
                LastAbnormalHarm.Add(0);
            }
            // IsChange reports no pending transformation once ChangeUnitData has set this to true.
            IsChanged = false;
        }

        public string Name;

        public string RoleId;

        /// <summary>
        /// Skill id of the normal attack. GetAtkObject resolves it as a SkillInfo, and
        /// ChangeUnitData overwrites it with the monster's NormalAtk.
        /// </summary>
        public string Atk;

        //技能
        public List<string> Skills = new List<string>();

        public List<SkillItem> RoleSkills = new List<SkillItem>();

        //被动
        public List<string> PassivitySkills = new List<string>();
        //战斗中位置
        public int BattlePos;
        //持续状态
        public List<UnitBuffInfo> Buff = new List<UnitBuffInfo>();
        //是否是敌人
        public bool IsEnemy;
        //是否有备用人
        public bool HasNtrIcon;
        //是否是 npc ？
        public bool IsNpc;
        //是否死亡
        public bool IsDeath;
        //行动值
        public int ActPoint;
        //行动条槽
        public int MaxActPoint;
        //兵法强度 0 - 空城 1 - 对峙 2 - 上兵伐谋 3 - 斗神复生
        public int TacticsLv;
        //目标角色
        public List<UnitProps> TargetUnit = new List<UnitProps>();
        //主目标角色*3
        public List<UnitProps> MainUnit = new List<UnitProps>();
        //小节点目标*6
        public List<UnitProps> NodeUnit = new List<UnitProps>();

        /// <summary>
        /// 可用目标 目标角色
        /// </summary>
        public IEnumerable<UnitProps> AliveTargetUnits => TargetUnit.Where(o => !o.IsDeath);

        /// <summary>
        /// 可用目标 主目标角色*3
        /// </summary>
        public IEnumerable<UnitProps> AliveMainUnits => MainUnit.Where(o => !o.IsDeath);

        /// <summary>
        /// 可用目标 小节点目标*6
        /// </summary>
        public IEnumerable<UnitProps> AliveNodeUnits => NodeUnit.Where(o => !o.IsDeath);

        /// <summary>
        /// 是否有可用目标 目标角色
        /// </summary>
        public bool IsAliveTargetsEmpty => !TargetUnit.Where(o => !o.IsDeath).Any();

        /// <summary>
        /// 是否有可用目标 主目标角色*3
        /// </summary>
        public bool IsAliveMainsEmpty => !MainUnit.Where(o => !o.IsDeath).Any();

        /// <summary>
        /// 是否有可用目标 小节点目标*6
        /// </summary>
        public bool IsAliveNodesEmpty => !NodeUnit.Where(o => !o.IsDeath).Any();

        #region 敌方属性

        /// <summary>
        /// 属性
        /// </summary>
        public AllAttrValue Attr;

        /// <summary>
        /// 性别
        /// </summary>
        public SexType Sex;

        /// <summary>
        /// 判断是否含有BUFF
        /// </summary>
        public bool ContainsBuff(string BuffId)
        {
            // Matches the exact id on every entry, whatever its Count, so a buff held at zero
            // stacks still counts here, unlike in GetBuffList. An empty Buff list gives false.
            foreach(var bf in Buff)
            {
                if(bf.Buff == BuffId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 取Buff列表
        /// </summary>
        public List<string> GetBuffList()
        {
            // Collects the ids of buffs with a positive Count, in list order. An id held by two
            // entries appears twice, and a buff with Count 0 or below is left out.
            List<string> ret = new List<string>();
            foreach (var t in Buff)
            {
                if (t.Count > 0)
                {
                    ret.Add(t.Buff);
                }
            }
            return ret;
        }

        /// <summary>
        /// 取Buff组列表
        /// </summary>
        public List<string> GetBuffGroupList()
        {
            // Uses the same filter as GetBuffList but yields the Group of each buff's definition
            // object. Several active buffs from one group therefore give repeated names: two
            // active buffs of group X give [X, X].
            List<string> ret = new List<string>();
            foreach (var t in Buff)
            {
                if (t.Count > 0)
                {
                    // Each active buff is expected to resolve through GetBuffObject to a
                    // definition, and its Group is taken as it stands.
                    ret.Add(t.GetBuffObject().Group);
                }
            }
            return ret;
        }

        /// <summary>
        /// 移除BUFF
        /// </summary>
        public void RemoveBuff(string BuffId)
        {
            // Removes only the first matching entry and then stops, so a second entry with the
            // same id stays in the list.
            for(int i = 0; i < Buff.Count; i++)
            {
                // Matches either the exact id or any stored id that contains BuffId as a
                // substring. RemoveBuff("10") therefore also removes an entry with id "1001" if
                // that entry comes first in the list.
                if (Buff[i].Buff == BuffId || Buff[i].Buff.IndexOf(BuffId) >= 0)
                {
                    Buff[i] = null;
                    Buff.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// 取Buff信息
        /// </summary>
        public UnitBuffInfo GetBuffInfo(string buffId)
        {
            // Returns the first entry with exactly this id, or null when none matches. Unlike
            // RemoveBuff there is no substring match, and null slots in the list are stepped over.
            for (int i = 0; i < Buff.Count; i++)
            {
                if(Buff[i] != null)
                {
                    if (Buff[i].Buff == buffId)
                    {
                        return Buff[i];
                    }
                } 
            }
            return null;
        }

        /// <summary>
        /// 角色
        /// </summary>
        public string Url;

        /// <summary>
        /// 自己的角色
        /// </summary>
        public string MyUrl;

        /// <summary>
        /// 头像
        /// </summary>
        public string Icon;

        /// <summary>
        /// 角色形象
        /// </summary>
        public Models.CoreModels.RoleShapeInfo Shape;

        public RoleShapeAvatarInfo ShapeAvatar;

        public RoleShapeBmAvatarInfo ShapeBmAvatar;

        public CharacterElementType ElementType;

        /// <summary>
        /// 等级
        /// </summary>
        public int Lv;

        /// <summary>
        /// 可使用的技能
        /// </summary>
        public List<string> UseSkills = new List<string>();

        public List<string> TriggerBuffs = new List<string>();

        /// <summary>
        /// 判断是否斩杀
        /// </summary>
        public bool isKillTarget;

        /// <summary>
        /// 上次伤害
        /// </summary>
        public int LastDamage;

        public List<string> LoadItem = new List<string>();

        /// <summary>
        /// 变身id
        /// </summary>
        public string ChangeId;

        /// <summary>
        /// 变身类型
        /// </summary>
        public int condType;

        /// <summary>
        /// 变身参数
        /// </summary>
        public List<string> condArgs = new List<string>();

        /// <summary>
        /// 行动次数
        /// </summary>
        public int ActCount;

        /// <summary>
        /// 用技能次数
        /// </summary>
        public int UseSkillCount;

        /// <summary>
        /// 额外获得技能
        /// </summary>
        public List<string> ExtraSkills = new List<string>();

        /// <summary>
        /// 判断是否变身
        /// </summary>
        public bool IsChanged;

        /// <summary>
        /// 领域
        /// </summary>
        public string Domanial;

        /// <summary>
        /// 我方角色所需要的
        /// </summary>
        public string UnitUid;

        /// <summary>
        /// 攻击距离
        /// </summary>
        public int Scale;

        /// <summary>
        /// 护盾数据
        /// </summary>
        public List<ShieldInfo> Shield = new List<ShieldInfo>();

        /// <summary>
        /// 用于取id角色值
        /// </summary>
        public string Key;

        /// <summary>
        /// 武技类型选择
        /// </summary>
        public List<int> SkillTypeSort = new List<int>();

        public List<string> TaoluIds = new List<string>();

        /// <summary>
        /// 控制次数
        /// </summary>
        public List<int> ControlCount; 

        /// <summary>
        /// Per-slot counters like ControlCount. The constructor fills them with six zeros, and the
        /// read, write, clone, comparison and exchange routines carry them as a whole list.
        /// </summary>
        public List<int> AbnormalCount;

        /// <summary>
        /// 控制后伤害
        /// </summary>
        public int ControlBeatkCount;

        /// <summary>
        /// 异常后伤害 异常上限触发的次数
        /// </summary>
        public int AbnormalBeatkCount1;

        /// <summary>
        /// 破招后CD
        /// </summary>
        public int HuangtiaoCd;

        /// <summary>
        /// The constructor also gives this list six zero slots, and in doing so replaces the list
        /// made by this initializer.
        /// </summary>
        public List<int> LastAbnormalHarm = new List<int>();

        /// <summary>
        /// 是否已行动
        /// </summary>
        public bool isAction;

        /// <summary>
        /// 临时伤药取最大值属性
        /// </summary>
        public AttrTypes TempAtkAttr;

        /// <summary>
        /// 技能添加或修改效果
        /// </summary>
        public List<ExtraSkillEffect> ExtraSkillEffect = new List<Models.BattleModels.ExtraSkillEffect>();

        /// <summary>
        /// 被动技能添加或修改效果
        /// </summary>
        public List<ExtraSkillEffect> ExtraPassivitySkillEffect = new List<Models.BattleModels.ExtraSkillEffect>();

        /// <summary>
        /// 战斗中的伤药
        /// </summary>
        public List<PlayerInventoryItem> FightBag = new List<PlayerInventoryItem>();

        public int SkillApCost1;

        public int SkillApCost2;

        /// <summary>
        /// 用药消耗耗行动值
        /// </summary>
        public int DrugApCost;

        /// <summary>
        /// 用药加成
        /// </summary>
        public int DrugAp = 0;

        /// <summary>
        /// Neither this flag nor DrugAp is among the fields handled by ReadUnitProps,
        /// WriteUnitProps, CloneUnitProps, ObjectEqualsUnitProps or ExchangeUnitProps. A unit that
        /// is read back has them at false and 0, and a clone into an existing target keeps the
        /// target's values.
        /// </summary>
        public bool IsUseItemSkill = false;

        /// <summary>
        /// GetMonsterInfo passes this id to DataStorage. ChangeUnitData does not use it and reads
        /// ChangeId instead.
        /// </summary>
        public string MonsterId;

        /// <summary>
        /// 我方敌人
        /// </summary>
        public string MonsterType;

        /// <summary>
        /// 领域等级
        /// </summary>
        public int DomanialLevel;

        /// <summary>
        /// 领域战斗加成
        /// </summary>
        private AllAttrValue DomanialAttr = new AllAttrValue();

        /// <summary>
        /// SetSkillUselimits replaces this list as a whole. GetSkillUseLimitBySkillId searches it
        /// by exact skill id, and the first entry for an id wins.
        /// </summary>
        public List<SkillUselimitInfo> SkillUselimits = new List<SkillUselimitInfo>();

        /// <summary>
        /// Keyed integer store. AddOtValue keeps one entry per SkillId by overwriting, GetOtValue
        /// returns 0 for an absent key, and ClearOtValue empties it.
        /// </summary>
        public List<OtValue> OtValue = new List<OtValue>();

        /// <summary>
        /// 记录我方行动时其他人类型攻击的伤害
        /// </summary>
        public List<OtValue> LastSkillTypeHarmValue = new List<OtValue>();
        #endregion

        /// <summary>
        /// 变身
        /// </summary>
        public void ChangeUnitData()
        {
            // Without a ChangeId there is nothing to transform into, so the unit and IsChanged are
            // left as they are.
            if (string.IsNullOrEmpty(ChangeId))
                return;
            // The monster record named by ChangeId supplies the new icon, fight resource, normal
            // attack, attributes, skills and attack range. The record has to exist, because its
            // members are read at once.
            var obj = Melvitor.DataStorage.GetObject<MonsterInfo>(ChangeId);
            Icon = obj.Icon;
            Url = obj.ResFight;

            Atk = obj.NormalAtk;

            // Current and maximum health are saved before Attr is replaced and written back after.
            // A unit at 300 of 1000 health stays at 300 of 1000 even if the monster's own
            // attributes carry a different HpMax.
            int CurHp = Attr.Hp;
            int MaxHp = Attr.HpMax;
            // Attr is replaced as a whole with the monster's attributes. Bonuses that
            // AddExtraSkills, SetPassivitySkillAttr or SetDomanialLevelAttrs had added into the
            // old Attr are not part of the new totals, apart from the kept Hp and HpMax.
            Attr = obj.GetAttr();
            Attr.Hp = CurHp;
            Attr.HpMax = MaxHp;
            //这里改变了被动技能
            PassivitySkills = obj.GetPassivitySkills();
            Skills = obj.GetSkillList();
            Scale = obj.Scale;
            // Both counters restart from zero, so the count-based conditions in IsChange are
            // measured from the transformation onward.
            ActCount = 0;
            UseSkillCount = 0;
            IsChanged = true;
        }

        /// <summary>
        /// 判断是否变身
        /// </summary>
        public bool IsChange()
        {
            // A unit that has already transformed, or that has no ChangeId, never reports a
            // pending transformation. Otherwise condType picks the check and condArgs[0] is its
            // threshold.
            if (IsChanged || string.IsNullOrEmpty(ChangeId))
                return false;
            var result = false;
            switch (condType)
            {
                case 1: //气血
                    // Cases 1, 2 and 3 each read condArgs[0], so condArgs needs at least one entry
                    // for those types. An empty string there means the condition is never met, and
                    // any other value must parse as an integer.
                    if (!string.IsNullOrEmpty(condArgs[0]))
                    {
                        // The threshold is a percentage of HpMax. With condArgs[0] = "30" it is
                        // 0.30. A unit at 250 of 1000 health has a ratio of 0.25, which is at or
                        // below it, so the result is true; at 310 of 1000 it is false.
                        float Point = int.Parse(condArgs[0]) / 100f;
                        // The division is in float, so an HpMax of 0 gives no exception. With Hp
                        // at 0 or above, the ratio is then infinity or NaN, and either one
                        // compares false against the threshold.
                        float Curpoint = (float)Attr.Hp / (float)Attr.HpMax;
                        if (Curpoint <= Point)
                        {
                            result = true;
                        }
                    }
                    break;
                // Case 2 fires once ActCount has reached the threshold. With condArgs[0] = "3",
                // the third AddActCount call after the counter was at zero makes it true.
                case 2:
                    if (!string.IsNullOrEmpty(condArgs[0]))
                    {
                        // The local has the same name as the field, which is why the comparison
                        // writes the field as this.ActCount.
                        var ActCount = int.Parse(condArgs[0]);
                        if (this.ActCount >= ActCount)
                        {
                            result = true;
                        }
                    }
                    break;
                // Case 3 makes the same test against UseSkillCount, which AddUseSkillCount feeds.
                case 3:
                    if (!string.IsNullOrEmpty(condArgs[0]))
                    {
                        var UseSkillCount = int.Parse(condArgs[0]);
                        if (this.UseSkillCount >= UseSkillCount)
                        {
                            result = true;
                        }
                    }
                    break;
                // Any other condType, such as 0, never triggers.
                default:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 增加行动次数
        /// </summary>
        public void AddActCount(int num = 1)
        {
            // num defaults to 1 and can be any integer, including a negative one that lowers the
            // count. ChangeUnitData resets it to 0.
            ActCount += num;
        }

        /// <summary>
        /// 增加用技次数
        /// </summary>
        public void AddUseSkillCount(int num = 1)
        {
            // Feeds condition type 3 in IsChange, in the same way that ActCount feeds type 2.
            UseSkillCount += num;
        }

        #region 

        /// <summary>
        /// 设置被动技Attr
        /// </summary>
        public void SetPassivitySkillAttr()
        {
            // Adds the Attr items of every passive skill that resolves in DataStorage and skips
            // ids that do not. Unlike AddExtraSkills it does not raise HpMax. Nothing records that
            // the bonus was applied, so a second call adds it again.
            for (int i = 0; i < PassivitySkills.Count; i++)
            {
                var sk = Melvitor.DataStorage.GetObject<SkillInfo>(PassivitySkills[i]);
                if (sk != null)
                {
                    AddAttr(sk.Attr);
                }
            }
        }

        /// <summary>
        /// Resolves each id as a SkillInfo, adds its Attr items to the totals, records the id in
        /// ExtraSkills and raises HpMax by the Hp items. A skill with a single Hp item of 100
        /// raises both Hp and HpMax by 100.
        /// </summary>
        public void AddExtraSkills(List<string> Skills)
        {
            // A null list adds nothing. Ids that do not resolve are skipped and never recorded in
            // ExtraSkills, so RemoveExtraSkills will not find them later.
            if (Skills == null)
                return;
            for (int i = 0; i < Skills.Count; i++)
            {
                var sk = Melvitor.DataStorage.GetObject<SkillInfo>(Skills[i]);
                if (sk != null)
                {
                    AddAttr(sk.Attr);
                    ExtraSkills.Add(Skills[i]);
                    // Hp items raise HpMax as well as Hp. RemoveExtraSkills(List) undoes both,
                    // while the two single-skill overloads change HpMax only through whatever
                    // items they are given.
                    var hpattr = sk.Attr.Where(t => t.Type == AttrTypes.Hp).ToList();
                    AddAttrMaxHp(hpattr);
                }
            }
        }

        /// <summary>
        /// Adds the given items and records the id, with no DataStorage lookup and no HpMax step.
        /// To undo it, call RemoveExtraSkills(string, List) with the same items.
        /// </summary>
        public void AddExtraSkills(string Skill, List<AttrItem> attr)
        {
            AddAttr(attr);
            ExtraSkills.Add(Skill);
        }

        /// <summary>
        /// Adds a whole attribute set through AllAttrValue.Add and records the id.
        /// RemoveExtraSkills(string, AllAttrValue) later subtracts the set one attribute type at a
        /// time.
        /// </summary>
        public void AddExtraSkills(string Skill, AllAttrValue attr)
        {
            Attr.Add(attr);
            ExtraSkills.Add(Skill);
        }

        /// <summary>
        /// 移除附加技能
        /// </summary>
        public void RemoveExtraSkills(List<string> Skills)
        {
            // An id is undone only while ExtraSkills still holds it. Ids that were never added, or
            // were already removed, change nothing.
            if (Skills == null)
                return;
            for (int i = 0; i < Skills.Count; i++)
            {
                // Only the first occurrence is removed for each requested id, so an id that was
                // added twice must be listed twice to be fully undone.
                var index = ExtraSkills.FindIndex(s => s == Skills[i]);
                if (index >= 0)
                {
                    // The bonus is rebuilt from the DataStorage record, so the record must resolve
                    // for every id still in ExtraSkills. The values subtracted are the record's
                    // current ones.
                    var sk = Melvitor.DataStorage.GetObject<SkillInfo>(Skills[i]);
                    RemoveAttr(sk.Attr);
                    var hpattr = sk.Attr.Where(t => t.Type == AttrTypes.Hp).ToList();
                    RemoveAttrMaxHp(hpattr);
                    // The id leaves ExtraSkills only after its values are subtracted, which keeps
                    // the list and Attr in step.
                    ExtraSkills.RemoveAt(index);
                }
            }
        }

        public void RemoveExtraSkills(string Skill, List<AttrItem> attr)
        {
            // Subtracts the caller's items only when the id is recorded. The caller must pass the
            // same items that were used when adding, because nothing stored here remembers them.
            var index = ExtraSkills.FindIndex(s => s == Skill);
            if (index >= 0)
            {
                RemoveAttr(attr);
                ExtraSkills.RemoveAt(index);
            }
        }

        /// <summary>
        /// Walks every AttrTypes value and subtracts the set's value for each one, so types the set
        /// holds at 0 leave Attr unchanged. Nothing happens when the id is not in ExtraSkills.
        /// </summary>
        public void RemoveExtraSkills(string Skill, AllAttrValue attr)
        {
            var index = ExtraSkills.FindIndex(s => s == Skill);
            if (index >= 0)
            {
                foreach (AttrTypes t in Enum.GetValues(typeof(AttrTypes)))
                {
                    var attrValue = Attr.GetValue(t);
                    attrValue -= attr.GetValue(t);
                    Attr.SetValue(t, attrValue);
                }
                ExtraSkills.RemoveAt(index);
            }
        }

        /// <summary>
        /// Adds each item's Value to the matching attribute, so two items of one type both apply:
        /// Hp 50 and Hp 30 raise Hp by 80. Every add path uses this method, and DeductAttr is its
        /// inverse.
        /// </summary>
        void AddAttr(List<AttrItem> at)
        {
            foreach (var a in at)
            {
                var attrValue = Attr.GetValue(a.Type);
                attrValue += a.Value;
                Attr.SetValue(a.Type, attrValue);
            }
        }

        void RemoveAttr(List<AttrItem> at)
        {
            foreach (var a in at)
            {
                DeductAttr(a);
            }
        }

        /// <summary>
        /// The exact inverse of one AddAttr step, so adding and then deducting the same item leaves
        /// the attribute where it was.
        /// </summary>
        void DeductAttr(AttrItem at)
        {
            var attrValue = Attr.GetValue(at.Type);
            attrValue -= at.Value;
            Attr.SetValue(at.Type, attrValue);
        }

        /// <summary>
        /// 取得领域效果组
        /// </summary>
        public List<string> GetDomanialEffectGroup()
        {
            // An unset domain gives an empty list rather than null, and so does a Domanial id that
            // does not resolve.
            if (string.IsNullOrEmpty(Domanial))
            {
                return new List<string>();
            }
            // The effect groups are looked up from the domain record on every call, so a change to
            // Domanial shows on the next call.
            var Do = Melvitor.DataStorage.GetObject<DomanialInfo>(Domanial);
            if (Do != null)
            {
                return Do.GetDomanialEffectGroup();
            }
            return new List<string>();
        }

        /// <summary>
        /// 取得领域技能
        /// </summary>
        public List<string> GetDomanialSkills()
        {
            // Follows the same empty-list rule as GetDomanialEffectGroup. When the record
            // resolves, its own DomanialSkills list is returned.
            if (string.IsNullOrEmpty(Domanial))
            {
                return new List<string>();
            }
            var Do = Melvitor.DataStorage.GetObject<DomanialInfo>(Domanial);
            if (Do != null)
            {
                return Do.DomanialSkills;
            }
            return new List<string>();
        }

        /// <summary>
        /// 设置领域 增加属性
        /// </summary>
        public void SetDomanialAndAddAttr(string DomanialStr)
        {
            // Domanial must be set before GetDomanialSkills runs, because that lookup reads this
            // field.
            Domanial = DomanialStr;

            // The domain's skills are applied as extra skills: their Attr items are added and Hp
            // items also raise HpMax. Ids not found in DataStorage add nothing here.
            var Skills = GetDomanialSkills();
            AddExtraSkills(Skills);
            // PassivitySkills receives every id of the domain, including any that AddExtraSkills
            // skipped. A later SetPassivitySkillAttr call would add the Attr items of these skills
            // a second time.
            PassivitySkills.AddRange(Skills);
        }

        /// <summary>
        /// 移除领域 移除属性
        /// </summary>
        public void RemoveDomanialAndAddAttr()
            {
            // Must run while Domanial still names the current domain, because the ids to undo are
            // looked up through it. If Domanial were cleared first, the bonuses would stay in
            // Attr.
            var Skills = GetDomanialSkills();
            RemoveExtraSkills(Skills);
            foreach (var item in Skills)
            {
                PassivitySkills.Remove(item);
            }
            // Domanial becomes an empty string, so the domain getters return empty lists.
            // DomanialLevel and the level bonuses in Attr and DomanialAttr are not changed here.
            // SetDomanialLevelAttrs returns early once Domanial is empty, so level bonuses can
            // only be rolled back before this call.
            Domanial = "";
        }

        /// <summary>
        /// 设置领域
        /// </summary>
        public void SetDomanialLevelAttrs(int Count)
        {
            // Moves DomanialLevel to Count one step at a time, adding or subtracting the record's
            // LevelAttrs once per step. Nothing happens without a domain, without a resolving
            // record, or with no level attributes.
            if (string.IsNullOrEmpty(Domanial))
                return;
            var Do = Melvitor.DataStorage.GetObject<DomanialInfo>(Domanial);
            if (Do != null && Do.LevelAttrs != null && Do.LevelAttrs.Count > 0)
            {
                // The level is read once into DLevel, so the step count is fixed before the loop
                // changes DomanialLevel.
                int DLevel = DomanialLevel;
                var attr = new List<AttrItem>();
                // Going down: from level 3 to Count 1, LevelAttrs is removed twice from both Attr
                // and DomanialAttr, and DomanialLevel ends at 1.
                if (DLevel > Count)
                {
                    var ageOffset = DLevel - Count;
                    for (int i = 0; i < ageOffset; i++)
                    {
                        RemoveAttr(Do.LevelAttrs);
                        RemoveDomanialAttr(Do.LevelAttrs);
                        attr.AddRange(Do.LevelAttrs);
                        DomanialLevel--;
                    }
                    // Hp items from all steps are gathered first and then taken off HpMax in one
                    // pass. With Hp 100 per level and two steps, Hp and HpMax both drop by 200.
                    var hpattr = attr.Where(t => t.Type == AttrTypes.Hp).ToList();
                    RemoveAttrMaxHp(hpattr);
                }
                else if (Count > DLevel)
                {
                    // Going up mirrors the downward branch: from level 1 to Count 3, LevelAttrs is
                    // added twice and the level ends at 3. A Count equal to the current level
                    // changes nothing.
                    var ageOffset = Count - DLevel;
                    for (int i = 0; i < ageOffset; i++)
                    {
                        AddAttr(Do.LevelAttrs);
                        AddDomanialAttr(Do.LevelAttrs);
                        attr.AddRange(Do.LevelAttrs);
                        DomanialLevel++;
                    }

                    // HpMax grows by the gathered Hp items, matching the Hp increase that AddAttr
                    // made in the loop.
                    var hpattr = attr.Where(t => t.Type == AttrTypes.Hp).ToList();
                    AddAttrMaxHp(hpattr);
                }

            }
        }

        /// <summary>
        /// Only the Values are used: every item passed in lowers HpMax whatever its Type, which is
        /// why callers filter to Hp items first.
        /// </summary>
        void RemoveAttrMaxHp(List<AttrItem> at)
        {
            foreach (var a in at)
            {
                var attrValue = Attr.GetValue(AttrTypes.HpMax);
                attrValue -= a.Value;
                Attr.SetValue(AttrTypes.HpMax, attrValue);
            }
        }

        /// <summary>
        /// The counterpart of RemoveAttrMaxHp: each item's Value raises HpMax, regardless of the
        /// item's Type.
        /// </summary>
        void AddAttrMaxHp(List<AttrItem> at)
        {
            foreach (var a in at)
            {
                var attrValue = Attr.GetValue(AttrTypes.HpMax);
                attrValue += a.Value;
                Attr.SetValue(AttrTypes.HpMax, attrValue);
            }
        }

        /// <summary>
        /// DomanialAttr keeps the level bonuses apart from everything else added into Attr, so
        /// GetDomanialAttr can report the domain's share alone. Only SetDomanialLevelAttrs changes
        /// it.
        /// </summary>
        void AddDomanialAttr(List<AttrItem> at)
        {
            foreach (var a in at)
            {
                var attrValue = DomanialAttr.GetValue(a.Type);
                attrValue += a.Value;
                DomanialAttr.SetValue(a.Type, attrValue);
            }
        }

        void RemoveDomanialAttr(List<AttrItem> at)
        {
            foreach (var a in at)
            {
                DeductDomanialAttr(a);
            }
        }

        void DeductDomanialAttr(AttrItem at)
        {
            var attrValue = DomanialAttr.GetValue(at.Type);
            attrValue -= at.Value;
            DomanialAttr.SetValue(at.Type, attrValue);
        }

        /// <summary>
        /// 取得领域战斗加成
        /// </summary>
        public AllAttrValue GetDomanialAttr()
        {
            // Holds only what the SetDomanialLevelAttrs steps have applied. It is not among the
            // fields that the static routines read, write or clone.
            return DomanialAttr;
        }

        #endregion

        #region 技能限制

        /// <summary>
        /// 设置技能使用限制
        /// </summary>
        public void SetSkillUselimits(List<SkillUselimitInfo> list)
        {
            // Replaces the whole table with the given entries. The list passed in must not be
            // null, because AddRange rejects null.
            SkillUselimits.Clear();
            SkillUselimits.AddRange(list);
        }

        /// <summary>
        /// 取得技能使用限制
        /// </summary>
        public int GetSkillUseLimitBySkillId(string SkillId)
        {
            // Returns the MaxCount of the first entry for this skill, or 0 when there is none. A
            // result of 0 therefore stands both for no entry and for an entry whose MaxCount is 0.
            var All = 0;
            var Index = SkillUselimits.FindIndex(o => o.Skill == SkillId);
            if (Index >= 0)
            {
                All = SkillUselimits[Index].MaxCount;
            }
            return All;
        }

        #endregion

        #region OtValue
        public void AddOtValue(string key, int v)
        {
            if (string.IsNullOrEmpty(key))
                return;
            // Last write wins: AddOtValue("a", 3) followed by AddOtValue("a", 5) leaves a single
            // entry holding 5. A null or empty key stores nothing.
            var Index = this.OtValue.FindIndex(o => o.SkillId == key);
            if (Index >= 0)
            {
                this.OtValue[Index].v = v;
            }
            else
            {
                this.OtValue.Add(new OtValue { SkillId = key, v = v });
            }
        }

        public int GetOtValue(string key)
        {
            // A missing key reads as 0, so callers cannot tell a stored 0 from an absent key.
            var Index = this.OtValue.FindIndex(o => o.SkillId == key);
            if (Index >= 0)
            {
                return this.OtValue[Index].v;
            }
            return 0;
        }

        /// <summary>
        /// 存储技能伤害类型作为我方武技选择判定item1 为类型 item2 为伤害
        /// </summary>
        public void AddSkillTypeHarmValue(string type, int v)
        {
            // Types that are null, empty or the string "0" are not stored. Any other type keeps
            // only its latest value, which overwrites the previous one.
            if (string.IsNullOrEmpty(type) || type == "0")
                return;
            var Index = LastSkillTypeHarmValue.FindIndex(o => o.SkillId == type);
            if (Index >= 0)
            {
                LastSkillTypeHarmValue[Index].v = v;
            }
            else
            {
                LastSkillTypeHarmValue.Add(new OtValue { SkillId = type, v = v });
            }
        }

        /// <summary>
        /// 获取我方武技选择数据同上
        /// </summary>
        public int GetSkillTypeHarmValue(string type)
        {
            // Returns the value last stored for this type, or 0 when none was stored, which
            // includes the ignored type "0".
            var Index = LastSkillTypeHarmValue.FindIndex(o => o.SkillId == type);
            if (Index >= 0)
            {
                return LastSkillTypeHarmValue[Index].v;
            }
            return 0;
        }
        #endregion

        /// <summary>
        /// Sums a stack-weighted value over every buff whose definition has the requested flag
        /// type, which defaults to ApCost.
        /// </summary>
        public int GetBuffApCost(int SkillType, BuffFlagType cheapTp = BuffFlagType.ApCost)
        {
            var cheap = 0;
            for(int i = 0; i < Buff.Count; i++)
            {
                // GetBuffObject is called on every buff in the list, so each entry needs a
                // definition even when its flag type is not the one asked for.
                if(Buff[i].GetBuffObject().FlagType == cheapTp)
                {
                    // A definition with two or more flag values is specific to a skill type: value
                    // 0 is the skill type and value 1 the amount. For FlagValue ["2", "5"] and
                    // Count 3, a call with SkillType 2 adds 15, and a call with SkillType 1 adds
                    // nothing.
                    if(Buff[i].GetBuffObject().FlagValue.Count > 1)
                    {
                        var buffskilltype = int.Parse(Buff[i].GetBuffObject().FlagValue[0]);
                        if (SkillType == buffskilltype)
                        {
                            cheap += int.Parse(Buff[i].GetBuffObject().FlagValue[1]) * Buff[i].Count;
                        }
                    }
                    else if (!(Buff[i].GetBuffObject().FlagValue.Count > 1))
                    {
                        // With a single flag value the buff applies to every skill type: FlagValue
                        // ["4"] with Count 2 adds 8. Each flag value that is used must parse as an
                        // integer.
                        cheap += int.Parse(Buff[i].GetBuffObject().FlagValue[0]) * Buff[i].Count;
                    }
                }
                else if(Buff[i].GetBuffObject().FlagType == cheapTp)
                {
                    cheap += int.Parse(Buff[i].GetBuffObject().FlagValue[0]) * Buff[i].Count;
                }
            }
            return cheap;
        }

        /// <summary>
        /// 一次性清空，战斗结束调用
        /// </summary>
        public void ClearOtValue()
        {
            // Only OtValue is emptied; LastSkillTypeHarmValue and the counters keep their
            // contents.
            this.OtValue.Clear();
        }

        /// <summary>
        /// 已有则叠加，否则添加护盾
        /// </summary>
        public void AddShieldOrCount(ShieldInfo shield)
        {
            if (shield == null)
                return;
            // Shields are matched by BuffId. On a match, the incoming shield's value is added to
            // the existing entry and the incoming object is not kept. Otherwise that same object
            // is stored, so later changes to it show in this list.
            var Index =

                Shield.Find(t => t.BuffId == shield.BuffId);
            if (Index != null)
            {
                Index.AddShield(shield.GetShieldValue());
            }
            else
            {
                Shield.Add(shield);
            }
        }

        /// <summary>
        /// 移除护盾
        /// </summary>
        public void ReduceShieldCount(string shieldId)
        {
            // Calls RemoveShieldValue on the first shield with this id but leaves the entry in the
            // list, and an unknown id does nothing. RemoveSkillShieldBySkillId is the call that
            // drops the entry.
            var result = Shield.Find(t => t.BuffId == shieldId);
            if (result != null)
            {
                result.RemoveShieldValue();
            }
        }

        /// <summary>
        /// 替换护盾
        /// </summary>
        public void ReplaceShieldCount(ShieldInfo shield, string oldShield)
        {
            if (shield == null)
                return;
            // The entry found under oldShield keeps its BuffId: RemoveShieldValue is called on it
            // and it then receives the new shield's value, so later lookups must still use the old
            // id. When oldShield is absent, the new shield is added or stacked under its own id.
            var result = Shield.Find(t => t.BuffId == oldShield);
            if (result != null)
            {
                result.RemoveShieldValue();
                result.AddShield(shield.GetShieldValue());
            }
            else
            {
                AddShieldOrCount(shield);
            }
        }

        /// <summary>
        /// 取得护盾总值
        /// </summary>
        public int GetShieldTotalValue()
        {
            // Sums GetShieldValue over every entry, and gives 0 when there are none.
            var val = 0;
            for (int i = 0; i < Shield.Count; i++)
            {
                val += Shield[i].GetShieldValue();
            }
            return val;
        }

        /// <summary>
        /// 减少伤害光环/护盾 减伤
        /// </summary>
        public void ReduceShieldValue(int v)
        {
            // Damage of 0 or less changes nothing. Otherwise the shields soak it in list order:
            // with shields of 30 and 50 and v = 60, the first is drained by 30, v drops to 30, and
            // the second goes from 50 to 20.
            if (v <= 0) return;
            for (int i = 0; i < Shield.Count; i++)
            {
                // Only a shield strictly larger than the remaining damage ends the loop. A shield
                // exactly equal to it is drained in the else branch, which leaves v at 0; the next
                // shield with a value above 0 then takes a reduction of 0 and ends the loop.
                if (Shield[i].GetShieldValue() > v)
                {
                    Shield[i].ReduceShieldValue(v);
                    return;
                }
                else
                {
                    // v is lowered before the drain because the drain reads GetShieldValue again
                    // for its amount. Damage beyond the total of all shields is dropped here and
                    // is not returned to the caller.
                    v -= Shield[i].GetShieldValue();
                    Shield[i].ReduceShieldValue(Shield[i].GetShieldValue());
                }
            }
        }

        /// <summary>
        /// 获取护盾
        /// </summary>
        public ShieldInfo GetSkillShieldBySkillId(string SkillId)
        {
            // ReduceShieldValue never removes entries, so this can return a shield that has
            // already been drained.
            var a = Shield.Find(t => t.BuffId == SkillId);

            return a;
        }

        /// <summary>
        /// 移除护盾
        /// </summary>
        public void RemoveSkillShieldBySkillId(string SkillId)
        {
            // Removes only the first entry with this id. Entries added through AddShieldOrCount
            // are one per id, so for those a single call clears it.
            var index = Shield.FindIndex(t => t.BuffId == SkillId);
            if (index >= 0)
            {
                Shield.RemoveAt(index);
            }
        }

        /// <summary>
        /// 怪物信息
        /// </summary>
        public MonsterInfo GetMonsterInfo()
        {
            // Resolves MonsterId through the typed DataStorage lookup, reading the record afresh
            // on each call.
            return Melvitor.DataStorage.GetObject<MonsterInfo>(MonsterId);
        }

        #region 数据取得
        public SkillInfo GetAtkObject()
        {
            // Uses the untyped lookup with an as cast, so a stored object of another type yields
            // null instead of an exception.
            return Melvitor.DataStorage.GetObject(Atk, typeof(SkillInfo)) as SkillInfo;
        }

        public DomanialInfo GetDomanialObject()
        {
            // Follows the same pattern as GetAtkObject for the Domanial id, while the other domain
            // helpers use the typed lookup.
            return Melvitor.DataStorage.GetObject(Domanial, typeof(DomanialInfo)) as DomanialInfo;
        }

        #endregion

        #region 序列化

        /// <summary>
        /// Builds a fresh unit and fills it from child nodes named exactly as WriteUnitProps writes
        /// them. Any field missing from both stays at its constructor or initializer value, as
        /// DrugAp, IsUseItemSkill and DomanialAttr do.
        /// </summary>
        public static object ReadUnitProps(Melvitor.IDataReader reader)
        {
            var ret = new UnitProps();
            ret.Name = Melvitor.ObjectType.ReadString(reader.Node("Name"));
            ret.RoleId = Melvitor.ObjectType.ReadString(reader.Node("RoleId"));
            ret.Atk = Melvitor.ObjectType.ReadString(reader.Node("Atk"));
            ReadList(reader, "Skills", ret.Skills, n => Melvitor.ObjectType.ReadString(n));
            ReadList(reader, "RoleSkills", ret.RoleSkills, n => (SkillItem)CoreModelFormatter.SkillItemTypeInfo.Read(n));
            ReadList(reader, "PassivitySkills", ret.PassivitySkills, n => Melvitor.ObjectType.ReadString(n));
            ret.BattlePos = Melvitor.ObjectType.ReadInt32(reader.Node("BattlePos"));
            ReadList(reader, "Buff", ret.Buff, n => (UnitBuffInfo)BattleModelFormatter.UnitBuffInfoTypeInfo.Read(n));
            ret.IsEnemy = Melvitor.ObjectType.ReadBoolean(reader.Node("IsEnemy"));
            ret.HasNtrIcon = Melvitor.ObjectType.ReadBoolean(reader.Node("HasNtrIcon"));
            ret.IsNpc = Melvitor.ObjectType.ReadBoolean(reader.Node("IsNpc"));
            ret.IsDeath = Melvitor.ObjectType.ReadBoolean(reader.Node("IsDeath"));
            ret.ActPoint = Melvitor.ObjectType.ReadInt32(reader.Node("ActPoint"));
            ret.MaxActPoint = Melvitor.ObjectType.ReadInt32(reader.Node("MaxActPoint"));
            ret.TacticsLv = Melvitor.ObjectType.ReadInt32(reader.Node("TacticsLv"));
            // Target lists are read as nested units through the UnitProps formatter, recursing
            // into the same kind of data.
            ReadList(reader, "TargetUnit", ret.TargetUnit, n => (UnitProps)BattleModelFormatter.UnitPropsTypeInfo.Read(n));
            ReadList(reader, "MainUnit", ret.MainUnit, n => (UnitProps)BattleModelFormatter.UnitPropsTypeInfo.Read(n));
            ReadList(reader, "NodeUnit", ret.NodeUnit, n => (UnitProps)BattleModelFormatter.UnitPropsTypeInfo.Read(n));
            // Attr is read as a whole, with earlier extra-skill and domain bonuses already in it.
            // No add method runs again on load, so ExtraSkills and DomanialLevel are restored only
            // as records.
            ret.Attr = (AllAttrValue)AttributeModelFormatter.AllAttrValueTypeInfo.Read(reader.Node("Attr"));
            ret.Sex = (SexType)Melvitor.ObjectType.ReadEnum(reader.Node("Sex"), typeof(SexType));
            ret.Url = Melvitor.ObjectType.ReadString(reader.Node("Url"));
            ret.MyUrl = Melvitor.ObjectType.ReadString(reader.Node("MyUrl"));
            ret.Icon = Melvitor.ObjectType.ReadString(reader.Node("Icon"));
            ret.Shape = (RoleShapeInfo)CoreModelFormatter.RoleShapeInfoTypeInfo.Read(reader.Node("Shape"));
            ret.ShapeAvatar = (RoleShapeAvatarInfo)CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.Read(reader.Node("ShapeAvatar"));
            ret.ShapeBmAvatar = (RoleShapeBmAvatarInfo)CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.Read(reader.Node("ShapeBmAvatar"));
            ret.ElementType = (CharacterElementType)Melvitor.ObjectType.ReadEnum(reader.Node("ElementType"), typeof(CharacterElementType));
            ret.Lv = Melvitor.ObjectType.ReadInt32(reader.Node("Lv"));
            ReadList(reader, "UseSkills", ret.UseSkills, n => Melvitor.ObjectType.ReadString(n));
            ReadList(reader, "TriggerBuffs", ret.TriggerBuffs, n => Melvitor.ObjectType.ReadString(n));
            ret.isKillTarget = Melvitor.ObjectType.ReadBoolean(reader.Node("isKillTarget"));
            ret.LastDamage = Melvitor.ObjectType.ReadInt32(reader.Node("LastDamage"));
            ReadList(reader, "LoadItem", ret.LoadItem, n => Melvitor.ObjectType.ReadString(n));
            ret.ChangeId = Melvitor.ObjectType.ReadString(reader.Node("ChangeId"));
            ret.condType = Melvitor.ObjectType.ReadInt32(reader.Node("condType"));
            ReadList(reader, "condArgs", ret.condArgs, n => Melvitor.ObjectType.ReadString(n));
            ret.ActCount = Melvitor.ObjectType.ReadInt32(reader.Node("ActCount"));
            ret.UseSkillCount = Melvitor.ObjectType.ReadInt32(reader.Node("UseSkillCount"));
            ReadList(reader, "ExtraSkills", ret.ExtraSkills, n => Melvitor.ObjectType.ReadString(n));
            ret.IsChanged = Melvitor.ObjectType.ReadBoolean(reader.Node("IsChanged"));
            ret.Domanial = Melvitor.ObjectType.ReadString(reader.Node("Domanial"));
            ret.UnitUid = Melvitor.ObjectType.ReadString(reader.Node("UnitUid"));
            ret.Scale = Melvitor.ObjectType.ReadInt32(reader.Node("Scale"));
            ReadList(reader, "Shield", ret.Shield, n => (ShieldInfo)BattleModelFormatter.ShieldInfoTypeInfo.Read(n));
            ret.Key = Melvitor.ObjectType.ReadString(reader.Node("Key"));
            ReadList(reader, "SkillTypeSort", ret.SkillTypeSort, n => Melvitor.ObjectType.ReadInt32(n));
            ReadList(reader, "TaoluIds", ret.TaoluIds, n => Melvitor.ObjectType.ReadString(n));
            ret.ControlCount.Clear();
            ReadList(reader, "ControlCount", ret.ControlCount, n => Melvitor.ObjectType.ReadInt32(n));
            ret.ControlBeatkCount = Melvitor.ObjectType.ReadInt32(reader.Node("ControlBeatkCount"));
            ret.AbnormalCount.Clear();
            ReadList(reader, "AbnormalCount", ret.AbnormalCount, n => Melvitor.ObjectType.ReadInt32(n));
            ret.AbnormalBeatkCount1 = Melvitor.ObjectType.ReadInt32(reader.Node("AbnormalBeatkCount1"));
            ret.HuangtiaoCd = Melvitor.ObjectType.ReadInt32(reader.Node("HuangtiaoCd"));
            ret.LastAbnormalHarm.Clear();
            ReadList(reader, "LastAbnormalHarm", ret.LastAbnormalHarm, n => Melvitor.ObjectType.ReadInt32(n));
            ret.isAction = Melvitor.ObjectType.ReadBoolean(reader.Node("isAction"));
            ret.TempAtkAttr = (AttrTypes)Melvitor.ObjectType.ReadEnum(reader.Node("TempAtkAttr"), typeof(AttrTypes));
            ReadList(reader, "ExtraSkillEffect", ret.ExtraSkillEffect, n => (ExtraSkillEffect)BattleModelFormatter.ExtraSkillEffectTypeInfo.Read(n));
            ReadList(reader, "ExtraPassivitySkillEffect", ret.ExtraPassivitySkillEffect, n => (ExtraSkillEffect)BattleModelFormatter.ExtraSkillEffectTypeInfo.Read(n));
            ReadList(reader, "FightBag", ret.FightBag, n => (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(n));
            ret.SkillApCost1 = Melvitor.ObjectType.ReadInt32(reader.Node("SkillApCost1"));
            ret.SkillApCost2 = Melvitor.ObjectType.ReadInt32(reader.Node("SkillApCost2"));
            ret.DrugApCost = Melvitor.ObjectType.ReadInt32(reader.Node("DrugApCost"));
            ret.MonsterId = Melvitor.ObjectType.ReadString(reader.Node("MonsterId"));
            ret.MonsterType = Melvitor.ObjectType.ReadString(reader.Node("MonsterType"));
            ret.DomanialLevel = Melvitor.ObjectType.ReadInt32(reader.Node("DomanialLevel"));
            ReadList(reader, "SkillUselimits", ret.SkillUselimits, n => (SkillUselimitInfo)MonsterModelFormatter.SkillUselimitInfoTypeInfo.Read(n));
            ReadList(reader, "OtValue", ret.OtValue, n => (OtValue)BattleModelFormatter.OtValueTypeInfo.Read(n));
            ReadList(reader, "LastSkillTypeHarmValue", ret.LastSkillTypeHarmValue, n => (OtValue)BattleModelFormatter.OtValueTypeInfo.Read(n));
            return ret;
        }

        public static void WriteUnitProps(Melvitor.IDataWriter writer, object value)
        {
            // A value that is not a UnitProps makes the cast throw. A null value writes nothing at
            // all, not even empty nodes.
            var props = (UnitProps)value;
            if (props == null)
                return;
            Melvitor.ObjectType.WriteString(writer.Node("Name"), props.Name);
            Melvitor.ObjectType.WriteString(writer.Node("RoleId"), props.RoleId);
            Melvitor.ObjectType.WriteString(writer.Node("Atk"), props.Atk);
            WriteList(writer, "Skills", props.Skills, (arr, o) => Melvitor.ObjectType.WriteString(arr.Item(), o));
            WriteList(writer, "RoleSkills", props.RoleSkills, (arr, o) => CoreModelFormatter.SkillItemTypeInfo.Write(arr.Item(), o));
            WriteList(writer, "PassivitySkills", props.PassivitySkills, (arr, o) => Melvitor.ObjectType.WriteString(arr.Item(), o));
            Melvitor.ObjectType.WriteInt32(writer.Node("BattlePos"), props.BattlePos);
            WriteList(writer, "Buff", props.Buff, (arr, o) => BattleModelFormatter.UnitBuffInfoTypeInfo.Write(arr.Item(), o));
            Melvitor.ObjectType.WriteBoolean(writer.Node("IsEnemy"), props.IsEnemy);
            Melvitor.ObjectType.WriteBoolean(writer.Node("HasNtrIcon"), props.HasNtrIcon);
            Melvitor.ObjectType.WriteBoolean(writer.Node("IsNpc"), props.IsNpc);
            Melvitor.ObjectType.WriteBoolean(writer.Node("IsDeath"), props.IsDeath);
            Melvitor.ObjectType.WriteInt32(writer.Node("ActPoint"), props.ActPoint);
            Melvitor.ObjectType.WriteInt32(writer.Node("MaxActPoint"), props.MaxActPoint);
            Melvitor.ObjectType.WriteInt32(writer.Node("TacticsLv"), props.TacticsLv);
            WriteList(writer, "TargetUnit", props.TargetUnit, (arr, o) => BattleModelFormatter.UnitPropsTypeInfo.Write(arr.Item(), o));
            WriteList(writer, "MainUnit", props.MainUnit, (arr, o) => BattleModelFormatter.UnitPropsTypeInfo.Write(arr.Item(), o));
            WriteList(writer, "NodeUnit", props.NodeUnit, (arr, o) => BattleModelFormatter.UnitPropsTypeInfo.Write(arr.Item(), o));
            AttributeModelFormatter.AllAttrValueTypeInfo.Write(writer.Node("Attr"), props.Attr);
            Melvitor.ObjectType.WriteEnum(writer.Node("Sex"), props.Sex);
            Melvitor.ObjectType.WriteString(writer.Node("Url"), props.Url);
            Melvitor.ObjectType.WriteString(writer.Node("MyUrl"), props.MyUrl);
            Melvitor.ObjectType.WriteString(writer.Node("Icon"), props.Icon);
            CoreModelFormatter.RoleShapeInfoTypeInfo.Write(writer.Node("Shape"), props.Shape);
            CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.Write(writer.Node("ShapeAvatar"), props.ShapeAvatar);
            CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.Write(writer.Node("ShapeBmAvatar"), props.ShapeBmAvatar);
            Melvitor.ObjectType.WriteEnum(writer.Node("ElementType"), props.ElementType);
            Melvitor.ObjectType.WriteInt32(writer.Node("Lv"), props.Lv);
            WriteList(writer, "UseSkills", props.UseSkills, (arr, o) => Melvitor.ObjectType.WriteString(arr.Item(), o));
            WriteList(writer, "TriggerBuffs", props.TriggerBuffs, (arr, o) => Melvitor.ObjectType.WriteString(arr.Item(), o));
            Melvitor.ObjectType.WriteBoolean(writer.Node("isKillTarget"), props.isKillTarget);
            Melvitor.ObjectType.WriteInt32(writer.Node("LastDamage"), props.LastDamage);
            WriteList(writer, "LoadItem", props.LoadItem, (arr, o) => Melvitor.ObjectType.WriteString(arr.Item(), o));
            Melvitor.ObjectType.WriteString(writer.Node("ChangeId"), props.ChangeId);
            Melvitor.ObjectType.WriteInt32(writer.Node("condType"), props.condType);
            WriteList(writer, "condArgs", props.condArgs, (arr, o) => Melvitor.ObjectType.WriteString(arr.Item(), o));
            Melvitor.ObjectType.WriteInt32(writer.Node("ActCount"), props.ActCount);
            Melvitor.ObjectType.WriteInt32(writer.Node("UseSkillCount"), props.UseSkillCount);
            WriteList(writer, "ExtraSkills", props.ExtraSkills, (arr, o) => Melvitor.ObjectType.WriteString(arr.Item(), o));
            Melvitor.ObjectType.WriteBoolean(writer.Node("IsChanged"), props.IsChanged);
            Melvitor.ObjectType.WriteString(writer.Node("Domanial"), props.Domanial);
            Melvitor.ObjectType.WriteString(writer.Node("UnitUid"), props.UnitUid);
            Melvitor.ObjectType.WriteInt32(writer.Node("Scale"), props.Scale);
            WriteList(writer, "Shield", props.Shield, (arr, o) => BattleModelFormatter.ShieldInfoTypeInfo.Write(arr.Item(), o));
            Melvitor.ObjectType.WriteString(writer.Node("Key"), props.Key);
            WriteList(writer, "SkillTypeSort", props.SkillTypeSort, (arr, o) => Melvitor.ObjectType.WriteInt32(arr.Item(), o));
            WriteList(writer, "TaoluIds", props.TaoluIds, (arr, o) => Melvitor.ObjectType.WriteString(arr.Item(), o));
            WriteList(writer, "ControlCount", props.ControlCount, (arr, o) => Melvitor.ObjectType.WriteInt32(arr.Item(), o));
            Melvitor.ObjectType.WriteInt32(writer.Node("ControlBeatkCount"), props.ControlBeatkCount);
            WriteList(writer, "AbnormalCount", props.AbnormalCount, (arr, o) => Melvitor.ObjectType.WriteInt32(arr.Item(), o));
            Melvitor.ObjectType.WriteInt32(writer.Node("AbnormalBeatkCount1"), props.AbnormalBeatkCount1);
            Melvitor.ObjectType.WriteInt32(writer.Node("HuangtiaoCd"), props.HuangtiaoCd);
            WriteList(writer, "LastAbnormalHarm", props.LastAbnormalHarm, (arr, o) => Melvitor.ObjectType.WriteInt32(arr.Item(), o));
            Melvitor.ObjectType.WriteBoolean(writer.Node("isAction"), props.isAction);
            Melvitor.ObjectType.WriteEnum(writer.Node("TempAtkAttr"), props.TempAtkAttr);
            WriteList(writer, "ExtraSkillEffect", props.ExtraSkillEffect, (arr, o) => BattleModelFormatter.ExtraSkillEffectTypeInfo.Write(arr.Item(), o));
            WriteList(writer, "ExtraPassivitySkillEffect", props.ExtraPassivitySkillEffect, (arr, o) => BattleModelFormatter.ExtraSkillEffectTypeInfo.Write(arr.Item(), o));
            WriteList(writer, "FightBag", props.FightBag, (arr, o) => InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arr.Item(), o));
            Melvitor.ObjectType.WriteInt32(writer.Node("SkillApCost1"), props.SkillApCost1);
            Melvitor.ObjectType.WriteInt32(writer.Node("SkillApCost2"), props.SkillApCost2);
            Melvitor.ObjectType.WriteInt32(writer.Node("DrugApCost"), props.DrugApCost);
            Melvitor.ObjectType.WriteString(writer.Node("MonsterId"), props.MonsterId);
            Melvitor.ObjectType.WriteString(writer.Node("MonsterType"), props.MonsterType);
            Melvitor.ObjectType.WriteInt32(writer.Node("DomanialLevel"), props.DomanialLevel);
            WriteList(writer, "SkillUselimits", props.SkillUselimits, (arr, o) => MonsterModelFormatter.SkillUselimitInfoTypeInfo.Write(arr.Item(), o));
            WriteList(writer, "OtValue", props.OtValue, (arr, o) => BattleModelFormatter.OtValueTypeInfo.Write(arr.Item(), o));
            WriteList(writer, "LastSkillTypeHarmValue", props.LastSkillTypeHarmValue, (arr, o) => BattleModelFormatter.OtValueTypeInfo.Write(arr.Item(), o));
        }

        /// <summary>
        /// Copies source into target, or into a new unit when target is null. A null source gives a
        /// new blank unit when autoNew is set and null otherwise, and target is left alone in both
        /// cases.
        /// </summary>
        public static object CloneUnitProps(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new UnitProps();
                return null;
            }
            var src = (UnitProps)source;
            // Reusing target keeps its list objects: CloneList clears and refills them, so any
            // references to target's lists held elsewhere see the copied contents.
            var ret = target != null ? (UnitProps)target : new UnitProps();
            ret.Name = src.Name;
            ret.RoleId = src.RoleId;
            ret.Atk = src.Atk;
            // String and int lists copy their items directly. Object lists pass each element to
            // the formatter's Clone with a null target.
            CloneList(src.Skills, ret.Skills, o => o);
            CloneList(src.RoleSkills, ret.RoleSkills, o => (SkillItem)CoreModelFormatter.SkillItemTypeInfo.Clone(o, null, autoNew));
            CloneList(src.PassivitySkills, ret.PassivitySkills, o => o);
            ret.BattlePos = src.BattlePos;
            CloneList(src.Buff, ret.Buff, o => (UnitBuffInfo)BattleModelFormatter.UnitBuffInfoTypeInfo.Clone(o, null, autoNew));
            ret.IsEnemy = src.IsEnemy;
            ret.HasNtrIcon = src.HasNtrIcon;
            ret.IsNpc = src.IsNpc;
            ret.IsDeath = src.IsDeath;
            ret.ActPoint = src.ActPoint;
            ret.MaxActPoint = src.MaxActPoint;
            ret.TacticsLv = src.TacticsLv;
            CloneList(src.TargetUnit, ret.TargetUnit, o => (UnitProps)BattleModelFormatter.UnitPropsTypeInfo.Clone(o, null, autoNew));
            CloneList(src.MainUnit, ret.MainUnit, o => (UnitProps)BattleModelFormatter.UnitPropsTypeInfo.Clone(o, null, autoNew));
            CloneList(src.NodeUnit, ret.NodeUnit, o => (UnitProps)BattleModelFormatter.UnitPropsTypeInfo.Clone(o, null, autoNew));
            ret.Attr = (AllAttrValue)AttributeModelFormatter.AllAttrValueTypeInfo.Clone(src.Attr, null, autoNew);
            ret.Sex = src.Sex;
            ret.Url = src.Url;
            ret.MyUrl = src.MyUrl;
            ret.Icon = src.Icon;
            ret.Shape = (RoleShapeInfo)CoreModelFormatter.RoleShapeInfoTypeInfo.Clone(src.Shape, null, autoNew);
            ret.ShapeAvatar = (RoleShapeAvatarInfo)CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.Clone(src.ShapeAvatar, null, autoNew);
            ret.ShapeBmAvatar = (RoleShapeBmAvatarInfo)CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.Clone(src.ShapeBmAvatar, null, autoNew);
            ret.ElementType = src.ElementType;
            ret.Lv = src.Lv;
            CloneList(src.UseSkills, ret.UseSkills, o => o);
            CloneList(src.TriggerBuffs, ret.TriggerBuffs, o => o);
            ret.isKillTarget = src.isKillTarget;
            ret.LastDamage = src.LastDamage;
            CloneList(src.LoadItem, ret.LoadItem, o => o);
            ret.ChangeId = src.ChangeId;
            ret.condType = src.condType;
            CloneList(src.condArgs, ret.condArgs, o => o);
            ret.ActCount = src.ActCount;
            ret.UseSkillCount = src.UseSkillCount;
            CloneList(src.ExtraSkills, ret.ExtraSkills, o => o);
            ret.IsChanged = src.IsChanged;
            ret.Domanial = src.Domanial;
            ret.UnitUid = src.UnitUid;
            ret.Scale = src.Scale;
            CloneList(src.Shield, ret.Shield, o => (ShieldInfo)BattleModelFormatter.ShieldInfoTypeInfo.Clone(o, null, autoNew));
            ret.Key = src.Key;
            CloneList(src.SkillTypeSort, ret.SkillTypeSort, o => o);
            CloneList(src.TaoluIds, ret.TaoluIds, o => o);
            // The six-slot counters take the source's entries, so the copy has the source's
            // length, not necessarily six.
            CloneList(src.ControlCount, ret.ControlCount, o => o);
            ret.ControlBeatkCount = src.ControlBeatkCount;
            CloneList(src.AbnormalCount, ret.AbnormalCount, o => o);
            ret.AbnormalBeatkCount1 = src.AbnormalBeatkCount1;
            ret.HuangtiaoCd = src.HuangtiaoCd;
            CloneList(src.LastAbnormalHarm, ret.LastAbnormalHarm, o => o);
            ret.isAction = src.isAction;
            ret.TempAtkAttr = src.TempAtkAttr;
            CloneList(src.ExtraSkillEffect, ret.ExtraSkillEffect, o => (ExtraSkillEffect)BattleModelFormatter.ExtraSkillEffectTypeInfo.Clone(o, null, autoNew));
            CloneList(src.ExtraPassivitySkillEffect, ret.ExtraPassivitySkillEffect, o => (ExtraSkillEffect)BattleModelFormatter.ExtraSkillEffectTypeInfo.Clone(o, null, autoNew));
            CloneList(src.FightBag, ret.FightBag, o => (PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(o, null, autoNew));
            ret.SkillApCost1 = src.SkillApCost1;
            ret.SkillApCost2 = src.SkillApCost2;
            ret.DrugApCost = src.DrugApCost;
            ret.MonsterId = src.MonsterId;
            ret.MonsterType = src.MonsterType;
            ret.DomanialLevel = src.DomanialLevel;
            CloneList(src.SkillUselimits, ret.SkillUselimits, o => (SkillUselimitInfo)MonsterModelFormatter.SkillUselimitInfoTypeInfo.Clone(o, null, autoNew));
            CloneList(src.OtValue, ret.OtValue, o => (OtValue)BattleModelFormatter.OtValueTypeInfo.Clone(o, null, autoNew));
            CloneList(src.LastSkillTypeHarmValue, ret.LastSkillTypeHarmValue, o => (OtValue)BattleModelFormatter.OtValueTypeInfo.Clone(o, null, autoNew));
            return ret;
        }

        /// <summary>
        /// Compares the same named set of fields as the other routines. Lists must match in length
        /// and element by element in order, so ["a","b"] and ["b","a"] are unequal, and fields
        /// outside the set do not affect the result.
        /// </summary>
        public static bool ObjectEqualsUnitProps(object obj1, object obj2)
        {
            var left = (UnitProps)obj1;
            var right = (UnitProps)obj2;
            // Two nulls are equal and a null against a unit is not; an argument that is not a
            // UnitProps makes the cast throw.
            if (left == null && right == null)
                return true;
            if (left == null || right == null)
                return false;
            // The == operator on C# strings compares by value, so two equal strings created
            // separately match.
            if (left.Name != right.Name) return false;
            if (left.RoleId != right.RoleId) return false;
            if (left.Atk != right.Atk) return false;
            // Each list field goes straight to ListEquals, which reads Count on both lists, so
            // neither unit may hold a null list here.
            if (!ListEquals(left.Skills, right.Skills, (x, y) => x == y)) return false;
            if (!ListEquals(left.RoleSkills, right.RoleSkills, (x, y) => CoreModelFormatter.SkillItemTypeInfo.ObjectEquals(x, y))) return false;
            if (!ListEquals(left.PassivitySkills, right.PassivitySkills, (x, y) => x == y)) return false;
            if (left.BattlePos != right.BattlePos) return false;
            if (!ListEquals(left.Buff, right.Buff, (x, y) => BattleModelFormatter.UnitBuffInfoTypeInfo.ObjectEquals(x, y))) return false;
            if (left.IsEnemy != right.IsEnemy) return false;
            if (left.HasNtrIcon != right.HasNtrIcon) return false;
            if (left.IsNpc != right.IsNpc) return false;
            if (left.IsDeath != right.IsDeath) return false;
            if (left.ActPoint != right.ActPoint) return false;
            if (left.MaxActPoint != right.MaxActPoint) return false;
            if (left.TacticsLv != right.TacticsLv) return false;
            if (!ListEquals(left.TargetUnit, right.TargetUnit, (x, y) => BattleModelFormatter.UnitPropsTypeInfo.ObjectEquals(x, y))) return false;
            if (!ListEquals(left.MainUnit, right.MainUnit, (x, y) => BattleModelFormatter.UnitPropsTypeInfo.ObjectEquals(x, y))) return false;
            if (!ListEquals(left.NodeUnit, right.NodeUnit, (x, y) => BattleModelFormatter.UnitPropsTypeInfo.ObjectEquals(x, y))) return false;
            if (!AttributeModelFormatter.AllAttrValueTypeInfo.ObjectEquals(left.Attr, right.Attr)) return false;
            if (left.Sex != right.Sex) return false;
            if (left.Url != right.Url) return false;
            if (left.MyUrl != right.MyUrl) return false;
            if (left.Icon != right.Icon) return false;
            if (!CoreModelFormatter.RoleShapeInfoTypeInfo.ObjectEquals(left.Shape, right.Shape)) return false;
            if (!CoreModelFormatter.RoleShapeAvatarInfoTypeInfo.ObjectEquals(left.ShapeAvatar, right.ShapeAvatar)) return false;
            if (!CoreModelFormatter.RoleShapeBmAvatarInfoTypeInfo.ObjectEquals(left.ShapeBmAvatar, right.ShapeBmAvatar)) return false;
            if (left.ElementType != right.ElementType) return false;
            if (left.Lv != right.Lv) return false;
            if (!ListEquals(left.UseSkills, right.UseSkills, (x, y) => x == y)) return false;
            if (!ListEquals(left.TriggerBuffs, right.TriggerBuffs, (x, y) => x == y)) return false;
            if (left.isKillTarget != right.isKillTarget) return false;
            if (left.LastDamage != right.LastDamage) return false;
            if (!ListEquals(left.LoadItem, right.LoadItem, (x, y) => x == y)) return false;
            if (left.ChangeId != right.ChangeId) return false;
            if (left.condType != right.condType) return false;
            if (!ListEquals(left.condArgs, right.condArgs, (x, y) => x == y)) return false;
            if (left.ActCount != right.ActCount) return false;
            if (left.UseSkillCount != right.UseSkillCount) return false;
            if (!ListEquals(left.ExtraSkills, right.ExtraSkills, (x, y) => x == y)) return false;
            if (left.IsChanged != right.IsChanged) return false;
            if (left.Domanial != right.Domanial) return false;
            if (left.UnitUid != right.UnitUid) return false;
            if (left.Scale != right.Scale) return false;
            if (!ListEquals(left.Shield, right.Shield, (x, y) => BattleModelFormatter.ShieldInfoTypeInfo.ObjectEquals(x, y))) return false;
            if (left.Key != right.Key) return false;
            if (!ListEquals(left.SkillTypeSort, right.SkillTypeSort, (x, y) => x == y)) return false;
            if (!ListEquals(left.TaoluIds, right.TaoluIds, (x, y) => x == y)) return false;
            if (!ListEquals(left.ControlCount, right.ControlCount, (x, y) => x == y)) return false;
            if (left.ControlBeatkCount != right.ControlBeatkCount) return false;
            if (!ListEquals(left.AbnormalCount, right.AbnormalCount, (x, y) => x == y)) return false;
            if (left.AbnormalBeatkCount1 != right.AbnormalBeatkCount1) return false;
            if (left.HuangtiaoCd != right.HuangtiaoCd) return false;
            if (!ListEquals(left.LastAbnormalHarm, right.LastAbnormalHarm, (x, y) => x == y)) return false;
            if (left.isAction != right.isAction) return false;
            if (left.TempAtkAttr != right.TempAtkAttr) return false;
            if (!ListEquals(left.ExtraSkillEffect, right.ExtraSkillEffect, (x, y) => BattleModelFormatter.ExtraSkillEffectTypeInfo.ObjectEquals(x, y))) return false;
            if (!ListEquals(left.ExtraPassivitySkillEffect, right.ExtraPassivitySkillEffect, (x, y) => BattleModelFormatter.ExtraSkillEffectTypeInfo.ObjectEquals(x, y))) return false;
            if (!ListEquals(left.FightBag, right.FightBag, (x, y) => InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(x, y))) return false;
            if (left.SkillApCost1 != right.SkillApCost1) return false;
            if (left.SkillApCost2 != right.SkillApCost2) return false;
            if (left.DrugApCost != right.DrugApCost) return false;
            if (left.MonsterId != right.MonsterId) return false;
            if (left.MonsterType != right.MonsterType) return false;
            if (left.DomanialLevel != right.DomanialLevel) return false;
            if (!ListEquals(left.SkillUselimits, right.SkillUselimits, (x, y) => MonsterModelFormatter.SkillUselimitInfoTypeInfo.ObjectEquals(x, y))) return false;
            if (!ListEquals(left.OtValue, right.OtValue, (x, y) => BattleModelFormatter.OtValueTypeInfo.ObjectEquals(x, y))) return false;
            if (!ListEquals(left.LastSkillTypeHarmValue, right.LastSkillTypeHarmValue, (x, y) => BattleModelFormatter.OtValueTypeInfo.ObjectEquals(x, y))) return false;
            return true;
        }

        /// <summary>
        /// Passes each field to ex.Exchange under its node name and stores what comes back, so the
        /// exchanger can read, replace or keep each value. The returned object must be of the
        /// field's type, or the cast throws.
        /// </summary>
        public static void ExchangeUnitProps(object obj, Melvitor.IExchange ex)
        {
            var props = (UnitProps)obj;
            if (props == null)
                return;
            props.Name = (string)ex.Exchange("Name", props.Name);
            props.RoleId = (string)ex.Exchange("RoleId", props.RoleId);
            props.Atk = (string)ex.Exchange("Atk", props.Atk);
            // List fields are assigned the returned reference, so the unit can end up holding a
            // list object supplied by the exchanger instead of its own.
            props.Skills = (List<string>)ex.Exchange("Skills", props.Skills);
            props.RoleSkills = (List<SkillItem>)ex.Exchange("RoleSkills", props.RoleSkills);
            props.PassivitySkills = (List<string>)ex.Exchange("PassivitySkills", props.PassivitySkills);
            props.BattlePos = (int)ex.Exchange("BattlePos", props.BattlePos);
            props.Buff = (List<UnitBuffInfo>)ex.Exchange("Buff", props.Buff);
            props.IsEnemy = (bool)ex.Exchange("IsEnemy", props.IsEnemy);
            props.HasNtrIcon = (bool)ex.Exchange("HasNtrIcon", props.HasNtrIcon);
            props.IsNpc = (bool)ex.Exchange("IsNpc", props.IsNpc);
            props.IsDeath = (bool)ex.Exchange("IsDeath", props.IsDeath);
            props.ActPoint = (int)ex.Exchange("ActPoint", props.ActPoint);
            props.MaxActPoint = (int)ex.Exchange("MaxActPoint", props.MaxActPoint);
            props.TacticsLv = (int)ex.Exchange("TacticsLv", props.TacticsLv);
            props.TargetUnit = (List<UnitProps>)ex.Exchange("TargetUnit", props.TargetUnit);
            props.MainUnit = (List<UnitProps>)ex.Exchange("MainUnit", props.MainUnit);
            props.NodeUnit = (List<UnitProps>)ex.Exchange("NodeUnit", props.NodeUnit);
            props.Attr = (AllAttrValue)ex.Exchange("Attr", props.Attr);
            props.Sex = (SexType)ex.Exchange("Sex", props.Sex);
            props.Url = (string)ex.Exchange("Url", props.Url);
            props.MyUrl = (string)ex.Exchange("MyUrl", props.MyUrl);
            props.Icon = (string)ex.Exchange("Icon", props.Icon);
            props.Shape = (RoleShapeInfo)ex.Exchange("Shape", props.Shape);
            props.ShapeAvatar = (RoleShapeAvatarInfo)ex.Exchange("ShapeAvatar", props.ShapeAvatar);
            props.ShapeBmAvatar = (RoleShapeBmAvatarInfo)ex.Exchange("ShapeBmAvatar", props.ShapeBmAvatar);
            props.ElementType = (CharacterElementType)ex.Exchange("ElementType", props.ElementType);
            props.Lv = (int)ex.Exchange("Lv", props.Lv);
            props.UseSkills = (List<string>)ex.Exchange("UseSkills", props.UseSkills);
            props.TriggerBuffs = (List<string>)ex.Exchange("TriggerBuffs", props.TriggerBuffs);
            props.isKillTarget = (bool)ex.Exchange("isKillTarget", props.isKillTarget);
            props.LastDamage = (int)ex.Exchange("LastDamage", props.LastDamage);
            props.LoadItem = (List<string>)ex.Exchange("LoadItem", props.LoadItem);
            props.ChangeId = (string)ex.Exchange("ChangeId", props.ChangeId);
            props.condType = (int)ex.Exchange("condType", props.condType);
            props.condArgs = (List<string>)ex.Exchange("condArgs", props.condArgs);
            props.ActCount = (int)ex.Exchange("ActCount", props.ActCount);
            props.UseSkillCount = (int)ex.Exchange("UseSkillCount", props.UseSkillCount);
            props.ExtraSkills = (List<string>)ex.Exchange("ExtraSkills", props.ExtraSkills);
            props.IsChanged = (bool)ex.Exchange("IsChanged", props.IsChanged);
            props.Domanial = (string)ex.Exchange("Domanial", props.Domanial);
            props.UnitUid = (string)ex.Exchange("UnitUid", props.UnitUid);
            props.Scale = (int)ex.Exchange("Scale", props.Scale);
            props.Shield = (List<ShieldInfo>)ex.Exchange("Shield", props.Shield);
            props.Key = (string)ex.Exchange("Key", props.Key);
            props.SkillTypeSort = (List<int>)ex.Exchange("SkillTypeSort", props.SkillTypeSort);
            props.TaoluIds = (List<string>)ex.Exchange("TaoluIds", props.TaoluIds);
            props.ControlCount = (List<int>)ex.Exchange("ControlCount", props.ControlCount);
            props.ControlBeatkCount = (int)ex.Exchange("ControlBeatkCount", props.ControlBeatkCount);
            props.AbnormalCount = (List<int>)ex.Exchange("AbnormalCount", props.AbnormalCount);
            props.AbnormalBeatkCount1 = (int)ex.Exchange("AbnormalBeatkCount1", props.AbnormalBeatkCount1);
            props.HuangtiaoCd = (int)ex.Exchange("HuangtiaoCd", props.HuangtiaoCd);
            props.LastAbnormalHarm = (List<int>)ex.Exchange("LastAbnormalHarm", props.LastAbnormalHarm);
            props.isAction = (bool)ex.Exchange("isAction", props.isAction);
            props.TempAtkAttr = (AttrTypes)ex.Exchange("TempAtkAttr", props.TempAtkAttr);
            props.ExtraSkillEffect = (List<ExtraSkillEffect>)ex.Exchange("ExtraSkillEffect", props.ExtraSkillEffect);
            props.ExtraPassivitySkillEffect = (List<ExtraSkillEffect>)ex.Exchange("ExtraPassivitySkillEffect", props.ExtraPassivitySkillEffect);
            props.FightBag = (List<PlayerInventoryItem>)ex.Exchange("FightBag", props.FightBag);
            props.SkillApCost1 = (int)ex.Exchange("SkillApCost1", props.SkillApCost1);
            props.SkillApCost2 = (int)ex.Exchange("SkillApCost2", props.SkillApCost2);
            props.DrugApCost = (int)ex.Exchange("DrugApCost", props.DrugApCost);
            props.MonsterId = (string)ex.Exchange("MonsterId", props.MonsterId);
            props.MonsterType = (string)ex.Exchange("MonsterType", props.MonsterType);
            props.DomanialLevel = (int)ex.Exchange("DomanialLevel", props.DomanialLevel);
            props.SkillUselimits = (List<SkillUselimitInfo>)ex.Exchange("SkillUselimits", props.SkillUselimits);
            props.OtValue = (List<OtValue>)ex.Exchange("OtValue", props.OtValue);
            props.LastSkillTypeHarmValue = (List<OtValue>)ex.Exchange("LastSkillTypeHarmValue", props.LastSkillTypeHarmValue);
        }

        static void ReadList<T>(Melvitor.IDataReader reader, string name, List<T> list, Func<Melvitor.IDataReader, T> read)
        {
            // The stored items replace what the list holds, as in CloneList: the constructor
            // pre-fills the per-type counters with six slots, which must not be kept in front of
            // the stored ones.
            list.Clear();
            // Items are appended in node order, so list order survives a WriteList and ReadList
            // round trip.
            foreach (Melvitor.IDataReader node in reader.Nodes(name))
            {
                list.Add(read(node));
            }
        }

        /// <summary>
        /// Writes an array node declared with the list's length and finishes it after the items. A
        /// null list is written as a finished empty array, so it reads back as an empty list, not
        /// null.
        /// </summary>
        static void WriteList<T>(Melvitor.IDataWriter writer, string name, List<T> list, Action<Melvitor.IDataArrayWriter, T> write)
        {
            if (list == null)
            {
                writer.Nodes(name, 0).Finish();
                return;
            }
            // The declared count comes from list.Count, so the list must not change while its
            // items are being written.
            Melvitor.IDataArrayWriter arrayWriter = writer.Nodes(name, list.Count);
            foreach (var item in list)
            {
                write(arrayWriter, item);
            }
            arrayWriter.Finish();
        }

        /// <summary>
        /// Clears target and refills it with cloned items in source order. Source must not be null
        /// and must be a different list from target, because target is cleared before source is
        /// read.
        /// </summary>
        static void CloneList<T>(List<T> source, List<T> target, Func<T, T> clone)
        {
            target.Clear();
            foreach (var item in source)
            {
                target.Add(clone(item));
            }
        }

        /// <summary>
        /// Compares in order: differing counts fail at once, and the first unequal pair ends the
        /// check. Two empty lists are equal.
        /// </summary>
        static bool ListEquals<T>(List<T> left, List<T> right, Func<T, T, bool> equals)
        {
            if (left.Count != right.Count)
                return false;
            for (int i = 0; i < left.Count; i++)
            {
                if (!equals(left[i], right[i]))
                    return false;
            }
            return true;
        }

        #endregion
    }
}
