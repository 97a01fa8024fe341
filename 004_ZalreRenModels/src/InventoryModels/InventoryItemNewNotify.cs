/*
 * Carries the list of items newly obtained in one notification. Static Read, Write, Clone,
 * ObjectEquals and Exchange functions handle the message, and each of them hands every list
 * element to the PlayerInventoryItem formatter.
 */
using System;
using System.Collections.Generic;
using Melvitor;
namespace ZalreRen.Models.InventoryModels
{
	/// <summary>
	/// 获取了新的物品/得到的物品数量超过已有数量时通知
	/// </summary>
	public class InventoryItemNewNotify
	{
		/// <summary>
		/// 新得到的物品
		/// </summary>
		public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> Items = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();

		/// <summary>
		/// Each Items node is read through the formatter and appended in document order to the list
		/// the initializer created.
		/// </summary>
		public static object ReadInventoryItemNewNotify(IDataReader reader)
		{
			InventoryItemNewNotify obj = new InventoryItemNewNotify();

			foreach (var node0 in reader.Nodes("Items"))
			{
				obj.Items.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(node0));
			}
			return obj;
		}

		/// <summary>
		/// A null message writes nothing. A null list is written as an empty array, so it reads
		/// back as an empty list.
		/// </summary>
		public static void WriteInventoryItemNewNotify(IDataWriter writer, object value)
		{
			InventoryItemNewNotify obj = (InventoryItemNewNotify)value;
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
		/// When source is null, it returns a new empty message if autoNew is set and null
		/// otherwise. The dest list is cleared first. Each item is then cloned with a null target,
		/// so dest holds its own copies, not the same item objects.
		/// </summary>
		public static object CloneInventoryItemNewNotify(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
					return new InventoryItemNewNotify();
				else
					return null;
			}

			InventoryItemNewNotify src = (InventoryItemNewNotify)source;
			InventoryItemNewNotify dest = target != null ? (InventoryItemNewNotify)target : new InventoryItemNewNotify();

			dest.Items.Clear();
			foreach (var srcItem0 in src.Items)
			{
				dest.Items.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone( srcItem0, null, autoNew));
			}

			return dest;
		}

		/// <summary>
		/// The lists must have the same length and equal items at each index, so reordered items
		/// count as different.
		/// </summary>
		public static bool ObjectEqualsInventoryItemNewNotify(object obj1, object obj2)
		{
			InventoryItemNewNotify src = (InventoryItemNewNotify)obj1;
			InventoryItemNewNotify dest = (InventoryItemNewNotify)obj2;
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
		/// The exchanger's result replaces the list reference itself, not just its contents.
		/// </summary>
		public static void ExchangeInventoryItemNewNotify(object obj, Melvitor.IExchange ex)
		{
			InventoryItemNewNotify val = (InventoryItemNewNotify)obj;
			if(val == null)
				return;

			val.Items = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("Items", val.Items);
		}
	}
}
