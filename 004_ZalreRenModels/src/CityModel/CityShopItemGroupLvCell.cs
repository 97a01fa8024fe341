/*
 * Holds one goods-level entry: an integer level and two NumRangeInfo values, one for price
 * variation and one for count range. The nested ranges are read, written, cloned and compared
 * through the NumRangeInfo type info on CoreModelFormatter, so their rules, including null
 * handling, come from there. Every routine visits Lv, CostVolatility and CountRange in that order.
 */
using Melvitor;
using System;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.CoreModels;


namespace ZalreRen.Models.CityModel
{
	/// <summary>
	/// 城市商品等级项
	/// </summary>
	public class CityShopItemGroupLvCell
	{
		/// <summary>
		/// 商品等级
		/// </summary>
		public Int32 Lv;

		/// <summary>
		/// 价格浮动
		/// </summary>
		public NumRangeInfo CostVolatility;

		/// <summary>
		/// 数量范围
		/// </summary>
		public NumRangeInfo CountRange;


		#region Data Utility

		public static Object ReadCityShopItemGroupLvCell(IDataReader reader)
		{
			CityShopItemGroupLvCell value = new CityShopItemGroupLvCell();

			value.Lv = ObjectType.ReadInt32(reader.Node("Lv"));
			// Each range is read from its own named child node by the NumRangeInfo routine.
			value.CostVolatility = (NumRangeInfo)CoreModelFormatter.NumRangeInfoTypeInfo.Read(reader.Node("CostVolatility"));
			value.CountRange = (NumRangeInfo)CoreModelFormatter.NumRangeInfoTypeInfo.Read(reader.Node("CountRange"));

			return value;
		}

		public static void WriteCityShopItemGroupLvCell(IDataWriter writer, Object value)
		{
			CityShopItemGroupLvCell v = (CityShopItemGroupLvCell)value;
			// A null cell writes no nodes at all.
			if (v == null) return;

			ObjectType.WriteInt32(writer.Node("Lv"), v.Lv);
			// The ranges are passed to the NumRangeInfo writer as they are, even when null.
			CoreModelFormatter.NumRangeInfoTypeInfo.Write(writer.Node("CostVolatility"), v.CostVolatility);
			CoreModelFormatter.NumRangeInfoTypeInfo.Write(writer.Node("CountRange"), v.CountRange);

		}

		/// <summary>
		/// A null source gives a new empty cell when autoNew is true and null when it is false.
		/// Otherwise the fields are copied into target, or into a new instance.
		/// </summary>
		public static Object CloneCityShopItemGroupLvCell(Object source, Object target, Boolean autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new CityShopItemGroupLvCell();
				}
				else
				{
					return null;
				}
			}

			var src = (CityShopItemGroupLvCell)source;
			var to = (target != null ? (CityShopItemGroupLvCell)target : new CityShopItemGroupLvCell());

			to.Lv = src.Lv;
			// Each range is cloned with no target and with the same autoNew, so the copy does not
			// reuse the source's range objects.
			to.CostVolatility = (NumRangeInfo)CoreModelFormatter.NumRangeInfoTypeInfo.Clone(src.CostVolatility, null, autoNew);
			to.CountRange = (NumRangeInfo)CoreModelFormatter.NumRangeInfoTypeInfo.Clone(src.CountRange, null, autoNew);

			return to;
		}

		public static Boolean ObjectEqualsCityShopItemGroupLvCell(Object obj1, Object obj2)
		{
			CityShopItemGroupLvCell o1 = (CityShopItemGroupLvCell)obj1;
			CityShopItemGroupLvCell o2 = (CityShopItemGroupLvCell)obj2;

			if (o1 == null && o2 == null) return true;
			if (o1 == null || o2 == null) return false;

			if (o1.Lv != o2.Lv) return false;
			// Ranges are compared by the NumRangeInfo routine, not by reference.
			if (!CoreModelFormatter.NumRangeInfoTypeInfo.ObjectEquals(o1.CostVolatility, o2.CostVolatility)) return false;
			if (!CoreModelFormatter.NumRangeInfoTypeInfo.ObjectEquals(o1.CountRange, o2.CountRange)) return false;

			return true;
		}

		public static void ExchangeCityShopItemGroupLvCell(Object obj, IExchange ex)
		{
			CityShopItemGroupLvCell v = (CityShopItemGroupLvCell)obj;
			if (v == null) return;


			// The exchanger can replace each field with the value it returns; the casts require it
			// to return the matching type.
			v.Lv = (Int32)ex.Exchange("Lv", v.Lv);
			v.CostVolatility = (NumRangeInfo)ex.Exchange("CostVolatility", v.CostVolatility);
			v.CountRange = (NumRangeInfo)ex.Exchange("CountRange", v.CountRange);
		}

		#endregion
	}
}
