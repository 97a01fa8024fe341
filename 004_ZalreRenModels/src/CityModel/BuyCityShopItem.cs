/*
 * Represents a request to buy from a city shop. The city, shop and item are stored as key strings,
 * next to an item index and a count. Static routines over untyped object values read, write,
 * clone, compare and exchange these five fields. The GetCityObject, GetShopObject and
 * GetItemObject helpers resolve the keys through Melvitor.DataStorage only when called; none of
 * the static routines resolve them. Every routine uses the same five node names in the same order,
 * so adding or renaming a field means changing all five routines, or a write followed by a read
 * will lose it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using EnumsNET;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Helpers;
using Melvitor.Rex;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.CityModel
{
	[Melvitor.Synchonizing.SynchSharedType]
	public class BuyCityShopItem
	{
		/// <summary>
		/// Only the key string is stored, serialized and compared; GetCityObject looks up the
		/// CityInfo it names each time it is called.
		/// </summary>
		[Melvitor.Synchonizing.SynchType(typeof(string), Melvitor.Helpers.CollectionType.None, null, SystemName=@"City", DisplayName=@"城镇")]
		/// <summary>
		/// 城镇
		/// </summary>
		public string City;

		/// <summary>
		/// 获取_城镇对象
		/// </summary>
		/// <returns></returns>
		public CityInfo GetCityObject()
		{
			// The as cast turns a stored object of another type into null rather than throwing, so
			// callers must check the result.
			return Melvitor.DataStorage.GetObject(this.City, typeof(CityInfo)) as CityInfo;
		}

		[Melvitor.Synchonizing.SynchType(typeof(string), Melvitor.Helpers.CollectionType.None, null, SystemName=@"Shop", DisplayName=@"商铺")]
		/// <summary>
		/// 商铺
		/// </summary>
		public string Shop;

		/// <summary>
		/// 获取_商铺对象
		/// </summary>
		/// <returns></returns>
		public CoreModels.ShopInfo GetShopObject()
		{
			return Melvitor.DataStorage.GetObject(this.Shop, typeof(CoreModels.ShopInfo)) as CoreModels.ShopInfo;
		}

		/// <summary>
		/// ItemIndex and Item are kept independently; nothing in this class checks that the index
		/// and the item key refer to the same entry.
		/// </summary>
		[Melvitor.Synchonizing.SynchType(typeof(int), Melvitor.Helpers.CollectionType.None, null, SystemName=@"ItemIndex", DisplayName=@"商品序号")]
		/// <summary>
		/// 商品序号
		/// </summary>
		public int ItemIndex;

		[Melvitor.Synchonizing.SynchType(typeof(string), Melvitor.Helpers.CollectionType.None, null, SystemName=@"Item", DisplayName=@"购买物品")]
		/// <summary>
		/// 购买物品
		/// </summary>
		public string Item;

		/// <summary>
		/// 获取_购买物品对象
		/// </summary>
		/// <returns></returns>
		public Models.InventoryModels.InventoryItemInfo GetItemObject()
		{
			return Melvitor.DataStorage.GetObject(this.Item, typeof(InventoryModels.InventoryItemInfo)) as InventoryModels.InventoryItemInfo;
		}

		[Melvitor.Synchonizing.SynchType(typeof(int), Melvitor.Helpers.CollectionType.None, null, SystemName=@"Count", DisplayName=@"购买物品数量")]
		/// <summary>
		/// 购买物品数量
		/// </summary>
		public int Count;
		/// <summary>
		/// 读取_购买市集物品请求
		/// </summary>
		/// <param name="reader">读取器</param>
		/// <returns>返回读取值</returns>
		public static object ReadBuyCityShopItem(Melvitor.IDataReader reader)
		{
			// Always builds a new instance and reads each field from the child node of the same
			// name; these names must match those in WriteBuyCityShopItem.
			BuyCityShopItem value = new BuyCityShopItem();

			value.City = Melvitor.ObjectType.ReadString(reader.Node("City"));
			value.Shop = Melvitor.ObjectType.ReadString(reader.Node("Shop"));
			value.ItemIndex = Melvitor.ObjectType.ReadInt32(reader.Node("ItemIndex"));
			value.Item = Melvitor.ObjectType.ReadString(reader.Node("Item"));
			value.Count = Melvitor.ObjectType.ReadInt32(reader.Node("Count"));

			return value;
		}

		/// <summary>
		/// 写入_购买市集物品请求
		/// </summary>
		/// <param name="writer">写入器</param>
		/// <param name="value">值</param>
		public static void WriteBuyCityShopItem(Melvitor.IDataWriter writer, object value)
		{
			// The cast throws InvalidCastException for a non-null object of another type; a null
			// value passes the cast and then writes no nodes.
			BuyCityShopItem buyCityShopItem = (BuyCityShopItem)value;
			if (buyCityShopItem == null)
				return;

			Melvitor.ObjectType.WriteString(writer.Node("City"), buyCityShopItem.City);
			Melvitor.ObjectType.WriteString(writer.Node("Shop"), buyCityShopItem.Shop);
			Melvitor.ObjectType.WriteInt32(writer.Node("ItemIndex"), buyCityShopItem.ItemIndex);
			Melvitor.ObjectType.WriteString(writer.Node("Item"), buyCityShopItem.Item);
			Melvitor.ObjectType.WriteInt32(writer.Node("Count"), buyCityShopItem.Count);
		}

		/// <summary>
		/// 复制_购买市集物品请求
		/// </summary>
		/// <param name="source">来源值</param>
		/// <param name="target">指定复制的目标</param>
		/// <param name="autoNew">自动创建</param>
		/// <returns>返回复制值</returns>
		public static object CloneBuyCityShopItem(object source, object target, bool autoNew)
		{
			// With a null source the target is ignored: autoNew chooses between an empty request
			// and null.
			if (source == null)
			{
				if (autoNew)
				{
					return new BuyCityShopItem();
				}
				else
				{
					return null;
				}
			}

			BuyCityShopItem sValue = (BuyCityShopItem)source;
			// A given target is overwritten and returned, so the result is the caller's own
			// object. Strings are immutable, so copying their references gives an independent
			// copy.
			BuyCityShopItem value = target != null ? (BuyCityShopItem)target : new BuyCityShopItem();

			value.City = sValue.City;
			value.Shop = sValue.Shop;
			value.ItemIndex = sValue.ItemIndex;
			value.Item = sValue.Item;
			value.Count = sValue.Count;

			return value;
		}

		/// <summary>
		/// 比较两个_购买市集物品请求的值是否相等
		/// </summary>
		/// <param name="obj1">值1</param>
		/// <param name="obj2">值2</param>
		/// <returns>相等返回True,否则返回False</returns>
		public static bool ObjectEqualsBuyCityShopItem(object obj1, object obj2)
		{
			BuyCityShopItem value1 = (BuyCityShopItem)obj1;
			BuyCityShopItem value2 = (BuyCityShopItem)obj2;

			// Both null counts as equal and exactly one null as unequal; then the fields are
			// checked in order and the first mismatch returns false. String != compares text, so
			// two separate strings with the same content are equal.
			if (value1 == null && value2 == null)
				return true;

			if (value1 == null || value2 == null)
				return false;

			if (value1.City != value2.City) return false;
			if (value1.Shop != value2.Shop) return false;
			if (value1.ItemIndex != value2.ItemIndex) return false;
			if (value1.Item != value2.Item) return false;
			if (value1.Count != value2.Count) return false;
			return true;
		}

		/// <summary>
		/// 交换_购买市集物品请求
		/// </summary>
		/// <param name="obj">值</param>
		/// <param name="ex">交换器</param>
		public static void ExchangeBuyCityShopItem(object obj, Melvitor.IExchange ex)
		{
			BuyCityShopItem value = (BuyCityShopItem)obj;
			if (value == null)
				return;

			// Each field is offered to the exchanger under its node name and replaced by what it
			// returns. The int fields are unboxed, so the exchanger must hand back a boxed int for
			// them.
			value.City = (string)ex.Exchange("City", value.City);
			value.Shop = (string)ex.Exchange("Shop", value.Shop);
			value.ItemIndex = (int)ex.Exchange("ItemIndex", value.ItemIndex);
			value.Item = (string)ex.Exchange("Item", value.Item);
			value.Count = (int)ex.Exchange("Count", value.Count);
		}

	}
}
