/*
 * Holds a dialog step that checks for a list of inventory items and branches to Next or
 * NotEnought, with read, write, clone, compare and exchange routines over those fields. Values is
 * written as a counted array, and each element goes through the PlayerInventoryItem formatter in
 * both directions. Read always fills the list created by the field initializer, so a decoded
 * object never has a null Values.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Melvitor;
using ZalreRen.Models;
using ZalreRen.Models.ViewModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.ViewModels
{
	/// <summary>
	/// 检测指定道具
	/// </summary>
	public class DialogCheckItems : DialogBase
	{
		public List<PlayerInventoryItem> Values = new List<PlayerInventoryItem>();
		public DialogBase Next;
		public DialogBase NotEnought;

		// Serializer
		#region Serializer

		public static object ReadDialogCheckItems(IDataReader reader)
		{
			DialogCheckItems v = new DialogCheckItems();

			foreach (var current in reader.Nodes("Values"))
			{
				v.Values.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(current));
			}
			v.Next = (DialogBase)(ObjectType.ReadObject(reader.Node("Next"), null));
			v.NotEnought = (DialogBase)(ObjectType.ReadObject(reader.Node("NotEnought"), null));

			return v;
		}

		public static void WriteDialogCheckItems(IDataWriter writer, object value)
		{
			DialogCheckItems v = (DialogCheckItems)value;
			if (v == null) return;

			// A null list is written as an empty array with count 0, so after a round trip it
			// comes back as an empty list, not null.
			if (v.Values != null)
			{
				// The count given here is the list's length, and one Item() is taken per element
				// before Finish() closes the array.
				var arrWriter = writer.Nodes("Values", v.Values.Count);
				foreach (var current in v.Values)
				{
					InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrWriter.Item(), current);
				}
				arrWriter.Finish();
			}
			else
			{
				writer.Nodes("Values", 0).Finish();
			}
			writer.Node("Next").WriteObject(v.Next);
			writer.Node("NotEnought").WriteObject(v.NotEnought);

		}

		public static object CloneDialogCheckItems(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new DialogCheckItems() : null;
			}

			DialogCheckItems src = (DialogCheckItems)source;
			DialogCheckItems obj = target != null ? (DialogCheckItems)target : new DialogCheckItems();

			// When a target is reused, its old items are dropped first, so the result holds only
			// clones of the source items, in the same order.
			obj.Values.Clear();
			foreach (var current in src.Values)
			{
				obj.Values.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(current, null, autoNew));
			}
			obj.Next = ObjectType.Clone<DialogBase>(src.Next, null, autoNew);
			obj.NotEnought = ObjectType.Clone<DialogBase>(src.NotEnought, null, autoNew);

			return obj;
		}

		public static bool ObjectEqualsDialogCheckItems(object obj1, object obj2)
		{
			DialogCheckItems v1 = (DialogCheckItems)obj1;
			DialogCheckItems v2 = (DialogCheckItems)obj2;
			if (v1 == null && v2 == null) return true;
			if (v1 == null || v2 == null) return false;

			 // Lists are equal only when they have the same length and the items at each index are
			 // equal, so [A, B] and [B, A] differ.
			 if (v1.Values.Count!=v2.Values.Count)return false;
			
			for (int i = 0; i<v1.Values.Count; i++)
			{
				if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(v1.Values[i], v2.Values[i]))return false;
			}
			 
			 if (!v1.Next.ObjectEquals(v2.Next))return false;
			 if (!v1.NotEnought.ObjectEquals(v2.NotEnought))return false;
			return true;

		}

		public static void ExchangeDialogCheckItems(object obj, IExchange ex)
		{
			DialogCheckItems v = (DialogCheckItems)obj;
			if (v == null) return;

			 // The exchanger returns a whole list, which replaces the field's reference rather
			 // than its contents.
			 v.Values = (List<PlayerInventoryItem>)ex.Exchange("Values", v.Values);
			 v.Next = (DialogBase)ex.Exchange("Next", v.Next);
			 v.NotEnought = (DialogBase)ex.Exchange("NotEnought", v.NotEnought);
		}

		#endregion
	}
}
