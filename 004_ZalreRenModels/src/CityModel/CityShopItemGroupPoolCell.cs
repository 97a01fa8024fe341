/*
 * Holds one pool entry that links a city level to a list of integer group numbers, with read,
 * write, clone, compare and exchange routines. The list holds plain Int32 values, so Read and
 * Write use ObjectType's integer routines directly, and Clone copies the values without any nested
 * type info. Clone and ObjectEquals need Group to be non-null on both objects.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CityModel;


namespace ZalreRen.Models.CityModel
{
	/// <summary>
	/// 城市商人表组合池中项
	/// </summary>
	public class CityShopItemGroupPoolCell
	{
		/// <summary>
		/// 城市等级
		/// </summary>
		public Int32 CityLv;

		/// <summary>
		/// 组合
		/// </summary>
		public List<Int32> Group = new List<Int32>();


		#region Data Utility

		public static Object ReadCityShopItemGroupPoolCell(IDataReader reader)
		{
			CityShopItemGroupPoolCell value = new CityShopItemGroupPoolCell();

			value.CityLv = ObjectType.ReadInt32(reader.Node("CityLv"));

			// Each node under Group gives one integer, in document order.
			foreach (var item in reader.Nodes("Group"))
			{
				value.Group.Add(ObjectType.ReadInt32(item));
			}

			return value;
		}

		public static void WriteCityShopItemGroupPoolCell(IDataWriter writer, Object value)
		{
			CityShopItemGroupPoolCell v = (CityShopItemGroupPoolCell)value;
			if (v == null) return;

			ObjectType.WriteInt32(writer.Node("CityLv"), v.CityLv);

			// The count is declared before the values are written, and Finish closes the list.
			if (v.Group != null)
			{
				var childWriter = writer.Nodes("Group", v.Group.Count);
				foreach (var item in v.Group)
				{
					ObjectType.WriteInt32(childWriter.Item(), item);
				}
				childWriter.Finish();
			}
			else
			{
				// A null Group is written as an empty list.
				writer.Nodes("Group", 0).Finish();
			}

		}

		public static Object CloneCityShopItemGroupPoolCell(Object source, Object target, Boolean autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new CityShopItemGroupPoolCell();
				}
				else
				{
					return null;
				}
			}

			var src = (CityShopItemGroupPoolCell)source;
			var to = (target != null ? (CityShopItemGroupPoolCell)target : new CityShopItemGroupPoolCell());

			to.CityLv = src.CityLv;
			// Because the elements are Int32 values, adding them copies them, so the clone shares
			// no state with the source list.
			to.Group.Clear();
			foreach (var item in src.Group)
			{
				to.Group.Add(item);
			}

			return to;
		}

		public static Boolean ObjectEqualsCityShopItemGroupPoolCell(Object obj1, Object obj2)
		{
			CityShopItemGroupPoolCell o1 = (CityShopItemGroupPoolCell)obj1;
			CityShopItemGroupPoolCell o2 = (CityShopItemGroupPoolCell)obj2;

			if (o1 == null && o2 == null) return true;
			if (o1 == null || o2 == null) return false;

			if (o1.CityLv != o2.CityLv) return false;
			// The lists must match in length and in order; for example, [3, 5] and [5, 3] compare
			// unequal.
			if (o1.Group.Count != o2.Group.Count) return false;
			for (Int32 i = 0; i < o1.Group.Count; i++)
			{
				if (o1.Group[i] != o2.Group[i]) return false;
			}

			return true;
		}

		public static void ExchangeCityShopItemGroupPoolCell(Object obj, IExchange ex)
		{
			CityShopItemGroupPoolCell v = (CityShopItemGroupPoolCell)obj;
			if (v == null) return;


			v.CityLv = (Int32)ex.Exchange("CityLv", v.CityLv);
			// The exchanger can swap in a different list object, and the cast requires it to
			// return a List<Int32>.
			v.Group = (List<Int32>)ex.Exchange("Group", v.Group);
		}

		#endregion
	}
}
