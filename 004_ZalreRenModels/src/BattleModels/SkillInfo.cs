/*
 * Holds one skill's configuration as public fields and supplies object-typed static methods that
 * read, write, clone, compare and exchange it field by field. Those static methods walk the same
 * field list in the same order, so a new field has to be added to each of them to pass through
 * every path. Up to three combo slots are stored as parallel numbered fields (no suffix, then 1,
 * then 2). The instance getters gather the usable slots into lists that are built on first call
 * and cached in private fields. Two other getters resolve string keys through DataStorage into
 * related objects.
 */
namespace ZalreRen.Models.BattleModels
{
    using System;
    using System.Collections.Generic;
    using Melvitor;
    using Melvitor.Helpers;
    using Melvitor.Rex;
    using Melvitor.Synchonizing;
    using ZalreRen.Models.AttributeModel;

    /// <summary>
    /// 技能信息
    /// </summary>
    public class SkillInfo
    {
        public string Id;
        public string Name;
        public string FloatName;
        public string Desc;
        public string EasyDesc;
        public string Icon;
        public string SketchIcon;
        public string Rescue;
        public string SkillId;
        public string SkillEqExId;
        public int Level;
        public int Type;
        public int Quality;
        /// <summary>
        /// List fields start as empty lists, so ReadSkillInfo can append to them directly and
        /// CloneSkillInfo and ObjectEqualsSkillInfo can call Clear and Count without null checks.
        /// Only WriteSkillInfo tolerates a null list, which it writes as an empty array.
        /// </summary>
        public List<AttrItem> Attr = new List<AttrItem>();
        /// <summary>
        /// A single nested object that is read, written, cloned and compared through its own
        /// formatter entry rather than field by field here.
        /// </summary>
        public XinFaChangeAttrInfo ChangeAttr;
        public List<UpSkillCost> UpCost = new List<UpSkillCost>();
        public List<UpSkillCost> UseCost = new List<UpSkillCost>();
        public string EffectGroup;
        public int ActPoint;
        public bool IsItemSkill;
        public bool IsAll;
        public List<int> UnlockTypes = new List<int>();
        public bool IsFriend;
        public List<string> ComboSkills = new List<string>();
        /// <summary>
        /// Key looked up by GetcondSkillObject. Within this class, condType, condArgs and
        /// condTacticsLv beside it are only stored and carried through the static methods.
        /// </summary>
        public string condSkill;
        public int condType;
        public List<string> condArgs = new List<string>();
        public int condTacticsLv;
        #region 连击时间
        /// <summary>
        /// Slot 0 of three combo slots. ComboCdTimem, SkillComboTimeSucc, SkillComboTimePerfect and
        /// FrameArrivalm belong together. The fields suffixed 1 and 2 form slots 1 and 2 with the
        /// same layout, except that those slots have no Fail entry.
        /// </summary>
        public int ComboCdTimem;
        /// <summary>
        /// Only slot 0 has a Fail entry, and none of the list getters read it; it is only
        /// serialized, cloned, compared and exchanged.
        /// </summary>
        public SkillComboTimeInfo SkillComboTimeFail;
        /// <summary>
        /// A slot counts in GetComboTimeList only when this entry and the matching Perfect entry
        /// are both non-null and both have Minm and Maxm above zero.
        /// </summary>
        public SkillComboTimeInfo SkillComboTimeSucc;
        public SkillComboTimeInfo SkillComboTimePerfect;
        public int FrameArrivalm;
        public int ComboCdTimem1;
        public SkillComboTimeInfo SkillComboTimeSucc1;
        public SkillComboTimeInfo SkillComboTimePerfect1;
        public int FrameArrivalm1;
        public int ComboCdTimem2;
        public SkillComboTimeInfo SkillComboTimeSucc2;
        public SkillComboTimeInfo SkillComboTimePerfect2;
        public int FrameArrivalm2;
        #endregion
        public string Combo;
        public string SkillTipsDes;
        public List<string> TypeDescs = new List<string>();
        /// <summary>
        /// Key resolved by GetLvDescObject. NextLvDescs and TypeDescs are stored lists that no
        /// getter here consults.
        /// </summary>
        public string LvDesc;
        public List<SkillNextDesc> NextLvDescs = new List<SkillNextDesc>();
        public List<string> ExtraEffectGroups = new List<string>();
        public int ExtraActPoint;

        /// <summary>
        /// Cache for GetComboTimeList, null until the first call. Nothing in this class resets it,
        /// so slot fields changed afterwards, by CloneSkillInfo into this object or by
        /// ExchangeSkillInfo, do not show up in later results.
        /// </summary>
        private List<ComboTimeInfo> _comboTimes;
        /// <summary>
        /// Caches for GetFrameArrivalList and GetComboCdTimeList, with the same build-once
        /// behaviour. None of the three caches is copied by CloneSkillInfo or compared by
        /// ObjectEqualsSkillInfo.
        /// </summary>
        private List<int> _frameArrival;
        private List<int> _comboCdTime;

