/*
 * Read, write, clone, compare and exchange hooks for one role's skill data: an owner key,
 * inventory-style skill entries, a list of strings and two SkillItem lists. The owner key comes
 * first in both Read and Write, then the lists, each written as a counted array of items. Clone
 * and ObjectEquals walk the lists in the same order and rely on all four lists being non-null,
 * which the field initializers provide. UseSkills and XinFaSkills share the SkillItem formatter
 * and differ only by node name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.Synchonizing;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CoreModels
{
    public class CharacterSkill
    {
        /// <summary>
        /// All four lists start empty so Read can append and Clone can clear without null checks.
        /// </summary>
        public List<PlayerInventoryItem> skills = new List<PlayerInventoryItem>();
        public List<string> skillActive = new List<string>();
        public List<ZalreRen.Models.CoreModels.SkillItem> UseSkills = new List<SkillItem>();
        public List<ZalreRen.Models.CoreModels.SkillItem> XinFaSkills = new List<SkillItem>();
        /// <summary>
        /// Owner key; the only scalar field, copied and compared directly.
        /// </summary>
        public string roleId = null;
        /// <summary>
        /// Builds a new CharacterSkill, reads roleId, then appends each array child to the matching
        /// list in document order.
        /// </summary>
        public static object ReadCharacterSkill(Melvitor.IDataReader reader)
        {
            CharacterSkill value = new CharacterSkill();
            value.roleId = Melvitor.ObjectType.ReadString(reader.Node("roleId")); 
            foreach (var item in reader.Nodes("skills"))
            {
                value.skills.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(item));
            }
            foreach (var item in reader.Nodes("skillActive"))
            {
                // skillActive items are plain strings read with the string reader, not through a
                // type-info formatter.
                value.skillActive.Add(Melvitor.ObjectType.ReadString(item));
            }
            foreach (var item in reader.Nodes("UseSkills"))
            {
                value.UseSkills.Add((SkillItem)ZalreRen.Models.CoreModels.CoreModelFormatter.SkillItemTypeInfo.Read(item));
            }
            foreach (var item in reader.Nodes("XinFaSkills"))
            {
                value.XinFaSkills.Add((SkillItem)ZalreRen.Models.CoreModels.CoreModelFormatter.SkillItemTypeInfo.Read(item));
            }
            return value;
        }

        /// <summary>
        /// A null value writes nothing; otherwise roleId and then the four arrays are written under
        /// the names Read uses.
        /// </summary>
        public static void WriteCharacterSkill(Melvitor.IDataWriter writer, object value)
        {
            CharacterSkill cvalue = (CharacterSkill)value;
            if (cvalue == null) return;
            Melvitor.ObjectType.WriteString(writer.Node("roleId"), cvalue.roleId);
            // A null list is written as a zero-count array, so it reads back as an empty list; the
            // other three lists follow the same pattern.
            if (cvalue.skills != null) { var wArray = writer.Nodes("skills", cvalue.skills.Count); foreach(var item in cvalue.skills) { ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(wArray.Item(), item); } wArray.Finish(); } else { writer.Nodes("skills", 0).Finish(); } 
            if (cvalue.skillActive != null) { var wArray = writer.Nodes("skillActive", cvalue.skillActive.Count); foreach(var item in cvalue.skillActive) { Melvitor.ObjectType.WriteString(wArray.Item(), item); } wArray.Finish(); } else { writer.Nodes("skillActive", 0).Finish(); } 
            if (cvalue.UseSkills != null) { var wArray = writer.Nodes("UseSkills", cvalue.UseSkills.Count); foreach(var item in cvalue.UseSkills) { ZalreRen.Models.CoreModels.CoreModelFormatter.SkillItemTypeInfo.Write(wArray.Item(), item); } wArray.Finish(); } else { writer.Nodes("UseSkills", 0).Finish(); } 
            if (cvalue.XinFaSkills != null) { var wArray = writer.Nodes("XinFaSkills", cvalue.XinFaSkills.Count); foreach(var item in cvalue.XinFaSkills) { ZalreRen.Models.CoreModels.CoreModelFormatter.SkillItemTypeInfo.Write(wArray.Item(), item); } wArray.Finish(); } else { writer.Nodes("XinFaSkills", 0).Finish(); } 
        }

        /// <summary>
        /// With a null source this returns a new empty CharacterSkill if autoNew is set, else null;
        /// otherwise it fills target, or a new instance, from source.
        /// </summary>
        public static object CloneCharacterSkill(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new CharacterSkill();
                }
                else
                {
                    return null;
                }
            }

            CharacterSkill csource = (CharacterSkill)source;
            CharacterSkill ctarget = (target != null) ? (CharacterSkill)target : (new CharacterSkill());
            ctarget.roleId = csource.roleId;
            // Each list is cleared before copying, so a reused target ends with exactly the
            // source's items, not old ones plus new.
            ctarget.skills.Clear();
            foreach(var item in csource.skills)
            {
                ctarget.skills.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew)); 
            }
            ctarget.skillActive.Clear();
            foreach(var item in csource.skillActive)
            {
                // Strings are immutable, so adding the same references gives an independent list
                // without cloning each item.
                ctarget.skillActive.Add(item); 
            }
            ctarget.UseSkills.Clear();
            foreach(var item in csource.UseSkills)
            {
                // SkillItems are cloned with a null target, so source and target never share item
                // objects.
                ctarget.UseSkills.Add((ZalreRen.Models.CoreModels.SkillItem)ZalreRen.Models.CoreModels.CoreModelFormatter.SkillItemTypeInfo.Clone(item, null, autoNew)); 
            }
            ctarget.XinFaSkills.Clear();
            foreach(var item in csource.XinFaSkills)
            {
                ctarget.XinFaSkills.Add((ZalreRen.Models.CoreModels.SkillItem)ZalreRen.Models.CoreModels.CoreModelFormatter.SkillItemTypeInfo.Clone(item, null, autoNew)); 
            }
            return ctarget;
        }

        /// <summary>
        /// Two nulls are equal and one null is unequal; otherwise roleId and each list are
        /// compared, stopping at the first difference.
        /// </summary>
        public static bool ObjectEqualsCharacterSkill(object obj1, object obj2)
        {
            CharacterSkill cobj1 = (CharacterSkill)obj1;
            CharacterSkill cobj2 = (CharacterSkill)obj2;
            if (cobj1 == null && cobj2 == null) return true;
            else if (cobj1 == null || cobj2 == null) return false;
            if (cobj1.roleId != cobj2.roleId) return false;
            if (cobj1.skills.Count != cobj2.skills.Count) return false; for (int i = 0; i < cobj1.skills.Count; i++) { if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(cobj1.skills[i], cobj2.skills[i])) return false; }
            // Lists must match in count and then at each index, so the same strings in another
            // order make the objects unequal.
            if (cobj1.skillActive.Count != cobj2.skillActive.Count) return false; for (int i = 0; i < cobj1.skillActive.Count; i++) { if (cobj1.skillActive[i] != cobj2.skillActive[i]) return false; }
            if (cobj1.UseSkills.Count != cobj2.UseSkills.Count) return false; for (int i = 0; i < cobj1.UseSkills.Count; i++) { if (!ZalreRen.Models.CoreModels.CoreModelFormatter.SkillItemTypeInfo.ObjectEquals(cobj1.UseSkills[i], cobj2.UseSkills[i])) return false; }
            if (cobj1.XinFaSkills.Count != cobj2.XinFaSkills.Count) return false; for (int i = 0; i < cobj1.XinFaSkills.Count; i++) { if (!ZalreRen.Models.CoreModels.CoreModelFormatter.SkillItemTypeInfo.ObjectEquals(cobj1.XinFaSkills[i], cobj2.XinFaSkills[i])) return false; }
            return true;
        }

        /// <summary>
        /// Replaces each field with what the exchange returns under that field's name; a null
        /// object is skipped.
        /// </summary>
        public static void ExchangeCharacterSkill(object obj, Melvitor.IExchange ex)
        {
            CharacterSkill cobj = (CharacterSkill)obj;
            if (cobj == null) return;
            cobj.roleId = (string)ex.Exchange("roleId", cobj.roleId);
            // Lists are replaced as whole objects, so the returned value must cast to the exact
            // List type or the call throws.
            cobj.skills = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("skills", cobj.skills);
            cobj.skillActive = (List<string>)ex.Exchange("skillActive", cobj.skillActive);
            cobj.UseSkills = (List<ZalreRen.Models.CoreModels.SkillItem>)ex.Exchange("UseSkills", cobj.UseSkills);
            cobj.XinFaSkills = (List<ZalreRen.Models.CoreModels.SkillItem>)ex.Exchange("XinFaSkills", cobj.XinFaSkills);
        }

    }
}
