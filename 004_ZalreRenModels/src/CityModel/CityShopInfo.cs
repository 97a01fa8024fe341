/*
 * Holds a city shop's title, description and list of pool entries, with static routines that read,
 * write, clone, compare and exchange the fields in one fixed order: Title, GroupPool, Desc. Each
 * GroupPool element is handled by the CityShopItemGroupPoolCell type info on CityModelFormatter,
 * so nested cells follow their own routines. Write accepts a null GroupPool, but Clone and
 * ObjectEquals read it directly and need it non-null on both objects.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CityModel;


namespace ZalreRen.Models.CityModel
{
	/// <summary>
	/// 城市商店
	/// </summary>
	public class CityShopInfo
	{
		/// <summary>
		/// 标题
		/// </summary>
		public string Title;

		/// <summary>
		/// 商店抽取组合
		/// </summary>
		public List<CityShopItemGroupPoolCell> GroupPool = new List<CityShopItemGroupPoolCell>();

		/// <summary>
		/// 描述
		/// </summary>
		public string Desc;


		#region Data Utility

		public static Object ReadCityShopInfo(IDataReader reader)
		{
			CityShopInfo value = new CityShopInfo();

			value.Title = ObjectType.ReadString(reader.Node("Title"));

			// Each node under GroupPool becomes one cell, in document order; if there are no
			// nodes, the list keeps its empty initial value.
			foreach (var item in reader.Nodes("GroupPool"))
			{
				value.GroupPool.Add((CityShopItemGroupPoolCell)CityModelFormatter.CityShopItemGroupPoolCellTypeInfo.Read(item));
			}

			value.Desc = ObjectType.ReadString(reader.Node("Desc"));

			return value;
		}

		public static void WriteCityShopInfo(IDataWriter writer, Object value)
		{
			CityShopInfo v = (CityShopInfo)value;
			// A null value writes nothing at all, not even empty nodes.
			if (v == null) return;

			ObjectType.WriteString(writer.Node("Title"), v.Title);

			if (v.GroupPool != null)
			{
				// The element count is declared before any item; Item is then called once per
				// element, and Finish closes the list.
				var childWriter = writer.Nodes("GroupPool", v.GroupPool.Count);
				foreach (var item in v.GroupPool)
				{
					CityModelFormatter.CityShopItemGroupPoolCellTypeInfo.Write(childWriter.Item(), item);
				}
				childWriter.Finish();
			}
			else
			{
				// A null list is written as an empty list, so reading it back gives an empty
				// GroupPool, not null.
				writer.Nodes("GroupPool", 0).Finish();
			}

			ObjectType.WriteString(writer.Node("Desc"), v.Desc);

		}

		/// <summary>
		/// With a null source, autoNew chooses between a new empty instance and null. Otherwise the
		/// fields are copied into target when one is given, or into a new instance, and that object
		/// is returned.
		/// </summary>
		public static Object CloneCityShopInfo(Object source, Object target, Boolean autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new CityShopInfo();
				}
				else
				{
					return null;
				}
			}

			var src = (CityShopInfo)source;
			var to = (target != null ? (CityShopInfo)target : new CityShopInfo());

			to.Title = src.Title;
			// Clearing first makes a reused target hold exactly the source's cells; each cell is
			// cloned with no target passed.
			to.GroupPool.Clear();
			foreach (var item in src.GroupPool)
			{
				to.GroupPool.Add((CityShopItemGroupPoolCell)CityModelFormatter.CityShopItemGroupPoolCellTypeInfo.Clone(item, null, autoNew));
			}
			to.Desc = src.Desc;

			return to;
		}

		public static Boolean ObjectEqualsCityShopInfo(Object obj1, Object obj2)
		{
			CityShopInfo o1 = (CityShopInfo)obj1;
			CityShopInfo o2 = (CityShopInfo)obj2;

			if (o1 == null && o2 == null) return true;
			if (o1 == null || o2 == null) return false;

			// String != compares by value, so two null titles count as equal.
			if (o1.Title != o2.Title) return false;
			// The lists must match in both length and order, so the same cells in a different
			// order compare unequal.
			if (o1.GroupPool.Count != o2.GroupPool.Count) return false;
			for (Int32 i = 0; i < o1.GroupPool.Count; i++)
			{
				if (!CityModelFormatter.CityShopItemGroupPoolCellTypeInfo.ObjectEquals(o1.GroupPool[i], o2.GroupPool[i])) return false;
			}
			if (o1.Desc != o2.Desc) return false;

			return true;
		}

		public static void ExchangeCityShopInfo(Object obj, IExchange ex)
		{
			CityShopInfo v = (CityShopInfo)obj;
			if (v == null) return;


			// Each field is passed to the exchanger under its name and replaced by the value it
			// returns; GroupPool is replaced as a whole list.
			v.Title = (String)ex.Exchange("Title", v.Title);
			v.GroupPool = (List<CityShopItemGroupPoolCell>)ex.Exchange("GroupPool", v.GroupPool);
			v.Desc = (String)ex.Exchange("Desc", v.Desc);
		}

		#endregion
	}
}
