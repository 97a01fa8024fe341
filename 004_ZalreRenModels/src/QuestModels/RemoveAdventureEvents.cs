/*
 * Carries a list of quest keys to remove as adventure events. Its read, write, clone, equality and
 * exchange routines work through that list element by element as plain strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;


namespace ZalreRen.Models.QuestModels
{
	/// <summary>
	/// 删除奇遇事件
	/// </summary>
	public class RemoveAdventureEvents
	{
		public List<string> Quest = new List<string>();
	
		/// 读取数据
		public static object ReadRemoveAdventureEvents(Melvitor.IDataReader reader)
		{
				var ret = new RemoveAdventureEvents();
		    // Appends one string per Quest node to the list set up by the field initializer.
		    foreach(var item1 in reader.Nodes("Quest"))
		    {
			    ret.Quest.Add(Melvitor.ObjectType.ReadString(item1));
		    }
			return ret;
		}
		
		/// 写入数据
		public static void WriteRemoveAdventureEvents(Melvitor.IDataWriter writer, object value)
		{
				var data = (RemoveAdventureEvents)value;
				// A null value writes nothing; a null list writes a Quest node with zero entries.
				if(data == null)
				{
				}
			else if(data.Quest != null)
		    {
				var sw = writer.Nodes("Quest", data.Quest.Count);
				foreach(var item1 in data.Quest)
				{
				    Melvitor.ObjectType.WriteString(sw.Item(), item1);
				}
			    sw.Finish();
		    }
		    else
		    {
			    writer.Nodes("Quest", 0).Finish();
		    }
			
		}
		
		/// 克隆
		public static object CloneRemoveAdventureEvents(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new RemoveAdventureEvents();
				}
				else
				{
					return null;
				}
			}
				var sour = (RemoveAdventureEvents)source;
				var tar = target != null ? (RemoveAdventureEvents)target : new RemoveAdventureEvents();
			
			// Strings are immutable, so copying references gives an independent list. Clearing
			// first drops whatever a reused target held.
			tar.Quest.Clear();
				foreach(var item1 in sour.Quest)
				{
				tar.Quest.Add(item1);
				}
			
			return tar;
		}

		/// 比较是否相同
		public static bool ObjectEqualsRemoveAdventureEvents(object obj1, object obj2)
		{
			var o1 = (RemoveAdventureEvents)obj1;
			var o2 = (RemoveAdventureEvents)obj2;
			
			if(o1 == null && o2 == null)
			{
				return true;
			}
			
			if(o1 == null || o2 == null)
			{
				return false;
			}
			
			// Requires the same length and the same string at each index, compared by value; order
			// matters.
			if(o1.Quest.Count != o2.Quest.Count) return false;
			for(int i = 0; i < o1.Quest.Count; i++)
			{
			    if(o1.Quest[i] != o2.Quest[i]) return false;
			}
			
			return true;
		}

		// 修改
		public static void ExchangeRemoveAdventureEvents(object obj, Melvitor.IExchange ex)
		{
			var data = (RemoveAdventureEvents)obj;
			if(data == null)
			{
				return;
			}
			// Whatever the exchanger returns replaces the list reference, so it must be a
			// List<string> or null.
			data.Quest = (List<string>)ex.Exchange((string)"Quest", (object)data.Quest);
		}
	}
}
