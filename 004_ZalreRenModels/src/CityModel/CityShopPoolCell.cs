/*
 * Holds one shop-pool entry: a shop key and an integer weight. GetShopObject looks the key up in
 * DataStorage as a CityShopInfo. The static routines read, write, clone, compare and exchange
 * Shop, then Weight.
 */
using Melvitor;
using System;
using ZalreRen.Models.CityModel;


namespace ZalreRen.Models.CityModel
{
	/// <summary>
	/// 城市商店池中项
	/// </summary>
	public class CityShopPoolCell
	{
		/// <summary>
		/// 商店
		/// </summary>
		public String Shop;

		/// <summary>
		/// 获取商店
		/// </summary>
		public CityShopInfo GetShopObject()
		{
			// The `as` cast gives null when the stored object is not a CityShopInfo.
			return DataStorage.GetObject(Shop, typeof(CityShopInfo)) as CityShopInfo;
		}

		/// <summary>
		/// 权重
		/// </summary>
		public Int32 Weight;


		#region Data Utility

		public static Object ReadCityShopPoolCell(IDataReader reader)
		{
			CityShopPoolCell value = new CityShopPoolCell();

			value.Shop = ObjectType.ReadString(reader.Node("Shop"));
			// Weight is read as a plain Int32, and nothing here checks its sign or range.
			value.Weight = ObjectType.ReadInt32(reader.Node("Weight"));

			return value;
		}

		public static void WriteCityShopPoolCell(IDataWriter writer, Object value)
		{
			CityShopPoolCell v = (CityShopPoolCell)value;
			if (v == null) return;

			ObjectType.WriteString(writer.Node("Shop"), v.Shop);
			ObjectType.WriteInt32(writer.Node("Weight"), v.Weight);

		}

		/// <summary>
		/// A null source gives a new empty entry when autoNew is true and null when it is false.
		/// Otherwise both fields are copied into target, or into a new instance.
		/// </summary>
		public static Object CloneCityShopPoolCell(Object source, Object target, Boolean autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new CityShopPoolCell();
				}
				else
				{
					return null;
				}
			}

			var src = (CityShopPoolCell)source;
			var to = (target != null ? (CityShopPoolCell)target : new CityShopPoolCell());

			to.Shop = src.Shop;
			to.Weight = src.Weight;

			return to;
		}

		public static Boolean ObjectEqualsCityShopPoolCell(Object obj1, Object obj2)
		{
			CityShopPoolCell o1 = (CityShopPoolCell)obj1;
			CityShopPoolCell o2 = (CityShopPoolCell)obj2;

			if (o1 == null && o2 == null) return true;
			if (o1 == null || o2 == null) return false;

			// Two entries are equal only when the shop key and the weight both match.
			if (o1.Shop != o2.Shop) return false;
			if (o1.Weight != o2.Weight) return false;

			return true;
		}

		public static void ExchangeCityShopPoolCell(Object obj, IExchange ex)
		{
			CityShopPoolCell v = (CityShopPoolCell)obj;
			if (v == null) return;


			v.Shop = (String)ex.Exchange("Shop", v.Shop);
			v.Weight = (Int32)ex.Exchange("Weight", v.Weight);
		}

		#endregion
	}
}
