/*
 * Message carrying an ordered list of quest strings, with static routines to read, write, copy,
 * compare and exchange the list. Unlike the other list messages here, its items are plain strings
 * read and written through ObjectType, with no per-item type info.
 */
using System.Collections.Generic;
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.QuestModels
{
	public class QuestsCanUpdateNotify
	{
		public System.Collections.Generic.List<string> Quests = new System.Collections.Generic.List<string>();
		#region GetObject

		#endregion
		/// <summary>
		/// 读取QuestsCanUpdateNotify
		/// </summary>
		public static object ReadQuestsCanUpdateNotify(IDataReader reader)
		{
			var value = new QuestsCanUpdateNotify(); 
			// Strings are appended to the initializer's list in node order.
			foreach(var item in reader.Nodes("Quests"))
			{
				
				value.Quests.Add(ObjectType.ReadString(item));
					
		}
			return value; 
		}
		/// <summary>
		/// 写入QuestsCanUpdateNotify
		/// </summary>
		public static void WriteQuestsCanUpdateNotify(IDataWriter writer, object value)
		{
			var obj = (QuestsCanUpdateNotify)value; 
			if(obj == null)return;
			// A null list is written as an empty "Quests" node.
			if(obj.Quests != null)
			{
				var item = writer.Nodes("Quests", obj.Quests.Count);
				foreach(var value1 in obj.Quests)
				{
					ObjectType.WriteString(item.Item(), value1);
				}
				item.Finish();
			}
			else
			{
				writer.Nodes("Quests", 0).Finish();
			}
					
		}
		/// <summary>
		/// 复制QuestsCanUpdateNotify
		/// </summary>
		public static object CloneQuestsCanUpdateNotify(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new QuestsCanUpdateNotify();
				}
				else
				{
					return null;
				}
			}
			else
			{
				var obj = (QuestsCanUpdateNotify)source;
				var value = target != null ? (QuestsCanUpdateNotify)target : new QuestsCanUpdateNotify();
				// A target's old entries are cleared first. Strings are copied by reference, which
				// is enough because they cannot change.
				value.Quests.Clear();
				foreach(var item in obj.Quests)
				{
					value.Quests.Add(item);
				}
				return value;
			}
		}
		/// <summary>
		/// 对象比较QuestsCanUpdateNotify
		/// </summary>
		public static bool ObjectEqualsQuestsCanUpdateNotify(object obj1, object obj2)
		{
			var v1 = (QuestsCanUpdateNotify)obj1;
			var v2 = (QuestsCanUpdateNotify)obj2;
			if(v1 == null && v2 == null)return true;
			if(v1 == null || v2 == null)return false;
			// Lists match only when they have equal length and equal strings at each index, so
			// ["a","b"] and ["b","a"] are unequal.
			if(v1.Quests.Count != v2.Quests.Count)return false;
			for(int i=0;i<v1.Quests.Count;i++)
			{
				if(v1.Quests[i] != v2.Quests[i])return false;
			}
			return true;
		}
		/// <summary>
		/// 交换值QuestsCanUpdateNotify
		/// </summary>
		public static void ExchangeQuestsCanUpdateNotify(object obj, IExchange ex)
		{
			var value = (QuestsCanUpdateNotify)obj;
			if(value == null)return;
			// The whole list may be replaced by what the exchange returns.
			value.Quests = (System.Collections.Generic.List<string>)ex.Exchange("Quests",value.Quests);
		}

	}
}
