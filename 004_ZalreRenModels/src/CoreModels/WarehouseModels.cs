/*
 * Carries the payloads for moving inventory items into and out of a warehouse. Two request records
 * wrap an ItemOperatorAgr, and one of them also carries an index. A notification and two result
 * records hold the updated warehouse and inventory item lists, and the results also carry a money
 * item. Each record's static Read, Write, Clone, ObjectEquals and Exchange methods hand nested
 * items to CoreModelFormatter.ItemOperatorAgrTypeInfo or
 * InventoryModelFormatter.PlayerInventoryItemTypeInfo. List fields start as empty lists, so Read
 * appends into them and Clone clears them before refilling. A null list is written as an empty
 * group and therefore comes back as an empty list.
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.InventoryModels;
using System;
using System.Collections.Generic;

namespace ZalreRen.Models.CoreModels
{
	/// <summary>
	/// ֿȡ
	/// </summary>
	public partial class PutinWarehouse
	{
		/// <summary>
		/// The item is held by reference; only Clone produces a separate copy, through the
		/// ItemOperatorAgr type info.
		/// </summary>
		public ItemOperatorAgr item;
		/// <summary>
		/// ֿȡ
		/// </summary>
		public static object ReadPutinWarehouse(IDataReader reader)
		{
			var v = new PutinWarehouse();
			// The nested read is handed to the shared type info and cast back; the node key is the
			// literal "item", independent of the nameof key Exchange uses.
			v.item = (ItemOperatorAgr)CoreModelFormatter.ItemOperatorAgrTypeInfo.Read(reader.Node("item"));
			return v;
		}
		/// <summary>
		/// ֿȡ
		/// </summary>
		public static void WritePutinWarehouse(IDataWriter writer, object value)
		{
			var v = (PutinWarehouse)value;
			// A null request writes nothing. Otherwise the item node is written by the same type
			// info that Read uses, keeping both directions symmetric.
			if (v is null)
			{
			}
			else CoreModelFormatter.ItemOperatorAgrTypeInfo.Write(writer.Node("item"), v.item);
		}
		/// <summary>
		/// ֿȡ
		/// </summary>
		public static object ClonePutinWarehouse(object source, object target, bool autoNew)
		{
			// A null source gives a blank PutinWarehouse with a null item only when autoNew is
			// set, and null otherwise.
			if (source is null)
			{
				if (autoNew)
					return new PutinWarehouse();
				else
					return null;
			}

			var _s = (PutinWarehouse)source;
			var _t = target != null ? (PutinWarehouse)target : new PutinWarehouse();

			// The item is cloned with a null target, so a nested clone replaces whatever the
			// reused target held rather than being filled in place. autoNew is passed through to
			// that nested clone.
			_t.item = (ItemOperatorAgr)CoreModelFormatter.ItemOperatorAgrTypeInfo.Clone(_s.item, null, autoNew);
			return _t;
		}
		/// <summary>
		/// ֿȡȽ
		/// </summary>
		public static bool ObjectEqualsPutinWarehouse(object obj1, object obj2)
		{
			var v1 = (PutinWarehouse)obj1;
			var v2 = (PutinWarehouse)obj2;
			if (v1 is null && v2 is null)
				return true;
			if (v1 is null || v2 is null)
				return false;

			// Item equality is decided by the type info, not by reference identity.
			if (!CoreModelFormatter.ItemOperatorAgrTypeInfo.ObjectEquals(v1.item, v2.item)) return false;

			return true;
		}
		/// <summary>
		/// ֿȡ
		/// </summary>
		public static void ExchangePutinWarehouse(object obj, IExchange ex)
		{
			var v = (PutinWarehouse)obj;
			if (v is null)
				return;

			// The exchange may return a different object, which then replaces the field.
			v.item = (ItemOperatorAgr)ex.Exchange(nameof(v.item), v.item);
		}
	}
	/// <summary>
	/// ֿȡصӦ
	/// </summary>
	public partial class PutinWarehouseResult
	{
		/// <summary>
		/// Both lists exist from construction, and Read and Clone depend on that: they add to these
		/// lists instead of assigning new ones.
		/// </summary>
		public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> WarehouseItems = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();
		public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> InventoryItems = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();
		/// <summary>
		/// Unlike the lists, money starts null and is only set by Read, Clone or Exchange.
		/// </summary>
		public ZalreRen.Models.InventoryModels.PlayerInventoryItem money;
		/// <summary>
		/// ֿȡصӦ
		/// </summary>
		public static object ReadPutinWarehouseResult(IDataReader reader)
		{
			var v = new PutinWarehouseResult();
			// Nodes yields one sub-reader per stored element, and each is decoded by the inventory
			// item type info. With no stored elements the list stays empty.
			foreach (var sub in reader.Nodes("WarehouseItems"))
			{
				v.WarehouseItems.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(sub));
			}
			foreach (var sub in reader.Nodes("InventoryItems"))
			{
				v.InventoryItems.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(sub));
			}
			v.money = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("money"));
			return v;
		}
		/// <summary>
		/// ֿȡصӦ
		/// </summary>
		public static void WritePutinWarehouseResult(IDataWriter writer, object value)
		{
			var v = (PutinWarehouseResult)value;
			if (v is null)
			{
			}
			else
			{
				// The element count is given to Nodes up front, one Item() slot is taken per
				// element, and Finish closes the group. A null list still writes a finished group
				// of zero, so a reader sees an empty list instead of a missing field.
				if (v.WarehouseItems != null)
				{
					var _w = writer.Nodes("WarehouseItems", v.WarehouseItems.Count);
					foreach (var item in v.WarehouseItems)
					{
						ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(_w.Item(), item);
					}
					_w.Finish();
				}
				else
				{
					writer.Nodes("WarehouseItems", 0).Finish();
				}

				if (v.InventoryItems != null)
				{
					var _w = writer.Nodes("InventoryItems", v.InventoryItems.Count);
					foreach (var item in v.InventoryItems)
					{
						ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(_w.Item(), item);
					}
					_w.Finish();
				}
				else
				{
					writer.Nodes("InventoryItems", 0).Finish();
				}

				// money is written even when null; how a null item is encoded is left to the
				// inventory item type info.
				ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("money"), v.money);
			}
		}
		/// <summary>
		/// ֿȡصӦ
		/// </summary>
		public static object ClonePutinWarehouseResult(object source, object target, bool autoNew)
		{
			if (source is null)
			{
				if (autoNew)
					return new PutinWarehouseResult();
				else
					return null;
			}

			var _s = (PutinWarehouseResult)source;
			var _t = target != null ? (PutinWarehouseResult)target : new PutinWarehouseResult();

			// Clearing first matters when a target is reused. Without it, copied items would be
			// appended after the target's old ones, so 2 old items plus 3 source items would leave
			// 5.
			_t.WarehouseItems.Clear();
			foreach (var v3 in _s.WarehouseItems)
			{
				// Each element is cloned with a null target rather than shared by reference with
				// the source list.
				_t.WarehouseItems.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(v3, null, autoNew));
			}
			_t.InventoryItems.Clear();
			foreach (var v3 in _s.InventoryItems)
			{
				_t.InventoryItems.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(v3, null, autoNew));
			}
			// The target's money is replaced, not merged, by a clone of the source's money.
			_t.money = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(_s.money, null, autoNew);
			return _t;
		}
		/// <summary>
		/// ֿȡصӦȽ
		/// </summary>
		public static bool ObjectEqualsPutinWarehouseResult(object obj1, object obj2)
		{
			var v1 = (PutinWarehouseResult)obj1;
			var v2 = (PutinWarehouseResult)obj2;
			if (v1 is null && v2 is null)
				return true;
			if (v1 is null || v2 is null)
				return false;

			// Counts are compared first, so the indexed loop never reads past the shorter list.
			// Elements are then matched position by position, so the same items in a different
			// order compare unequal.
			if (v1.WarehouseItems.Count != v2.WarehouseItems.Count)
				return false;
			for (var v = 0; v < v1.WarehouseItems.Count; v++)
			{
				if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(v1.WarehouseItems[v], v2.WarehouseItems[v])) return false;
			}
			if (v1.InventoryItems.Count != v2.InventoryItems.Count)
				return false;
			for (var v = 0; v < v1.InventoryItems.Count; v++)
			{
				if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(v1.InventoryItems[v], v2.InventoryItems[v])) return false;
			}
			// money is compared only after both lists have matched.
			if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(v1.money, v2.money)) return false;

			return true;
		}
		/// <summary>
		/// ֿȡصӦ
		/// </summary>
		public static void ExchangePutinWarehouseResult(object obj, IExchange ex)
		{
			var v = (PutinWarehouseResult)obj;
			if (v is null)
				return;

			// Exchange may hand back a different list instance. It replaces the field instead of
			// being copied into the existing list, so the list created at construction can be
			// swapped out.
			v.WarehouseItems = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange(nameof(v.WarehouseItems), v.WarehouseItems);
			v.InventoryItems = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange(nameof(v.InventoryItems), v.InventoryItems);
			v.money = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ex.Exchange(nameof(v.money), v.money);
		}
	}
	/// <summary>
	/// ֿŵ
	/// </summary>
	public partial class PutUpWarehouse
	{
		public ItemOperatorAgr item;
		/// <summary>
		/// index travels with the item through every operation (read, write, copy, compare and
		/// exchange) and is not interpreted here.
		/// </summary>
		public int index;
		/// <summary>
		/// ֿŵ
		/// </summary>
		public static object ReadPutUpWarehouse(IDataReader reader)
		{
			var v = new PutUpWarehouse();
			v.item = (ItemOperatorAgr)CoreModelFormatter.ItemOperatorAgrTypeInfo.Read(reader.Node("item"));
			v.index = ObjectType.ReadInt32(reader.Node("index"));
			return v;
		}
		/// <summary>
		/// ֿŵ
		/// </summary>
		public static void WritePutUpWarehouse(IDataWriter writer, object value)
		{
			var v = (PutUpWarehouse)value;
			if (v is null)
			{
			}
			else
			{
				CoreModelFormatter.ItemOperatorAgrTypeInfo.Write(writer.Node("item"), v.item);
				// index is written under its own literal key after the item, and Read fetches each
				// by key.
				ObjectType.WriteInt32(writer.Node("index"), v.index);
			}
		}
		/// <summary>
		/// ֿŵ
		/// </summary>
		public static object ClonePutUpWarehouse(object source, object target, bool autoNew)
		{
			if (source is null)
			{
				if (autoNew)
					return new PutUpWarehouse();
				else
					return null;
			}

			var _s = (PutUpWarehouse)source;
			var _t = target != null ? (PutUpWarehouse)target : new PutUpWarehouse();

			// item gets a fresh clone, while index, a value type, is copied directly.
			_t.item = (ItemOperatorAgr)CoreModelFormatter.ItemOperatorAgrTypeInfo.Clone(_s.item, null, autoNew);
			_t.index = _s.index;
			return _t;
		}
		/// <summary>
		/// ֿŵȽ
		/// </summary>
		public static bool ObjectEqualsPutUpWarehouse(object obj1, object obj2)
		{
			var v1 = (PutUpWarehouse)obj1;
			var v2 = (PutUpWarehouse)obj2;
			if (v1 is null && v2 is null)
				return true;
			if (v1 is null || v2 is null)
				return false;

			if (!CoreModelFormatter.ItemOperatorAgrTypeInfo.ObjectEquals(v1.item, v2.item)) return false;
			// Both item and index must match, so two requests for the same item at different
			// indexes are unequal.
			if (v1.index != v2.index) return false;

			return true;
		}
		/// <summary>
		/// ֿŵ
		/// </summary>
		public static void ExchangePutUpWarehouse(object obj, IExchange ex)
		{
			var v = (PutUpWarehouse)obj;
			if (v is null)
				return;

			v.item = (ItemOperatorAgr)ex.Exchange(nameof(v.item), v.item);
			// index goes through the same exchange as item under its nameof key and is stored from
			// the returned value.
			v.index = (int)ex.Exchange(nameof(v.index), v.index);
		}
	}
	/// <summary>
	/// ֿŵ֪ͨ
	/// </summary>
	public partial class PutupWarehouseNotify
	{
		/// <summary>
		/// This is the same list pair as the results but without money, so its methods handle only
		/// the two lists.
		/// </summary>
		public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> WarehouseItems = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();
		public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> InventoryItems = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();
		/// <summary>
		/// ֿŵ֪ͨ
		/// </summary>
		public static object ReadPutupWarehouseNotify(IDataReader reader)
		{
			var v = new PutupWarehouseNotify();
			foreach (var sub in reader.Nodes("WarehouseItems"))
			{
				v.WarehouseItems.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(sub));
			}
			foreach (var sub in reader.Nodes("InventoryItems"))
			{
				v.InventoryItems.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(sub));
			}
			return v;
		}
		/// <summary>
		/// ֿŵ֪ͨ
		/// </summary>
		public static void WritePutupWarehouseNotify(IDataWriter writer, object value)
		{
			var v = (PutupWarehouseNotify)value;
			if (v is null)
			{
			}
			else
			{
				// Null lists are still emitted as empty groups, so both node names are present for
				// every non-null notification.
				if (v.WarehouseItems != null)
				{
					var _w = writer.Nodes("WarehouseItems", v.WarehouseItems.Count);
					foreach (var item in v.WarehouseItems)
					{
						ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(_w.Item(), item);
					}
					_w.Finish();
				}
				else
				{
					writer.Nodes("WarehouseItems", 0).Finish();
				}

				if (v.InventoryItems != null)
				{
					var _w = writer.Nodes("InventoryItems", v.InventoryItems.Count);
					foreach (var item in v.InventoryItems)
					{
						ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(_w.Item(), item);
					}
					_w.Finish();
				}
				else
				{
					writer.Nodes("InventoryItems", 0).Finish();
				}
			}
		}
		/// <summary>
		/// ֿŵ֪ͨ
		/// </summary>
		public static object ClonePutupWarehouseNotify(object source, object target, bool autoNew)
		{
			if (source is null)
			{
				if (autoNew)
					return new PutupWarehouseNotify();
				else
					return null;
			}

			var _s = (PutupWarehouseNotify)source;
			var _t = target != null ? (PutupWarehouseNotify)target : new PutupWarehouseNotify();

			// Clearing before copying ensures a reused target ends with exactly the source's
			// items.
			_t.WarehouseItems.Clear();
			foreach (var v3 in _s.WarehouseItems)
			{
				_t.WarehouseItems.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(v3, null, autoNew));
			}
			_t.InventoryItems.Clear();
			foreach (var v3 in _s.InventoryItems)
			{
				_t.InventoryItems.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(v3, null, autoNew));
			}
			return _t;
		}
		/// <summary>
		/// ֿŵ֪ͨȽ
		/// </summary>
		public static bool ObjectEqualsPutupWarehouseNotify(object obj1, object obj2)
		{
			var v1 = (PutupWarehouseNotify)obj1;
			var v2 = (PutupWarehouseNotify)obj2;
			if (v1 is null && v2 is null)
				return true;
			if (v1 is null || v2 is null)
				return false;

			// Both instances' lists are expected to be non-null, since Count is read directly.
			// Items are then compared index by index.
			if (v1.WarehouseItems.Count != v2.WarehouseItems.Count)
				return false;
			for (var v = 0; v < v1.WarehouseItems.Count; v++)
			{
				if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(v1.WarehouseItems[v], v2.WarehouseItems[v])) return false;
			}
			if (v1.InventoryItems.Count != v2.InventoryItems.Count)
				return false;
			for (var v = 0; v < v1.InventoryItems.Count; v++)
			{
				if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(v1.InventoryItems[v], v2.InventoryItems[v])) return false;
			}

			return true;
		}
		/// <summary>
		/// ֿŵ֪ͨ
		/// </summary>
		public static void ExchangePutupWarehouseNotify(object obj, IExchange ex)
		{
			var v = (PutupWarehouseNotify)obj;
			if (v is null)
				return;

			// Both lists may be replaced by whatever the exchange returns.
			v.WarehouseItems = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange(nameof(v.WarehouseItems), v.WarehouseItems);
			v.InventoryItems = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange(nameof(v.InventoryItems), v.InventoryItems);
		}
	}
	/// <summary>
	/// ֿŵصӦ
	/// </summary>
	public partial class PutupWarehouseResult
	{
		/// <summary>
		/// This has the same shape as PutinWarehouseResult and follows the same rules: lists exist
		/// from construction, null lists are written as empty groups, and money has its own node.
		/// </summary>
		public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> WarehouseItems = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();
		public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> InventoryItems = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();
		public ZalreRen.Models.InventoryModels.PlayerInventoryItem money;
		/// <summary>
		/// ֿŵصӦ
		/// </summary>
		public static object ReadPutupWarehouseResult(IDataReader reader)
		{
			var v = new PutupWarehouseResult();
			foreach (var sub in reader.Nodes("WarehouseItems"))
			{
				v.WarehouseItems.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(sub));
			}
			foreach (var sub in reader.Nodes("InventoryItems"))
			{
				v.InventoryItems.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(sub));
			}
			// money is read from its own node, separately from either list.
			v.money = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("money"));
			return v;
		}
		/// <summary>
		/// ֿŵصӦ
		/// </summary>
		public static void WritePutupWarehouseResult(IDataWriter writer, object value)
		{
			var v = (PutupWarehouseResult)value;
			if (v is null)
			{
			}
			else
			{
				if (v.WarehouseItems != null)
				{
					var _w = writer.Nodes("WarehouseItems", v.WarehouseItems.Count);
					foreach (var item in v.WarehouseItems)
					{
						ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(_w.Item(), item);
					}
					_w.Finish();
				}
				else
				{
					writer.Nodes("WarehouseItems", 0).Finish();
				}

				if (v.InventoryItems != null)
				{
					var _w = writer.Nodes("InventoryItems", v.InventoryItems.Count);
					foreach (var item in v.InventoryItems)
					{
						ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(_w.Item(), item);
					}
					_w.Finish();
				}
				else
				{
					writer.Nodes("InventoryItems", 0).Finish();
				}

				// money is written after both list groups have been finished.
				ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("money"), v.money);
			}
		}
		/// <summary>
		/// ֿŵصӦ
		/// </summary>
		public static object ClonePutupWarehouseResult(object source, object target, bool autoNew)
		{
			if (source is null)
			{
				if (autoNew)
					return new PutupWarehouseResult();
				else
					return null;
			}

			var _s = (PutupWarehouseResult)source;
			var _t = target != null ? (PutupWarehouseResult)target : new PutupWarehouseResult();

			// Target lists are emptied before copying; otherwise items from a reused target would
			// remain.
			_t.WarehouseItems.Clear();
			foreach (var v3 in _s.WarehouseItems)
			{
				_t.WarehouseItems.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(v3, null, autoNew));
			}
			_t.InventoryItems.Clear();
			foreach (var v3 in _s.InventoryItems)
			{
				_t.InventoryItems.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(v3, null, autoNew));
			}
			_t.money = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(_s.money, null, autoNew);
			return _t;
		}
		/// <summary>
		/// ֿŵصӦȽ
		/// </summary>
		public static bool ObjectEqualsPutupWarehouseResult(object obj1, object obj2)
		{
			var v1 = (PutupWarehouseResult)obj1;
			var v2 = (PutupWarehouseResult)obj2;
			if (v1 is null && v2 is null)
				return true;
			if (v1 is null || v2 is null)
				return false;

			// The comparison is positional: both lists must have equal length and matching items
			// at every index.
			if (v1.WarehouseItems.Count != v2.WarehouseItems.Count)
				return false;
			for (var v = 0; v < v1.WarehouseItems.Count; v++)
			{
				if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(v1.WarehouseItems[v], v2.WarehouseItems[v])) return false;
			}
			if (v1.InventoryItems.Count != v2.InventoryItems.Count)
				return false;
			for (var v = 0; v < v1.InventoryItems.Count; v++)
			{
				if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(v1.InventoryItems[v], v2.InventoryItems[v])) return false;
			}
			// A difference in money alone makes two results unequal.
			if (!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(v1.money, v2.money)) return false;

			return true;
		}
		/// <summary>
		/// ֿŵصӦ
		/// </summary>
		public static void ExchangePutupWarehouseResult(object obj, IExchange ex)
		{
			var v = (PutupWarehouseResult)obj;
			if (v is null)
				return;

			// Each field is exchanged under its nameof name, which here equals the literal node
			// key Write uses for it.
			v.WarehouseItems = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange(nameof(v.WarehouseItems), v.WarehouseItems);
			v.InventoryItems = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange(nameof(v.InventoryItems), v.InventoryItems);
			v.money = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ex.Exchange(nameof(v.money), v.money);
		}
	}
}
