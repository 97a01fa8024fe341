/*
 * Lists the int IDs of removed items in one notification. The static functions read, write, clone,
 * compare and exchange that list.
 */
using System;
using System.Collections.Generic;
using Melvitor;
namespace ZalreRen.Models.InventoryModels
{
	/// <summary>
	/// 物品被移除
	/// </summary>
	public class InventoryItemRemoveNotify
	{
		/// <summary>
		/// 被移除的物品ID
		/// </summary>
		public List<int> RemoveIds = new List<int>();

		/// <summary>
		/// Each RemoveIds node is read as an Int32 and appended in order; duplicates are kept.
		/// </summary>
		public static object ReadInventoryItemRemoveNotify(IDataReader reader)
		{
			InventoryItemRemoveNotify obj = new InventoryItemRemoveNotify();
			foreach (var node0 in reader.Nodes("RemoveIds"))
			{
				obj.RemoveIds.Add(ObjectType.ReadInt32(node0));
			}
			return obj;
		}

		/// <summary>
		/// A null message writes nothing. A null list is written as an empty array, so reading back
		/// yields an empty list.
		/// </summary>
		public static void WriteInventoryItemRemoveNotify(IDataWriter writer, object value)
		{
			InventoryItemRemoveNotify obj = (InventoryItemRemoveNotify)value;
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
		/// When source is null, it returns a new empty message only if autoNew is set, and null
		/// otherwise. The IDs are value types, so copying them into the cleared dest list fully
		/// separates the two lists.
		/// </summary>
		public static object CloneInventoryItemRemoveNotify(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
					return new InventoryItemRemoveNotify();
				else
					return null;
			}

			InventoryItemRemoveNotify src = (InventoryItemRemoveNotify)source;
			InventoryItemRemoveNotify dest = target != null ? (InventoryItemRemoveNotify)target : new InventoryItemRemoveNotify();

			dest.RemoveIds.Clear();
			foreach (var srcItem0 in src.RemoveIds)
			{
				dest.RemoveIds.Add(srcItem0);
			}

			return dest;
		}

		/// <summary>
		/// Two nulls are equal. Otherwise the lists must match in length and in the ID at each
		/// index, so [3, 5] and [5, 3] are unequal.
		/// </summary>
		public static bool ObjectEqualsInventoryItemRemoveNotify(object obj1, object obj2)
		{
			InventoryItemRemoveNotify src = (InventoryItemRemoveNotify)obj1;
			InventoryItemRemoveNotify dest = (InventoryItemRemoveNotify)obj2;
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
		/// Assigns the exchanged list back as a whole, replacing the reference.
		/// </summary>
		public static void ExchangeInventoryItemRemoveNotify(object obj, Melvitor.IExchange ex)
		{
			InventoryItemRemoveNotify val = (InventoryItemRemoveNotify)obj;
			if(val == null)
				return;

			val.RemoveIds = (List<int>)ex.Exchange("RemoveIds", val.RemoveIds);
		}
	}
}
