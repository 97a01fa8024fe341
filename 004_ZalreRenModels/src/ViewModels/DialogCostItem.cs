/*
 * Holds a dialog step that removes a list of inventory items, with display Info and two branches,
 * Next and UnCost, plus routines that read, write, clone, compare and exchange it. Every routine
 * takes the fields in the order Info, Item, Next, UnCost. Item is written as a counted array of
 * PlayerInventoryItem entries. Read always fills the list made by the field initializer, so a read
 * object never has a null Item.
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
	/// 失去道具
	/// </summary>
	public class DialogCostItem : DialogBase
	{
		public DialogInfo Info;
		public List<PlayerInventoryItem> Item = new List<PlayerInventoryItem>();
		public DialogBase Next;
		public DialogBase UnCost;

		// Serializer
		#region Serializer

		public static object ReadDialogCostItem(IDataReader reader)
		{
			DialogCostItem v = new DialogCostItem();

			v.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Read(reader.Node("Info"));
			foreach (var current in reader.Nodes("Item"))
			{
				v.Item.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(current));
			}
			v.Next = (DialogBase)(ObjectType.ReadObject(reader.Node("Next"), null));
			v.UnCost = (DialogBase)(ObjectType.ReadObject(reader.Node("UnCost"), null));

			return v;
		}

		public static void WriteDialogCostItem(IDataWriter writer, object value)
		{
			DialogCostItem v = (DialogCostItem)value;
			if (v == null) return;

			ViewModelFormatter.DialogInfoTypeInfo.Write(writer.Node("Info"), v.Info);
			// A null Item list is written as an empty array, so it reads back as an empty list.
			if (v.Item != null)
			{
				var arrWriter = writer.Nodes("Item", v.Item.Count);
				foreach (var current in v.Item)
				{
					InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrWriter.Item(), current);
				}
				arrWriter.Finish();
			}
			else
			{
				writer.Nodes("Item", 0).Finish();
			}
			writer.Node("Next").WriteObject(v.Next);
			writer.Node("UnCost").WriteObject(v.UnCost);

		}

		public static object CloneDialogCostItem(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new DialogCostItem() : null;
			}

			DialogCostItem src = (DialogCostItem)source;
			DialogCostItem obj = target != null ? (DialogCostItem)target : new DialogCostItem();

			// Info is cloned with a null target, so a reused target's old Info object is replaced,
			// not updated.
			obj.Info = (DialogInfo)ViewModelFormatter.DialogInfoTypeInfo.Clone(src.Info, null, autoNew);
			// Clearing first keeps a reused target from mixing its old items with the source's.
			// Clones are then appended in source order.
			obj.Item.Clear();
			foreach (var current in src.Item)
			{
				obj.Item.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(current, null, autoNew));
			}
			obj.Next = ObjectType.Clone<DialogBase>(src.Next, null, autoNew);
			obj.UnCost = ObjectType.Clone<DialogBase>(src.UnCost, null, autoNew);

			return obj;
		}

		public static bool ObjectEqualsDialogCostItem(object obj1, object obj2)
		{
			DialogCostItem v1 = (DialogCostItem)obj1;
			DialogCostItem v2 = (DialogCostItem)obj2;
			if (v1 == null && v2 == null) return true;
			if (v1 == null || v2 == null) return false;

			 if (!ViewModelFormatter.DialogInfoTypeInfo.ObjectEquals(v1.Info, v2.Info))return false;
			 // Item lists are compared by length and then by position, so two lists with the same
			 // items in a different order are unequal.
			 if (v1.Item.Count!=v2.Item.Count)return false;
			
			for (int i = 0; i<v1.Item.Count; i++)
			{
				if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(v1.Item[i], v2.Item[i]))return false;
			}
			 
			 if (!v1.Next.ObjectEquals(v2.Next))return false;
			 if (!v1.UnCost.ObjectEquals(v2.UnCost))return false;
			return true;

		}

		public static void ExchangeDialogCostItem(object obj, IExchange ex)
		{
			DialogCostItem v = (DialogCostItem)obj;
			if (v == null) return;

			 v.Info = (DialogInfo)ex.Exchange("Info", v.Info);
			 // Only the list reference returned by the exchanger is stored; its items are not
			 // visited one by one here.
			 v.Item = (List<PlayerInventoryItem>)ex.Exchange("Item", v.Item);
			 v.Next = (DialogBase)ex.Exchange("Next", v.Next);
			 v.UnCost = (DialogBase)ex.Exchange("UnCost", v.UnCost);
		}

		#endregion
	}
}
