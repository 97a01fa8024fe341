/*
 * Holds a courier station's state: a city key, a level, experience, a remaining-count value, a
 * list of inventory items and three integer settings. GetCityObject resolves the city key through
 * DataStorage. Read, Write, Clone, ObjectEquals and Exchange all visit the fields in one order:
 * City, Level, Exp, Times, Gold, AddExp, LimitLevel, Discount. Gold elements go through the
 * PlayerInventoryItem type info on InventoryModelFormatter. Write accepts a null Gold, but Clone
 * and ObjectEquals need it non-null on both objects.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.InventoryModels;


namespace ZalreRen.Models.CityModel
{
	/// <summary>
	/// 快递站模型
	/// </summary>
	public class CourierStation
	{
		/// <summary>
		/// 对应城市
		/// </summary>
		public String City;

		/// <summary>
		/// 获取对应城市
		/// </summary>
		public CityInfo GetCityObject()
		{
			// The `as` cast gives null when the stored object is not a CityInfo.
			return DataStorage.GetObject(City, typeof(CityInfo)) as CityInfo;
		}

		/// <summary>
		/// 等级
		/// </summary>
		public Int32 Level;

		/// <summary>
		/// 经验值
		/// </summary>
		public Int32 Exp;

		/// <summary>
		/// 剩余投递次数
		/// </summary>
		public Int32 Times;

		/// <summary>
		/// 可购买道具
		/// </summary>
		public List<PlayerInventoryItem> Gold = new List<PlayerInventoryItem>();

		/// <summary>
		/// 物品投递获得经验
		/// </summary>
		public Int32 AddExp;

		/// <summary>
		/// 投递物品等级限制
		/// </summary>
		public Int32 LimitLevel;

		/// <summary>
		/// 快递站建筑折扣(去尾数)
		/// </summary>
		public Int32 Discount;


		#region Data Utility

		public static Object ReadCourierStation(IDataReader reader)
		{
			CourierStation value = new CourierStation();

			value.City = ObjectType.ReadString(reader.Node("City"));
			value.Level = ObjectType.ReadInt32(reader.Node("Level"));
			value.Exp = ObjectType.ReadInt32(reader.Node("Exp"));
			value.Times = ObjectType.ReadInt32(reader.Node("Times"));

			// Each node under Gold becomes one inventory item, in order; if there are no nodes,
			// the list stays empty.
			foreach (var item in reader.Nodes("Gold"))
			{
				value.Gold.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(item));
			}

			// The integer fields are read as they are; nothing here checks ranges or how they
			// relate to each other, such as Level against LimitLevel.
			value.AddExp = ObjectType.ReadInt32(reader.Node("AddExp"));
			value.LimitLevel = ObjectType.ReadInt32(reader.Node("LimitLevel"));
			value.Discount = ObjectType.ReadInt32(reader.Node("Discount"));

			return value;
		}

		public static void WriteCourierStation(IDataWriter writer, Object value)
		{
			CourierStation v = (CourierStation)value;
			if (v == null) return;

			ObjectType.WriteString(writer.Node("City"), v.City);
			ObjectType.WriteInt32(writer.Node("Level"), v.Level);
			ObjectType.WriteInt32(writer.Node("Exp"), v.Exp);
			ObjectType.WriteInt32(writer.Node("Times"), v.Times);

			// The count is declared before the items are written, and Finish closes the list.
			if (v.Gold != null)
			{
				var childWriter = writer.Nodes("Gold", v.Gold.Count);
				foreach (var item in v.Gold)
				{
					InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(childWriter.Item(), item);
				}
				childWriter.Finish();
			}
			else
			{
				// A null Gold list is written as an empty list, so reading it back gives an empty
				// Gold.
				writer.Nodes("Gold", 0).Finish();
			}

			ObjectType.WriteInt32(writer.Node("AddExp"), v.AddExp);
			ObjectType.WriteInt32(writer.Node("LimitLevel"), v.LimitLevel);
			ObjectType.WriteInt32(writer.Node("Discount"), v.Discount);

		}

		/// <summary>
		/// A null source gives a new empty station when autoNew is true and null when it is false.
		/// Otherwise all fields are copied into target, or into a new instance, and that object is
		/// returned.
		/// </summary>
		public static Object CloneCourierStation(Object source, Object target, Boolean autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new CourierStation();
				}
				else
				{
					return null;
				}
			}

			var src = (CourierStation)source;
			var to = (target != null ? (CourierStation)target : new CourierStation());

			to.City = src.City;
			to.Level = src.Level;
			to.Exp = src.Exp;
			to.Times = src.Times;
			// Clearing first makes a reused target's Gold match the source; each item is cloned
			// with no target passed and with the same autoNew.
			to.Gold.Clear();
			foreach (var item in src.Gold)
			{
				to.Gold.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
			}
			to.AddExp = src.AddExp;
			to.LimitLevel = src.LimitLevel;
			to.Discount = src.Discount;

			return to;
		}

		public static Boolean ObjectEqualsCourierStation(Object obj1, Object obj2)
		{
			CourierStation o1 = (CourierStation)obj1;
			CourierStation o2 = (CourierStation)obj2;

			if (o1 == null && o2 == null) return true;
			if (o1 == null || o2 == null) return false;

			// City compares by string value, so two null cities count as equal.
			if (o1.City != o2.City) return false;
			if (o1.Level != o2.Level) return false;
			if (o1.Exp != o2.Exp) return false;
			if (o1.Times != o2.Times) return false;
			// Gold must match in length and in element order, and items are compared by the
			// inventory routine rather than by reference.
			if (o1.Gold.Count != o2.Gold.Count) return false;
			for (Int32 i = 0; i < o1.Gold.Count; i++)
			{
				if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(o1.Gold[i], o2.Gold[i])) return false;
			}
			if (o1.AddExp != o2.AddExp) return false;
			if (o1.LimitLevel != o2.LimitLevel) return false;
			if (o1.Discount != o2.Discount) return false;

			return true;
		}

		public static void ExchangeCourierStation(Object obj, IExchange ex)
		{
			CourierStation v = (CourierStation)obj;
			if (v == null) return;


			// Each field is replaced by whatever the exchanger returns for its name, in the same
			// order as the other routines.
			v.City = (String)ex.Exchange("City", v.City);
			v.Level = (Int32)ex.Exchange("Level", v.Level);
			v.Exp = (Int32)ex.Exchange("Exp", v.Exp);
			v.Times = (Int32)ex.Exchange("Times", v.Times);
			// Gold is replaced as a whole list, so the exchanger may return a different list
			// object.
			v.Gold = (List<PlayerInventoryItem>)ex.Exchange("Gold", v.Gold);
			v.AddExp = (Int32)ex.Exchange("AddExp", v.AddExp);
			v.LimitLevel = (Int32)ex.Exchange("LimitLevel", v.LimitLevel);
			v.Discount = (Int32)ex.Exchange("Discount", v.Discount);
		}

		#endregion
	}
}
