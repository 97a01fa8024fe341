/*
 * Carries a role id and a list of SkillExpChanged entries, with static routines to read, write,
 * clone, compare and exchange that shape. Each entry is handled through
 * CoreModelFormatter.SkillExpChangedTypeInfo, so the entry format is defined there and not here.
 * Read and Write use the same node names, RoleId and skills, so a written object reads back field
 * for field.
 */
using System;
using Melvitor;
using System.Collections.Generic;

namespace ZalreRen.Models.CoreModels
{
	public class RoleSkillsExpChanged
    {
		public String RoleId;
		/// <summary>
		/// Starts as an empty list, so Read and Clone can add to it without creating one first.
		/// </summary>
		public List<SkillExpChanged> skills = new List<SkillExpChanged>();

		public static object ReadRoleSkillsExpChanged(IDataReader reader) 
		{ 
			var result = new RoleSkillsExpChanged();
			result.RoleId = (String)(ObjectType.ReadString(reader.Node("RoleId")));
			foreach (var r in reader.Nodes("skills"))
			{
				result.skills.Add((SkillExpChanged)CoreModelFormatter.SkillExpChangedTypeInfo.Read(r));
			}

			return result; 
		}
		public static void WriteRoleSkillsExpChanged(IDataWriter writer, object value) 
		{ 
			var data = (RoleSkillsExpChanged)value;
			if (data == null)
				return;

			ObjectType.WriteString(writer.Node("RoleId"), data.RoleId);
			if (data.skills != null)
			{
				// The count is declared first. Each Item call gives the next element slot, and
				// Finish closes the list after the last one.
				var array_0 = writer.Nodes("skills", data.skills.Count);
				foreach (var r in data.skills)
				{
					CoreModelFormatter.SkillExpChangedTypeInfo.Write(array_0.Item(), r);
				}
				array_0.Finish();
			}
			else
			{
				// A null list is still written as a list of zero items, so Read gets back an empty
				// list.
				writer.Nodes("skills",0).Finish();
			}
		}

		public static object CloneRoleSkillsExpChanged(object source, object target, bool autoNew)
		{ 
			if (source == null)
			{
				if (autoNew)
				{
					return new RoleSkillsExpChanged();
				}
				else
				{
					return null;
				}
			}

			var sourceObj = (RoleSkillsExpChanged)source;
			var targetObj = target != null ? (RoleSkillsExpChanged)target : new RoleSkillsExpChanged();
			targetObj.RoleId = sourceObj.RoleId;
			// Clearing matters when an existing target is reused. Without it, the source entries
			// would be added after the target's old ones.
			targetObj.skills.Clear();
			foreach (var r in sourceObj.skills)
			{
				// Entries are cloned one by one through the element type info, with no target and
				// the caller's autoNew, instead of the list reference being copied.
				targetObj.skills.Add((SkillExpChanged)CoreModelFormatter.SkillExpChangedTypeInfo.Clone(r, null, autoNew));
			}
			return targetObj;
		}
		public static bool ObjectEqualsRoleSkillsExpChanged(object obj1, object obj2)
		{ 
			var data1 = (RoleSkillsExpChanged)obj1;
			var data2 = (RoleSkillsExpChanged)obj2;

			if(data1 == null && data2 == null)
				return true;
			else if(data1 == null || data2 == null)
				return false;

			if (data1.RoleId != data2.RoleId)
				return false;
			// Lists match only with the same length and equal entries at each index, so [a, b] and
			// [b, a] are unequal.
			if (data1.skills.Count != data2.skills.Count)
				return false;
			for (var i = 0; i < data1.skills.Count; i++)
			{
				if (!CoreModelFormatter.SkillExpChangedTypeInfo.ObjectEquals(data1.skills[i], data2.skills[i]))
					return false;
			}
			return true;
		}
		public static void ExchangeRoleSkillsExpChanged(object obj, IExchange ex)
		{ 
			var data = (RoleSkillsExpChanged)obj;
			if (data == null)
				return;

			data.RoleId = (String)ex.Exchange("RoleId", data.RoleId);
			data.skills = (List<SkillExpChanged>)ex.Exchange("skills", data.skills);
		}
	}
}
