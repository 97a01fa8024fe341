/*
 * Holds a character template: a list of PlayerCharacterLvItem entries, one AllElementValue
 * aptitude object and four string lists. Like the other model classes here, it exposes static
 * Read, Write, Clone, ObjectEquals and Exchange methods over object parameters. The level items
 * and the aptitude go through the TypeInfo entries on CoreModelFormatter and
 * InventoryModelFormatter, and the string lists are handled directly. The six field names double
 * as node names in Read and Write and as keys in Exchange.
 */
using System;
using System.Collections.Generic;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    // ======================================================
    /// <summary>
    /// 角色模板信息
    /// </summary>
    public class CharacterTemplateInfo
    {
		/// <summary>
		/// Starts empty; Read and Clone append into this instance instead of replacing it.
		/// </summary>
		public List<PlayerCharacterLvItem> LvSpecBreakItem = new List<PlayerCharacterLvItem>();
		/// <summary>
		/// The only field with no initializer, so it stays null until Read, Clone or Exchange
		/// assigns it; Write, Clone and ObjectEquals pass it to the AllElementValue TypeInfo even
		/// when it is null.
		/// </summary>
		public ZalreRen.Models.InventoryModels.AllElementValue EleAptitude;
		public List<string> DestinySkill = new List<string>();
		public List<string> Equips = new List<string>();
		public List<string> Skills = new List<string>();
		public List<string> SkillActive = new List<string>();

        /// <summary>
        /// Lists are filled by appending one element per node from reader.Nodes, while EleAptitude
        /// is read from a single child node rather than a node group.
        /// </summary>
        public static object ReadCharacterTemplateInfo(IDataReader reader)
        {
			CharacterTemplateInfo obj = new CharacterTemplateInfo();

			foreach(IDataReader elementReader in reader.Nodes("LvSpecBreakItem"))
            {
				obj.LvSpecBreakItem.Add((PlayerCharacterLvItem)CoreModelFormatter.PlayerCharacterLvItemTypeInfo.Read(elementReader));
            }

			// Assigned, not appended: whatever AllElementValueTypeInfo.Read returns for the
			// EleAptitude node becomes the field value.
			obj.EleAptitude = (ZalreRen.Models.InventoryModels.AllElementValue)ZalreRen.Models.InventoryModels.InventoryModelFormatter.AllElementValueTypeInfo.Read(reader.Node("EleAptitude"));

			foreach(IDataReader elementReader in reader.Nodes("DestinySkill"))
            {
				obj.DestinySkill.Add(ObjectType.ReadString(elementReader));
            }

			foreach(IDataReader elementReader in reader.Nodes("Equips"))
            {
				obj.Equips.Add(ObjectType.ReadString(elementReader));
            }

			foreach(IDataReader elementReader in reader.Nodes("Skills"))
            {
				obj.Skills.Add(ObjectType.ReadString(elementReader));
            }

			foreach(IDataReader elementReader in reader.Nodes("SkillActive"))
            {
				obj.SkillActive.Add(ObjectType.ReadString(elementReader));
            }
			
            return obj;
        }

        /// <summary>
        /// A null value writes nothing. Each list becomes a counted node group closed by Finish(),
        /// with a null list written exactly like an empty one; EleAptitude is written as a single
        /// node between LvSpecBreakItem and DestinySkill, following the field order.
        /// </summary>
        public static void WriteCharacterTemplateInfo(IDataWriter writer, object value)
        {
            var obj = (CharacterTemplateInfo)value;
            if (obj == null)
                return;

			if (obj.LvSpecBreakItem != null)
			{
				var wr = writer.Nodes("LvSpecBreakItem", obj.LvSpecBreakItem.Count);
				foreach (var item in obj.LvSpecBreakItem)
				{
					CoreModelFormatter.PlayerCharacterLvItemTypeInfo.Write(wr.Item(), item);
				}
				wr.Finish();
			}
			else
			{
				writer.Nodes("LvSpecBreakItem", 0).Finish();
			}
			// Written with no null check, so a null EleAptitude reaches the TypeInfo writer as it
			// is.
			ZalreRen.Models.InventoryModels.InventoryModelFormatter.AllElementValueTypeInfo.Write(writer.Node("EleAptitude"), obj.EleAptitude);

			if (obj.DestinySkill != null)
			{
				var wr = writer.Nodes("DestinySkill", obj.DestinySkill.Count);
				foreach (var item in obj.DestinySkill)
				{
					ObjectType.WriteString(wr.Item(), item);
				}
				wr.Finish();
			}
			else
			{
				writer.Nodes("DestinySkill", 0).Finish();
			}

			if (obj.Equips != null)
			{
				var wr = writer.Nodes("Equips", obj.Equips.Count);
				foreach (var item in obj.Equips)
				{
					ObjectType.WriteString(wr.Item(), item);
				}
				wr.Finish();
			}
			else
			{
				writer.Nodes("Equips", 0).Finish();
			}

			if (obj.Skills != null)
			{
				var wr = writer.Nodes("Skills", obj.Skills.Count);
				foreach (var item in obj.Skills)
				{
					ObjectType.WriteString(wr.Item(), item);
				}
				wr.Finish();
			}
			else
			{
				writer.Nodes("Skills", 0).Finish();
			}

			if (obj.SkillActive != null)
			{
				var wr = writer.Nodes("SkillActive", obj.SkillActive.Count);
				foreach (var item in obj.SkillActive)
				{
					ObjectType.WriteString(wr.Item(), item);
				}
				wr.Finish();
			}
			else
			{
				writer.Nodes("SkillActive", 0).Finish();
			}
		}

        /// <summary>
        /// A null source yields a new empty instance when autoNew is set, otherwise null. A
        /// supplied target is reused: its lists are cleared and refilled in place. Level items and
        /// the aptitude object are copied through their TypeInfo Clone with a null target; the four
        /// string lists copy string references, which is enough since strings are immutable.
        /// </summary>
        public static object CloneCharacterTemplateInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new CharacterTemplateInfo();
                else
                    return null;
            }
            var obj = (CharacterTemplateInfo)source;
            var clone = target != null ? (CharacterTemplateInfo)target : new CharacterTemplateInfo();
			clone.LvSpecBreakItem.Clear();
            foreach(var item in obj.LvSpecBreakItem)
            {
				clone.LvSpecBreakItem.Add((PlayerCharacterLvItem)CoreModelFormatter.PlayerCharacterLvItemTypeInfo.Clone(item, null, autoNew));
            }
			// Unlike the lists, the target's previous EleAptitude is replaced by a fresh copy
			// rather than filled in place, because null is passed as the clone target.
			clone.EleAptitude = (ZalreRen.Models.InventoryModels.AllElementValue)ZalreRen.Models.InventoryModels.InventoryModelFormatter.AllElementValueTypeInfo.Clone(obj.EleAptitude, null, autoNew);
			clone.DestinySkill.Clear();
            foreach(var item in obj.DestinySkill)
            {
				clone.DestinySkill.Add(item);
            }
			clone.Equips.Clear();
            foreach(var item in obj.Equips)
            {
				clone.Equips.Add(item);
            }
			clone.Skills.Clear();
            foreach(var item in obj.Skills)
            {
				clone.Skills.Add(item);
            }
			clone.SkillActive.Clear();
            foreach(var item in obj.SkillActive)
            {
				clone.SkillActive.Add(item);
            }
            return clone;
        }

        /// <summary>
        /// Null on both sides is equal, null on one side is not. Comparison runs field by field and
        /// stops at the first difference; lists must match in length and position. Example: Equips
        /// ["x"] against ["x","y"] fails on the count check before any element is compared.
        /// </summary>
        public static bool ObjectEqualsCharacterTemplateInfo(object obj1, object obj2)
        {
            var item1 = (CharacterTemplateInfo)obj1;
            var item2 = (CharacterTemplateInfo)obj2;
            if(item1 == null && item2 == null)
                return true;
            if(item1 == null || item2 == null)
                return false;
            if (item1.LvSpecBreakItem.Count != item2.LvSpecBreakItem.Count)
                return false;
            for (int i = 0; i < item1.LvSpecBreakItem.Count; i++)
            {
                if(!CoreModelFormatter.PlayerCharacterLvItemTypeInfo.ObjectEquals(item1.LvSpecBreakItem[i], item2.LvSpecBreakItem[i]))
				return false;
            }
			// Aptitude equality is delegated, so the TypeInfo decides how two null aptitudes
			// compare.
			if(!ZalreRen.Models.InventoryModels.InventoryModelFormatter.AllElementValueTypeInfo.ObjectEquals(item1.EleAptitude, item2.EleAptitude))
				return false;
            if (item1.DestinySkill.Count != item2.DestinySkill.Count)
                return false;
            for (int i = 0; i < item1.DestinySkill.Count; i++)
            {
                if(item1.DestinySkill[i] != item2.DestinySkill[i])
				return false;
            }
            if (item1.Equips.Count != item2.Equips.Count)
                return false;
            for (int i = 0; i < item1.Equips.Count; i++)
            {
                if(item1.Equips[i] != item2.Equips[i])
				return false;
            }
            if (item1.Skills.Count != item2.Skills.Count)
                return false;
            for (int i = 0; i < item1.Skills.Count; i++)
            {
                if(item1.Skills[i] != item2.Skills[i])
				return false;
            }
            if (item1.SkillActive.Count != item2.SkillActive.Count)
                return false;
            for (int i = 0; i < item1.SkillActive.Count; i++)
            {
                if(item1.SkillActive[i] != item2.SkillActive[i])
				return false;
            }
            return true;
        }

        /// <summary>
        /// Each field is swapped for the object ex.Exchange returns under its name, given the
        /// current value; a returned object of another non-null type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public static void ExchangeCharacterTemplateInfo(object obj, IExchange ex)
        {
            var item = (CharacterTemplateInfo)obj;
            if(item == null)
                return;
			item.LvSpecBreakItem = (List<PlayerCharacterLvItem>)ex.Exchange("LvSpecBreakItem", item.LvSpecBreakItem);
			item.EleAptitude = (ZalreRen.Models.InventoryModels.AllElementValue)ex.Exchange("EleAptitude", item.EleAptitude);
			item.DestinySkill = (List<string>)ex.Exchange("DestinySkill", item.DestinySkill);
			item.Equips = (List<string>)ex.Exchange("Equips", item.Equips);
			item.Skills = (List<string>)ex.Exchange("Skills", item.Skills);
			item.SkillActive = (List<string>)ex.Exchange("SkillActive", item.SkillActive);
		}
    }
}
