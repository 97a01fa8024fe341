/*
 * Describes the attribute changes of one character: its RoleId, four AttrItem lists, a list of
 * Int2 pairs, an int sn and two SkillItem lists. The static routines read, write, clone, compare
 * and exchange every field by node name. They pass list elements to
 * AttributeModelFormatter.AttrItemTypeInfo, CoreModelFormatter.Int2TypeInfo or
 * CoreModelFormatter.SkillItemTypeInfo. All five routines visit the fields in one fixed order with
 * matching names, so a new field has to be added to each of them.
 */
using Melvitor;
using Melvitor.Collections;
using System;
using Melvitor.Rex;
using System.Collections.Generic;
using System.Linq;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// Every list field starts empty, so Read and Clone can append to it without creating a list
    /// first.
    /// </summary>
    public class CharacterAttrChanged
    {
        public string RoleId;					// 角色Id
        /// <summary>
        /// This list and the next three AttrItem lists use AttrItemTypeInfo for each element in
        /// every routine.
        /// </summary>
        public List<ZalreRen.Models.AttributeModel.AttrItem> baseAttrChanged = new List<ZalreRen.Models.AttributeModel.AttrItem>();		// 角色基础属性改变
        public List<ZalreRen.Models.AttributeModel.AttrItem> addAttrChanged = new List<ZalreRen.Models.AttributeModel.AttrItem>();		// 角色附加属性，其中的哪些改变
        public List<ZalreRen.Models.AttributeModel.AttrItem> allAttrChanged = new List<ZalreRen.Models.AttributeModel.AttrItem>();		// 角色属性，其中的哪些改变
        public List<ZalreRen.Models.AttributeModel.AttrItem> drugAttrChanged = new List<ZalreRen.Models.AttributeModel.AttrItem>();		// 角色丹药属性，其中的哪些改变
        /// <summary>
        /// Elements go through CoreModelFormatter.Int2TypeInfo rather than the AttrItem formatter.
        /// </summary>
        public List<Int2> appendAttr = new List<Int2>();		// 角色附加属性改变，其中的哪些改变
        /// <summary>
        /// A plain int handled like RoleId: it is read, written, copied and compared directly. It
        /// sits between appendAttr and UseSkills in every routine.
        /// </summary>
        public int sn;
        /// <summary>
        /// UseSkills and XinFaSkills both hold SkillItem elements handled by
        /// CoreModelFormatter.SkillItemTypeInfo. They differ only in node name.
        /// </summary>
        public List<SkillItem> UseSkills = new List<SkillItem>();
        public List<SkillItem> XinFaSkills = new List<SkillItem>();


        /// <summary>
        /// Builds a new instance and fills the fields in declaration order. Scalars come from
        /// single nodes. Each list gets one appended element per child node of that list's name, so
        /// an array with no entries leaves the list empty.
        /// </summary>
        public static object ReadCharacterAttrChanged(Melvitor.IDataReader reader)
        {
            CharacterAttrChanged obj = new CharacterAttrChanged();
            obj.RoleId = Melvitor.ObjectType.ReadString(reader.Node("RoleId"));
            foreach (Melvitor.IDataReader item in reader.Nodes("baseAttrChanged"))
            {
                obj.baseAttrChanged.Add(ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Read(item) as ZalreRen.Models.AttributeModel.AttrItem);
            }
            foreach (Melvitor.IDataReader item in reader.Nodes("addAttrChanged"))
            {
                obj.addAttrChanged.Add(ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Read(item) as ZalreRen.Models.AttributeModel.AttrItem);
            }
            foreach (Melvitor.IDataReader item in reader.Nodes("allAttrChanged"))
            {
                obj.allAttrChanged.Add(ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Read(item) as ZalreRen.Models.AttributeModel.AttrItem);
            }
            foreach (Melvitor.IDataReader item in reader.Nodes("drugAttrChanged"))
            {
                obj.drugAttrChanged.Add(ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Read(item) as ZalreRen.Models.AttributeModel.AttrItem);
            }
            // appendAttr reads each pair with Int2TypeInfo, the only list here whose elements are
            // neither AttrItem nor SkillItem.
            foreach (Melvitor.IDataReader item in reader.Nodes("appendAttr"))
            {
                obj.appendAttr.Add(CoreModelFormatter.Int2TypeInfo.Read(item) as Int2);
            }
            // sn is read between appendAttr and UseSkills, the same position Write uses.
            obj.sn = Melvitor.ObjectType.ReadInt32(reader.Node("sn"));
            // The two skill lists come last and are read with SkillItemTypeInfo.
            foreach (Melvitor.IDataReader item in reader.Nodes("UseSkills"))
            {
                obj.UseSkills.Add(CoreModelFormatter.SkillItemTypeInfo.Read(item) as SkillItem);
            }
            foreach (Melvitor.IDataReader item in reader.Nodes("XinFaSkills"))
            {
                obj.XinFaSkills.Add(CoreModelFormatter.SkillItemTypeInfo.Read(item) as SkillItem);
            }
            return obj;
        }

        /// <summary>
        /// Emits nothing for a null value or one that is not a CharacterAttrChanged. Otherwise it
        /// writes each field under the name Read expects, in the same order.
        /// </summary>
        public static void WriteCharacterAttrChanged(Melvitor.IDataWriter writer, object value)
        {
            CharacterAttrChanged obj = value as CharacterAttrChanged;
            if (obj == null)
            {
                return;
            }
            Melvitor.ObjectType.WriteString(writer.Node("RoleId"), obj.RoleId);
            // Each list is written as an array sized by its count, with one slot per element from
            // Item(), closed by Finish. A null list becomes an empty array, so the node is still
            // present.
            if (obj.baseAttrChanged != null)
            {
                Melvitor.IDataArrayWriter item = writer.Nodes("baseAttrChanged", obj.baseAttrChanged.Count);
                foreach (ZalreRen.Models.AttributeModel.AttrItem item2 in obj.baseAttrChanged)
                {
                    ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Write(item.Item(), item2);
                }
                item.Finish();
            }
            else
            {
                writer.Nodes("baseAttrChanged", 0).Finish();
            }
            if (obj.addAttrChanged != null)
            {
                Melvitor.IDataArrayWriter item = writer.Nodes("addAttrChanged", obj.addAttrChanged.Count);
                foreach (ZalreRen.Models.AttributeModel.AttrItem item2 in obj.addAttrChanged)
                {
                    ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Write(item.Item(), item2);
                }
                item.Finish();
            }
            else
            {
                writer.Nodes("addAttrChanged", 0).Finish();
            }
            if (obj.allAttrChanged != null)
            {
                Melvitor.IDataArrayWriter item = writer.Nodes("allAttrChanged", obj.allAttrChanged.Count);
                foreach (ZalreRen.Models.AttributeModel.AttrItem item2 in obj.allAttrChanged)
                {
                    ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Write(item.Item(), item2);
                }
                item.Finish();
            }
            else
            {
                writer.Nodes("allAttrChanged", 0).Finish();
            }
            if (obj.drugAttrChanged != null)
            {
                Melvitor.IDataArrayWriter item = writer.Nodes("drugAttrChanged", obj.drugAttrChanged.Count);
                foreach (ZalreRen.Models.AttributeModel.AttrItem item2 in obj.drugAttrChanged)
                {
                    ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Write(item.Item(), item2);
                }
                item.Finish();
            }
            else
            {
                writer.Nodes("drugAttrChanged", 0).Finish();
            }
            // Follows the same pattern as the attribute lists, with Int2TypeInfo writing each
            // pair.
            if (obj.appendAttr != null)
            {
                Melvitor.IDataArrayWriter item = writer.Nodes("appendAttr", obj.appendAttr.Count);
                foreach (Int2 item2 in obj.appendAttr)
                {
                    CoreModelFormatter.Int2TypeInfo.Write(item.Item(), item2);
                }
                item.Finish();
            }
            else
            {
                writer.Nodes("appendAttr", 0).Finish();
            }
            // The only scalar besides RoleId, written between the Int2 array and the skill arrays.
            Melvitor.ObjectType.WriteInt32(writer.Node("sn"), obj.sn);
            // Both skill lists use SkillItemTypeInfo. An empty UseSkills still writes a UseSkills
            // node with zero entries.
            if (obj.UseSkills != null)
            {
                Melvitor.IDataArrayWriter item = writer.Nodes("UseSkills", obj.UseSkills.Count);
                foreach (SkillItem item2 in obj.UseSkills)
                {
                    CoreModelFormatter.SkillItemTypeInfo.Write(item.Item(), item2);
                }
                item.Finish();
            }
            else
            {
                writer.Nodes("UseSkills", 0).Finish();
            }
            if (obj.XinFaSkills != null)
            {
                Melvitor.IDataArrayWriter item = writer.Nodes("XinFaSkills", obj.XinFaSkills.Count);
                foreach (SkillItem item2 in obj.XinFaSkills)
                {
                    CoreModelFormatter.SkillItemTypeInfo.Write(item.Item(), item2);
                }
                item.Finish();
            }
            else
            {
                writer.Nodes("XinFaSkills", 0).Finish();
            }
        }

        public static object CloneCharacterAttrChanged(object source, object target, bool autoNew)
        {
            // With no source, autoNew chooses between a new empty record and null.
            if (source == null)
            {
                if (autoNew)
                {
                    return new CharacterAttrChanged();
                }
                else
                {
                    return null;
                }
            }

            CharacterAttrChanged obj1 = source as CharacterAttrChanged;
            // The given target is overwritten and returned. With a null target, a new record is
            // filled instead.
            CharacterAttrChanged obj2 = (target != null) ? target as CharacterAttrChanged : new CharacterAttrChanged();

            // RoleId is shared as a reference, which is enough because strings are immutable.
            obj2.RoleId = obj1.RoleId;
            // Every list is cleared on the target and refilled from the source. This keeps the
            // target's list objects while discarding their old entries.
            obj2.baseAttrChanged.Clear();
            foreach (ZalreRen.Models.AttributeModel.AttrItem item in obj1.baseAttrChanged)
            {
                // Elements are cloned one at a time with a null target and the same autoNew flag,
                // the pattern used for every list below.
                obj2.baseAttrChanged.Add(ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew) as ZalreRen.Models.AttributeModel.AttrItem);
            }
            obj2.addAttrChanged.Clear();
            foreach (ZalreRen.Models.AttributeModel.AttrItem item in obj1.addAttrChanged)
            {
                obj2.addAttrChanged.Add(ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew) as ZalreRen.Models.AttributeModel.AttrItem);
            }
            obj2.allAttrChanged.Clear();
            foreach (ZalreRen.Models.AttributeModel.AttrItem item in obj1.allAttrChanged)
            {
                obj2.allAttrChanged.Add(ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew) as ZalreRen.Models.AttributeModel.AttrItem);
            }
            obj2.drugAttrChanged.Clear();
            foreach (ZalreRen.Models.AttributeModel.AttrItem item in obj1.drugAttrChanged)
            {
                obj2.drugAttrChanged.Add(ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Clone(item, null, autoNew) as ZalreRen.Models.AttributeModel.AttrItem);
            }
            obj2.appendAttr.Clear();
            foreach (Int2 item in obj1.appendAttr)
            {
                obj2.appendAttr.Add(CoreModelFormatter.Int2TypeInfo.Clone(item, null, autoNew) as Int2);
            }
            // sn is a value type and is copied directly, between the list copies.
            obj2.sn = obj1.sn;
            obj2.UseSkills.Clear();
            foreach (SkillItem item in obj1.UseSkills)
            {
                obj2.UseSkills.Add(CoreModelFormatter.SkillItemTypeInfo.Clone(item, null, autoNew) as SkillItem);
            }
            obj2.XinFaSkills.Clear();
            foreach (SkillItem item in obj1.XinFaSkills)
            {
                obj2.XinFaSkills.Add(CoreModelFormatter.SkillItemTypeInfo.Clone(item, null, autoNew) as SkillItem);
            }
            return obj2;
        }

        public static bool ObjectEqualsCharacterAttrChanged(object obj1, object obj2)
        {
            CharacterAttrChanged left = obj1 as CharacterAttrChanged;
            CharacterAttrChanged right = obj2 as CharacterAttrChanged;
            // Two nulls compare equal, and one null compares unequal, before any field is
            // examined.
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // RoleId is compared by string value. The first field that differs ends the check with
            // false.
            if (left.RoleId != right.RoleId) return false;
            // For each list the counts are compared first, so the indexed loop never reads past
            // the shorter list. The elements are then compared by position, so [x, y] against [y,
            // x] fails at index 0.
            if (left.baseAttrChanged.Count != right.baseAttrChanged.Count) return false;
            for (int i = 0; i < left.baseAttrChanged.Count; i++)
            {
                if (!ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(left.baseAttrChanged[i], right.baseAttrChanged[i])) return false;
            }
            if (left.addAttrChanged.Count != right.addAttrChanged.Count) return false;
            for (int i = 0; i < left.addAttrChanged.Count; i++)
            {
                if (!ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(left.addAttrChanged[i], right.addAttrChanged[i])) return false;
            }
            if (left.allAttrChanged.Count != right.allAttrChanged.Count) return false;
            for (int i = 0; i < left.allAttrChanged.Count; i++)
            {
                if (!ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(left.allAttrChanged[i], right.allAttrChanged[i])) return false;
            }
            if (left.drugAttrChanged.Count != right.drugAttrChanged.Count) return false;
            for (int i = 0; i < left.drugAttrChanged.Count; i++)
            {
                if (!ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(left.drugAttrChanged[i], right.drugAttrChanged[i])) return false;
            }
            if (left.appendAttr.Count != right.appendAttr.Count) return false;
            for (int i = 0; i < left.appendAttr.Count; i++)
            {
                if (!CoreModelFormatter.Int2TypeInfo.ObjectEquals(left.appendAttr[i], right.appendAttr[i])) return false;
            }
            // sn is compared numerically, in the same place it holds in the other routines.
            if (left.sn != right.sn) return false;
            if (left.UseSkills.Count != right.UseSkills.Count) return false;
            for (int i = 0; i < left.UseSkills.Count; i++)
            {
                // Skill lists are compared position by position through
                // SkillItemTypeInfo.ObjectEquals.
                if (!CoreModelFormatter.SkillItemTypeInfo.ObjectEquals(left.UseSkills[i], right.UseSkills[i])) return false;
            }
            if (left.XinFaSkills.Count != right.XinFaSkills.Count) return false;
            for (int i = 0; i < left.XinFaSkills.Count; i++)
            {
                if (!CoreModelFormatter.SkillItemTypeInfo.ObjectEquals(left.XinFaSkills[i], right.XinFaSkills[i])) return false;
            }
            return true;
        }

        /// <summary>
        /// Returns without change when obj is null or of another type.
        /// </summary>
        public static void ExchangeCharacterAttrChanged(object obj, Melvitor.IExchange ex)
        {
            CharacterAttrChanged opj = obj as CharacterAttrChanged;
            if (opj == null)
            {
                return;
            }

            // Each field, scalar or list, is replaced by what the exchanger returns under its node
            // name. Lists are swapped whole, not element by element.
            opj.RoleId = (string)ex.Exchange("RoleId", opj.RoleId);
            opj.baseAttrChanged = (List<ZalreRen.Models.AttributeModel.AttrItem>)ex.Exchange("baseAttrChanged", opj.baseAttrChanged);
            opj.addAttrChanged = (List<ZalreRen.Models.AttributeModel.AttrItem>)ex.Exchange("addAttrChanged", opj.addAttrChanged);
            opj.allAttrChanged = (List<ZalreRen.Models.AttributeModel.AttrItem>)ex.Exchange("allAttrChanged", opj.allAttrChanged);
            opj.drugAttrChanged = (List<ZalreRen.Models.AttributeModel.AttrItem>)ex.Exchange("drugAttrChanged", opj.drugAttrChanged);
            opj.appendAttr = (List<Int2>)ex.Exchange("appendAttr", opj.appendAttr);
            // The boxed int returned by the exchanger is unboxed back into sn.
            opj.sn = (int)ex.Exchange("sn", opj.sn);
            opj.UseSkills = (List<SkillItem>)ex.Exchange("UseSkills", opj.UseSkills);
            opj.XinFaSkills = (List<SkillItem>)ex.Exchange("XinFaSkills", opj.XinFaSkills);
        }
    }
}
