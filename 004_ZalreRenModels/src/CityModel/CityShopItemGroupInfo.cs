/*
 * Describes a numbered goods group with two lists of level entries, regular items and buyout
 * items. Both lists go through the CityShopItemGroupLvCell type info on CityModelFormatter. Read,
 * Write, Clone, ObjectEquals and Exchange visit GroupId, Item and BuyoutItems in that order. Write
 * turns a null list into an empty one. Clone and ObjectEquals need both lists to be non-null.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CityModel;


namespace ZalreRen.Models.CityModel
{
	/// <summary>
	/// 城市商品组
	/// </summary>
	public class CityShopItemGroupInfo
	{
		/// <summary>
		/// 商品组编号
		/// </summary>
		public Int32 GroupId;

		/// <summary>
		/// 普通商品等级项
		/// </summary>
		public List<CityShopItemGroupLvCell> Item = new List<CityShopItemGroupLvCell>();

		/// <summary>
		/// 回购商品等级项
		/// </summary>
		public List<CityShopItemGroupLvCell> BuyoutItems = new List<CityShopItemGroupLvCell>();


		#region Data Utility

		public static Object ReadCityShopItemGroupInfo(IDataReader reader)
		{
			CityShopItemGroupInfo value = new CityShopItemGroupInfo();

			value.GroupId = ObjectType.ReadInt32(reader.Node("GroupId"));

			// Each Item node is read into one level cell, in order; if there are no nodes, the
			// list stays empty.
			foreach (var item in reader.Nodes("Item"))
			{
				value.Item.Add((CityShopItemGroupLvCell)CityModelFormatter.CityShopItemGroupLvCellTypeInfo.Read(item));
			}

			// BuyoutItems is read the same way but into its own list, so the two lists never mix.
			foreach (var item in reader.Nodes("BuyoutItems"))
			{
				value.BuyoutItems.Add((CityShopItemGroupLvCell)CityModelFormatter.CityShopItemGroupLvCellTypeInfo.Read(item));
			}

			return value;
		}

		public static void WriteCityShopItemGroupInfo(IDataWriter writer, Object value)
		{
			CityShopItemGroupInfo v = (CityShopItemGroupInfo)value;
			if (v == null) return;

			ObjectType.WriteInt32(writer.Node("GroupId"), v.GroupId);

			// The count is declared before the items are written, and Finish closes the list after
			// the loop.
			if (v.Item != null)
			{
				var childWriter = writer.Nodes("Item", v.Item.Count);
				foreach (var item in v.Item)
				{
					CityModelFormatter.CityShopItemGroupLvCellTypeInfo.Write(childWriter.Item(), item);
				}
				childWriter.Finish();
			}
			else
			{
				// A null Item list is written as zero entries, so reading it back gives an empty
				// list.
				writer.Nodes("Item", 0).Finish();
			}

			if (v.BuyoutItems != null)
			{
				// This is a separate child writer for BuyoutItems, finished on its own before the
				// method returns.
				var childWriter = writer.Nodes("BuyoutItems", v.BuyoutItems.Count);
				foreach (var item in v.BuyoutItems)
				{
					CityModelFormatter.CityShopItemGroupLvCellTypeInfo.Write(childWriter.Item(), item);
				}
				childWriter.Finish();
			}
			else
			{
				writer.Nodes("BuyoutItems", 0).Finish();
			}

		}

		/// <summary>
		/// A null source gives a new empty group when autoNew is true and null when it is false.
		/// Otherwise the fields are copied into target, or into a new instance when target is null.
		/// </summary>
		public static Object CloneCityShopItemGroupInfo(Object source, Object target, Boolean autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new CityShopItemGroupInfo();
				}
				else
				{
					return null;
				}
			}

			var src = (CityShopItemGroupInfo)source;
			var to = (target != null ? (CityShopItemGroupInfo)target : new CityShopItemGroupInfo());

			to.GroupId = src.GroupId;
			// Each list is cleared before the copy so that a reused target does not keep old
			// entries; each cell is cloned with no target passed.
			to.Item.Clear();
			foreach (var item in src.Item)
			{
				to.Item.Add((CityShopItemGroupLvCell)CityModelFormatter.CityShopItemGroupLvCellTypeInfo.Clone(item, null, autoNew));
			}
			// autoNew is passed down to every cell clone, so the cell routine decides how null
			// cells are handled.
			to.BuyoutItems.Clear();
			foreach (var item in src.BuyoutItems)
			{
				to.BuyoutItems.Add((CityShopItemGroupLvCell)CityModelFormatter.CityShopItemGroupLvCellTypeInfo.Clone(item, null, autoNew));
			}

			return to;
		}

		public static Boolean ObjectEqualsCityShopItemGroupInfo(Object obj1, Object obj2)
		{
			CityShopItemGroupInfo o1 = (CityShopItemGroupInfo)obj1;
			CityShopItemGroupInfo o2 = (CityShopItemGroupInfo)obj2;

			if (o1 == null && o2 == null) return true;
			if (o1 == null || o2 == null) return false;

			if (o1.GroupId != o2.GroupId) return false;
			// Item entries are compared one by one in order, and the method returns false at the
			// first length or cell mismatch.
			if (o1.Item.Count != o2.Item.Count) return false;
			for (Int32 i = 0; i < o1.Item.Count; i++)
			{
				if (!CityModelFormatter.CityShopItemGroupLvCellTypeInfo.ObjectEquals(o1.Item[i], o2.Item[i])) return false;
			}
			// BuyoutItems is only checked once Item has matched in full.
			if (o1.BuyoutItems.Count != o2.BuyoutItems.Count) return false;
			for (Int32 i = 0; i < o1.BuyoutItems.Count; i++)
			{
				if (!CityModelFormatter.CityShopItemGroupLvCellTypeInfo.ObjectEquals(o1.BuyoutItems[i], o2.BuyoutItems[i])) return false;
			}

			return true;
		}

		public static void ExchangeCityShopItemGroupInfo(Object obj, IExchange ex)
		{
			CityShopItemGroupInfo v = (CityShopItemGroupInfo)obj;
			if (v == null) return;


			// Each value is replaced by whatever the exchanger returns for that name; the two
			// lists are replaced whole, not merged.
			v.GroupId = (Int32)ex.Exchange("GroupId", v.GroupId);
			v.Item = (List<CityShopItemGroupLvCell>)ex.Exchange("Item", v.Item);
			v.BuyoutItems = (List<CityShopItemGroupLvCell>)ex.Exchange("BuyoutItems", v.BuyoutItems);
		}

		#endregion
	}
}
