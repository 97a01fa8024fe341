/*
 * Holds the outcome of a BuyOut city shop purchase as a single PlayerCityShopDataCell and supplies
 * static read, write, clone, equality and exchange routines for it. The routines handle only the
 * wrapper and hand the cell itself to CoreModelFormatter.PlayerCityShopDataCellTypeInfo, so its
 * format and equality come from that type info.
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
	public class BuyOutCityShopItemResult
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
		public static object ReadBuyOutCityShopItemResult(Melvitor.IDataReader reader)
		{
			BuyOutCityShopItemResult value = new BuyOutCityShopItemResult();

			// Reads the cell from the ShopData node into a wrapper that is newly created on every
			// call.
			value.ShopData = (CoreModels.PlayerCityShopDataCell)CoreModels.CoreModelFormatter.PlayerCityShopDataCellTypeInfo.Read(reader.Node("ShopData"));

			return value;
		}

		/// <summary>
		/// 写入_购买市集物品结果
		/// </summary>
		/// <param name="writer">写入器</param>
		/// <param name="value">值</param>
		public static void WriteBuyOutCityShopItemResult(Melvitor.IDataWriter writer, object value)
		{
			BuyOutCityShopItemResult buyOutCityShopItemResult = (BuyOutCityShopItemResult)value;
			// Returns before writing when the result is null, leaving no ShopData node in the
			// output.
			if (buyOutCityShopItemResult == null)
				return;

			CoreModels.CoreModelFormatter.PlayerCityShopDataCellTypeInfo.Write(writer.Node("ShopData"), buyOutCityShopItemResult.ShopData);
		}

		/// <summary>
		/// 复制_购买市集物品结果
		/// </summary>
		/// <param name="source">来源值</param>
		/// <param name="target">指定复制的目标</param>
		/// <param name="autoNew">自动创建</param>
		/// <returns>返回复制值</returns>
		public static object CloneBuyOutCityShopItemResult(object source, object target, bool autoNew)
		{
			// A null source gives a new empty result when autoNew is true and null otherwise,
			// whatever target was passed.
			if (source == null)
			{
				if (autoNew)
				{
					return new BuyOutCityShopItemResult();
				}
				else
				{
					return null;
				}
			}

			BuyOutCityShopItemResult sValue = (BuyOutCityShopItemResult)source;
			BuyOutCityShopItemResult value = target != null ? (BuyOutCityShopItemResult)target : new BuyOutCityShopItemResult();

			// The cell is cloned with a null target, so a supplied target keeps its wrapper but
			// its cell is replaced by what the type info returns. autoNew is forwarded for the
			// case of a null cell.
			value.ShopData = (CoreModels.PlayerCityShopDataCell)CoreModels.CoreModelFormatter.PlayerCityShopDataCellTypeInfo.Clone(sValue.ShopData, null, autoNew);

			return value;
		}

		/// <summary>
		/// 比较两个_购买市集物品结果的值是否相等
		/// </summary>
		/// <param name="obj1">值1</param>
		/// <param name="obj2">值2</param>
		/// <returns>相等返回True,否则返回False</returns>
		public static bool ObjectEqualsBuyOutCityShopItemResult(object obj1, object obj2)
		{
			BuyOutCityShopItemResult value1 = (BuyOutCityShopItemResult)obj1;
			BuyOutCityShopItemResult value2 = (BuyOutCityShopItemResult)obj2;

			if (value1 == null && value2 == null)
				return true;

			if (value1 == null || value2 == null)
				return false;

			// Cell equality comes from the type info, so two distinct cell objects can still
			// compare equal.
			if (!CoreModels.CoreModelFormatter.PlayerCityShopDataCellTypeInfo.ObjectEquals(value1.ShopData, value2.ShopData)) return false;
			return true;
		}

		/// <summary>
		/// 交换_购买市集物品结果
		/// </summary>
		/// <param name="obj">值</param>
		/// <param name="ex">交换器</param>
		public static void ExchangeBuyOutCityShopItemResult(object obj, Melvitor.IExchange ex)
		{
			BuyOutCityShopItemResult value = (BuyOutCityShopItemResult)obj;
			if (value == null)
				return;

			// Replaces the cell with the exchanger's result; an object of another type makes the
			// cast throw.
			value.ShopData = (ZalreRen.Models.CoreModels.PlayerCityShopDataCell)ex.Exchange("ShopData", value.ShopData);
		}

	}
}
