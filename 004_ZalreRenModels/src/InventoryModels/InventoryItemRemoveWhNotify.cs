/*
 * Carries the int IDs of removed items in a single list. Its static Read, Write, Clone,
 * ObjectEquals and Exchange functions handle that list the same way as in
 * InventoryItemRemoveNotify, but under their own names.
 */
using System;
using System.Collections.Generic;
using Melvitor;
namespace ZalreRen.Models.InventoryModels
{
	/// <summary>
	/// 物品被移除
	/// </summary>
	public class InventoryItemRemoveWhNotify
	{
		/// <summary>
		/// 被移除的物品ID
		/// </summary>
		public List<int> RemoveIds = new List<int>();

		/// <summary>
		/// The IDs are read as Int32 values in node order, keeping duplicates.
		/// </summary>
		public static object ReadInventoryItemRemoveWhNotify(IDataReader reader)
		{
			InventoryItemRemoveWhNotify obj = new InventoryItemRemoveWhNotify();
			foreach (var node0 in reader.Nodes("RemoveIds"))
			{
				obj.RemoveIds.Add(ObjectType.ReadInt32(node0));
			}
			return obj;
		}

		/// <summary>
		/// Nothing is written for a null message. A null list becomes a zero-length array, so it
		/// reads back as an empty list.
		/// </summary>
		public static void WriteInventoryItemRemoveWhNotify(IDataWriter writer, object value)
		{
			InventoryItemRemoveWhNotify obj = (InventoryItemRemoveWhNotify)value;
			if(obj == null)
				return;

			if(obj.RemoveIds != null)
			{
				var array0 = writer.Nodes("RemoveIds", obj.RemoveIds.Count);
				foreach (var item0 in obj.RemoveIds)
				{
					ObjectType.WriteInt32(array0.Item(), item0);
				}
				array0.Finish();
			}
			else
			{
				writer.Nodes("RemoveIds", 0).Finish();
			}
		}

		/// <summary>
		/// A null source gives a new empty message when autoNew is set, and null otherwise. A
		/// reused target has its list cleared before the IDs are copied.
		/// </summary>
		public static object CloneInventoryItemRemoveWhNotify(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
					return new InventoryItemRemoveWhNotify();
				else
					return null;
			}

			InventoryItemRemoveWhNotify src = (InventoryItemRemoveWhNotify)source;
			InventoryItemRemoveWhNotify dest = target != null ? (InventoryItemRemoveWhNotify)target : new InventoryItemRemoveWhNotify();

			dest.RemoveIds.Clear();
			foreach (var srcItem0 in src.RemoveIds)
			{
				dest.RemoveIds.Add(srcItem0);
			}

			return dest;
		}

		/// <summary>
		/// Compares by length, then ID by ID at each index, so the order of IDs matters.
		/// </summary>
		public static bool ObjectEqualsInventoryItemRemoveWhNotify(object obj1, object obj2)
		{
			InventoryItemRemoveWhNotify src = (InventoryItemRemoveWhNotify)obj1;
			InventoryItemRemoveWhNotify dest = (InventoryItemRemoveWhNotify)obj2;
			if(src == null && dest == null)
				return true;
			else if(src == null || dest == null)
				return false;
			if(src.RemoveIds.Count != dest.RemoveIds.Count) return false;
			for (int srcItem0 = 0; srcItem0 < src.RemoveIds.Count; srcItem0++)
			{
				if(src.RemoveIds[srcItem0] != dest.RemoveIds[srcItem0]) return false;
			}
			return true;
		}

		/// <summary>
		/// The exchanger's returned list replaces the field's list reference.
		/// </summary>
		public static void ExchangeInventoryItemRemoveWhNotify(object obj, Melvitor.IExchange ex)
		{
			InventoryItemRemoveWhNotify val = (InventoryItemRemoveWhNotify)obj;
			if(val == null)
				return;

			val.RemoveIds = (List<int>)ex.Exchange("RemoveIds", val.RemoveIds);
		}
	}
}
