/*
 * Describes a BuyOut request for a city shop item. It has the same five fields and node names as
 * BuyCityShopItem: city, shop and item keys, an item index and a count. Static routines over
 * untyped object values read, write, clone, compare and exchange those fields. The Get...Object
 * helpers resolve the three keys through Melvitor.DataStorage on demand. Because this is a
 * separate class, passing a BuyCityShopItem to these routines throws at their casts.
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
	public class BuyOutCityShopItem
	{
		/// <summary>
		/// Serialized and compared as the key string only; GetCityObject resolves it each time it
		/// is called.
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
			// Looks up the Shop key as a ShopInfo; the as cast yields null rather than an
			// exception when the stored object has another type.
			return Melvitor.DataStorage.GetObject(this.Shop, typeof(CoreModels.ShopInfo)) as CoreModels.ShopInfo;
		}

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

		/// <summary>
		/// Count is copied, compared and serialized as a plain 32-bit integer. No range is enforced
		/// here, so zero or negative values pass through unchanged.
		/// </summary>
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
		public static object ReadBuyOutCityShopItem(Melvitor.IDataReader reader)
		{
			// A new request is built on every call; each field is read from the child node whose
			// name WriteBuyOutCityShopItem also uses.
			BuyOutCityShopItem value = new BuyOutCityShopItem();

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
		public static void WriteBuyOutCityShopItem(Melvitor.IDataWriter writer, object value)
		{
			// A null value skips all writes; a non-null object of another type throws at the cast.
			BuyOutCityShopItem buyOutCityShopItem = (BuyOutCityShopItem)value;
			if (buyOutCityShopItem == null)
				return;

			Melvitor.ObjectType.WriteString(writer.Node("City"), buyOutCityShopItem.City);
			Melvitor.ObjectType.WriteString(writer.Node("Shop"), buyOutCityShopItem.Shop);
			Melvitor.ObjectType.WriteInt32(writer.Node("ItemIndex"), buyOutCityShopItem.ItemIndex);
			Melvitor.ObjectType.WriteString(writer.Node("Item"), buyOutCityShopItem.Item);
			Melvitor.ObjectType.WriteInt32(writer.Node("Count"), buyOutCityShopItem.Count);
		}

		/// <summary>
		/// 复制_购买市集物品请求
		/// </summary>
		/// <param name="source">来源值</param>
		/// <param name="target">指定复制的目标</param>
		/// <param name="autoNew">自动创建</param>
		/// <returns>返回复制值</returns>
		public static object CloneBuyOutCityShopItem(object source, object target, bool autoNew)
		{
			// When source is null, autoNew alone decides the result: a blank request or null,
			// never the target.
			if (source == null)
			{
				if (autoNew)
				{
					return new BuyOutCityShopItem();
				}
				else
				{
					return null;
				}
			}

			BuyOutCityShopItem sValue = (BuyOutCityShopItem)source;
			// A non-null target is filled in place and is itself the return value; copying string
			// references is enough since strings are immutable.
			BuyOutCityShopItem value = target != null ? (BuyOutCityShopItem)target : new BuyOutCityShopItem();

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
		public static bool ObjectEqualsBuyOutCityShopItem(object obj1, object obj2)
		{
			BuyOutCityShopItem value1 = (BuyOutCityShopItem)obj1;
			BuyOutCityShopItem value2 = (BuyOutCityShopItem)obj2;

			// Null on both sides is equal and null on one side is unequal. Otherwise the fields
			// are compared in declaration order until one differs, with strings compared by
			// content.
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
		public static void ExchangeBuyOutCityShopItem(object obj, Melvitor.IExchange ex)
		{
			BuyOutCityShopItem value = (BuyOutCityShopItem)obj;
			if (value == null)
				return;

			// The exchanger receives each field under its node name, and its return value replaces
			// the field. ItemIndex and Count are unboxed, so it must return a boxed int for those.
			value.City = (string)ex.Exchange("City", value.City);
			value.Shop = (string)ex.Exchange("Shop", value.Shop);
			value.ItemIndex = (int)ex.Exchange("ItemIndex", value.ItemIndex);
			value.Item = (string)ex.Exchange("Item", value.Item);
			value.Count = (int)ex.Exchange("Count", value.Count);
		}

	}
}
