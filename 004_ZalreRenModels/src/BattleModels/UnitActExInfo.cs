/*
 * Per-action battle record carrying the acting unit, attribute snapshots, buff ids, hit flags,
 * damage figures and action-point costs. It comes with static hooks that a formatter uses to read,
 * write, clone, compare and exchange it. Nested objects go through the type infos on
 * BattleModelFormatter and AttributeModelFormatter, while scalars and strings go through
 * ObjectType, each under a node named after its field. The constructor's non-zero defaults apply
 * to every new instance, including the one Clone makes from a null source. Four list fields start
 * empty, so the hooks can append and compare without null checks.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.AttributeModel;

namespace ZalreRen.Models.BattleModels
{
    public class UnitActExInfo
    {
        /// <summary>
        /// Nested unit data, read, written, cloned and compared through
        /// BattleModelFormatter.UnitPropsTypeInfo.
        /// </summary>
        public UnitProps Unit;
        public string SkillBuffId;
        /// <summary>
        /// Attr and AtkAttr are two separate AllAttrValue values, each handled on its own by the
        /// same type info.
        /// </summary>
        public AllAttrValue Attr;
        public AllAttrValue AtkAttr;
        /// <summary>
        /// Id string that GetBuffObject looks up; Clone copies the string itself.
        /// </summary>
        public string Buff;
        public BuffActPointType BuffType;
        public int ViewValue;
        public bool IsBeatBack;
        public bool IsRegain;
        public bool IsControl;
        public bool IsMiss;
        public bool BeAttacked;
        public bool IsCrit;
        public bool IsMulti;
        public SkillDamageType Type;
        /// <summary>
        /// The constructor sets this to -1, so a value that was never set is distinct from an
        /// explicit 0.
        /// </summary>
        public int TypeParam;
        public bool isSkill;
        public string ActionId;
        public bool isKillTarget;
        public int OtValue;
        public string OtSkillId;
        public bool AgainAction;
        public bool isNotCostItem;
        public PassiveSkillAttrInfo PassiveSkillAttr;
        public int LastDamage;
        public ShieldInfo Shield;
        /// <summary>
        /// BuffTipState and HuangtiaoCd both start at -1 from the constructor rather than 0; Read
        /// replaces them with whatever the stream holds.
        /// </summary>
        public int BuffTipState;
        public int HuangtiaoCd;
        /// <summary>
        /// Starts as an empty string rather than null, so a new instance is not equal to one whose
        /// ReplaceBuffId is null.
        /// </summary>
        public string ReplaceBuffId;
        public int AtkUnitPos;
        public bool AtkUnitIsEnemy;
        public int SkillApCost1;
        public int SkillApCost2;
        /// <summary>
        /// Three separate action-point costs, each carried as its own int node; nothing in these
        /// hooks combines them.
        /// </summary>
        public int DrugApCost;
        /// <summary>
        /// 伤害类型关系
        /// </summary>
        public int SkillHarmType = 0;
        /// <summary>
        /// 伤害类型的参数
        /// </summary>
        public int SkillHarmTypeValue = 0;
        /// <summary>
        /// Created empty with each instance. Clone clears and refills these lists in place, so a
        /// reused target keeps its own list objects.
        /// </summary>
        public List<AttrItem> TempAttr = new List<AttrItem>();
        public List<int> SkillTypeSort = new List<int>();
        public List<int> ControlCount = new List<int>();
        public List<int> AbnormalCount = new List<int>();

        /// <summary>
        /// Sets the four non-default starting values; the lists and the two SkillHarm fields get
        /// their values from their initializers.
        /// </summary>
        public UnitActExInfo()
        {
            HuangtiaoCd = -1;
            BuffTipState = -1;
            ReplaceBuffId = "";
            TypeParam = -1;
        }

        /// <summary>
        /// Looks up the Buff id in DataStorage as a BuffInfo; the as-cast returns null when the
        /// lookup gives null or an object of another type.
        /// </summary>
        public BuffInfo GetBuffObject()
        {
            return DataStorage.GetObject(Buff, typeof(BuffInfo)) as BuffInfo;
        }

        /// <summary>
        /// Starts from a constructed instance, so its lists are already empty and its -1 defaults
        /// are set. It then overwrites each field from the child node of the same name, and each
        /// list field gets one element appended per child node, in node order.
        /// </summary>
        public static object ReadUnitActExInfo(IDataReader reader)
        {
            UnitActExInfo info = new UnitActExInfo();
            info.Unit = (UnitProps)BattleModelFormatter.UnitPropsTypeInfo.Read(reader.Node("Unit"));
            info.SkillBuffId = ObjectType.ReadString(reader.Node("SkillBuffId"));
            // Nested objects are built by their own type infos' Read from the matching child node.
            info.Attr = (AllAttrValue)AttributeModelFormatter.AllAttrValueTypeInfo.Read(reader.Node("Attr"));
            info.AtkAttr = (AllAttrValue)AttributeModelFormatter.AllAttrValueTypeInfo.Read(reader.Node("AtkAttr"));
            info.Buff = ObjectType.ReadString(reader.Node("Buff"));
            // Enums are read by passing the enum type to ObjectType.ReadEnum and casting the boxed
            // result back.
            info.BuffType = (BuffActPointType)ObjectType.ReadEnum(reader.Node("BuffType"), typeof(BuffActPointType));
            info.ViewValue = ObjectType.ReadInt32(reader.Node("ViewValue"));
            info.IsBeatBack = ObjectType.ReadBoolean(reader.Node("IsBeatBack"));
            info.IsRegain = ObjectType.ReadBoolean(reader.Node("IsRegain"));
            info.IsControl = ObjectType.ReadBoolean(reader.Node("IsControl"));
            info.IsMiss = ObjectType.ReadBoolean(reader.Node("IsMiss"));
            info.BeAttacked = ObjectType.ReadBoolean(reader.Node("BeAttacked"));
            info.IsCrit = ObjectType.ReadBoolean(reader.Node("IsCrit"));
            info.IsMulti = ObjectType.ReadBoolean(reader.Node("IsMulti"));
            info.Type = (SkillDamageType)ObjectType.ReadEnum(reader.Node("Type"), typeof(SkillDamageType));
            // Appends one AttrItem per node to the list the constructor created.
            foreach (IDataReader node in reader.Nodes("TempAttr"))
            {
                info.TempAttr.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Read(node));
            }
            info.TypeParam = ObjectType.ReadInt32(reader.Node("TypeParam"));
            info.isSkill = ObjectType.ReadBoolean(reader.Node("isSkill"));
            info.ActionId = ObjectType.ReadString(reader.Node("ActionId"));
            info.isKillTarget = ObjectType.ReadBoolean(reader.Node("isKillTarget"));
            info.OtValue = ObjectType.ReadInt32(reader.Node("OtValue"));
            info.OtSkillId = ObjectType.ReadString(reader.Node("OtSkillId"));
            info.AgainAction = ObjectType.ReadBoolean(reader.Node("AgainAction"));
            info.isNotCostItem = ObjectType.ReadBoolean(reader.Node("isNotCostItem"));
            info.PassiveSkillAttr = (PassiveSkillAttrInfo)BattleModelFormatter.PassiveSkillAttrInfoTypeInfo.Read(reader.Node("PassiveSkillAttr"));
            info.LastDamage = ObjectType.ReadInt32(reader.Node("LastDamage"));
            info.Shield = (ShieldInfo)BattleModelFormatter.ShieldInfoTypeInfo.Read(reader.Node("Shield"));
            // SkillTypeSort, ControlCount and AbnormalCount follow the same pattern: one ReadInt32
            // per child node, with order kept.
            foreach (IDataReader node in reader.Nodes("SkillTypeSort"))
            {
                info.SkillTypeSort.Add(ObjectType.ReadInt32(node));
            }
            info.BuffTipState = ObjectType.ReadInt32(reader.Node("BuffTipState"));
            foreach (IDataReader node in reader.Nodes("ControlCount"))
            {
                info.ControlCount.Add(ObjectType.ReadInt32(node));
            }
            foreach (IDataReader node in reader.Nodes("AbnormalCount"))
            {
                info.AbnormalCount.Add(ObjectType.ReadInt32(node));
            }
            // These reads replace the -1 defaults set by the constructor, so after Read those
            // fields hold exactly what was stored.
            info.HuangtiaoCd = ObjectType.ReadInt32(reader.Node("HuangtiaoCd"));
            info.ReplaceBuffId = ObjectType.ReadString(reader.Node("ReplaceBuffId"));
            info.AtkUnitPos = ObjectType.ReadInt32(reader.Node("AtkUnitPos"));
            info.AtkUnitIsEnemy = ObjectType.ReadBoolean(reader.Node("AtkUnitIsEnemy"));
            info.SkillApCost1 = ObjectType.ReadInt32(reader.Node("SkillApCost1"));
            info.SkillApCost2 = ObjectType.ReadInt32(reader.Node("SkillApCost2"));
            info.DrugApCost = ObjectType.ReadInt32(reader.Node("DrugApCost"));
            return info;
        }

        /// <summary>
        /// A null value writes nothing. Each field goes to a node named after it, using the same
        /// names that Read looks up, so renaming a node on only one side breaks the round trip.
        /// </summary>
        public static void WriteUnitActExInfo(IDataWriter writer, object value)
        {
            UnitActExInfo info = (UnitActExInfo)value;
            if (info == null)
            {
                return;
            }

            // Nested objects are handed to their type infos as they are, including null.
            BattleModelFormatter.UnitPropsTypeInfo.Write(writer.Node("Unit"), info.Unit);
            ObjectType.WriteString(writer.Node("SkillBuffId"), info.SkillBuffId);
            AttributeModelFormatter.AllAttrValueTypeInfo.Write(writer.Node("Attr"), info.Attr);
            AttributeModelFormatter.AllAttrValueTypeInfo.Write(writer.Node("AtkAttr"), info.AtkAttr);
            ObjectType.WriteString(writer.Node("Buff"), info.Buff);
            ObjectType.WriteEnum(writer.Node("BuffType"), info.BuffType);
            ObjectType.WriteInt32(writer.Node("ViewValue"), info.ViewValue);
            ObjectType.WriteBoolean(writer.Node("IsBeatBack"), info.IsBeatBack);
            ObjectType.WriteBoolean(writer.Node("IsRegain"), info.IsRegain);
            ObjectType.WriteBoolean(writer.Node("IsControl"), info.IsControl);
            ObjectType.WriteBoolean(writer.Node("IsMiss"), info.IsMiss);
            ObjectType.WriteBoolean(writer.Node("BeAttacked"), info.BeAttacked);
            ObjectType.WriteBoolean(writer.Node("IsCrit"), info.IsCrit);
            ObjectType.WriteBoolean(writer.Node("IsMulti"), info.IsMulti);
            ObjectType.WriteEnum(writer.Node("Type"), info.Type);
            // A null list is written as a zero-length array rather than skipped, so Read later
            // produces an empty list where the writer had null.
            if (info.TempAttr != null)
            {
                // The element count is declared when the array opens, then one item is written per
                // element before Finish closes it.
                IDataArrayWriter array = writer.Nodes("TempAttr", info.TempAttr.Count);
                foreach (AttrItem item in info.TempAttr)
                {
                    AttributeModelFormatter.AttrItemTypeInfo.Write(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("TempAttr", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node("TypeParam"), info.TypeParam);
            ObjectType.WriteBoolean(writer.Node("isSkill"), info.isSkill);
            ObjectType.WriteString(writer.Node("ActionId"), info.ActionId);
            ObjectType.WriteBoolean(writer.Node("isKillTarget"), info.isKillTarget);
            ObjectType.WriteInt32(writer.Node("OtValue"), info.OtValue);
            ObjectType.WriteString(writer.Node("OtSkillId"), info.OtSkillId);
            ObjectType.WriteBoolean(writer.Node("AgainAction"), info.AgainAction);
            ObjectType.WriteBoolean(writer.Node("isNotCostItem"), info.isNotCostItem);
            BattleModelFormatter.PassiveSkillAttrInfoTypeInfo.Write(writer.Node("PassiveSkillAttr"), info.PassiveSkillAttr);
            ObjectType.WriteInt32(writer.Node("LastDamage"), info.LastDamage);
            BattleModelFormatter.ShieldInfoTypeInfo.Write(writer.Node("Shield"), info.Shield);
            // The int lists use the same null-to-empty handling, writing each element with
            // WriteInt32 into its own array item.
            if (info.SkillTypeSort != null)
            {
                IDataArrayWriter array = writer.Nodes("SkillTypeSort", info.SkillTypeSort.Count);
                foreach (int item in info.SkillTypeSort)
                {
                    ObjectType.WriteInt32(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("SkillTypeSort", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node("BuffTipState"), info.BuffTipState);
            if (info.ControlCount != null)
            {
                IDataArrayWriter array = writer.Nodes("ControlCount", info.ControlCount.Count);
                foreach (int item in info.ControlCount)
                {
                    ObjectType.WriteInt32(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("ControlCount", 0).Finish();
            }
            if (info.AbnormalCount != null)
            {
                IDataArrayWriter array = writer.Nodes("AbnormalCount", info.AbnormalCount.Count);
                foreach (int item in info.AbnormalCount)
                {
                    ObjectType.WriteInt32(array.Item(), item);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("AbnormalCount", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node("HuangtiaoCd"), info.HuangtiaoCd);
            ObjectType.WriteString(writer.Node("ReplaceBuffId"), info.ReplaceBuffId);
            ObjectType.WriteInt32(writer.Node("AtkUnitPos"), info.AtkUnitPos);
            ObjectType.WriteBoolean(writer.Node("AtkUnitIsEnemy"), info.AtkUnitIsEnemy);
            ObjectType.WriteInt32(writer.Node("SkillApCost1"), info.SkillApCost1);
            ObjectType.WriteInt32(writer.Node("SkillApCost2"), info.SkillApCost2);
            ObjectType.WriteInt32(writer.Node("DrugApCost"), info.DrugApCost);
        }

        /// <summary>
        /// A null source gives a new instance with constructor defaults when autoNew is set,
        /// otherwise null. Otherwise the fields are copied into target, or into a new instance when
        /// target is null, and that object is returned.
        /// </summary>
        public static object CloneUnitActExInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new UnitActExInfo() : null;
            }

            UnitActExInfo from = (UnitActExInfo)source;
            UnitActExInfo to = target != null ? (UnitActExInfo)target : new UnitActExInfo();
            // Nested objects are cloned with a null target and the same autoNew flag, which
            // decides what a null nested value becomes.
            to.Unit = (UnitProps)BattleModelFormatter.UnitPropsTypeInfo.Clone(from.Unit, null, autoNew);
            // Strings, enums, bools and ints are assigned directly.
            to.SkillBuffId = from.SkillBuffId;
            to.Attr = (AllAttrValue)AttributeModelFormatter.AllAttrValueTypeInfo.Clone(from.Attr, null, autoNew);
            to.AtkAttr = (AllAttrValue)AttributeModelFormatter.AllAttrValueTypeInfo.Clone(from.AtkAttr, null, autoNew);
            to.Buff = from.Buff;
            to.BuffType = from.BuffType;
            to.ViewValue = from.ViewValue;
            to.IsBeatBack = from.IsBeatBack;
            to.IsRegain = from.IsRegain;
            to.IsControl = from.IsControl;
            to.IsMiss = from.IsMiss;
            to.BeAttacked = from.BeAttacked;
            to.IsCrit = from.IsCrit;
            to.IsMulti = from.IsMulti;
            to.Type = from.Type;
            // Clearing first drops items that a reused target already held; each AttrItem is
            // cloned with a null target.
            to.TempAttr.Clear();
            foreach (AttrItem item in from.TempAttr)
            {
                to.TempAttr.Add((AttrItem)AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew));
            }
            to.TypeParam = from.TypeParam;
            to.isSkill = from.isSkill;
            to.ActionId = from.ActionId;
            to.isKillTarget = from.isKillTarget;
            to.OtValue = from.OtValue;
            to.OtSkillId = from.OtSkillId;
            to.AgainAction = from.AgainAction;
            to.isNotCostItem = from.isNotCostItem;
            to.PassiveSkillAttr = (PassiveSkillAttrInfo)BattleModelFormatter.PassiveSkillAttrInfoTypeInfo.Clone(from.PassiveSkillAttr, null, autoNew);
            to.LastDamage = from.LastDamage;
            to.Shield = (ShieldInfo)BattleModelFormatter.ShieldInfoTypeInfo.Clone(from.Shield, null, autoNew);
            to.SkillTypeSort.Clear();
            foreach (int item in from.SkillTypeSort)
            {
                to.SkillTypeSort.Add(item);
            }
            to.BuffTipState = from.BuffTipState;
            // For example, a reused target with ControlCount [5], cloned from a source with [1,
            // 2], ends with [1, 2] rather than [5, 1, 2].
            to.ControlCount.Clear();
            foreach (int item in from.ControlCount)
            {
                to.ControlCount.Add(item);
            }
            to.AbnormalCount.Clear();
            foreach (int item in from.AbnormalCount)
            {
                to.AbnormalCount.Add(item);
            }
            to.HuangtiaoCd = from.HuangtiaoCd;
            to.ReplaceBuffId = from.ReplaceBuffId;
            to.AtkUnitPos = from.AtkUnitPos;
            to.AtkUnitIsEnemy = from.AtkUnitIsEnemy;
            to.SkillApCost1 = from.SkillApCost1;
            to.SkillApCost2 = from.SkillApCost2;
            to.DrugApCost = from.DrugApCost;
            to.SkillHarmType = from.SkillHarmType;
            to.SkillHarmTypeValue = from.SkillHarmTypeValue;
            return to;
        }

        /// <summary>
        /// Two nulls are equal and a single null is not. Otherwise fields are compared in
        /// declaration order, and the first mismatch returns false; strings use ==, which compares
        /// contents.
        /// </summary>
        public static bool ObjectEqualsUnitActExInfo(object obj1, object obj2)
        {
            UnitActExInfo left = (UnitActExInfo)obj1;
            UnitActExInfo right = (UnitActExInfo)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }

            // Nested comparisons go to the same type infos that clone these fields, so equality of
            // Unit, Attr, AtkAttr, PassiveSkillAttr and Shield follows those types' own rules.
            if (!BattleModelFormatter.UnitPropsTypeInfo.ObjectEquals(left.Unit, right.Unit)) return false;
            if (left.SkillBuffId != right.SkillBuffId) return false;
            if (!AttributeModelFormatter.AllAttrValueTypeInfo.ObjectEquals(left.Attr, right.Attr)) return false;
            if (!AttributeModelFormatter.AllAttrValueTypeInfo.ObjectEquals(left.AtkAttr, right.AtkAttr)) return false;
            if (left.Buff != right.Buff) return false;
            if (left.BuffType != right.BuffType) return false;
            if (left.ViewValue != right.ViewValue) return false;
            if (left.IsBeatBack != right.IsBeatBack) return false;
            if (left.IsRegain != right.IsRegain) return false;
            if (left.IsControl != right.IsControl) return false;
            if (left.IsMiss != right.IsMiss) return false;
            if (left.BeAttacked != right.BeAttacked) return false;
            if (left.IsCrit != right.IsCrit) return false;
            if (left.IsMulti != right.IsMulti) return false;
            if (left.Type != right.Type) return false;
            // List comparisons check the length first, then the elements at each index in turn.
            if (left.TempAttr.Count != right.TempAttr.Count) return false;
            for (int i = 0; i < left.TempAttr.Count; i++)
            {
                if (!AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(left.TempAttr[i], right.TempAttr[i])) return false;
            }
            if (left.TypeParam != right.TypeParam) return false;
            if (left.isSkill != right.isSkill) return false;
            if (left.ActionId != right.ActionId) return false;
            if (left.isKillTarget != right.isKillTarget) return false;
            if (left.OtValue != right.OtValue) return false;
            if (left.OtSkillId != right.OtSkillId) return false;
            if (left.AgainAction != right.AgainAction) return false;
            if (left.isNotCostItem != right.isNotCostItem) return false;
            if (!BattleModelFormatter.PassiveSkillAttrInfoTypeInfo.ObjectEquals(left.PassiveSkillAttr, right.PassiveSkillAttr)) return false;
            if (left.LastDamage != right.LastDamage) return false;
            if (!BattleModelFormatter.ShieldInfoTypeInfo.ObjectEquals(left.Shield, right.Shield)) return false;
            if (left.SkillTypeSort.Count != right.SkillTypeSort.Count) return false;
            for (int i = 0; i < left.SkillTypeSort.Count; i++)
            {
                if (left.SkillTypeSort[i] != right.SkillTypeSort[i]) return false;
            }
            if (left.BuffTipState != right.BuffTipState) return false;
            // Order matters, so ControlCount [1, 2] and [2, 1] are unequal even though they hold
            // the same numbers.
            if (left.ControlCount.Count != right.ControlCount.Count) return false;
            for (int i = 0; i < left.ControlCount.Count; i++)
            {
                if (left.ControlCount[i] != right.ControlCount[i]) return false;
            }
            if (left.AbnormalCount.Count != right.AbnormalCount.Count) return false;
            for (int i = 0; i < left.AbnormalCount.Count; i++)
            {
                if (left.AbnormalCount[i] != right.AbnormalCount[i]) return false;
            }
            if (left.HuangtiaoCd != right.HuangtiaoCd) return false;
            if (left.ReplaceBuffId != right.ReplaceBuffId) return false;
            if (left.AtkUnitPos != right.AtkUnitPos) return false;
            if (left.AtkUnitIsEnemy != right.AtkUnitIsEnemy) return false;
            if (left.SkillApCost1 != right.SkillApCost1) return false;
            if (left.SkillApCost2 != right.SkillApCost2) return false;
            if (left.DrugApCost != right.DrugApCost) return false;
            if (left.SkillHarmType != right.SkillHarmType) return false;
            if (left.SkillHarmTypeValue != right.SkillHarmTypeValue) return false;
            return true;
        }

        /// <summary>
        /// Hands each field to the exchange under its own name and stores whatever comes back, so
        /// the exchange can substitute values. Each cast throws if the returned object is not of
        /// the field's type.
        /// </summary>
        public static void ExchangeUnitActExInfo(object obj, IExchange ex)
        {
            UnitActExInfo info = (UnitActExInfo)obj;
            if (info == null)
            {
                return;
            }

            // A cast to a reference type such as UnitProps also accepts null if the exchange
            // returns it.
            info.Unit = (UnitProps)ex.Exchange("Unit", info.Unit);
            info.SkillBuffId = (string)ex.Exchange("SkillBuffId", info.SkillBuffId);
            info.Attr = (AllAttrValue)ex.Exchange("Attr", info.Attr);
            info.AtkAttr = (AllAttrValue)ex.Exchange("AtkAttr", info.AtkAttr);
            info.Buff = (string)ex.Exchange("Buff", info.Buff);
            // Results for enums and other value types are unboxed, so a null result on these lines
            // throws.
            info.BuffType = (BuffActPointType)ex.Exchange("BuffType", info.BuffType);
            info.ViewValue = (int)ex.Exchange("ViewValue", info.ViewValue);
            info.IsBeatBack = (bool)ex.Exchange("IsBeatBack", info.IsBeatBack);
            info.IsRegain = (bool)ex.Exchange("IsRegain", info.IsRegain);
            info.IsControl = (bool)ex.Exchange("IsControl", info.IsControl);
            info.IsMiss = (bool)ex.Exchange("IsMiss", info.IsMiss);
            info.BeAttacked = (bool)ex.Exchange("BeAttacked", info.BeAttacked);
            info.IsCrit = (bool)ex.Exchange("IsCrit", info.IsCrit);
            info.IsMulti = (bool)ex.Exchange("IsMulti", info.IsMulti);
            info.Type = (SkillDamageType)ex.Exchange("Type", info.Type);
            // List fields are swapped as whole list objects, not element by element, so after this
            // call the instance may hold a list supplied by the exchange.
            info.TempAttr = (List<AttrItem>)ex.Exchange("TempAttr", info.TempAttr);
            info.TypeParam = (int)ex.Exchange("TypeParam", info.TypeParam);
            info.isSkill = (bool)ex.Exchange("isSkill", info.isSkill);
            info.ActionId = (string)ex.Exchange("ActionId", info.ActionId);
            info.isKillTarget = (bool)ex.Exchange("isKillTarget", info.isKillTarget);
            info.OtValue = (int)ex.Exchange("OtValue", info.OtValue);
            info.OtSkillId = (string)ex.Exchange("OtSkillId", info.OtSkillId);
            info.AgainAction = (bool)ex.Exchange("AgainAction", info.AgainAction);
            info.isNotCostItem = (bool)ex.Exchange("isNotCostItem", info.isNotCostItem);
            info.PassiveSkillAttr = (PassiveSkillAttrInfo)ex.Exchange("PassiveSkillAttr", info.PassiveSkillAttr);
            info.LastDamage = (int)ex.Exchange("LastDamage", info.LastDamage);
            info.Shield = (ShieldInfo)ex.Exchange("Shield", info.Shield);
            info.SkillTypeSort = (List<int>)ex.Exchange("SkillTypeSort", info.SkillTypeSort);
            info.BuffTipState = (int)ex.Exchange("BuffTipState", info.BuffTipState);
            info.ControlCount = (List<int>)ex.Exchange("ControlCount", info.ControlCount);
            info.AbnormalCount = (List<int>)ex.Exchange("AbnormalCount", info.AbnormalCount);
            info.HuangtiaoCd = (int)ex.Exchange("HuangtiaoCd", info.HuangtiaoCd);
            info.ReplaceBuffId = (string)ex.Exchange("ReplaceBuffId", info.ReplaceBuffId);
            info.AtkUnitPos = (int)ex.Exchange("AtkUnitPos", info.AtkUnitPos);
            info.AtkUnitIsEnemy = (bool)ex.Exchange("AtkUnitIsEnemy", info.AtkUnitIsEnemy);
            info.SkillApCost1 = (int)ex.Exchange("SkillApCost1", info.SkillApCost1);
            info.SkillApCost2 = (int)ex.Exchange("SkillApCost2", info.SkillApCost2);
            info.DrugApCost = (int)ex.Exchange("DrugApCost", info.DrugApCost);
            info.SkillHarmType = (int)ex.Exchange("SkillHarmType", info.SkillHarmType);
            info.SkillHarmTypeValue = (int)ex.Exchange("SkillHarmTypeValue", info.SkillHarmTypeValue);
        }
    }
}
