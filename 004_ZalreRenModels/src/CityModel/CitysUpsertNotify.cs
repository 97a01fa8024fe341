/*
 * Carries a list of PlayerCityItem values as a batch change notice. Each element is read, written,
 * cloned and compared through the PlayerCityItem type info on CityModelFormatter. Write turns a
 * null list into an empty one, while Clone and ObjectEquals need the list to be non-null on both
 * objects.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CityModel;


namespace ZalreRen.Models.CityModel
{
	/// <summary>
	/// 城市条目批量添加和修改通知，用于增量数据通知
	/// </summary>
	public class CitysUpsertNotify
	{
		/// <summary>
		/// 城市列表
		/// </summary>
		public List<PlayerCityItem> Citys = new List<PlayerCityItem>();


		#region Data Utility

		public static Object ReadCitysUpsertNotify(IDataReader reader)
		{
			CitysUpsertNotify value = new CitysUpsertNotify();

			// Each node under Citys becomes one item, in order; if there are no nodes, the list
			// stays empty.
			foreach (var item in reader.Nodes("Citys"))
			{
				value.Citys.Add((PlayerCityItem)CityModelFormatter.PlayerCityItemTypeInfo.Read(item));
			}

			return value;
		}

		public static void WriteCitysUpsertNotify(IDataWriter writer, Object value)
		{
			CitysUpsertNotify v = (CitysUpsertNotify)value;
			if (v == null) return;

			// The count is declared first, Item is called once per element, and Finish closes the
			// list.
			if (v.Citys != null)
			{
				var childWriter = writer.Nodes("Citys", v.Citys.Count);
				foreach (var item in v.Citys)
				{
					CityModelFormatter.PlayerCityItemTypeInfo.Write(childWriter.Item(), item);
				}
				childWriter.Finish();
			}
			else
			{
				// A null list is written as zero entries, so reading it back gives an empty Citys
				// list.
				writer.Nodes("Citys", 0).Finish();
			}

		}

		public static Object CloneCitysUpsertNotify(Object source, Object target, Boolean autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new CitysUpsertNotify();
				}
				else
				{
					return null;
				}
			}

			var src = (CitysUpsertNotify)source;
			var to = (target != null ? (CitysUpsertNotify)target : new CitysUpsertNotify());

			// Clearing first means a reused target ends up holding exactly the source's items,
			// each one cloned with no target passed.
			to.Citys.Clear();
			foreach (var item in src.Citys)
			{
				to.Citys.Add((PlayerCityItem)CityModelFormatter.PlayerCityItemTypeInfo.Clone(item, null, autoNew));
			}

			return to;
		}

		public static Boolean ObjectEqualsCitysUpsertNotify(Object obj1, Object obj2)
		{
			CitysUpsertNotify o1 = (CitysUpsertNotify)obj1;
			CitysUpsertNotify o2 = (CitysUpsertNotify)obj2;

			if (o1 == null && o2 == null) return true;
			if (o1 == null || o2 == null) return false;

			// The lists must match in length and order, and the method stops at the first
			// mismatch.
			if (o1.Citys.Count != o2.Citys.Count) return false;
			for (Int32 i = 0; i < o1.Citys.Count; i++)
			{
				if (!CityModelFormatter.PlayerCityItemTypeInfo.ObjectEquals(o1.Citys[i], o2.Citys[i])) return false;
			}

			return true;
		}

		public static void ExchangeCitysUpsertNotify(Object obj, IExchange ex)
		{
			CitysUpsertNotify v = (CitysUpsertNotify)obj;
			if (v == null) return;


			// The whole list is replaced by what the exchanger returns, so the result may be a
			// different list object.
			v.Citys = (List<PlayerCityItem>)ex.Exchange("Citys", v.Citys);
		}

		#endregion
	}
}
