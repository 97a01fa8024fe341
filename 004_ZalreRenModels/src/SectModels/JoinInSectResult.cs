/*
 * Returns the outcome of joining a sect: a pass flag, the current sect status string and an
 * ordered list of ticket strings. Each field is stored under a node named after it, with the list
 * written as an array node whose items are single strings. Clone and ObjectEquals walk the list
 * item by item, while Exchange replaces the list reference wholesale.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using static Melvitor.ObjectType;

namespace ZalreRen.Models.SectModels
{
	public class JoinInSectResult
	{
		public bool IsPass = false;
		public string CurSectStatus = default(string);
		/// <summary>
		/// Starts as an empty list so Read can append straight into it; Clone and ObjectEquals use
		/// it without a null check.
		/// </summary>
		public List<string> SectTestTickets = new List<string>();
		
		public static object ReadJoinInSectResult(IDataReader reader)
		{
			JoinInSectResult entity = new JoinInSectResult();
			entity.IsPass = ReadBoolean(reader.Node("IsPass"));
			entity.CurSectStatus = ReadString(reader.Node("CurSectStatus"));
			foreach(IDataReader child in reader.Nodes("SectTestTickets"))
				entity.SectTestTickets.Add(ReadString(child));
			return entity;
		}
		
		public static void WriteJoinInSectResult(IDataWriter writer, object value)
		{
			JoinInSectResult entity = (JoinInSectResult)value;
			if(entity == null) return;
			WriteBoolean(writer.Node("IsPass"), entity.IsPass);
			WriteString(writer.Node("CurSectStatus"), entity.CurSectStatus);
			// A null list is written as a zero-length array node, so the "SectTestTickets" node is
			// present either way.
			if(entity.SectTestTickets != null)
			{
				IDataArrayWriter w_SectTestTickets = writer.Nodes("SectTestTickets", entity.SectTestTickets.Count);
				foreach(string item in entity.SectTestTickets)
				{
					WriteString(w_SectTestTickets.Item(), item);
				}
				w_SectTestTickets.Finish();
			}
			else
				writer.Nodes("SectTestTickets", 0).Finish();
		}
		
		public static object CloneJoinInSectResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new JoinInSectResult();
				}
				else
				{
					return null;
				}
			}
			
			JoinInSectResult sourceValue = (JoinInSectResult)source;
			JoinInSectResult targetValue = (target != null) ? (JoinInSectResult)target : new JoinInSectResult();
			targetValue.IsPass = sourceValue.IsPass;
			targetValue.CurSectStatus = sourceValue.CurSectStatus;
			// Clearing first keeps the target's own list object, so prior items are dropped and
			// anyone holding that list sees the copied contents; the strings themselves are
			// shared, which is harmless since strings are immutable.
			targetValue.SectTestTickets.Clear();
			foreach(string sItemsInSectTestTickets in sourceValue.SectTestTickets)
			{
				targetValue.SectTestTickets.Add(sItemsInSectTestTickets);
			}
			return targetValue;
		}
		
		public static bool ObjectEqualsJoinInSectResult(object obj1, object obj2)
		{
			JoinInSectResult value1 = (JoinInSectResult)obj1;
			JoinInSectResult value2 = (JoinInSectResult)obj2;
			if(value1 == null && value2 == null)
			{
				return true;
			}
			else if(value1 == null || value2 == null)
			{
				return false;
			}
			
			if(value1.IsPass != value2.IsPass) return false;
			if(value1.CurSectStatus != value2.CurSectStatus) return false;
			if(value1.SectTestTickets.Count != value2.SectTestTickets.Count) return false;
			// Order matters: ["a","b"] and ["b","a"] have equal counts but fail at index 0.
			for(int i = 0; i < value1.SectTestTickets.Count; i++)
			{
				if(value1.SectTestTickets[i] != value2.SectTestTickets[i]) return false;
			}
			return true;
		}
		
		public static void ExchangeJoinInSectResult(object obj, IExchange ex)
		{
			JoinInSectResult entity = (JoinInSectResult)obj;
			if(entity == null) return;
			entity.IsPass = (bool)ex.Exchange("IsPass", entity.IsPass);
			entity.CurSectStatus = (string)ex.Exchange("CurSectStatus", entity.CurSectStatus);
			entity.SectTestTickets = (List<string>)ex.Exchange("SectTestTickets", entity.SectTestTickets);
		}
	}
}
