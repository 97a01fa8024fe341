/*
 * Carries the items that were added or updated in one notification. The static functions read,
 * write, clone, compare and exchange the Items list, and they delegate each element to the
 * PlayerInventoryItem formatter.
 */
using System;
using System.Collections.Generic;
using Melvitor;

namespace ZalreRen.Models.InventoryModels
{
	/// <summary>
	/// 对物品增加和更新时
	/// </summary>
	public class InventoryItemNotify
	{
		/// <summary>
		/// 变化的物品
		/// </summary>
		public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> Items = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();

		/// <summary>
		/// Items are appended in node order, so index positions match the source data.
		/// </summary>
		public static object ReadInventoryItemNotify(IDataReader reader)
		{
			InventoryItemNotify obj = new InventoryItemNotify();

			foreach (var node0 in reader.Nodes("Items"))
			{
				obj.Items.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(node0));
			}
			return obj;
		}

		/// <summary>
		/// Nothing is written for a null message. A null Items list becomes an array of length
		/// zero.
		/// </summary>
		public static void WriteInventoryItemNotify(IDataWriter writer, object value)
		{
			InventoryItemNotify obj = (InventoryItemNotify)value;
			if(obj == null)
				return;

			if(obj.Items != null)
			{
				var array0 = writer.Nodes("Items", obj.Items.Count);
				foreach (var item0 in obj.Items)
				{
					InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(array0.Item(), item0);
				}
				array0.Finish();
			}
			else
			{
				writer.Nodes("Items", 0).Finish();
			}
		}

		/// <summary>
		/// Reuses target when one is given, clearing its list first so no old items remain. Each
		/// item is cloned separately through the formatter, so the two messages share no item
		/// objects.
		/// </summary>
		public static object CloneInventoryItemNotify(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
					return new InventoryItemNotify();
				else
					return null;
			}

			InventoryItemNotify src = (InventoryItemNotify)source;
			InventoryItemNotify dest = target != null ? (InventoryItemNotify)target : new InventoryItemNotify();

			dest.Items.Clear();
			foreach (var srcItem0 in src.Items)
			{
				dest.Items.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone( srcItem0, null, autoNew));
			}

			return dest;
		}

		/// <summary>
		/// The comparison is order-sensitive: [x, y] and [y, x] are unequal even when the items
		/// themselves match.
		/// </summary>
		public static bool ObjectEqualsInventoryItemNotify(object obj1, object obj2)
		{
			InventoryItemNotify src = (InventoryItemNotify)obj1;
			InventoryItemNotify dest = (InventoryItemNotify)obj2;
			if(src == null && dest == null)
				return true;
			else if(src == null || dest == null)
				return false;
			if(src.Items.Count != dest.Items.Count) return false;
			for (int srcItem0 = 0; srcItem0 < src.Items.Count; srcItem0++)
			{
				if(!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals( src.Items[srcItem0], dest.Items[srcItem0])) return false;
			}
			return true;
		}

		/// <summary>
		/// The returned list is assigned directly and may be a different instance from the one
		/// passed in.
		/// </summary>
		public static void ExchangeInventoryItemNotify(object obj, Melvitor.IExchange ex)
		{
			InventoryItemNotify val = (InventoryItemNotify)obj;
			if(val == null)
				return;

			val.Items = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("Items", val.Items);
		}
	}
}
