/*
 * Wraps a list of LoginRoleBaseInfo records with static Read, Write, Clone, ObjectEquals and
 * Exchange methods, all of which cast their object arguments to this class and pass each record to
 * CoreModelFormatter.LoginRoleBaseInfoTypeInfo. The node name roleBaseInfos is shared by Read,
 * Write and the Exchange key.
 */
using System;
using System.Collections.Generic;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    // ======================================================
    /// <summary>
    /// 角色更新信息更新
    /// </summary>
    public class CharactersUpsertInfoNotify
    {
		/// <summary>
		/// Never null after construction; Read and Clone only add to this list.
		/// </summary>
		public List<LoginRoleBaseInfo> roleBaseInfos = new List<LoginRoleBaseInfo>();

        /// <summary>
        /// Each child node under roleBaseInfos becomes one record, appended in reader order.
        /// </summary>
        public static object ReadCharactersUpsertInfoNotify(IDataReader reader)
        {
			CharactersUpsertInfoNotify obj = new CharactersUpsertInfoNotify();

			foreach(IDataReader elementReader in reader.Nodes("roleBaseInfos"))
            {
				obj.roleBaseInfos.Add((LoginRoleBaseInfo)CoreModelFormatter.LoginRoleBaseInfoTypeInfo.Read(elementReader));
            }
			
            return obj;
        }

        public static void WriteCharactersUpsertInfoNotify(IDataWriter writer, object value)
        {
            var obj = (CharactersUpsertInfoNotify)value;
            if (obj == null)
                return;

			// Both a null list and an empty list end up as Nodes("roleBaseInfos", 0) followed by
			// Finish(), so the output is the same for both.
			if (obj.roleBaseInfos != null)
			{
				var wr = writer.Nodes("roleBaseInfos", obj.roleBaseInfos.Count);
				foreach (var item in obj.roleBaseInfos)
				{
					CoreModelFormatter.LoginRoleBaseInfoTypeInfo.Write(wr.Item(), item);
				}
				wr.Finish();
			}
			else
			{
				writer.Nodes("roleBaseInfos", 0).Finish();
			}
		}

        /// <summary>
        /// Returns null for a null source unless autoNew asks for an empty instance. When a target
        /// is passed, its own list is cleared and refilled in place, and every record is copied
        /// separately through TypeInfo.Clone with a null target.
        /// </summary>
        public static object CloneCharactersUpsertInfoNotify(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new CharactersUpsertInfoNotify();
                else
                    return null;
            }
            var obj = (CharactersUpsertInfoNotify)source;
            var clone = target != null ? (CharactersUpsertInfoNotify)target : new CharactersUpsertInfoNotify();
			clone.roleBaseInfos.Clear();
            foreach(var item in obj.roleBaseInfos)
            {
				clone.roleBaseInfos.Add((LoginRoleBaseInfo)CoreModelFormatter.LoginRoleBaseInfoTypeInfo.Clone(item, null, autoNew));
            }
            return clone;
        }

        /// <summary>
        /// Two nulls compare equal and a single null does not. The lists are then matched by count
        /// and by position, each pair judged by LoginRoleBaseInfoTypeInfo.ObjectEquals; the first
        /// mismatch returns false.
        /// </summary>
        public static bool ObjectEqualsCharactersUpsertInfoNotify(object obj1, object obj2)
        {
            var item1 = (CharactersUpsertInfoNotify)obj1;
            var item2 = (CharactersUpsertInfoNotify)obj2;
            if(item1 == null && item2 == null)
                return true;
            if(item1 == null || item2 == null)
                return false;
            if (item1.roleBaseInfos.Count != item2.roleBaseInfos.Count)
                return false;
            for (int i = 0; i < item1.roleBaseInfos.Count; i++)
            {
                if(!CoreModelFormatter.LoginRoleBaseInfoTypeInfo.ObjectEquals(item1.roleBaseInfos[i], item2.roleBaseInfos[i]))
				return false;
            }
            return true;
        }

        public static void ExchangeCharactersUpsertInfoNotify(object obj, IExchange ex)
        {
            var item = (CharactersUpsertInfoNotify)obj;
            if(item == null)
                return;
			// Swaps the list for whatever ex.Exchange returns under roleBaseInfos, cast to
			// List<LoginRoleBaseInfo>.
			item.roleBaseInfos = (List<LoginRoleBaseInfo>)ex.Exchange("roleBaseInfos", item.roleBaseInfos);
		}
    }
}
