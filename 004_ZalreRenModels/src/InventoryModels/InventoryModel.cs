/*
 * Reads, writes, clones, compares and exchanges two inventory data types through static methods
 * that take and return plain objects, so they all share one callback shape. Each field maps to a
 * node named after it. The notify type hands every element of its item list to the
 * PlayerInventoryItemTypeInfo handler on InventoryModelFormatter. Reading always builds a fresh
 * instance. Writing and exchanging do nothing for a null value, and cloning can fill an existing
 * target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;

namespace ZalreRen.Models.InventoryModels
{
	public  class InventoryItemTypeInfo
	{
		#region Members
		
		/// <summary>
		/// Runtime unique identifier（运行时唯一标识）
		/// </summary>
		public string Name;
		
		/// <summary>
		/// Descriptions（描述）
		/// </summary>
		public string Desc;
		
		/// <summary>
		/// Icons (图标)
		/// </summary>
		public string Icon;
		
		
		#endregion
		
		#region Formatter
		
		/// <summary>
		/// Read object（读取对象）
		/// </summary>
		public static object ReadInventoryItemTypeInfo(IDataReader reader)
		{
			InventoryItemTypeInfo result = new InventoryItemTypeInfo();
			
			result.Name = ObjectType.ReadString(reader.Node("Name"));
			
			result.Desc = ObjectType.ReadString(reader.Node("Desc"));
			
			result.Icon = ObjectType.ReadString(reader.Node("Icon"));
			
			return result;
		}


		/// <summary>
		/// Write object（写入对象）
		/// </summary>
		public static void WriteInventoryItemTypeInfo(IDataWriter writer, object value)
		{
			// The cast throws if value is some other type. A null value reaches the early return
			// and writes no nodes at all.
			InventoryItemTypeInfo val = (InventoryItemTypeInfo)value;

			if(val == null)
			{
				return;
			}
			
			ObjectType.WriteString(writer.Node("Name"), val.Name);
			
			ObjectType.WriteString(writer.Node("Desc"), val.Desc);
			
			ObjectType.WriteString(writer.Node("Icon"), val.Icon);
		}


		/// <summary>
		/// Clone Object（克隆对象）
		/// </summary>
		public static object CloneInventoryItemTypeInfo(object source, object target, bool autoNew)
		{
			// When there is no source, autoNew chooses between an empty instance and null, and any
			// target passed in is ignored.
			if (source == null)
			{
				if (autoNew)
				{
					return new InventoryItemTypeInfo();
				}
				else
				{
					return null;
				}
			}
			
			InventoryItemTypeInfo src = (InventoryItemTypeInfo)source;
			// A given target is filled in place and returned, so a caller can reuse an object
			// instead of allocating one.
			InventoryItemTypeInfo tar = target != null ? (InventoryItemTypeInfo)target : new InventoryItemTypeInfo();
			
			tar.Name = src.Name;
			
			tar.Desc = src.Desc;
			
			tar.Icon = src.Icon;
			
			return tar;
		}


		/// <summary>
		/// Compare values of objects（对比对象）
		/// </summary>
		public static bool ObjectEqualsInventoryItemTypeInfo(object obj1, object obj2)
		{
			// The casts run before the null checks, so null inputs get through, but a non-null
			// object of another type throws.
			InventoryItemTypeInfo src1 = (InventoryItemTypeInfo)obj1;
			InventoryItemTypeInfo src2 = (InventoryItemTypeInfo)obj2;
			
			if(src1 == null && src2 == null)
			{
				return true;
			}
			
			if(src1 == null || src2 == null)
			{
				return false;
			}
			
			// String != compares by value, ordinal and case-sensitive, and two null strings count
			// as equal.
			if(src1.Name != src2.Name) return false;
			
			if(src1.Desc != src2.Desc) return false;
			
			if(src1.Icon != src2.Icon) return false;
			
			return true;
		}


		/// <summary>
		/// Exchange Object（交换对象）
		/// </summary>
		public static void ExchangeInventoryItemTypeInfo(object obj, IExchange ex)
		{
			InventoryItemTypeInfo val = (InventoryItemTypeInfo)obj;
			
			if(val == null)
			{
				return;
			}

			// Each field is passed to the exchanger and replaced by its result, which is cast back
			// through object to string.
			val.Name = (string)(object)ex.Exchange("Name", val.Name);
			
			val.Desc = (string)(object)ex.Exchange("Desc", val.Desc);
			
			val.Icon = (string)(object)ex.Exchange("Icon", val.Icon);
		}
		#endregion
	}
	
	public  class InventoryItemWhNotify
	{
		#region Members
		
		/// <summary>
		/// Personal backpack item change（个人背包物品变化）
		/// </summary>
		public List<PlayerInventoryItem> Items = new List<PlayerInventoryItem>();
		
		
		#endregion
		
		#region Formatter
		
		/// <summary>
		/// Read object（读取对象）
		/// </summary>
		public static object ReadInventoryItemWhNotify(IDataReader reader)
		{
			InventoryItemWhNotify result = new InventoryItemWhNotify();
			
			foreach (IDataReader item in reader.Nodes("Items"))
			{
				// Each child node under Items is decoded by the shared handler and appended in
				// node order, so the list keeps the stored order.
				result.Items.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(item));
			}
			
			return result;
		}


		/// <summary>
		/// Write object（写入对象）
		/// </summary>
		public static void WriteInventoryItemWhNotify(IDataWriter writer, object value)
		{
			InventoryItemWhNotify val = (InventoryItemWhNotify)value;

			if(val == null)
			{
				return;
			}
			
			if(val.Items != null)
			{
				// The count given here equals the number of Item calls made in the loop, and
				// Finish runs after the last element.
				var Items_arr_writer = writer.Nodes("Items", val.Items.Count);
				foreach (PlayerInventoryItem item in val.Items)
				{
					InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(Items_arr_writer.Item(), item);
				}
				Items_arr_writer.Finish();
			}
			else
			{
				// A null list is still written, as an Items array of length zero, rather than
				// skipped.
				writer.Nodes("Items", 0).Finish();
			}
		}


		/// <summary>
		/// Clone Object（克隆对象）
		/// </summary>
		public static object CloneInventoryItemWhNotify(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new InventoryItemWhNotify();
				}
				else
				{
					return null;
				}
			}
			
			InventoryItemWhNotify src = (InventoryItemWhNotify)source;
			InventoryItemWhNotify tar = target != null ? (InventoryItemWhNotify)target : new InventoryItemWhNotify();
			
			// Clearing first keeps a reused target's old entries from mixing with the copies. Each
			// element is cloned with a null target, so the result holds new objects rather than
			// shared references, and autoNew is passed down for null elements.
			tar.Items.Clear();
			foreach (PlayerInventoryItem item in src.Items)
			{
				tar.Items.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
			}
			
			return tar;
		}


		/// <summary>
		/// Compare values of objects（对比对象）
		/// </summary>
		public static bool ObjectEqualsInventoryItemWhNotify(object obj1, object obj2)
		{
			InventoryItemWhNotify src1 = (InventoryItemWhNotify)obj1;
			InventoryItemWhNotify src2 = (InventoryItemWhNotify)obj2;
			
			if(src1 == null && src2 == null)
			{
				return true;
			}
			
			if(src1 == null || src2 == null)
			{
				return false;
			}
			
			// Lists compare position by position, so [a, b] and [b, a] are unequal even though
			// they hold the same items.
			if(src1.Items.Count != src2.Items.Count) return false;
			for (int i = 0; i < src1.Items.Count; i++)
			{
				if(!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(src1.Items[i], src2.Items[i])) return false;
			}
			
			return true;
		}


		/// <summary>
		/// Exchange Object（交换对象）
		/// </summary>
		public static void ExchangeInventoryItemWhNotify(object obj, IExchange ex)
		{
			InventoryItemWhNotify val = (InventoryItemWhNotify)obj;
			
			if(val == null)
			{
				return;
			}

			// The whole list reference is exchanged as one value, and its elements are not visited
			// one by one here.
			val.Items = (List<PlayerInventoryItem>)(object)ex.Exchange("Items", val.Items);
		}
		#endregion
	}
}
