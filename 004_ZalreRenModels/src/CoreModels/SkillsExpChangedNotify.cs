/*
 * Handles SkillsExpChangedNotify, whose only field is an ordered list of RoleSkillsExpChanged
 * entries, for read, write, clone, equality and exchange.
 * CoreModelFormatter.RoleSkillsExpChangedTypeInfo handles each element, while the list itself is
 * built or walked here. The field starts as an empty list, which Read and Clone rely on when they
 * add to it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.CoreModels
{
    public partial class SkillsExpChangedNotify
    {
		public List<ZalreRen.Models.CoreModels.RoleSkillsExpChanged> allRoleSkills = new List<ZalreRen.Models.CoreModels.RoleSkillsExpChanged>();

        public static object ReadSkillsExpChangedNotify(Melvitor.IDataReader reader)
        {
            SkillsExpChangedNotify obj = new SkillsExpChangedNotify();
            // Each array item is read and appended in order, so an empty array leaves the initial
            // empty list in place.
            foreach (var itemReader in reader.Nodes("allRoleSkills"))
            {
                obj.allRoleSkills.Add((ZalreRen.Models.CoreModels.RoleSkillsExpChanged)ZalreRen.Models.CoreModels.CoreModelFormatter.RoleSkillsExpChangedTypeInfo.Read(itemReader));
            }


            return obj;
        }

        public static void WriteSkillsExpChangedNotify(Melvitor.IDataWriter writer, object value)
        {
            SkillsExpChangedNotify obj = (SkillsExpChangedNotify)value;
            if (obj == null)
            return;

            // A null list is written as a zero-length array, so a null list and an empty one
            // produce the same output.
            if (obj.allRoleSkills != null)
            {
                // The count is declared before the items. One Item() writer is then taken per
                // element, and Finish closes the array.
                Melvitor.IDataArrayWriter itemWriter = writer.Nodes("allRoleSkills", obj.allRoleSkills.Count);
                foreach (var item in obj.allRoleSkills)
                {
                    ZalreRen.Models.CoreModels.CoreModelFormatter.RoleSkillsExpChangedTypeInfo.Write(itemWriter.Item(), item);
                }

                itemWriter.Finish();
            }
            else
            {
                writer.Nodes("allRoleSkills", 0).Finish();
            }


        }

        public static object CloneSkillsExpChangedNotify(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new SkillsExpChangedNotify() : null;

            SkillsExpChangedNotify srcItem = (SkillsExpChangedNotify)source;
            SkillsExpChangedNotify newObj = target != null ? (SkillsExpChangedNotify)target : new SkillsExpChangedNotify();
            // Clearing first means the target ends with exactly the source's entries, and its old
            // entries are dropped, not merged. For example, a target holding 3 entries cloned from
            // a source with 2 ends with 2.
            newObj.allRoleSkills.Clear();
            foreach (var item in srcItem.allRoleSkills)
            {
                newObj.allRoleSkills.Add((ZalreRen.Models.CoreModels.RoleSkillsExpChanged)ZalreRen.Models.CoreModels.CoreModelFormatter.RoleSkillsExpChangedTypeInfo.Clone(item, null, autoNew));
            }

            return newObj;
        }

        public static bool ObjectEqualsSkillsExpChangedNotify(object obj1, object obj2)
        {
            SkillsExpChangedNotify item1 = (SkillsExpChangedNotify)obj1;
            SkillsExpChangedNotify item2 = (SkillsExpChangedNotify)obj2;

            if (item1 == null && item2 == null)
                return true;

            if (item1 == null || item2 == null)
                return false;

			// Lists of different length are unequal at once. Equal-length lists are compared index
			// by index, so the same entries in another order do not match.
			if (item1.allRoleSkills.Count != item2.allRoleSkills.Count) return false;
			for (int i = 0; i < item1.allRoleSkills.Count; i ++)
			{
				if (!ZalreRen.Models.CoreModels.CoreModelFormatter.RoleSkillsExpChangedTypeInfo.ObjectEquals(item1.allRoleSkills[i], item2.allRoleSkills[i])) return false;
			}

            return true;
        }

		public static void ExchangeSkillsExpChangedNotify(object obj, Melvitor.IExchange ex)
		{
            SkillsExpChangedNotify item = (SkillsExpChangedNotify)obj;
			if (item == null)
				return;

			item.allRoleSkills = (List<ZalreRen.Models.CoreModels.RoleSkillsExpChanged>)ex.Exchange("allRoleSkills", item.allRoleSkills);

		}
	}
}
