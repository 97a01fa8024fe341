/*
 * Pairs a city key with a shop key as two strings and resolves each one to its object through
 * DataStorage. The remaining static routines read, write, clone, compare and exchange both strings
 * in the order City, Shop.
 */
using Melvitor;
using System;
using ZalreRen.Models.CityModel;


namespace ZalreRen.Models.CityModel
{
	/// <summary>
	/// 城市商店
	/// </summary>
	public class CityShopKey
	{
		/// <summary>
		/// 城市
		/// </summary>
		public String City;

		/// <summary>
		/// 获取城市
		/// </summary>
		public CityInfo GetCityObject()
		{
			// GetObject is called with the key and the expected type, and the `as` cast gives null
			// if the result is not a CityInfo.
			return DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo;
		}

		/// <summary>
		/// 商店
		/// </summary>
		public String Shop;

		/// <summary>
		/// 获取商店
		/// </summary>
		public CityShopInfo GetShopObject()
		{
			// This works the same way as GetCityObject, but the Shop key is resolved to a
			// CityShopInfo.
			return DataStorage.GetObject(Shop, typeof(CityShopInfo)) as CityShopInfo;
		}


		#region Data Utility

		/// <summary>
		/// Only the key strings are stored and copied; the resolved objects are looked up each time
		/// they are needed.
		/// </summary>
		public static Object ReadCityShopKey(IDataReader reader)
		{
			CityShopKey value = new CityShopKey();

			value.City = ObjectType.ReadString(reader.Node("City"));
			value.Shop = ObjectType.ReadString(reader.Node("Shop"));

			return value;
		}

		public static void WriteCityShopKey(IDataWriter writer, Object value)
		{
			CityShopKey v = (CityShopKey)value;
			if (v == null) return;

			ObjectType.WriteString(writer.Node("City"), v.City);
			ObjectType.WriteString(writer.Node("Shop"), v.Shop);

		}

		public static Object CloneCityShopKey(Object source, Object target, Boolean autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new CityShopKey();
				}
				else
				{
					return null;
				}
			}

			var src = (CityShopKey)source;
			var to = (target != null ? (CityShopKey)target : new CityShopKey());

			to.City = src.City;
			to.Shop = src.Shop;

			return to;
		}

		public static Boolean ObjectEqualsCityShopKey(Object obj1, Object obj2)
		{
			CityShopKey o1 = (CityShopKey)obj1;
			CityShopKey o2 = (CityShopKey)obj2;

			if (o1 == null && o2 == null) return true;
			if (o1 == null || o2 == null) return false;

			// Keys compare by string value, so two null keys count as equal.
			if (o1.City != o2.City) return false;
			if (o1.Shop != o2.Shop) return false;

			return true;
		}

		public static void ExchangeCityShopKey(Object obj, IExchange ex)
		{
			CityShopKey v = (CityShopKey)obj;
			if (v == null) return;


			// Each key is replaced by whatever string the exchanger returns for its name.
			v.City = (String)ex.Exchange("City", v.City);
			v.Shop = (String)ex.Exchange("Shop", v.Shop);
		}

		#endregion
	}
}