        /// <summary>
        /// 取得连击时间列表
        /// </summary>
        /// <returns></returns>
        public List<ComboTimeInfo> GetComboTimeList()
        {
            // The list is built on the first call only. After that the same list instance is
            // returned, so a caller that adds or removes items changes what every later caller
            // sees.
            if (_comboTimes == null)
            {
                // When no slot qualifies, an empty list rather than null is cached, so
                // GetComboCount returns 0 and the slot checks below do not run again.
                _comboTimes = new List<ComboTimeInfo>();

                // 有1个连击
                if (SkillComboTimeSucc != null && SkillComboTimeSucc.Minm > 0 && SkillComboTimeSucc.Maxm > 0 &&
                    SkillComboTimePerfect != null && SkillComboTimePerfect.Minm > 0 && SkillComboTimePerfect.Maxm > 0)
                {
                    // Slot 0 qualifies only when all four bounds are positive. A zero or negative
                    // Minm or Maxm in either entry, or a missing entry, drops the whole slot.
                    // Example: Succ with Minm 5 and Maxm 10 plus Perfect with Minm 0 and Maxm 8
                    // adds nothing here.
                    ComboTimeInfo comboInfo = new ComboTimeInfo();
                    comboInfo.Succ = SkillComboTimeSucc;
                    comboInfo.Perfect = SkillComboTimePerfect;
                    _comboTimes.Add(comboInfo);
                }

                // 有2个连击
                if (SkillComboTimeSucc1 != null && SkillComboTimeSucc1.Minm > 0 && SkillComboTimeSucc1.Maxm > 0 &&
                    SkillComboTimePerfect1 != null && SkillComboTimePerfect1.Minm > 0 && SkillComboTimePerfect1.Maxm > 0)
                {
                    // Slot 1 is checked independently of slot 0, so list positions do not always
                    // match slot numbers. If slot 0 fails and slot 1 passes, slot 1 becomes
                    // element 0 and GetComboCount returns 1.
                    ComboTimeInfo comboInfo = new ComboTimeInfo();
                    comboInfo.Succ = SkillComboTimeSucc1;
                    comboInfo.Perfect = SkillComboTimePerfect1;
                    _comboTimes.Add(comboInfo);
                }

                // 有3个连击
                if (SkillComboTimeSucc2 != null && SkillComboTimeSucc2.Minm > 0 && SkillComboTimeSucc2.Maxm > 0 &&
                    SkillComboTimePerfect2 != null && SkillComboTimePerfect2.Minm > 0 && SkillComboTimePerfect2.Maxm > 0)
                {
                    // Slot 2 uses the same test. With all three slots valid, the list holds slots
                    // 0, 1 and 2 in that order.
                    ComboTimeInfo comboInfo = new ComboTimeInfo();
                    comboInfo.Succ = SkillComboTimeSucc2;
                    comboInfo.Perfect = SkillComboTimePerfect2;
                    _comboTimes.Add(comboInfo);
                }
            }

            // Returns the cached instance itself, not a copy.
            return _comboTimes;
        }

        /// <summary>
        /// 取得连击次数
        /// </summary>
        /// <returns></returns>
        public int GetComboCount()
        {
            // Counts qualifying slots only, giving 0 to 3. It triggers the cached build on the
            // first call, so it reflects the slot fields as they were at that first build.
            return GetComboTimeList().Count;
        }

        /// <summary>
        /// 取得到达帧列表
        /// </summary>
        /// <returns></returns>
        public List<int> GetFrameArrivalList()
        {
            // Built once, like the combo list, from the three FrameArrival fields in slot order.
            if (_frameArrival == null)
            {
                _frameArrival = new List<int>();

                // Zero and negative values are skipped and each field is tested on its own, so
                // positions can shift: FrameArrivalm 0 with FrameArrivalm1 12 gives [12]. This
                // list is filtered separately from GetComboTimeList, so index i here need not
                // belong to the same slot as index i there.
                if (FrameArrivalm > 0)
                {
                    _frameArrival.Add(FrameArrivalm);
                }

                if (FrameArrivalm1 > 0)
                {
                    _frameArrival.Add(FrameArrivalm1);
                }

                if (FrameArrivalm2 > 0)
                {
                    _frameArrival.Add(FrameArrivalm2);
                }
            }

            // Returns the same cached instance on every call; its Count ranges from 0 to 3.
            return _frameArrival;
        }

        /// <summary>
        /// 取得连击冷却时间列表
        /// </summary>
        /// <returns></returns>
        public List<int> GetComboCdTimeList()
        {
            // Same build-once pattern, applied to the three ComboCdTime fields.
            if (_comboCdTime == null)
            {
                _comboCdTime = new List<int>();

                // Only positive cooldowns are kept. ComboCdTimem 0, ComboCdTimem1 30 and
                // ComboCdTimem2 45 yield [30, 45], which are slots 1 and 2 sitting at positions 0
                // and 1.
                if (ComboCdTimem > 0)
                {
                    _comboCdTime.Add(ComboCdTimem);
                }

                if (ComboCdTimem1 > 0)
                {
                    _comboCdTime.Add(ComboCdTimem1);
                }

                if (ComboCdTimem2 > 0)
                {
                    _comboCdTime.Add(ComboCdTimem2);
                }
            }

            return _comboCdTime;
        }

        /// <summary>
        /// 取得前置技能对象
        /// </summary>
        /// <returns></returns>
        public SkillInfo GetcondSkillObject()
        {
            // Looks up condSkill in DataStorage under the SkillInfo type. The as cast yields null
            // instead of throwing when the stored object is not a SkillInfo. The result is not
            // cached, so each call repeats the lookup.
            return DataStorage.GetObject(condSkill, typeof(SkillInfo)) as SkillInfo;
        }

        /// <summary>
        /// 取得等级描述对象
        /// </summary>
        /// <returns></returns>
        public SkillLvDesc GetLvDescObject()
        {
            // Same lookup pattern, keyed by LvDesc and typed as SkillLvDesc, and also repeated on
            // every call.
            return DataStorage.GetObject(LvDesc, typeof(SkillLvDesc)) as SkillLvDesc;
        }

