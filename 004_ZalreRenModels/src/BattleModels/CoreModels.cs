/*
 * Defines skill and routine data records, each paired with five static helpers: a reader that
 * builds a fresh instance from named nodes, a writer that emits one node per field, a cloner, a
 * field-by-field equality check, and an exchange pass that routes every field through an IExchange
 * by name. All helpers take and return plain object and cast inside, so passing an object of
 * another type raises an InvalidCastException, while null passes the cast and is handled
 * explicitly. Reading, writing, cloning and comparing of nested PlayerRoutineInfo and
 * ItemOperatorAgr values are delegated to the matching TypeInfo on BattleModelFormatter or
 * CoreModelFormatter. Node names come from nameof, so renaming a field changes the name it is
 * stored under.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 怪物能力
    /// </summary>
    public class UnitStats
    {

        /// <summary>
        /// This type has no fields, so reading consumes nothing from the reader and only returns a
        /// new empty instance; any child nodes present are left untouched.
        /// </summary>
        public static object ReadUnitStats(IDataReader reader)
        {
            UnitStats value_ = new UnitStats();
            return value_;
        }
        /// <summary>
        /// Writes nothing for either a null or a non-null value because there are no fields, though
        /// the cast still rejects objects of another type.
        /// </summary>
        public static void WriteUnitStats(IDataWriter writer, object value)
        {
            var value_ = (UnitStats)value;
            if (value_ == null) return;

        }
        /// <summary>
        /// Clone contract used by every type below: a null source gives a new empty instance when
        /// autoNew is true and null otherwise; a non-null source is copied into the supplied
        /// target, or into a new one when target is null, and the object copied into is returned.
        /// </summary>
        public static object CloneUnitStats(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new UnitStats();
                else
                    return null;
            }

            var source_ = (UnitStats)source;
            // Reusing the caller's target lets an existing instance be refreshed in place; with no
            // fields here the target comes back unchanged.
            var target_ = target != null ? (UnitStats)target : 
                new UnitStats();



            return target_;
        }
        /// <summary>
        /// Two nulls count as equal and a single null as unequal; with no fields to compare, any
        /// two non-null instances are equal.
        /// </summary>
        public static bool ObjectEqualsUnitStats(object obj1, object obj2)
        {
            var value1 = (UnitStats)obj1;
            var value2 = (UnitStats)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            return true;
        }
        /// <summary>
        /// Nothing is routed through the exchange, so the object is left as it was after the null
        /// check.
        /// </summary>
        public static void ExchangeUnitStats(object obj, IExchange ex)
        {
            var source_ = (UnitStats)obj;
            if (source_ == null) return;


        }

    }
    /// <summary>
    /// 技能使用信息
    /// </summary>
    public class UnitUseSkillInfo
    {
        /// <summary>
        /// Compared by string content in equality and copied by reference in clone; strings are
        /// immutable, so the copy cannot change the source.
        /// </summary>
        public string Skill;
        public Int32 Exp;
        public Int32 UseCount;
        public Int32 ComboPerfect;

        /// <summary>
        /// Reads the four fields from nodes named after the fields themselves, so the stored names
        /// are exactly Skill, Exp, UseCount and ComboPerfect.
        /// </summary>
        public static object ReadUnitUseSkillInfo(IDataReader reader)
        {
            UnitUseSkillInfo value_ = new UnitUseSkillInfo();
            value_.Skill = ObjectType.ReadString(reader.Node(nameof(Skill)));
            value_.Exp = ObjectType.ReadInt32(reader.Node(nameof(Exp)));
            value_.UseCount = ObjectType.ReadInt32(reader.Node(nameof(UseCount)));
            value_.ComboPerfect = ObjectType.ReadInt32(reader.Node(nameof(ComboPerfect)));
            return value_;
        }
        /// <summary>
        /// A null value produces no nodes at all, not default values, so no Skill, Exp, UseCount or
        /// ComboPerfect node is written for it.
        /// </summary>
        public static void WriteUnitUseSkillInfo(IDataWriter writer, object value)
        {
            var value_ = (UnitUseSkillInfo)value;
            if (value_ == null) return;
            ObjectType.WriteString(writer.Node(nameof(Skill)), value_.Skill);
            ObjectType.WriteInt32(writer.Node(nameof(Exp)), value_.Exp);
            ObjectType.WriteInt32(writer.Node(nameof(UseCount)), value_.UseCount);
            ObjectType.WriteInt32(writer.Node(nameof(ComboPerfect)), value_.ComboPerfect);

        }
        /// <summary>
        /// Every field is a string or an Int32, so a plain field copy gives a target that later
        /// changes to the source cannot affect.
        /// </summary>
        public static object CloneUnitUseSkillInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new UnitUseSkillInfo();
                else
                    return null;
            }

            var source_ = (UnitUseSkillInfo)source;
            var target_ = target != null ? (UnitUseSkillInfo)target : 
                new UnitUseSkillInfo();

            // Each assignment overwrites what a reused target held, so none of an old target's
            // values survive the clone.
            target_.Skill = source_.Skill;
            target_.Exp = source_.Exp;
            target_.UseCount = source_.UseCount;
            target_.ComboPerfect = source_.ComboPerfect;

            return target_;
        }
        /// <summary>
        /// Fields are checked in declaration order and the first mismatch returns false; string !=
        /// compares contents, so two separately built "a" strings match while "a" against null does
        /// not.
        /// </summary>
        public static bool ObjectEqualsUnitUseSkillInfo(object obj1, object obj2)
        {
            var value1 = (UnitUseSkillInfo)obj1;
            var value2 = (UnitUseSkillInfo)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            if (value1.Skill != value2.Skill) return false;
            if(!(value1.Exp == value2.Exp)) return false;
            if(!(value1.UseCount == value2.UseCount)) return false;
            if(!(value1.ComboPerfect == value2.ComboPerfect)) return false;

            return true;
        }
        /// <summary>
        /// Each field is passed to the exchange under a literal key equal to its name and the
        /// returned value replaces the field, so the exchange can both read and rewrite it; the
        /// Int32 casts need it to hand back a boxed Int32.
        /// </summary>
        public static void ExchangeUnitUseSkillInfo(object obj, IExchange ex)
        {
            var source_ = (UnitUseSkillInfo)obj;
            if (source_ == null) return;

            source_.Skill = (string)ex.Exchange("Skill", source_.Skill);
            source_.Exp = (Int32)ex.Exchange("Exp", source_.Exp);
            source_.UseCount = (Int32)ex.Exchange("UseCount", source_.UseCount);
            source_.ComboPerfect = (Int32)ex.Exchange("ComboPerfect", source_.ComboPerfect);


        }

    }
    /// <summary>
    /// 解锁技能提醒
    /// </summary>
    public class UnlockSkillNotify
    {

        /// <summary>
        /// Fieldless like UnitStats, so a new instance is returned without touching the reader.
        /// </summary>
        public static object ReadUnlockSkillNotify(IDataReader reader)
        {
            UnlockSkillNotify value_ = new UnlockSkillNotify();
            return value_;
        }
        /// <summary>
        /// No fields, so nothing is written for any input.
        /// </summary>
        public static void WriteUnlockSkillNotify(IDataWriter writer, object value)
        {
            var value_ = (UnlockSkillNotify)value;
            if (value_ == null) return;

        }
        /// <summary>
        /// A null source yields a new instance only when autoNew is set; otherwise the given or a
        /// newly made target is returned as is.
        /// </summary>
        public static object CloneUnlockSkillNotify(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new UnlockSkillNotify();
                else
                    return null;
            }

            var source_ = (UnlockSkillNotify)source;
            var target_ = target != null ? (UnlockSkillNotify)target : 
                new UnlockSkillNotify();



            return target_;
        }
        /// <summary>
        /// Any two non-null instances are equal because there is no state that could differ.
        /// </summary>
        public static bool ObjectEqualsUnlockSkillNotify(object obj1, object obj2)
        {
            var value1 = (UnlockSkillNotify)obj1;
            var value2 = (UnlockSkillNotify)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            return true;
        }
        /// <summary>
        /// Nothing to exchange; the method returns with the object unchanged whether or not it is
        /// null.
        /// </summary>
        public static void ExchangeUnlockSkillNotify(object obj, IExchange ex)
        {
            var source_ = (UnlockSkillNotify)obj;
            if (source_ == null) return;


        }

    }
    /// <summary>
    /// 撤下技能
    /// </summary>
    public class UnwieldRoutineSkill
    {
        /// <summary>
        /// Key that GetSkillObject resolves through DataStorage; read, written, cloned and compared
        /// as a plain string.
        /// </summary>
        public string Skill;
        /// <summary>
        /// Looks the key up as a SkillInfo; the as-cast turns a stored object of any other type
        /// into null, so callers have to handle a null result.
        /// </summary>
        public ZalreRen.Models.BattleModels.SkillInfo GetSkillObject()
        {
            return DataStorage.GetObject(Skill, typeof(SkillInfo)) as SkillInfo;
        }
        /// <summary>
        /// Builds the instance from the single Skill node.
        /// </summary>
        public static object ReadUnwieldRoutineSkill(IDataReader reader)
        {
            UnwieldRoutineSkill value_ = new UnwieldRoutineSkill();
            value_.Skill = ObjectType.ReadString(reader.Node(nameof(Skill)));
            return value_;
        }
        /// <summary>
        /// Writes only the Skill node; a null value writes nothing.
        /// </summary>
        public static void WriteUnwieldRoutineSkill(IDataWriter writer, object value)
        {
            var value_ = (UnwieldRoutineSkill)value;
            if (value_ == null) return;
            ObjectType.WriteString(writer.Node(nameof(Skill)), value_.Skill);

        }
        /// <summary>
        /// With one string field, cloning is a straight copy under the shared null-source and
        /// target rules.
        /// </summary>
        public static object CloneUnwieldRoutineSkill(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new UnwieldRoutineSkill();
                else
                    return null;
            }

            var source_ = (UnwieldRoutineSkill)source;
            var target_ = target != null ? (UnwieldRoutineSkill)target : 
                new UnwieldRoutineSkill();

            target_.Skill = source_.Skill;

            return target_;
        }
        /// <summary>
        /// Equal when both are null or when both Skill strings have the same content.
        /// </summary>
        public static bool ObjectEqualsUnwieldRoutineSkill(object obj1, object obj2)
        {
            var value1 = (UnwieldRoutineSkill)obj1;
            var value2 = (UnwieldRoutineSkill)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            if (value1.Skill != value2.Skill) return false;

            return true;
        }
        /// <summary>
        /// Routes Skill through the exchange under the key Skill and keeps the string it returns.
        /// </summary>
        public static void ExchangeUnwieldRoutineSkill(object obj, IExchange ex)
        {
            var source_ = (UnwieldRoutineSkill)obj;
            if (source_ == null) return;

            source_.Skill = (string)ex.Exchange("Skill", source_.Skill);


        }

    }
    /// <summary>
    /// 撤下技能返回
    /// </summary>
    public class UnwieldRoutineSkillResult
    {
        /// <summary>
        /// Nested record read, written, cloned and compared through
        /// BattleModelFormatter.PlayerRoutineInfoTypeInfo, while Exchange hands it to the IExchange
        /// whole.
        /// </summary>
        public PlayerRoutineInfo RoutineSkillData;

        public static object ReadUnwieldRoutineSkillResult(IDataReader reader)
        {
            UnwieldRoutineSkillResult value_ = new UnwieldRoutineSkillResult();
            // Reading is delegated to the PlayerRoutineInfo type info for the RoutineSkillData
            // node, and its object result is cast back.
            value_.RoutineSkillData = (PlayerRoutineInfo)BattleModelFormatter.PlayerRoutineInfoTypeInfo.Read(reader.Node(nameof(RoutineSkillData)));
            return value_;
        }
        public static void WriteUnwieldRoutineSkillResult(IDataWriter writer, object value)
        {
            var value_ = (UnwieldRoutineSkillResult)value;
            if (value_ == null) return;
            // Writing is delegated with the nested value passed as is, including when it is null;
            // this method adds no null handling of its own for it.
            BattleModelFormatter.PlayerRoutineInfoTypeInfo.Write(writer.Node(nameof(RoutineSkillData)), value_.RoutineSkillData);

        }
        public static object CloneUnwieldRoutineSkillResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new UnwieldRoutineSkillResult();
                else
                    return null;
            }

            var source_ = (UnwieldRoutineSkillResult)source;
            var target_ = target != null ? (UnwieldRoutineSkillResult)target : 
                new UnwieldRoutineSkillResult();

            // The nested record is cloned with a null target, so whatever RoutineSkillData a
            // reused target held is replaced by the returned value rather than filled in; autoNew
            // is passed along for the nested clone.
            target_.RoutineSkillData = (PlayerRoutineInfo)BattleModelFormatter.PlayerRoutineInfoTypeInfo.Clone(source_.RoutineSkillData, null, autoNew);

            return target_;
        }
        public static bool ObjectEqualsUnwieldRoutineSkillResult(object obj1, object obj2)
        {
            var value1 = (UnwieldRoutineSkillResult)obj1;
            var value2 = (UnwieldRoutineSkillResult)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            // Equality of the nested record is decided entirely by the PlayerRoutineInfo type
            // info.
            if (!BattleModelFormatter.PlayerRoutineInfoTypeInfo.ObjectEquals(value1.RoutineSkillData, value2.RoutineSkillData)) return false;

            return true;
        }
        public static void ExchangeUnwieldRoutineSkillResult(object obj, IExchange ex)
        {
            var source_ = (UnwieldRoutineSkillResult)obj;
            if (source_ == null) return;

            // The whole nested record goes to the exchange, and the object it returns, cast back,
            // replaces the field.
            source_.RoutineSkillData = (PlayerRoutineInfo)ex.Exchange("RoutineSkillData", source_.RoutineSkillData);


        }

    }
    /// <summary>
    /// 异步更新技能道法
    /// </summary>
    public class UpdateSkillRoutineNotify
    {
        /// <summary>
        /// Starts as an empty list so a fresh instance can be filled by Read and Clone; those paths
        /// and equality read the list directly and need it non-null, while Write accepts null.
        /// </summary>
        public List<PlayerRoutineInfo> RoutineBag  = new List<PlayerRoutineInfo>();

        public static object ReadUpdateSkillRoutineNotify(IDataReader reader)
        {
            UpdateSkillRoutineNotify value_ = new UpdateSkillRoutineNotify();
            // One entry is appended per node under RoutineBag, in node order; with no such nodes
            // the list stays empty.
            foreach (var eachNode in reader.Nodes(nameof(RoutineBag)))
            {
                value_.RoutineBag.Add((PlayerRoutineInfo)BattleModelFormatter.PlayerRoutineInfoTypeInfo.Read(eachNode));
            }
            return value_;
        }
        public static void WriteUpdateSkillRoutineNotify(IDataWriter writer, object value)
        {
            var value_ = (UpdateSkillRoutineNotify)value;
            if (value_ == null) return;
            if (value_.RoutineBag != null)
            {
                // The array node is opened with the element count, each element is written into
                // its own Item slot and Finish closes it; a null list still writes a RoutineBag
                // node with zero items rather than leaving it out.
                var writerArr = writer.Nodes(nameof(RoutineBag), value_.RoutineBag.Count);
                foreach (var eachValue in value_.RoutineBag)
                {
                    BattleModelFormatter.PlayerRoutineInfoTypeInfo.Write(writerArr.Item(), eachValue);
                }
                writerArr.Finish();
            }
            else
                writer.Nodes(nameof(RoutineBag), 0).Finish();

        }
        public static object CloneUpdateSkillRoutineNotify(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new UpdateSkillRoutineNotify();
                else
                    return null;
            }

            var source_ = (UpdateSkillRoutineNotify)source;
            var target_ = target != null ? (UpdateSkillRoutineNotify)target : 
                new UpdateSkillRoutineNotify();

            // The target's list is emptied first so a reused target ends with exactly the source's
            // entries: a target holding three and a source holding two ends with two, each
            // produced by the type info's Clone.
            target_.RoutineBag.Clear();
            foreach (var eachValue in source_.RoutineBag)
            {
                target_.RoutineBag.Add((PlayerRoutineInfo)BattleModelFormatter.PlayerRoutineInfoTypeInfo.Clone(eachValue, null, autoNew));
            }

            return target_;
        }
        public static bool ObjectEqualsUpdateSkillRoutineNotify(object obj1, object obj2)
        {
            var value1 = (UpdateSkillRoutineNotify)obj1;
            var value2 = (UpdateSkillRoutineNotify)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            // Counts must match before elements are compared pairwise by index, so order matters:
            // [a, b] against [a] fails on the count, and [a, b] against [b, a] fails unless the
            // type info finds a equal to b.
            if(!(value1.RoutineBag.Count == value2.RoutineBag.Count)) return false;
            for (int i = 0; i < value1.RoutineBag.Count; i++)
            {
                if (!BattleModelFormatter.PlayerRoutineInfoTypeInfo.ObjectEquals(value1.RoutineBag[i], value2.RoutineBag[i])) return false;
            }

            return true;
        }
        public static void ExchangeUpdateSkillRoutineNotify(object obj, IExchange ex)
        {
            var source_ = (UpdateSkillRoutineNotify)obj;
            if (source_ == null) return;

            // The exchange receives and may replace the list object itself, not its individual
            // entries.
            source_.RoutineBag = (List<PlayerRoutineInfo>)ex.Exchange("RoutineBag", source_.RoutineBag);


        }

    }
    /// <summary>
    /// 升级道法的花费描述
    /// </summary>
    public class UpSkillCost
    {
        /// <summary>
        /// Key that GetItemObject resolves against DataStorage.
        /// </summary>
        public string Item;
        /// <summary>
        /// Quantity copied and compared as a plain Int32; these helpers enforce no range on it.
        /// </summary>
        public Int32 Count;
        /// <summary>
        /// Returns null when storage yields something that is not an InventoryItemInfo, through the
        /// as-cast.
        /// </summary>
        public ZalreRen.Models.InventoryModels.InventoryItemInfo GetItemObject()
        {
            return DataStorage.GetObject(Item, typeof(InventoryModels.InventoryItemInfo)) as InventoryModels.InventoryItemInfo;
        }
        /// <summary>
        /// Reads Item and Count from nodes of the same names.
        /// </summary>
        public static object ReadUpSkillCost(IDataReader reader)
        {
            UpSkillCost value_ = new UpSkillCost();
            value_.Item = ObjectType.ReadString(reader.Node(nameof(Item)));
            value_.Count = ObjectType.ReadInt32(reader.Node(nameof(Count)));
            return value_;
        }
        /// <summary>
        /// Writes Item then Count; a null value writes neither.
        /// </summary>
        public static void WriteUpSkillCost(IDataWriter writer, object value)
        {
            var value_ = (UpSkillCost)value;
            if (value_ == null) return;
            ObjectType.WriteString(writer.Node(nameof(Item)), value_.Item);
            ObjectType.WriteInt32(writer.Node(nameof(Count)), value_.Count);

        }
        /// <summary>
        /// Both fields are immutable values, so a field copy leaves source and target independent.
        /// </summary>
        public static object CloneUpSkillCost(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new UpSkillCost();
                else
                    return null;
            }

            var source_ = (UpSkillCost)source;
            var target_ = target != null ? (UpSkillCost)target : 
                new UpSkillCost();

            target_.Item = source_.Item;
            target_.Count = source_.Count;

            return target_;
        }
        /// <summary>
        /// Item is compared by string content and Count by value; the first difference returns
        /// false.
        /// </summary>
        public static bool ObjectEqualsUpSkillCost(object obj1, object obj2)
        {
            var value1 = (UpSkillCost)obj1;
            var value2 = (UpSkillCost)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            if (value1.Item != value2.Item) return false;
            if(!(value1.Count == value2.Count)) return false;

            return true;
        }
        /// <summary>
        /// Exchanges Item then Count under literal keys matching the field names.
        /// </summary>
        public static void ExchangeUpSkillCost(object obj, IExchange ex)
        {
            var source_ = (UpSkillCost)obj;
            if (source_ == null) return;

            source_.Item = (string)ex.Exchange("Item", source_.Item);
            source_.Count = (Int32)ex.Exchange("Count", source_.Count);


        }

    }
    /// <summary>
    /// 使用道法花费物品
    /// </summary>
    public class UseSkillCostItem
    {
        /// <summary>
        /// The lowercase field name is also the node name and the exchange key, so renaming it
        /// changes the stored name list.
        /// </summary>
        public List<CoreModels.ItemOperatorAgr> list  = new List<CoreModels.ItemOperatorAgr>();

        public static object ReadUseSkillCostItem(IDataReader reader)
        {
            UseSkillCostItem value_ = new UseSkillCostItem();
            foreach (var eachNode in reader.Nodes(nameof(list)))
            {
                // Each node under list is read by the core model formatter's ItemOperatorAgr type
                // info and appended in order.
                value_.list.Add((CoreModels.ItemOperatorAgr)CoreModels.CoreModelFormatter.ItemOperatorAgrTypeInfo.Read(eachNode));
            }
            return value_;
        }
        public static void WriteUseSkillCostItem(IDataWriter writer, object value)
        {
            var value_ = (UseSkillCostItem)value;
            if (value_ == null) return;
            // A null list writes an empty list array node instead of omitting the field.
            if (value_.list != null)
            {
                var writerArr = writer.Nodes(nameof(list), value_.list.Count);
                foreach (var eachValue in value_.list)
                {
                    CoreModels.CoreModelFormatter.ItemOperatorAgrTypeInfo.Write(writerArr.Item(), eachValue);
                }
                writerArr.Finish();
            }
            else
                writer.Nodes(nameof(list), 0).Finish();

        }
        public static object CloneUseSkillCostItem(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new UseSkillCostItem();
                else
                    return null;
            }

            var source_ = (UseSkillCostItem)source;
            var target_ = target != null ? (UseSkillCostItem)target : 
                new UseSkillCostItem();

            // Clearing first makes a reused target mirror the source exactly; each element comes
            // from the type info's Clone called with a null target.
            target_.list.Clear();
            foreach (var eachValue in source_.list)
            {
                target_.list.Add((CoreModels.ItemOperatorAgr)CoreModels.CoreModelFormatter.ItemOperatorAgrTypeInfo.Clone(eachValue, null, autoNew));
            }

            return target_;
        }
        public static bool ObjectEqualsUseSkillCostItem(object obj1, object obj2)
        {
            var value1 = (UseSkillCostItem)obj1;
            var value2 = (UseSkillCostItem)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            // Order-sensitive comparison: lengths first, then the element pair at each index
            // through the ItemOperatorAgr type info.
            if(!(value1.list.Count == value2.list.Count)) return false;
            for (int i = 0; i < value1.list.Count; i++)
            {
                if (!CoreModels.CoreModelFormatter.ItemOperatorAgrTypeInfo.ObjectEquals(value1.list[i], value2.list[i])) return false;
            }

            return true;
        }
        public static void ExchangeUseSkillCostItem(object obj, IExchange ex)
        {
            var source_ = (UseSkillCostItem)obj;
            if (source_ == null) return;

            // Replaces the whole list with the object the exchange returns.
            source_.list = (List<CoreModels.ItemOperatorAgr>)ex.Exchange("list", source_.list);


        }

    }
    /// <summary>
    /// 使用道法花费物品返回
    /// </summary>
    public class UseSkillCostItemResult
    {

        /// <summary>
        /// Fieldless, so a new instance comes back regardless of what the reader holds.
        /// </summary>
        public static object ReadUseSkillCostItemResult(IDataReader reader)
        {
            UseSkillCostItemResult value_ = new UseSkillCostItemResult();
            return value_;
        }
        /// <summary>
        /// Writes nothing for any input.
        /// </summary>
        public static void WriteUseSkillCostItemResult(IDataWriter writer, object value)
        {
            var value_ = (UseSkillCostItemResult)value;
            if (value_ == null) return;

        }
        /// <summary>
        /// Follows the shared null-source and target rules with nothing to copy.
        /// </summary>
        public static object CloneUseSkillCostItemResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new UseSkillCostItemResult();
                else
                    return null;
            }

            var source_ = (UseSkillCostItemResult)source;
            var target_ = target != null ? (UseSkillCostItemResult)target : 
                new UseSkillCostItemResult();



            return target_;
        }
        /// <summary>
        /// Any two non-null instances compare equal.
        /// </summary>
        public static bool ObjectEqualsUseSkillCostItemResult(object obj1, object obj2)
        {
            var value1 = (UseSkillCostItemResult)obj1;
            var value2 = (UseSkillCostItemResult)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            return true;
        }
        /// <summary>
        /// No fields to pass through the exchange.
        /// </summary>
        public static void ExchangeUseSkillCostItemResult(object obj, IExchange ex)
        {
            var source_ = (UseSkillCostItemResult)obj;
            if (source_ == null) return;


        }

    }
    /// <summary>
    /// 使用道法数据
    /// </summary>
    public class UseSkillData
    {
        /// <summary>
        /// GongfaId and SkillId are separate string keys and both take part in equality, so a
        /// difference in either makes two records unequal.
        /// </summary>
        public string GongfaId;
        public string SkillId;
        /// <summary>
        /// Plain Int32 with no range enforced by these helpers.
        /// </summary>
        public Int32 Count;

        /// <summary>
        /// Reads GongfaId, SkillId and Count from nodes named after them.
        /// </summary>
        public static object ReadUseSkillData(IDataReader reader)
        {
            UseSkillData value_ = new UseSkillData();
            value_.GongfaId = ObjectType.ReadString(reader.Node(nameof(GongfaId)));
            value_.SkillId = ObjectType.ReadString(reader.Node(nameof(SkillId)));
            value_.Count = ObjectType.ReadInt32(reader.Node(nameof(Count)));
            return value_;
        }
        /// <summary>
        /// Writes the three fields in declaration order; a null value writes nothing.
        /// </summary>
        public static void WriteUseSkillData(IDataWriter writer, object value)
        {
            var value_ = (UseSkillData)value;
            if (value_ == null) return;
            ObjectType.WriteString(writer.Node(nameof(GongfaId)), value_.GongfaId);
            ObjectType.WriteString(writer.Node(nameof(SkillId)), value_.SkillId);
            ObjectType.WriteInt32(writer.Node(nameof(Count)), value_.Count);

        }
        /// <summary>
        /// All fields are strings or Int32, so a field copy is a complete copy.
        /// </summary>
        public static object CloneUseSkillData(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new UseSkillData();
                else
                    return null;
            }

            var source_ = (UseSkillData)source;
            var target_ = target != null ? (UseSkillData)target : 
                new UseSkillData();

            target_.GongfaId = source_.GongfaId;
            target_.SkillId = source_.SkillId;
            target_.Count = source_.Count;

            return target_;
        }
        /// <summary>
        /// Compares GongfaId, SkillId and Count in that order, stopping at the first mismatch.
        /// </summary>
        public static bool ObjectEqualsUseSkillData(object obj1, object obj2)
        {
            var value1 = (UseSkillData)obj1;
            var value2 = (UseSkillData)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            if (value1.GongfaId != value2.GongfaId) return false;
            if (value1.SkillId != value2.SkillId) return false;
            if(!(value1.Count == value2.Count)) return false;

            return true;
        }
        /// <summary>
        /// Each field is exchanged under its own name and the returned value is stored back.
        /// </summary>
        public static void ExchangeUseSkillData(object obj, IExchange ex)
        {
            var source_ = (UseSkillData)obj;
            if (source_ == null) return;

            source_.GongfaId = (string)ex.Exchange("GongfaId", source_.GongfaId);
            source_.SkillId = (string)ex.Exchange("SkillId", source_.SkillId);
            source_.Count = (Int32)ex.Exchange("Count", source_.Count);


        }

    }
    /// <summary>
    /// 使用技能药水数据
    /// </summary>
    public class UseSkillDrugData
    {
        public string RoleId;
        /// <summary>
        /// itemId keeps its lowercase spelling as both node name and exchange key while RoleId is
        /// capitalised; changing either spelling changes the name the value is stored under.
        /// </summary>
        public string itemId;
        public Int32 Count;

        /// <summary>
        /// Reads RoleId, itemId and Count from nodes of the same names.
        /// </summary>
        public static object ReadUseSkillDrugData(IDataReader reader)
        {
            UseSkillDrugData value_ = new UseSkillDrugData();
            value_.RoleId = ObjectType.ReadString(reader.Node(nameof(RoleId)));
            value_.itemId = ObjectType.ReadString(reader.Node(nameof(itemId)));
            value_.Count = ObjectType.ReadInt32(reader.Node(nameof(Count)));
            return value_;
        }
        /// <summary>
        /// A null value writes nothing; otherwise three nodes in declaration order.
        /// </summary>
        public static void WriteUseSkillDrugData(IDataWriter writer, object value)
        {
            var value_ = (UseSkillDrugData)value;
            if (value_ == null) return;
            ObjectType.WriteString(writer.Node(nameof(RoleId)), value_.RoleId);
            ObjectType.WriteString(writer.Node(nameof(itemId)), value_.itemId);
            ObjectType.WriteInt32(writer.Node(nameof(Count)), value_.Count);

        }
        /// <summary>
        /// Strings and an Int32 only, so the field copy fully separates target from source.
        /// </summary>
        public static object CloneUseSkillDrugData(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new UseSkillDrugData();
                else
                    return null;
            }

            var source_ = (UseSkillDrugData)source;
            var target_ = target != null ? (UseSkillDrugData)target : 
                new UseSkillDrugData();

            target_.RoleId = source_.RoleId;
            target_.itemId = source_.itemId;
            target_.Count = source_.Count;

            return target_;
        }
        /// <summary>
        /// Field by field: RoleId "r1" against "r2" returns false before itemId is looked at.
        /// </summary>
        public static bool ObjectEqualsUseSkillDrugData(object obj1, object obj2)
        {
            var value1 = (UseSkillDrugData)obj1;
            var value2 = (UseSkillDrugData)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            if (value1.RoleId != value2.RoleId) return false;
            if (value1.itemId != value2.itemId) return false;
            if(!(value1.Count == value2.Count)) return false;

            return true;
        }
        /// <summary>
        /// RoleId, itemId and Count each pass through the exchange under their field names.
        /// </summary>
        public static void ExchangeUseSkillDrugData(object obj, IExchange ex)
        {
            var source_ = (UseSkillDrugData)obj;
            if (source_ == null) return;

            source_.RoleId = (string)ex.Exchange("RoleId", source_.RoleId);
            source_.itemId = (string)ex.Exchange("itemId", source_.itemId);
            source_.Count = (Int32)ex.Exchange("Count", source_.Count);


        }

    }
    /// <summary>
    /// 装备技能
    /// </summary>
    public class WearRoutineSkill
    {
        /// <summary>
        /// Single nested record, handled exactly as in UnwieldRoutineSkillResult through
        /// PlayerRoutineInfoTypeInfo.
        /// </summary>
        public PlayerRoutineInfo RoutineSkillData;

        public static object ReadWearRoutineSkill(IDataReader reader)
        {
            WearRoutineSkill value_ = new WearRoutineSkill();
            // Delegates reading of the RoutineSkillData node to the PlayerRoutineInfo type info.
            value_.RoutineSkillData = (PlayerRoutineInfo)BattleModelFormatter.PlayerRoutineInfoTypeInfo.Read(reader.Node(nameof(RoutineSkillData)));
            return value_;
        }
        public static void WriteWearRoutineSkill(IDataWriter writer, object value)
        {
            var value_ = (WearRoutineSkill)value;
            if (value_ == null) return;
            // Delegates writing, passing the nested value even when it is null.
            BattleModelFormatter.PlayerRoutineInfoTypeInfo.Write(writer.Node(nameof(RoutineSkillData)), value_.RoutineSkillData);

        }
        public static object CloneWearRoutineSkill(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new WearRoutineSkill();
                else
                    return null;
            }

            var source_ = (WearRoutineSkill)source;
            var target_ = target != null ? (WearRoutineSkill)target : 
                new WearRoutineSkill();

            // Cloned with a null target, so a reused target's old nested record is replaced by the
            // returned one.
            target_.RoutineSkillData = (PlayerRoutineInfo)BattleModelFormatter.PlayerRoutineInfoTypeInfo.Clone(source_.RoutineSkillData, null, autoNew);

            return target_;
        }
        public static bool ObjectEqualsWearRoutineSkill(object obj1, object obj2)
        {
            var value1 = (WearRoutineSkill)obj1;
            var value2 = (WearRoutineSkill)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            // Nested equality is decided by the PlayerRoutineInfo type info.
            if (!BattleModelFormatter.PlayerRoutineInfoTypeInfo.ObjectEquals(value1.RoutineSkillData, value2.RoutineSkillData)) return false;

            return true;
        }
        public static void ExchangeWearRoutineSkill(object obj, IExchange ex)
        {
            var source_ = (WearRoutineSkill)obj;
            if (source_ == null) return;

            // The exchange may swap in a different nested record object.
            source_.RoutineSkillData = (PlayerRoutineInfo)ex.Exchange("RoutineSkillData", source_.RoutineSkillData);


        }

    }
    /// <summary>
    /// 返回装备技能
    /// </summary>
    public class WearRoutineSkillResult
    {
        /// <summary>
        /// Same single nested field as WearRoutineSkill, with identical helper logic.
        /// </summary>
        public PlayerRoutineInfo RoutineSkillData;

        public static object ReadWearRoutineSkillResult(IDataReader reader)
        {
            WearRoutineSkillResult value_ = new WearRoutineSkillResult();
            // Delegates reading of the RoutineSkillData node to the type info.
            value_.RoutineSkillData = (PlayerRoutineInfo)BattleModelFormatter.PlayerRoutineInfoTypeInfo.Read(reader.Node(nameof(RoutineSkillData)));
            return value_;
        }
        public static void WriteWearRoutineSkillResult(IDataWriter writer, object value)
        {
            var value_ = (WearRoutineSkillResult)value;
            if (value_ == null) return;
            // Delegates writing of the nested value, null included.
            BattleModelFormatter.PlayerRoutineInfoTypeInfo.Write(writer.Node(nameof(RoutineSkillData)), value_.RoutineSkillData);

        }
        public static object CloneWearRoutineSkillResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new WearRoutineSkillResult();
                else
                    return null;
            }

            var source_ = (WearRoutineSkillResult)source;
            var target_ = target != null ? (WearRoutineSkillResult)target : 
                new WearRoutineSkillResult();

            // The nested clone ignores any record already on a reused target and stores the
            // returned value instead.
            target_.RoutineSkillData = (PlayerRoutineInfo)BattleModelFormatter.PlayerRoutineInfoTypeInfo.Clone(source_.RoutineSkillData, null, autoNew);

            return target_;
        }
        public static bool ObjectEqualsWearRoutineSkillResult(object obj1, object obj2)
        {
            var value1 = (WearRoutineSkillResult)obj1;
            var value2 = (WearRoutineSkillResult)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            // Result depends only on the type info's comparison of the nested records.
            if (!BattleModelFormatter.PlayerRoutineInfoTypeInfo.ObjectEquals(value1.RoutineSkillData, value2.RoutineSkillData)) return false;

            return true;
        }
        public static void ExchangeWearRoutineSkillResult(object obj, IExchange ex)
        {
            var source_ = (WearRoutineSkillResult)obj;
            if (source_ == null) return;

            // Whole nested record goes to the exchange under the key RoutineSkillData.
            source_.RoutineSkillData = (PlayerRoutineInfo)ex.Exchange("RoutineSkillData", source_.RoutineSkillData);


        }

    }
    /// <summary>
    /// 技能穿戴操作的目标和主人结构
    /// </summary>
    public class WearSkillEquip
    {
        /// <summary>
        /// Int32 copied and compared by value only.
        /// </summary>
        public Int32 NumRid;
        /// <summary>
        /// Key that GetCharacterObject resolves through DataStorage.
        /// </summary>
        public string Character;
        /// <summary>
        /// Looks the key up as a CharacterInfo; anything else returned from storage becomes null
        /// through the as-cast.
        /// </summary>
        public ZalreRen.Models.CoreModels.CharacterInfo GetCharacterObject()
        {
            return DataStorage.GetObject(Character, typeof(CoreModels.CharacterInfo)) as CoreModels.CharacterInfo;
        }
        /// <summary>
        /// Reads NumRid then Character from nodes of the same names.
        /// </summary>
        public static object ReadWearSkillEquip(IDataReader reader)
        {
            WearSkillEquip value_ = new WearSkillEquip();
            value_.NumRid = ObjectType.ReadInt32(reader.Node(nameof(NumRid)));
            value_.Character = ObjectType.ReadString(reader.Node(nameof(Character)));
            return value_;
        }
        /// <summary>
        /// Writes NumRid then Character; a null value writes nothing.
        /// </summary>
        public static void WriteWearSkillEquip(IDataWriter writer, object value)
        {
            var value_ = (WearSkillEquip)value;
            if (value_ == null) return;
            ObjectType.WriteInt32(writer.Node(nameof(NumRid)), value_.NumRid);
            ObjectType.WriteString(writer.Node(nameof(Character)), value_.Character);

        }
        /// <summary>
        /// An Int32 and a string, so a field copy separates target from source.
        /// </summary>
        public static object CloneWearSkillEquip(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new WearSkillEquip();
                else
                    return null;
            }

            var source_ = (WearSkillEquip)source;
            var target_ = target != null ? (WearSkillEquip)target : 
                new WearSkillEquip();

            target_.NumRid = source_.NumRid;
            target_.Character = source_.Character;

            return target_;
        }
        /// <summary>
        /// NumRid is checked before Character, so 5 against 6 returns false without comparing the
        /// strings.
        /// </summary>
        public static bool ObjectEqualsWearSkillEquip(object obj1, object obj2)
        {
            var value1 = (WearSkillEquip)obj1;
            var value2 = (WearSkillEquip)obj2;
            if (value1 == null && value2 == null) return true;
            if (value1 == null || value2 == null) return false;

            if(!(value1.NumRid == value2.NumRid)) return false;
            if (value1.Character != value2.Character) return false;

            return true;
        }
        /// <summary>
        /// Exchanges NumRid then Character under literal keys matching the field names.
        /// </summary>
        public static void ExchangeWearSkillEquip(object obj, IExchange ex)
        {
            var source_ = (WearSkillEquip)obj;
            if (source_ == null) return;

            source_.NumRid = (Int32)ex.Exchange("NumRid", source_.NumRid);
            source_.Character = (string)ex.Exchange("Character", source_.Character);


        }

    }
}
