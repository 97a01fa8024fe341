/*
 * Carries the result of a city shop purchase as one PlayerCityShopDataCell, with static read,
 * write, clone, equality and exchange routines. Each routine passes the cell to
 * CoreModelFormatter.PlayerCityShopDataCellTypeInfo instead of handling its fields, so the cell's
 * own node layout, copying and equality rules apply unchanged here.
 */
using System.ComponentModel;
using System.Data;
using EnumsNET;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Helpers;
using Melvitor.Rex;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.CityModel
{
	[Melvitor.Synchonizing.SynchSharedType]
	public class BuyCityShopItemResult
	{
		[Melvitor.Synchonizing.SynchType(typeof(ZalreRen.Models.CoreModels.PlayerCityShopDataCell), Melvitor.Helpers.CollectionType.None, null, SystemName=@"ShopData", DisplayName=@"购买成功的数据")]
		/// <summary>
		/// 购买成功的数据
		/// </summary>
		public ZalreRen.Models.CoreModels.PlayerCityShopDataCell ShopData;
		/// <summary>
		/// 读取_购买市集物品结果
		/// </summary>
		/// <param name="reader">读取器</param>
		/// <returns>返回读取值</returns>
		public static object ReadBuyCityShopItemResult(Melvitor.IDataReader reader)
		{
			BuyCityShopItemResult value = new BuyCityShopItemResult();

			// The whole cell comes from the ShopData node through its type info; this node name
			// must match the one the writer uses.
			value.ShopData = (CoreModels.PlayerCityShopDataCell)CoreModels.CoreModelFormatter.PlayerCityShopDataCellTypeInfo.Read(reader.Node("ShopData"));

			return value;
		}

		/// <summary>
		/// 写入_购买市集物品结果
		/// </summary>
		/// <param name="writer">写入器</param>
		/// <param name="value">值</param>
		public static void WriteBuyCityShopItemResult(Melvitor.IDataWriter writer, object value)
		{
			// A null result returns before any node is written, so the output then has no ShopData
			// node.
			BuyCityShopItemResult buyCityShopItemResult = (BuyCityShopItemResult)value;
			if (buyCityShopItemResult == null)
				return;

			CoreModels.CoreModelFormatter.PlayerCityShopDataCellTypeInfo.Write(writer.Node("ShopData"), buyCityShopItemResult.ShopData);
		}

		/// <summary>
		/// 复制_购买市集物品结果
		/// </summary>
		/// <param name="source">来源值</param>
		/// <param name="target">指定复制的目标</param>
		/// <param name="autoNew">自动创建</param>
		/// <returns>返回复制值</returns>
		public static object CloneBuyCityShopItemResult(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new BuyCityShopItemResult();
				}
				else
				{
					return null;
				}
			}

			BuyCityShopItemResult sValue = (BuyCityShopItemResult)source;
			BuyCityShopItemResult value = target != null ? (BuyCityShopItemResult)target : new BuyCityShopItemResult();

			// The cell is cloned with a null target, so any cell already in a supplied target is
			// replaced by what the type info returns rather than filled in. autoNew is passed down
			// so a null cell follows the same rule as a null source.
			value.ShopData = (CoreModels.PlayerCityShopDataCell)CoreModels.CoreModelFormatter.PlayerCityShopDataCellTypeInfo.Clone(sValue.ShopData, null, autoNew);

			return value;
		}

		/// <summary>
		/// 比较两个_购买市集物品结果的值是否相等
		/// </summary>
		/// <param name="obj1">值1</param>
		/// <param name="obj2">值2</param>
		/// <returns>相等返回True,否则返回False</returns>
		public static bool ObjectEqualsBuyCityShopItemResult(object obj1, object obj2)
		{
			BuyCityShopItemResult value1 = (BuyCityShopItemResult)obj1;
			BuyCityShopItemResult value2 = (BuyCityShopItemResult)obj2;

			if (value1 == null && value2 == null)
				return true;

			if (value1 == null || value2 == null)
				return false;

			// Whether the two cells match is left to the cell's type info rather than to reference
			// identity.
			if (!CoreModels.CoreModelFormatter.PlayerCityShopDataCellTypeInfo.ObjectEquals(value1.ShopData, value2.ShopData)) return false;
			return true;
		}

		/// <summary>
		/// 交换_购买市集物品结果
		/// </summary>
		/// <param name="obj">值</param>
		/// <param name="ex">交换器</param>
		public static void ExchangeBuyCityShopItemResult(object obj, Melvitor.IExchange ex)
		{
			BuyCityShopItemResult value = (BuyCityShopItemResult)obj;
			if (value == null)
				return;

			// The exchanger's return value replaces the cell; the cast throws if it is an object
			// of another type.
			value.ShopData = (ZalreRen.Models.CoreModels.PlayerCityShopDataCell)ex.Exchange("ShopData", value.ShopData);
		}

	}
}
