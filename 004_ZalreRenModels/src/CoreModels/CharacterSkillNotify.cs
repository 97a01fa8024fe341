/*
 * Holds one role's skill sync data: a role id string, inventory-item skills, a list of active
 * skill strings and two SkillItem lists. The five static methods all take object parameters and
 * cast them to this class. Nested elements are handed to the TypeInfo entries on
 * CoreModelFormatter and InventoryModelFormatter, while strings are read, written and copied
 * directly. Write emits the fields under the same node names that Read looks up and that Exchange
 * uses as keys, so renaming a field's node means changing all three methods.
 */
using System;
using System.Collections.Generic;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    // ======================================================
    /// <summary>
    /// 角色技能同步更新
    /// </summary>
    public class CharacterSkillNotify
    {
        /// <summary>
        /// Read with ObjectType.ReadString and compared with the string inequality operator, so
        /// equality is by value and case-sensitive.
        /// </summary>
        public string roleId;
		/// <summary>
		/// Every list starts non-null here, and Read and Clone append into these instances instead
		/// of assigning new ones.
		/// </summary>
		public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> skills = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();
		public List<string> skillActive = new List<string>();
		public List<SkillItem> UseSkills = new List<SkillItem>();
		public List<SkillItem> XinFaSkills = new List<SkillItem>();

        /// <summary>
        /// Builds a fresh instance and fills each list by appending one element per child node that
        /// reader.Nodes yields for that name; nested items are decoded by the matching
        /// TypeInfo.Read and cast back to their type.
        /// </summary>
        public static object ReadCharacterSkillNotify(IDataReader reader)
        {
			CharacterSkillNotify obj = new CharacterSkillNotify();
			obj.roleId = ObjectType.ReadString(reader.Node("roleId"));

			foreach(IDataReader elementReader in reader.Nodes("skills"))
            {
				obj.skills.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(elementReader));
            }

			// Plain strings need no TypeInfo and are read straight from each element node.
			foreach(IDataReader elementReader in reader.Nodes("skillActive"))
            {
				obj.skillActive.Add(ObjectType.ReadString(elementReader));
            }

			foreach(IDataReader elementReader in reader.Nodes("UseSkills"))
            {
				obj.UseSkills.Add((SkillItem)CoreModelFormatter.SkillItemTypeInfo.Read(elementReader));
            }

			foreach(IDataReader elementReader in reader.Nodes("XinFaSkills"))
            {
				obj.XinFaSkills.Add((SkillItem)CoreModelFormatter.SkillItemTypeInfo.Read(elementReader));
            }
			
            return obj;
        }

        /// <summary>
        /// Writes nothing at all for a null value. Each list is written as a counted node group:
        /// Nodes(name, Count), one Item() per element, then Finish().
        /// </summary>
        public static void WriteCharacterSkillNotify(IDataWriter writer, object value)
        {
            var obj = (CharacterSkillNotify)value;
            if (obj == null)
                return;
			ObjectType.WriteString(writer.Node("roleId"), obj.roleId);

			// A null list takes the else branch and produces Nodes(name, 0).Finish(), the same
			// calls an empty list produces, so the written form cannot tell a null list from an
			// empty one.
			if (obj.skills != null)
			{
				// The count passed here equals the number of Item() calls the loop below makes.
				var wr = writer.Nodes("skills", obj.skills.Count);
				foreach (var item in obj.skills)
				{
					ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(wr.Item(), item);
				}
				wr.Finish();
			}
			else
			{
				writer.Nodes("skills", 0).Finish();
			}

			if (obj.skillActive != null)
			{
				var wr = writer.Nodes("skillActive", obj.skillActive.Count);
				foreach (var item in obj.skillActive)
				{
					ObjectType.WriteString(wr.Item(), item);
				}
				wr.Finish();
			}
			else
			{
				writer.Nodes("skillActive", 0).Finish();
			}

			if (obj.UseSkills != null)
			{
				var wr = writer.Nodes("UseSkills", obj.UseSkills.Count);
				foreach (var item in obj.UseSkills)
				{
					CoreModelFormatter.SkillItemTypeInfo.Write(wr.Item(), item);
				}
				wr.Finish();
			}
			else
			{
				writer.Nodes("UseSkills", 0).Finish();
			}

			if (obj.XinFaSkills != null)
			{
				var wr = writer.Nodes("XinFaSkills", obj.XinFaSkills.Count);
				foreach (var item in obj.XinFaSkills)
				{
					CoreModelFormatter.SkillItemTypeInfo.Write(wr.Item(), item);
				}
				wr.Finish();
			}
			else
			{
				writer.Nodes("XinFaSkills", 0).Finish();
			}
		}

        /// <summary>
        /// With a null source, returns a new empty instance when autoNew is true and null
        /// otherwise. With a target, that same object is filled and returned, and its list
        /// instances are cleared and refilled in place, so other references to those lists see the
        /// new contents. Example: a target holding three skills, cloned from a source with one,
        /// ends with exactly one.
        /// </summary>
        public static object CloneCharacterSkillNotify(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new CharacterSkillNotify();
                else
                    return null;
            }
            var obj = (CharacterSkillNotify)source;
            var clone = target != null ? (CharacterSkillNotify)target : new CharacterSkillNotify();
			clone.roleId = obj.roleId;
			clone.skills.Clear();
            foreach(var item in obj.skills)
            {
				// Each element is copied through TypeInfo.Clone with a null target, so the clone
				// does not share items with the source; autoNew is passed down for null elements.
				clone.skills.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
            }
			clone.skillActive.Clear();
            foreach(var item in obj.skillActive)
            {
				// Strings are added as they are, which is enough because strings are immutable.
				clone.skillActive.Add(item);
            }
			clone.UseSkills.Clear();
            foreach(var item in obj.UseSkills)
            {
				clone.UseSkills.Add((SkillItem)CoreModelFormatter.SkillItemTypeInfo.Clone(item, null, autoNew));
            }
			clone.XinFaSkills.Clear();
            foreach(var item in obj.XinFaSkills)
            {
				clone.XinFaSkills.Add((SkillItem)CoreModelFormatter.SkillItemTypeInfo.Clone(item, null, autoNew));
            }
            return clone;
        }

        /// <summary>
        /// Two nulls are equal and one null is not. Fields are compared in declaration order and
        /// lists element by element at the same index, so order matters: skillActive ["a","b"]
        /// against ["b","a"] has equal counts but fails at index 0.
        /// </summary>
        public static bool ObjectEqualsCharacterSkillNotify(object obj1, object obj2)
        {
            var item1 = (CharacterSkillNotify)obj1;
            var item2 = (CharacterSkillNotify)obj2;
            if(item1 == null && item2 == null)
                return true;
            if(item1 == null || item2 == null)
                return false;
			if(item1.roleId != item2.roleId)
				return false;
            // Checking Count first both returns early and keeps the index loop within item2's
            // bounds.
            if (item1.skills.Count != item2.skills.Count)
                return false;
            for (int i = 0; i < item1.skills.Count; i++)
            {
                if(!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(item1.skills[i], item2.skills[i]))
				return false;
            }
            if (item1.skillActive.Count != item2.skillActive.Count)
                return false;
            for (int i = 0; i < item1.skillActive.Count; i++)
            {
                if(item1.skillActive[i] != item2.skillActive[i])
				return false;
            }
            if (item1.UseSkills.Count != item2.UseSkills.Count)
                return false;
            for (int i = 0; i < item1.UseSkills.Count; i++)
            {
                if(!CoreModelFormatter.SkillItemTypeInfo.ObjectEquals(item1.UseSkills[i], item2.UseSkills[i]))
				return false;
            }
            if (item1.XinFaSkills.Count != item2.XinFaSkills.Count)
                return false;
            for (int i = 0; i < item1.XinFaSkills.Count; i++)
            {
                if(!CoreModelFormatter.SkillItemTypeInfo.ObjectEquals(item1.XinFaSkills[i], item2.XinFaSkills[i]))
				return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces each field with the value ex.Exchange returns for its key, passing in the
        /// current value, and casts the result to the field's exact type. A null object is left
        /// untouched.
        /// </summary>
        public static void ExchangeCharacterSkillNotify(object obj, IExchange ex)
        {
            var item = (CharacterSkillNotify)obj;
            if(item == null)
                return;
            item.roleId = (string)ex.Exchange("roleId", item.roleId);
			item.skills = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("skills", item.skills);
			item.skillActive = (List<string>)ex.Exchange("skillActive", item.skillActive);
			item.UseSkills = (List<SkillItem>)ex.Exchange("UseSkills", item.UseSkills);
			item.XinFaSkills = (List<SkillItem>)ex.Exchange("XinFaSkills", item.XinFaSkills);
		}
    }
}
