/*
 * Holds two icon strings, a tag name and an ordered list of task group ids, with static hooks to
 * read, write, clone, compare and exchange an instance. Read and Write handle scalar fields as
 * single named nodes and TaskGroup as a node array, in the same order. Clone copies the list's
 * strings into the target's own list, so source and copy never share a list object. Equality
 * checks the list element by element, so order matters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IDataReader = Melvitor.IDataReader; // System.Data has an IDataReader too
using System.Linq;
using System.Runtime.CompilerServices;

using Melvitor;
using Melvitor.Collections;
using Melvitor.Helpers;
using System.Diagnostics.CodeAnalysis;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.CoreModels
{
    public  class RetrospectInfo
    {  
		public  string Icon;
		///<summary>
		///优先级标签
		///</summary>
		public  string TagIcon;
		///<summary>
		///所属任务组
		///</summary>
		public  List<string> TaskGroup = new List<string>();
		///<summary>
		///优先级标签
		///</summary>
		public  string TagName;

		#region Format
		public static object ReadRetrospectInfo(IDataReader reader)
		{
			RetrospectInfo res = new RetrospectInfo();
			res.Icon = ObjectType.ReadString(reader.Node("Icon"));
			res.TagIcon = ObjectType.ReadString(reader.Node("TagIcon"));
			// Strings are appended in node order. No TaskGroup nodes leave the list empty, and its
			// initializer keeps it non-null.
			foreach (IDataReader nodeTaskGroup in reader.Nodes("TaskGroup"))
			{
				res.TaskGroup.Add(ObjectType.ReadString(nodeTaskGroup));
			}
			res.TagName = ObjectType.ReadString(reader.Node("TagName"));
			return res;
		}
		public static void WriteRetrospectInfo(IDataWriter writer, object value)
		{
			RetrospectInfo target = (RetrospectInfo)value;
			if (target == null)
			{
				return;
			}
			ObjectType.WriteString(writer.Node("Icon"), target.Icon);
			ObjectType.WriteString(writer.Node("TagIcon"), target.TagIcon);
			// A null list is still written as a TaskGroup array with count zero, so the node is
			// present in both branches.
			if (target.TaskGroup != null)
			{
				// The count given here must match the number of Item() calls before Finish; the
				// loop makes one call per element.
				IDataArrayWriter nodeTaskGroup = writer.Nodes("TaskGroup", target.TaskGroup.Count);
				foreach (string o in target.TaskGroup)
				{
					ObjectType.WriteString(nodeTaskGroup.Item(), o);
				}
				nodeTaskGroup.Finish();
			}
			else
			{
				writer.Nodes("TaskGroup", 0).Finish();
			}
			ObjectType.WriteString(writer.Node("TagName"), target.TagName);
			
		}
		public static object CloneRetrospectInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new RetrospectInfo();
				}
				else
				{
					return null;
				}
			}
			else
			{
				RetrospectInfo s = (RetrospectInfo)source;
				RetrospectInfo t = target != null ? (RetrospectInfo)target : new RetrospectInfo();
			
				t.Icon = s.Icon;
				t.TagIcon = s.TagIcon;
				// Clearing first makes a reused target end with exactly the source's groups
				// instead of old ones plus new.
				t.TaskGroup.Clear();
				foreach (string o in s.TaskGroup)
				{
					t.TaskGroup.Add(o);
				}
				t.TagName = s.TagName;
			
                
                return t;
			}
		}
		public static bool ObjectEqualsRetrospectInfo(object obj1, object obj2)
		{
			RetrospectInfo a = (RetrospectInfo)obj1;
			RetrospectInfo b = (RetrospectInfo)obj2;

			if (a == null && b == null)
			{
				return true;
			}
			if (a == null || b == null)
			{
				return false;
			}
			if (a.Icon != b.Icon) return false;
			if (a.TagIcon != b.TagIcon) return false;
			// Order-sensitive check: ["a","b"] and ["b","a"] have equal counts, but index 0
			// differs, so they are unequal.
			if (a.TaskGroup.Count != b.TaskGroup.Count) return false;
			for (int n = 0; n < a.TaskGroup.Count; n++)
			{
				if (a.TaskGroup[n] != b.TaskGroup[n]) return false;
			}
			if (a.TagName != b.TagName) return false;

			return true;
		}
		public static void ExchangeRetrospectInfo(object obj, IExchange ex)
		{
			RetrospectInfo target = (RetrospectInfo)obj;
			if (target == null)
			{
				return;
			}
			target.Icon = (string)ex.Exchange("Icon", target.Icon);
			target.TagIcon = (string)ex.Exchange("TagIcon", target.TagIcon);
			// The list reference itself is swapped for the exchange's result, not merged element
			// by element.
			target.TaskGroup = (List<string>)ex.Exchange("TaskGroup", target.TaskGroup);
			target.TagName = (string)ex.Exchange("TagName", target.TagName);
		}
		#endregion
	}
}
