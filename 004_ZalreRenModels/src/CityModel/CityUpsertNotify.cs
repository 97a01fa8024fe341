/*
 * Wraps a single PlayerCityItem as a change notice. Every routine passes the City field to the
 * PlayerCityItem type info on CityModelFormatter, so reading, writing, cloning and comparing that
 * item follow that routine.
 */
using Melvitor;
using System;
using ZalreRen.Models.CityModel;


namespace ZalreRen.Models.CityModel
{
	/// <summary>
	/// 城市条目添加和修改通知，用于增量数据通知
	/// </summary>
	public class CityUpsertNotify
	{
		/// <summary>
		/// 条目改动内容
		/// </summary>
		public PlayerCityItem City;


		#region Data Utility

		public static Object ReadCityUpsertNotify(IDataReader reader)
		{
			CityUpsertNotify value = new CityUpsertNotify();

			// The item is read from the single child node named City.
			value.City = (PlayerCityItem)CityModelFormatter.PlayerCityItemTypeInfo.Read(reader.Node("City"));

			return value;
		}

		public static void WriteCityUpsertNotify(IDataWriter writer, Object value)
		{
			CityUpsertNotify v = (CityUpsertNotify)value;
			// A null notice writes nothing; a null City is still passed to the item writer.
			if (v == null) return;

			CityModelFormatter.PlayerCityItemTypeInfo.Write(writer.Node("City"), v.City);

		}

		public static Object CloneCityUpsertNotify(Object source, Object target, Boolean autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new CityUpsertNotify();
				}
				else
				{
					return null;
				}
			}

			var src = (CityUpsertNotify)source;
			var to = (target != null ? (CityUpsertNotify)target : new CityUpsertNotify());

			// The item is cloned with no target passed, so the result does not reuse the source's
			// item object.
			to.City = (PlayerCityItem)CityModelFormatter.PlayerCityItemTypeInfo.Clone(src.City, null, autoNew);

			return to;
		}

		public static Boolean ObjectEqualsCityUpsertNotify(Object obj1, Object obj2)
		{
			CityUpsertNotify o1 = (CityUpsertNotify)obj1;
			CityUpsertNotify o2 = (CityUpsertNotify)obj2;

			if (o1 == null && o2 == null) return true;
			if (o1 == null || o2 == null) return false;

			// Equality comes entirely from the item comparison.
			if (!CityModelFormatter.PlayerCityItemTypeInfo.ObjectEquals(o1.City, o2.City)) return false;

			return true;
		}

		public static void ExchangeCityUpsertNotify(Object obj, IExchange ex)
		{
			CityUpsertNotify v = (CityUpsertNotify)obj;
			if (v == null) return;


			// The exchanger can replace the item, and the cast requires it to return a
			// PlayerCityItem.
			v.City = (PlayerCityItem)ex.Exchange("City", v.City);
		}

		#endregion
	}
}
