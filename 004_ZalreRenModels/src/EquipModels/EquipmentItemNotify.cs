/*
 * Holds a list of inventory items and supplies the static read, write, clone, equality and
 * exchange callbacks that EquipModelFormatter registers for this type. Every per-item step is
 * delegated to the inventory formatter's PlayerInventoryItemTypeInfo, so the list itself is only
 * walked and kept in order under the node Items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using System.Runtime.CompilerServices;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.EquipModels
{
	/// <summary>
	/// 装备栏状态
	/// </summary>
	public class EquipmentItemNotify
	{
		/// <summary>
		/// 背包物品
		/// </summary>
		public List<PlayerInventoryItem> Items = new List<PlayerInventoryItem>();

		public static object ReadEquipmentItemNotify(IDataReader reader)
		{
			EquipmentItemNotify obj = new EquipmentItemNotify();
			// Relies on the new object's Items starting empty; each child node under Items is
			// converted by the item type info and appended in node order.
			foreach (var temp in reader.Nodes("Items"))
			{
				obj.Items.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(temp));
			}
			return obj;
		}

		public static void WriteEquipmentItemNotify(IDataWriter writer, object value)
		{
			EquipmentItemNotify obj = (EquipmentItemNotify)value;
			if (obj == null)
				return;
			// A null list is written as an Items array of count zero, so reading it back yields an
			// empty list rather than null.
			if (obj.Items != null)
			{
				var arrayWriter = writer.Nodes("Items", obj.Items.Count);
				foreach (var temp in obj.Items)
				{
					InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrayWriter.Item(), temp);
				}
				arrayWriter.Finish();
			}
			else
			{
				writer.Nodes("Items", 0).Finish();
			}
		}

		public static object CloneEquipmentItemNotify(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new EquipmentItemNotify();
				else
					return null;
			}
			EquipmentItemNotify sourceObj = (EquipmentItemNotify)source;
			EquipmentItemNotify targetObj = target != null ? (EquipmentItemNotify)target : new EquipmentItemNotify();
			// The target's old entries are cleared first, so reusing a target keeps no stale
			// items; each item is then cloned with a null target and the caller's autoNew flag.
			targetObj.Items.Clear();
			foreach (var temp in sourceObj.Items)
			{
				targetObj.Items.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(temp, null, autoNew));
			}
			return targetObj;
		}

		public static bool ObjectEqualsEquipmentItemNotify(object obj1, object obj2)
		{
			EquipmentItemNotify objA = (EquipmentItemNotify)obj1;
			EquipmentItemNotify objB = (EquipmentItemNotify)obj2;
			if (objA == null && objB == null)
				return true;
			if (objA == null || objB == null)
				return false;
			// Comparison is order-sensitive: lists [a, b] and [b, a] fail at index 0 even though
			// they hold the same items.
			if (objA.Items.Count != objB.Items.Count)
				return false;
			for (int i = 0; i < objA.Items.Count; i++)
			{
				if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(objA.Items[i], objB.Items[i]))
					return false;
			}
			return true;
		}

		public static void ExchangeEquipmentItemNotify(object obj, IExchange ex)
		{
			EquipmentItemNotify temp = (EquipmentItemNotify)obj;
			if (temp == null)
				return;
			// Exchange may hand back a different list, which replaces the field wholesale.
			temp.Items = (List<PlayerInventoryItem>)ex.Exchange("Items", temp.Items);
		}
	}
}