        /// <summary>
        /// 读取技能信息
        /// </summary>
        public static object ReadSkillInfo(IDataReader reader)
        {
            // Starts from a fresh instance whose list fields are already empty lists, so the loops
            // below only append. The private caches stay null and are built from the read values
            // on the first getter call.
            SkillInfo info = new SkillInfo();
            // Each scalar is read from the child node of the same name. These names must match the
            // ones used by WriteSkillInfo and ExchangeSkillInfo for the data to round-trip.
            info.Id = ObjectType.ReadString(reader.Node("Id"));
            info.Name = ObjectType.ReadString(reader.Node("Name"));
            info.FloatName = ObjectType.ReadString(reader.Node("FloatName"));
            info.Desc = ObjectType.ReadString(reader.Node("Desc"));
            info.EasyDesc = ObjectType.ReadString(reader.Node("EasyDesc"));
            info.Icon = ObjectType.ReadString(reader.Node("Icon"));
            info.SketchIcon = ObjectType.ReadString(reader.Node("SketchIcon"));
            info.Rescue = ObjectType.ReadString(reader.Node("Rescue"));
            info.SkillId = ObjectType.ReadString(reader.Node("SkillId"));
            info.SkillEqExId = ObjectType.ReadString(reader.Node("SkillEqExId"));
            info.Level = ObjectType.ReadInt32(reader.Node("Level"));
            info.Type = ObjectType.ReadInt32(reader.Node("Type"));
            info.Quality = ObjectType.ReadInt32(reader.Node("Quality"));
            // Each child under Attr is decoded through the AttrItem formatter entry and appended
            // in document order. The cast throws InvalidCastException if that entry returns a
            // non-null object of another type.
            foreach (IDataReader item in reader.Nodes("Attr"))
            {
                info.Attr.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Read(item));
            }
            // Each single nested object is read from one node. If the formatter returns null, null
            // is stored.
            info.ChangeAttr = (XinFaChangeAttrInfo)BattleModelFormatter.XinFaChangeAttrInfoTypeInfo.Read(reader.Node("ChangeAttr"));
            foreach (IDataReader item in reader.Nodes("UpCost"))
            {
                info.UpCost.Add((UpSkillCost)BattleModelFormatter.UpSkillCostTypeInfo.Read(item));
            }
            foreach (IDataReader item in reader.Nodes("UseCost"))
            {
                info.UseCost.Add((UpSkillCost)BattleModelFormatter.UpSkillCostTypeInfo.Read(item));
            }
            info.EffectGroup = ObjectType.ReadString(reader.Node("EffectGroup"));
            info.ActPoint = ObjectType.ReadInt32(reader.Node("ActPoint"));
            info.IsItemSkill = ObjectType.ReadBoolean(reader.Node("IsItemSkill"));
            info.IsAll = ObjectType.ReadBoolean(reader.Node("IsAll"));
            // Primitive lists decode each child with the matching ObjectType reader and keep child
            // order.
            foreach (IDataReader item in reader.Nodes("UnlockTypes"))
            {
                info.UnlockTypes.Add(ObjectType.ReadInt32(item));
            }
            info.IsFriend = ObjectType.ReadBoolean(reader.Node("IsFriend"));
            foreach (IDataReader item in reader.Nodes("ComboSkills"))
            {
                info.ComboSkills.Add(ObjectType.ReadString(item));
            }
            info.condSkill = ObjectType.ReadString(reader.Node("condSkill"));
            info.condType = ObjectType.ReadInt32(reader.Node("condType"));
            foreach (IDataReader item in reader.Nodes("condArgs"))
            {
                info.condArgs.Add(ObjectType.ReadString(item));
            }
            info.condTacticsLv = ObjectType.ReadInt32(reader.Node("condTacticsLv"));
            // Slot fields are read in groups, in slot order, with each group's cooldown first and
            // its arrival frame last, mirroring the order in WriteSkillInfo.
            info.ComboCdTimem = ObjectType.ReadInt32(reader.Node("ComboCdTimem"));
            info.SkillComboTimeFail = (SkillComboTimeInfo)BattleModelFormatter.SkillComboTimeInfoTypeInfo.Read(reader.Node("SkillComboTimeFail"));
            info.SkillComboTimeSucc = (SkillComboTimeInfo)BattleModelFormatter.SkillComboTimeInfoTypeInfo.Read(reader.Node("SkillComboTimeSucc"));
            info.SkillComboTimePerfect = (SkillComboTimeInfo)BattleModelFormatter.SkillComboTimeInfoTypeInfo.Read(reader.Node("SkillComboTimePerfect"));
            info.FrameArrivalm = ObjectType.ReadInt32(reader.Node("FrameArrivalm"));
            info.ComboCdTimem1 = ObjectType.ReadInt32(reader.Node("ComboCdTimem1"));
            info.SkillComboTimeSucc1 = (SkillComboTimeInfo)BattleModelFormatter.SkillComboTimeInfoTypeInfo.Read(reader.Node("SkillComboTimeSucc1"));
            info.SkillComboTimePerfect1 = (SkillComboTimeInfo)BattleModelFormatter.SkillComboTimeInfoTypeInfo.Read(reader.Node("SkillComboTimePerfect1"));
            info.FrameArrivalm1 = ObjectType.ReadInt32(reader.Node("FrameArrivalm1"));
            info.ComboCdTimem2 = ObjectType.ReadInt32(reader.Node("ComboCdTimem2"));
            info.SkillComboTimeSucc2 = (SkillComboTimeInfo)BattleModelFormatter.SkillComboTimeInfoTypeInfo.Read(reader.Node("SkillComboTimeSucc2"));
            info.SkillComboTimePerfect2 = (SkillComboTimeInfo)BattleModelFormatter.SkillComboTimeInfoTypeInfo.Read(reader.Node("SkillComboTimePerfect2"));
            info.FrameArrivalm2 = ObjectType.ReadInt32(reader.Node("FrameArrivalm2"));
            info.Combo = ObjectType.ReadString(reader.Node("Combo"));
            info.SkillTipsDes = ObjectType.ReadString(reader.Node("SkillTipsDes"));
            foreach (IDataReader item in reader.Nodes("TypeDescs"))
            {
                info.TypeDescs.Add(ObjectType.ReadString(item));
            }
            info.LvDesc = ObjectType.ReadString(reader.Node("LvDesc"));
            foreach (IDataReader item in reader.Nodes("NextLvDescs"))
            {
                info.NextLvDescs.Add((SkillNextDesc)BattleModelFormatter.SkillNextDescTypeInfo.Read(item));
            }
            foreach (IDataReader item in reader.Nodes("ExtraEffectGroups"))
            {
                info.ExtraEffectGroups.Add(ObjectType.ReadString(item));
            }
            info.ExtraActPoint = ObjectType.ReadInt32(reader.Node("ExtraActPoint"));
            return info;
        }

