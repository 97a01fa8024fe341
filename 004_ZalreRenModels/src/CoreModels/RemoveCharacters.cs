/*
 * Carries a list of character ids and moves it through the Melvitor routines. Read appends each
 * string node, and write emits an array sized by the list's count. Clone rebuilds the target's
 * list, equality compares item by item, and exchange can replace the whole list object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Rex;

namespace ZalreRen.Models.CoreModels
{
	public class RemoveCharacters
	{
		public List<string> Characters = new List<string>();


		public static object ReadRemoveCharacters(IDataReader reader)
		{
			RemoveCharacters dataNode = new RemoveCharacters();
			foreach (IDataReader node in reader.Nodes("Characters"))
			{
				dataNode.Characters.Add(ObjectType.ReadString(node));
			}
			return dataNode;
		}
		public static void WriteRemoveCharacters(IDataWriter writer, object value)
		{
			RemoveCharacters dataNode = (RemoveCharacters)value;
			if (dataNode == null)
				return;
			if (dataNode.Characters != null)
			{
				IDataArrayWriter w1 = writer.Nodes("Characters", dataNode.Characters.Count);
				foreach (string item in dataNode.Characters)
				{
					ObjectType.WriteString(w1.Item(), item);
				}
				w1.Finish(); 
			}
			else
			{
				// A null list still writes a "Characters" array, but with zero items.
				writer.Nodes("Characters", 0).Finish();
			}
		}
		public static object CloneRemoveCharacters(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew) return new RemoveCharacters();
				else return null;
			}
			RemoveCharacters src = (RemoveCharacters)source;
			RemoveCharacters dest = (target != null) ? (RemoveCharacters)target : new RemoveCharacters();
			// The target's existing items are dropped before copying, so cloning into a used
			// instance leaves only the source's ids; the copied string references cannot be
			// altered through either list.
			dest.Characters.Clear();
			foreach (string item in src.Characters)
			{
				dest.Characters.Add(item);
			}
			return dest; 
		}
		public static bool ObjectEqualsRemoveCharacters(object obj1, object obj2)
		{
			RemoveCharacters a = (RemoveCharacters)obj1;
			RemoveCharacters b = (RemoveCharacters)obj2;
			if (a == null && b == null) return true;
			if (a == null || b == null) return false;
			if (a.Characters.Count != b.Characters.Count) return false;
			for (int i = 0; i < a.Characters.Count; i++)
			{
				// Order matters: the same ids in a different order compare unequal.
				if (a.Characters[i] != b.Characters[i]) return false;
			}
			return true; 
		}
		public static void ExchangeRemoveCharacters(object obj, IExchange ex)
		{
			RemoveCharacters dataNode = (RemoveCharacters)obj;
			if (dataNode == null)
				return;
			dataNode.Characters = (List<string>)ex.Exchange("Characters", dataNode.Characters);
		}
	}
}
