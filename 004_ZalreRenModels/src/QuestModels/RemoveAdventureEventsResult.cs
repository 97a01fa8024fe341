/*
 * Carries the adventure events that remain after a removal as a list of strings. Its read, write,
 * clone, equality and exchange routines walk the list element by element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;


namespace ZalreRen.Models.QuestModels
{
	public class RemoveAdventureEventsResult
	{
		/// <summary>
		/// Initialized empty so that a read with no CurrAdventureEvents nodes returns an empty list
		/// rather than null.
		/// </summary>
		public List<string> CurrAdventureEvents = new List<string>();
	
		/// 读取数据
		public static object ReadRemoveAdventureEventsResult(Melvitor.IDataReader reader)
		{
				var ret = new RemoveAdventureEventsResult();
		    foreach(var item1 in reader.Nodes("CurrAdventureEvents"))
		    {
			    ret.CurrAdventureEvents.Add(Melvitor.ObjectType.ReadString(item1));
		    }
			return ret;
		}
		
		/// 写入数据
		public static void WriteRemoveAdventureEventsResult(Melvitor.IDataWriter writer, object value)
		{
				var data = (RemoveAdventureEventsResult)value;
				if(data == null)
				{
				}
			else if(data.CurrAdventureEvents != null)
		    {
				// The element count goes to the writer before any Item is taken, and Finish ends
				// the sequence.
				var sw = writer.Nodes("CurrAdventureEvents", data.CurrAdventureEvents.Count);
				foreach(var item1 in data.CurrAdventureEvents)
				{
				    Melvitor.ObjectType.WriteString(sw.Item(), item1);
				}
			    sw.Finish();
		    }
		    else
		    {
			    // A null list still produces the node, with a count of zero.
			    writer.Nodes("CurrAdventureEvents", 0).Finish();
		    }
			
		}
		
		/// 克隆
		public static object CloneRemoveAdventureEventsResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new RemoveAdventureEventsResult();
				}
				else
				{
					return null;
				}
			}
				var sour = (RemoveAdventureEventsResult)source;
				var tar = target != null ? (RemoveAdventureEventsResult)target : new RemoveAdventureEventsResult();
			
			// A reused target's old entries are cleared before the source strings are appended in
			// order.
			tar.CurrAdventureEvents.Clear();
				foreach(var item1 in sour.CurrAdventureEvents)
				{
				tar.CurrAdventureEvents.Add(item1);
				}
			
			return tar;
		}

		/// 比较是否相同
		public static bool ObjectEqualsRemoveAdventureEventsResult(object obj1, object obj2)
		{
			var o1 = (RemoveAdventureEventsResult)obj1;
			var o2 = (RemoveAdventureEventsResult)obj2;
			
			if(o1 == null && o2 == null)
			{
				return true;
			}
			
			if(o1 == null || o2 == null)
			{
				return false;
			}
			
			// Example: [a, b] against [b, a] has equal counts but fails at index 0, so the result
			// is false.
			if(o1.CurrAdventureEvents.Count != o2.CurrAdventureEvents.Count) return false;
			for(int i = 0; i < o1.CurrAdventureEvents.Count; i++)
			{
			    if(o1.CurrAdventureEvents[i] != o2.CurrAdventureEvents[i]) return false;
			}
			
			return true;
		}

		// 修改
		public static void ExchangeRemoveAdventureEventsResult(object obj, Melvitor.IExchange ex)
		{
			var data = (RemoveAdventureEventsResult)obj;
			if(data == null)
			{
				return;
			}
			// The exchanger's return value replaces the whole list reference.
			data.CurrAdventureEvents = (List<string>)ex.Exchange((string)"CurrAdventureEvents", (object)data.CurrAdventureEvents);
		}
	}
}