        /// <summary>
        /// 写入技能信息
        /// </summary>
        public static void WriteSkillInfo(IDataWriter writer, object value)
        {
            // The direct cast throws InvalidCastException for a value that is not a SkillInfo,
            // while null passes the cast and is handled next.
            SkillInfo info = (SkillInfo)value;
            // A null value returns before any node is written. Null list fields below are treated
            // differently: they still get an empty array node.
            if (info == null)
            {
                return;
            }

            // Fields are written in the same order that ReadSkillInfo reads them, each under its
            // field name.
            ObjectType.WriteString(writer.Node("Id"), info.Id);
            ObjectType.WriteString(writer.Node("Name"), info.Name);
            ObjectType.WriteString(writer.Node("FloatName"), info.FloatName);
            ObjectType.WriteString(writer.Node("Desc"), info.Desc);
            ObjectType.WriteString(writer.Node("EasyDesc"), info.EasyDesc);
            ObjectType.WriteString(writer.Node("Icon"), info.Icon);
            ObjectType.WriteString(writer.Node("SketchIcon"), info.SketchIcon);
            ObjectType.WriteString(writer.Node("Rescue"), info.Rescue);
            ObjectType.WriteString(writer.Node("SkillId"), info.SkillId);
            ObjectType.WriteString(writer.Node("SkillEqExId"), info.SkillEqExId);
            ObjectType.WriteInt32(writer.Node("Level"), info.Level);
            ObjectType.WriteInt32(writer.Node("Type"), info.Type);
            ObjectType.WriteInt32(writer.Node("Quality"), info.Quality);
            // A null list is written as an empty array instead of being skipped, so the Attr node
            // is written whenever the object itself is non-null.
            if (info.Attr != null)
            {
                // The array is opened with the element count up front, then one Item slot is
                // filled per element. The count and the items agree because the list is not
                // changed during the loop.
                IDataArrayWriter array = writer.Nodes("Attr", info.Attr.Count);
                foreach (AttrItem item in info.Attr)
                {
                    AttributeModelFormatter.AttrItemTypeInfo.Write(array.Item(), item);
                }
                // Finish closes the array. Each branch ends with it, including the empty one.
                array.Finish();
            }
            else
            {
                writer.Nodes("Attr", 0).Finish();
            }
            // Single nested objects are passed to their formatter entry even when null, which
            // leaves the null case to that entry.
            BattleModelFormatter.XinFaChangeAttrInfoTypeInfo.Write(writer.Node("ChangeAttr"), info.ChangeAttr);
            if (info.UpCost != null)
            {
                IDataArrayWriter array = writer.Nodes("UpCost", info.UpCost.Count);
                foreach (UpSkillCost item in info.UpCost)
                {
                    BattleModelFormatter.UpSkillCostTypeInfo.Write(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("UpCost", 0).Finish();
            }
            if (info.UseCost != null)
            {
                IDataArrayWriter array = writer.Nodes("UseCost", info.UseCost.Count);
                foreach (UpSkillCost item in info.UseCost)
                {
                    BattleModelFormatter.UpSkillCostTypeInfo.Write(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("UseCost", 0).Finish();
            }
            ObjectType.WriteString(writer.Node("EffectGroup"), info.EffectGroup);
            ObjectType.WriteInt32(writer.Node("ActPoint"), info.ActPoint);
            ObjectType.WriteBoolean(writer.Node("IsItemSkill"), info.IsItemSkill);
            ObjectType.WriteBoolean(writer.Node("IsAll"), info.IsAll);
            // Primitive lists follow the same open, fill and Finish pattern, writing each element
            // with the ObjectType writer.
            if (info.UnlockTypes != null)
            {
                IDataArrayWriter array = writer.Nodes("UnlockTypes", info.UnlockTypes.Count);
                foreach (int item in info.UnlockTypes)
                {
                    ObjectType.WriteInt32(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("UnlockTypes", 0).Finish();
            }
            ObjectType.WriteBoolean(writer.Node("IsFriend"), info.IsFriend);
            if (info.ComboSkills != null)
            {
                IDataArrayWriter array = writer.Nodes("ComboSkills", info.ComboSkills.Count);
                foreach (string item in info.ComboSkills)
                {
                    ObjectType.WriteString(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("ComboSkills", 0).Finish();
            }
            ObjectType.WriteString(writer.Node("condSkill"), info.condSkill);
            ObjectType.WriteInt32(writer.Node("condType"), info.condType);
            if (info.condArgs != null)
            {
                IDataArrayWriter array = writer.Nodes("condArgs", info.condArgs.Count);
                foreach (string item in info.condArgs)
                {
                    ObjectType.WriteString(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("condArgs", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node("condTacticsLv"), info.condTacticsLv);
            // Slot fields are written in groups, in slot order. The slot 0 Fail entry sits between
            // its cooldown and its Succ entry, matching ReadSkillInfo.
            ObjectType.WriteInt32(writer.Node("ComboCdTimem"), info.ComboCdTimem);
            BattleModelFormatter.SkillComboTimeInfoTypeInfo.Write(writer.Node("SkillComboTimeFail"), info.SkillComboTimeFail);
            BattleModelFormatter.SkillComboTimeInfoTypeInfo.Write(writer.Node("SkillComboTimeSucc"), info.SkillComboTimeSucc);
            BattleModelFormatter.SkillComboTimeInfoTypeInfo.Write(writer.Node("SkillComboTimePerfect"), info.SkillComboTimePerfect);
            ObjectType.WriteInt32(writer.Node("FrameArrivalm"), info.FrameArrivalm);
            ObjectType.WriteInt32(writer.Node("ComboCdTimem1"), info.ComboCdTimem1);
            BattleModelFormatter.SkillComboTimeInfoTypeInfo.Write(writer.Node("SkillComboTimeSucc1"), info.SkillComboTimeSucc1);
            BattleModelFormatter.SkillComboTimeInfoTypeInfo.Write(writer.Node("SkillComboTimePerfect1"), info.SkillComboTimePerfect1);
            ObjectType.WriteInt32(writer.Node("FrameArrivalm1"), info.FrameArrivalm1);
            ObjectType.WriteInt32(writer.Node("ComboCdTimem2"), info.ComboCdTimem2);
            BattleModelFormatter.SkillComboTimeInfoTypeInfo.Write(writer.Node("SkillComboTimeSucc2"), info.SkillComboTimeSucc2);
            BattleModelFormatter.SkillComboTimeInfoTypeInfo.Write(writer.Node("SkillComboTimePerfect2"), info.SkillComboTimePerfect2);
            ObjectType.WriteInt32(writer.Node("FrameArrivalm2"), info.FrameArrivalm2);
            ObjectType.WriteString(writer.Node("Combo"), info.Combo);
            ObjectType.WriteString(writer.Node("SkillTipsDes"), info.SkillTipsDes);
            if (info.TypeDescs != null)
            {
                IDataArrayWriter array = writer.Nodes("TypeDescs", info.TypeDescs.Count);
                foreach (string item in info.TypeDescs)
                {
                    ObjectType.WriteString(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("TypeDescs", 0).Finish();
            }
            ObjectType.WriteString(writer.Node("LvDesc"), info.LvDesc);
            if (info.NextLvDescs != null)
            {
                IDataArrayWriter array = writer.Nodes("NextLvDescs", info.NextLvDescs.Count);
                foreach (SkillNextDesc item in info.NextLvDescs)
                {
                    BattleModelFormatter.SkillNextDescTypeInfo.Write(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("NextLvDescs", 0).Finish();
            }
            if (info.ExtraEffectGroups != null)
            {
                IDataArrayWriter array = writer.Nodes("ExtraEffectGroups", info.ExtraEffectGroups.Count);
                foreach (string item in info.ExtraEffectGroups)
                {
                    ObjectType.WriteString(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("ExtraEffectGroups", 0).Finish();
            }
            // ExtraActPoint is the last node, as it is in ReadSkillInfo.
            ObjectType.WriteInt32(writer.Node("ExtraActPoint"), info.ExtraActPoint);
        }

        /// <summary>
        /// 克隆技能信息
        /// </summary>
        public static object CloneSkillInfo(object source, object target, bool autoNew)
        {
            // When the source is null, the target argument is ignored: autoNew yields a fresh
            // default SkillInfo, and otherwise null is returned.
            if (source == null)
            {
                return autoNew ? new SkillInfo() : null;
            }

            SkillInfo from = (SkillInfo)source;
            // A given target is overwritten in place and returned, and a target that is not a
            // SkillInfo throws InvalidCastException. The target's private caches are left as they
            // were, so caches it had already built keep the old slot values.
            SkillInfo to = target != null ? (SkillInfo)target : new SkillInfo();
            to.Id = from.Id;
            to.Name = from.Name;
            to.FloatName = from.FloatName;
            to.Desc = from.Desc;
            to.EasyDesc = from.EasyDesc;
            to.Icon = from.Icon;
            to.SketchIcon = from.SketchIcon;
            to.Rescue = from.Rescue;
            to.SkillId = from.SkillId;
            to.SkillEqExId = from.SkillEqExId;
            to.Level = from.Level;
            to.Type = from.Type;
            to.Quality = from.Quality;
            // Clearing and then refilling keeps the target's own list instance, so source and
            // target do not share a list object. Both Attr lists must be non-null, as they are for
            // instances made by the constructor or by ReadSkillInfo.
            to.Attr.Clear();
            foreach (AttrItem item in from.Attr)
            {
                // Each element is cloned with a null target, so new element objects are created
                // instead of reusing any the target held. autoNew is passed through to the nested
                // clones.
                to.Attr.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew));
            }
            // Single nested objects are cloned the same way, replacing the target's reference
            // rather than filling its old object.
            to.ChangeAttr = (XinFaChangeAttrInfo)BattleModelFormatter.XinFaChangeAttrInfoTypeInfo.Clone(from.ChangeAttr, null, autoNew);
            to.UpCost.Clear();
            foreach (UpSkillCost item in from.UpCost)
            {
                to.UpCost.Add((UpSkillCost)BattleModelFormatter.UpSkillCostTypeInfo.Clone(item, null, autoNew));
            }
            to.UseCost.Clear();
            foreach (UpSkillCost item in from.UseCost)
            {
                to.UseCost.Add((UpSkillCost)BattleModelFormatter.UpSkillCostTypeInfo.Clone(item, null, autoNew));
            }
            to.EffectGroup = from.EffectGroup;
            to.ActPoint = from.ActPoint;
            to.IsItemSkill = from.IsItemSkill;
            to.IsAll = from.IsAll;
            to.UnlockTypes.Clear();
            // AddRange copies the int values. For the string lists below it copies references,
            // which works because strings are immutable.
            to.UnlockTypes.AddRange(from.UnlockTypes);
            to.IsFriend = from.IsFriend;
            to.ComboSkills.Clear();
            to.ComboSkills.AddRange(from.ComboSkills);
            to.condSkill = from.condSkill;
            to.condType = from.condType;
            to.condArgs.Clear();
            to.condArgs.AddRange(from.condArgs);
            to.condTacticsLv = from.condTacticsLv;
            to.ComboCdTimem = from.ComboCdTimem;
            // Each slot entry, including the Fail entry, is deep-cloned through its formatter
            // entry.
            to.SkillComboTimeFail = (SkillComboTimeInfo)BattleModelFormatter.SkillComboTimeInfoTypeInfo.Clone(from.SkillComboTimeFail, null, autoNew);
            to.SkillComboTimeSucc = (SkillComboTimeInfo)BattleModelFormatter.SkillComboTimeInfoTypeInfo.Clone(from.SkillComboTimeSucc, null, autoNew);
            to.SkillComboTimePerfect = (SkillComboTimeInfo)BattleModelFormatter.SkillComboTimeInfoTypeInfo.Clone(from.SkillComboTimePerfect, null, autoNew);
            to.FrameArrivalm = from.FrameArrivalm;
            to.ComboCdTimem1 = from.ComboCdTimem1;
            to.SkillComboTimeSucc1 = (SkillComboTimeInfo)BattleModelFormatter.SkillComboTimeInfoTypeInfo.Clone(from.SkillComboTimeSucc1, null, autoNew);
            to.SkillComboTimePerfect1 = (SkillComboTimeInfo)BattleModelFormatter.SkillComboTimeInfoTypeInfo.Clone(from.SkillComboTimePerfect1, null, autoNew);
            to.FrameArrivalm1 = from.FrameArrivalm1;
            to.ComboCdTimem2 = from.ComboCdTimem2;
            to.SkillComboTimeSucc2 = (SkillComboTimeInfo)BattleModelFormatter.SkillComboTimeInfoTypeInfo.Clone(from.SkillComboTimeSucc2, null, autoNew);
            to.SkillComboTimePerfect2 = (SkillComboTimeInfo)BattleModelFormatter.SkillComboTimeInfoTypeInfo.Clone(from.SkillComboTimePerfect2, null, autoNew);
            to.FrameArrivalm2 = from.FrameArrivalm2;
            to.Combo = from.Combo;
            to.SkillTipsDes = from.SkillTipsDes;
            to.TypeDescs.Clear();
            to.TypeDescs.AddRange(from.TypeDescs);
            to.LvDesc = from.LvDesc;
            to.NextLvDescs.Clear();
            foreach (SkillNextDesc item in from.NextLvDescs)
            {
                to.NextLvDescs.Add((SkillNextDesc)BattleModelFormatter.SkillNextDescTypeInfo.Clone(item, null, autoNew));
            }
            to.ExtraEffectGroups.Clear();
            to.ExtraEffectGroups.AddRange(from.ExtraEffectGroups);
            to.ExtraActPoint = from.ExtraActPoint;
            // Returns the target that was passed in, if there was one, so callers can use either
            // the argument or the result.
            return to;
        }

        /// <summary>
        /// 比较技能信息
        /// </summary>
        public static bool ObjectEqualsSkillInfo(object obj1, object obj2)
        {
            // The casts throw for arguments that are not SkillInfo; nulls pass and are handled
            // next.
            SkillInfo left = (SkillInfo)obj1;
            SkillInfo right = (SkillInfo)obj2;
            // Two nulls are equal, and exactly one null is unequal. This check must run first
            // because the field comparisons dereference both sides.
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }

            // String fields use the string != operator, which compares content rather than
            // references. The first mismatch returns false and skips the remaining checks.
            if (left.Id != right.Id) return false;
            if (left.Name != right.Name) return false;
            if (left.FloatName != right.FloatName) return false;
            if (left.Desc != right.Desc) return false;
            if (left.EasyDesc != right.EasyDesc) return false;
            if (left.Icon != right.Icon) return false;
            if (left.SketchIcon != right.SketchIcon) return false;
            if (left.Rescue != right.Rescue) return false;
            if (left.SkillId != right.SkillId) return false;
            if (left.SkillEqExId != right.SkillEqExId) return false;
            if (left.Level != right.Level) return false;
            if (left.Type != right.Type) return false;
            if (left.Quality != right.Quality) return false;
            // Lists must match in length and then element by element at the same index, so the
            // same items in a different order compare unequal. Both lists must be non-null.
            if (left.Attr.Count != right.Attr.Count) return false;
            for (int i = 0; i < left.Attr.Count; i++)
            {
                if (!AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(left.Attr[i], right.Attr[i])) return false;
            }
            // Nested objects are compared through their formatter entry, not by reference.
            if (!BattleModelFormatter.XinFaChangeAttrInfoTypeInfo.ObjectEquals(left.ChangeAttr, right.ChangeAttr)) return false;
            if (left.UpCost.Count != right.UpCost.Count) return false;
            for (int i = 0; i < left.UpCost.Count; i++)
            {
                if (!BattleModelFormatter.UpSkillCostTypeInfo.ObjectEquals(left.UpCost[i], right.UpCost[i])) return false;
            }
            if (left.UseCost.Count != right.UseCost.Count) return false;
            for (int i = 0; i < left.UseCost.Count; i++)
            {
                if (!BattleModelFormatter.UpSkillCostTypeInfo.ObjectEquals(left.UseCost[i], right.UseCost[i])) return false;
            }
            if (left.EffectGroup != right.EffectGroup) return false;
            if (left.ActPoint != right.ActPoint) return false;
            if (left.IsItemSkill != right.IsItemSkill) return false;
            if (left.IsAll != right.IsAll) return false;
            if (left.UnlockTypes.Count != right.UnlockTypes.Count) return false;
            for (int i = 0; i < left.UnlockTypes.Count; i++)
            {
                // Int elements are compared by value.
                if (left.UnlockTypes[i] != right.UnlockTypes[i]) return false;
            }
            if (left.IsFriend != right.IsFriend) return false;
            if (left.ComboSkills.Count != right.ComboSkills.Count) return false;
            for (int i = 0; i < left.ComboSkills.Count; i++)
            {
                if (left.ComboSkills[i] != right.ComboSkills[i]) return false;
            }
            if (left.condSkill != right.condSkill) return false;
            if (left.condType != right.condType) return false;
            if (left.condArgs.Count != right.condArgs.Count) return false;
            for (int i = 0; i < left.condArgs.Count; i++)
            {
                if (left.condArgs[i] != right.condArgs[i]) return false;
            }
            if (left.condTacticsLv != right.condTacticsLv) return false;
            if (left.ComboCdTimem != right.ComboCdTimem) return false;
            // All seven slot entries, including Fail, take part in equality, even though
            // GetComboTimeList ignores Fail.
            if (!BattleModelFormatter.SkillComboTimeInfoTypeInfo.ObjectEquals(left.SkillComboTimeFail, right.SkillComboTimeFail)) return false;
            if (!BattleModelFormatter.SkillComboTimeInfoTypeInfo.ObjectEquals(left.SkillComboTimeSucc, right.SkillComboTimeSucc)) return false;
            if (!BattleModelFormatter.SkillComboTimeInfoTypeInfo.ObjectEquals(left.SkillComboTimePerfect, right.SkillComboTimePerfect)) return false;
            if (left.FrameArrivalm != right.FrameArrivalm) return false;
            if (left.ComboCdTimem1 != right.ComboCdTimem1) return false;
            if (!BattleModelFormatter.SkillComboTimeInfoTypeInfo.ObjectEquals(left.SkillComboTimeSucc1, right.SkillComboTimeSucc1)) return false;
            if (!BattleModelFormatter.SkillComboTimeInfoTypeInfo.ObjectEquals(left.SkillComboTimePerfect1, right.SkillComboTimePerfect1)) return false;
            if (left.FrameArrivalm1 != right.FrameArrivalm1) return false;
            if (left.ComboCdTimem2 != right.ComboCdTimem2) return false;
            if (!BattleModelFormatter.SkillComboTimeInfoTypeInfo.ObjectEquals(left.SkillComboTimeSucc2, right.SkillComboTimeSucc2)) return false;
            if (!BattleModelFormatter.SkillComboTimeInfoTypeInfo.ObjectEquals(left.SkillComboTimePerfect2, right.SkillComboTimePerfect2)) return false;
            if (left.FrameArrivalm2 != right.FrameArrivalm2) return false;
            if (left.Combo != right.Combo) return false;
            if (left.SkillTipsDes != right.SkillTipsDes) return false;
            if (left.TypeDescs.Count != right.TypeDescs.Count) return false;
            for (int i = 0; i < left.TypeDescs.Count; i++)
            {
                if (left.TypeDescs[i] != right.TypeDescs[i]) return false;
            }
            if (left.LvDesc != right.LvDesc) return false;
            if (left.NextLvDescs.Count != right.NextLvDescs.Count) return false;
            for (int i = 0; i < left.NextLvDescs.Count; i++)
            {
                if (!BattleModelFormatter.SkillNextDescTypeInfo.ObjectEquals(left.NextLvDescs[i], right.NextLvDescs[i])) return false;
            }
            if (left.ExtraEffectGroups.Count != right.ExtraEffectGroups.Count) return false;
            for (int i = 0; i < left.ExtraEffectGroups.Count; i++)
            {
                if (left.ExtraEffectGroups[i] != right.ExtraEffectGroups[i]) return false;
            }
            // The last field decides the result once everything before it has matched. The private
            // caches are never compared, so two objects with different cached lists can still be
            // equal.
            return left.ExtraActPoint == right.ExtraActPoint;
        }

        /// <summary>
        /// 交换技能信息
        /// </summary>
        public static void ExchangeSkillInfo(object obj, IExchange ex)
        {
            // Null returns without calling ex at all. An object that is not a SkillInfo throws
            // InvalidCastException on this cast.
            SkillInfo info = (SkillInfo)obj;
            if (info == null)
            {
                return;
            }

            // Each field is passed to ex under its name together with its current value, and
            // whatever ex returns replaces the field. This lets ex read the value, replace it, or
            // hand it back unchanged.
            info.Id = (string)ex.Exchange("Id", info.Id);
            info.Name = (string)ex.Exchange("Name", info.Name);
            info.FloatName = (string)ex.Exchange("FloatName", info.FloatName);
            info.Desc = (string)ex.Exchange("Desc", info.Desc);
            info.EasyDesc = (string)ex.Exchange("EasyDesc", info.EasyDesc);
            info.Icon = (string)ex.Exchange("Icon", info.Icon);
            info.SketchIcon = (string)ex.Exchange("SketchIcon", info.SketchIcon);
            info.Rescue = (string)ex.Exchange("Rescue", info.Rescue);
            info.SkillId = (string)ex.Exchange("SkillId", info.SkillId);
            info.SkillEqExId = (string)ex.Exchange("SkillEqExId", info.SkillEqExId);
            // Value-type fields are unboxed, so ex must return a boxed int or bool here. A null
            // result throws NullReferenceException, and a different type throws
            // InvalidCastException.
            info.Level = (int)ex.Exchange("Level", info.Level);
            info.Type = (int)ex.Exchange("Type", info.Type);
            info.Quality = (int)ex.Exchange("Quality", info.Quality);
            // List fields are replaced by reference with whatever ex returns. If ex returns null,
            // the field becomes null, but CloneSkillInfo and ObjectEqualsSkillInfo need these
            // lists to be non-null.
            info.Attr = (List<AttrItem>)ex.Exchange("Attr", info.Attr);
            info.ChangeAttr = (XinFaChangeAttrInfo)ex.Exchange("ChangeAttr", info.ChangeAttr);
            info.UpCost = (List<UpSkillCost>)ex.Exchange("UpCost", info.UpCost);
            info.UseCost = (List<UpSkillCost>)ex.Exchange("UseCost", info.UseCost);
            info.EffectGroup = (string)ex.Exchange("EffectGroup", info.EffectGroup);
            info.ActPoint = (int)ex.Exchange("ActPoint", info.ActPoint);
            info.IsItemSkill = (bool)ex.Exchange("IsItemSkill", info.IsItemSkill);
            info.IsAll = (bool)ex.Exchange("IsAll", info.IsAll);
            info.UnlockTypes = (List<int>)ex.Exchange("UnlockTypes", info.UnlockTypes);
            info.IsFriend = (bool)ex.Exchange("IsFriend", info.IsFriend);
            info.ComboSkills = (List<string>)ex.Exchange("ComboSkills", info.ComboSkills);
            info.condSkill = (string)ex.Exchange("condSkill", info.condSkill);
            info.condType = (int)ex.Exchange("condType", info.condType);
            info.condArgs = (List<string>)ex.Exchange("condArgs", info.condArgs);
            info.condTacticsLv = (int)ex.Exchange("condTacticsLv", info.condTacticsLv);
            info.ComboCdTimem = (int)ex.Exchange("ComboCdTimem", info.ComboCdTimem);
            // Slot fields are exchanged too, but the cached lists built by the getters are not
            // cleared. Exchanged slot values reach those lists only if no getter has run on this
            // object yet.
            info.SkillComboTimeFail = (SkillComboTimeInfo)ex.Exchange("SkillComboTimeFail", info.SkillComboTimeFail);
            info.SkillComboTimeSucc = (SkillComboTimeInfo)ex.Exchange("SkillComboTimeSucc", info.SkillComboTimeSucc);
            info.SkillComboTimePerfect = (SkillComboTimeInfo)ex.Exchange("SkillComboTimePerfect", info.SkillComboTimePerfect);
            info.FrameArrivalm = (int)ex.Exchange("FrameArrivalm", info.FrameArrivalm);
            info.ComboCdTimem1 = (int)ex.Exchange("ComboCdTimem1", info.ComboCdTimem1);
            info.SkillComboTimeSucc1 = (SkillComboTimeInfo)ex.Exchange("SkillComboTimeSucc1", info.SkillComboTimeSucc1);
            info.SkillComboTimePerfect1 = (SkillComboTimeInfo)ex.Exchange("SkillComboTimePerfect1", info.SkillComboTimePerfect1);
            info.FrameArrivalm1 = (int)ex.Exchange("FrameArrivalm1", info.FrameArrivalm1);
            info.ComboCdTimem2 = (int)ex.Exchange("ComboCdTimem2", info.ComboCdTimem2);
            info.SkillComboTimeSucc2 = (SkillComboTimeInfo)ex.Exchange("SkillComboTimeSucc2", info.SkillComboTimeSucc2);
            info.SkillComboTimePerfect2 = (SkillComboTimeInfo)ex.Exchange("SkillComboTimePerfect2", info.SkillComboTimePerfect2);
            info.FrameArrivalm2 = (int)ex.Exchange("FrameArrivalm2", info.FrameArrivalm2);
            info.Combo = (string)ex.Exchange("Combo", info.Combo);
            info.SkillTipsDes = (string)ex.Exchange("SkillTipsDes", info.SkillTipsDes);
            info.TypeDescs = (List<string>)ex.Exchange("TypeDescs", info.TypeDescs);
            info.LvDesc = (string)ex.Exchange("LvDesc", info.LvDesc);
            info.NextLvDescs = (List<SkillNextDesc>)ex.Exchange("NextLvDescs", info.NextLvDescs);
            info.ExtraEffectGroups = (List<string>)ex.Exchange("ExtraEffectGroups", info.ExtraEffectGroups);
            info.ExtraActPoint = (int)ex.Exchange("ExtraActPoint", info.ExtraActPoint);
        }
    }
}
