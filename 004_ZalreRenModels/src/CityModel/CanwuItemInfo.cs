/*
 * Describes a CanwuItemInfo entry with seven fields: an item key, a city key, a city level limit,
 * a Per value, a reward key, an ApTimeInfo in AddTime and a PlayerInventoryItem in Cost. Static
 * routines read, write, clone, compare and exchange the entry. Strings and integers are handled
 * directly, while every routine hands AddTime and Cost to CoreModelFormatter.ApTimeInfoTypeInfo
 * and InventoryModelFormatter.PlayerInventoryItemTypeInfo. The keys are resolved only by the
 * Get...Object helpers, through Melvitor.DataStorage. All routines use the same seven node names
 * in the same order, so a field change has to reach each of them.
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
	public class CanwuItemInfo
	{
		[Melvitor.Synchonizing.SynchType(typeof(string), Melvitor.Helpers.CollectionType.None, null, SystemName=@"ItemId", DisplayName=@"Id")]
		/// <summary>
		/// Id
		/// </summary>
		public string ItemId;

		/// <summary>
		/// 获取_IdObject
		/// </summary>
		/// <returns></returns>
		public Models.InventoryModels.InventoryItemInfo GetItemIdObject()
		{
			// ItemId is looked up as an InventoryItemInfo; the as cast returns null if the stored
			// object has another type.
			return Melvitor.DataStorage.GetObject(this.ItemId, typeof(InventoryModels.InventoryItemInfo)) as InventoryModels.InventoryItemInfo;
		}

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

		/// <summary>
		/// CityLvLimit and Per are plain integers with no range checks here; they are copied,
		/// compared and serialized as given.
		/// </summary>
		[Melvitor.Synchonizing.SynchType(typeof(int), Melvitor.Helpers.CollectionType.None, null, SystemName=@"CityLvLimit", DisplayName=@"城镇限等")]
		/// <summary>
		/// 城镇限等
		/// </summary>
		public int CityLvLimit;

		[Melvitor.Synchonizing.SynchType(typeof(int), Melvitor.Helpers.CollectionType.None, null, SystemName=@"Per", DisplayName=@"权重")]
		/// <summary>
		/// 权重
		/// </summary>
		public int Per;

		[Melvitor.Synchonizing.SynchType(typeof(string), Melvitor.Helpers.CollectionType.None, null, SystemName=@"RewardItem", DisplayName=@"奖励物品")]
		/// <summary>
		/// 奖励物品
		/// </summary>
		public string RewardItem;

		/// <summary>
		/// 获取_奖励物品对象
		/// </summary>
		/// <returns></returns>
		public Models.RecipeModel.RecipeInfo GetRewardItemObject()
		{
			// RewardItem is resolved as a RecipeInfo, not an inventory item, so the key must name
			// a recipe for this to return non-null.
			return Melvitor.DataStorage.GetObject(this.RewardItem, typeof(RecipeModel.RecipeInfo)) as RecipeModel.RecipeInfo;
		}

		/// <summary>
		/// AddTime and Cost are nested objects, so unlike the other fields they are read, written,
		/// cloned and compared through their type infos rather than by value.
		/// </summary>
		[Melvitor.Synchonizing.SynchType(typeof(ZalreRen.Models.CoreModels.ApTimeInfo), Melvitor.Helpers.CollectionType.None, null, SystemName=@"AddTime", DisplayName=@"花费时间")]
		/// <summary>
		/// 花费时间
		/// </summary>
		public ZalreRen.Models.CoreModels.ApTimeInfo AddTime;

		[Melvitor.Synchonizing.SynchType(typeof(ZalreRen.Models.InventoryModels.PlayerInventoryItem), Melvitor.Helpers.CollectionType.None, null, SystemName=@"Cost", DisplayName=@"花费体力")]
		/// <summary>
		/// 花费体力
		/// </summary>
		public ZalreRen.Models.InventoryModels.PlayerInventoryItem Cost;
		/// <summary>
		/// 读取_查午物品信息
		/// </summary>
		/// <param name="reader">读取器</param>
		/// <returns>返回读取值</returns>
		public static object ReadCanwuItemInfo(Melvitor.IDataReader reader)
		{
			// A fresh object is built on each call; the two nested fields are read by their own
			// type infos from the AddTime and Cost nodes.
			CanwuItemInfo value = new CanwuItemInfo();

			value.ItemId = Melvitor.ObjectType.ReadString(reader.Node("ItemId"));
			value.City = Melvitor.ObjectType.ReadString(reader.Node("City"));
			value.CityLvLimit = Melvitor.ObjectType.ReadInt32(reader.Node("CityLvLimit"));
			value.Per = Melvitor.ObjectType.ReadInt32(reader.Node("Per"));
			value.RewardItem = Melvitor.ObjectType.ReadString(reader.Node("RewardItem"));
			value.AddTime = (CoreModels.ApTimeInfo)CoreModels.CoreModelFormatter.ApTimeInfoTypeInfo.Read(reader.Node("AddTime"));
			value.Cost = (InventoryModels.PlayerInventoryItem)InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(reader.Node("Cost"));

			return value;
		}

		/// <summary>
		/// 写入_查午物品信息
		/// </summary>
		/// <param name="writer">写入器</param>
		/// <param name="value">值</param>
		public static void WriteCanwuItemInfo(Melvitor.IDataWriter writer, object value)
		{
			// A null value produces no nodes. Otherwise the seven nodes are written in declaration
			// order, each under the name the reader expects.
			CanwuItemInfo canwuItemInfo = (CanwuItemInfo)value;
			if (canwuItemInfo == null)
				return;

			Melvitor.ObjectType.WriteString(writer.Node("ItemId"), canwuItemInfo.ItemId);
			Melvitor.ObjectType.WriteString(writer.Node("City"), canwuItemInfo.City);
			Melvitor.ObjectType.WriteInt32(writer.Node("CityLvLimit"), canwuItemInfo.CityLvLimit);
			Melvitor.ObjectType.WriteInt32(writer.Node("Per"), canwuItemInfo.Per);
			Melvitor.ObjectType.WriteString(writer.Node("RewardItem"), canwuItemInfo.RewardItem);
			CoreModels.CoreModelFormatter.ApTimeInfoTypeInfo.Write(writer.Node("AddTime"), canwuItemInfo.AddTime);
			InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer.Node("Cost"), canwuItemInfo.Cost);
		}

		/// <summary>
		/// 复制_查午物品信息
		/// </summary>
		/// <param name="source">来源值</param>
		/// <param name="target">指定复制的目标</param>
		/// <param name="autoNew">自动创建</param>
		/// <returns>返回复制值</returns>
		public static object CloneCanwuItemInfo(object source, object target, bool autoNew)
		{
			// With a null source the target is not touched: autoNew picks between a blank entry
			// and null.
			if (source == null)
			{
				if (autoNew)
				{
					return new CanwuItemInfo();
				}
				else
				{
					return null;
				}
			}

			CanwuItemInfo sValue = (CanwuItemInfo)source;
			CanwuItemInfo value = target != null ? (CanwuItemInfo)target : new CanwuItemInfo();

			value.ItemId = sValue.ItemId;
			value.City = sValue.City;
			value.CityLvLimit = sValue.CityLvLimit;
			value.Per = sValue.Per;
			value.RewardItem = sValue.RewardItem;
			// The nested fields are cloned with a null target, so a supplied target's existing
			// AddTime and Cost are replaced by what the type infos return. autoNew is forwarded so
			// a null nested value is treated like a null source.
			value.AddTime = (CoreModels.ApTimeInfo)CoreModels.CoreModelFormatter.ApTimeInfoTypeInfo.Clone(sValue.AddTime, null, autoNew);
			value.Cost = (InventoryModels.PlayerInventoryItem)InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(sValue.Cost, null, autoNew);

			return value;
		}

		/// <summary>
		/// 比较两个_查午物品信息的值是否相等
		/// </summary>
		/// <param name="obj1">值1</param>
		/// <param name="obj2">值2</param>
		/// <returns>相等返回True,否则返回False</returns>
		public static bool ObjectEqualsCanwuItemInfo(object obj1, object obj2)
		{
			CanwuItemInfo value1 = (CanwuItemInfo)obj1;
			CanwuItemInfo value2 = (CanwuItemInfo)obj2;

			if (value1 == null && value2 == null)
				return true;

			if (value1 == null || value2 == null)
				return false;

			// Keys and integers are compared by value first, and the nested AddTime and Cost last,
			// through their type infos; the first mismatch returns false.
			if (value1.ItemId != value2.ItemId) return false;
			if (value1.City != value2.City) return false;
			if (value1.CityLvLimit != value2.CityLvLimit) return false;
			if (value1.Per != value2.Per) return false;
			if (value1.RewardItem != value2.RewardItem) return false;
			if (!CoreModels.CoreModelFormatter.ApTimeInfoTypeInfo.ObjectEquals(value1.AddTime, value2.AddTime)) return false;
			if (!InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(value1.Cost, value2.Cost)) return false;
			return true;
		}

		/// <summary>
		/// 交换_查午物品信息
		/// </summary>
		/// <param name="obj">值</param>
		/// <param name="ex">交换器</param>
		public static void ExchangeCanwuItemInfo(object obj, Melvitor.IExchange ex)
		{
			CanwuItemInfo value = (CanwuItemInfo)obj;
			if (value == null)
				return;

			// Each field is replaced by the exchanger's result for its node name. CityLvLimit and
			// Per are unboxed, so a boxed int must come back for them.
			value.ItemId = (string)ex.Exchange("ItemId", value.ItemId);
			value.City = (string)ex.Exchange("City", value.City);
			value.CityLvLimit = (int)ex.Exchange("CityLvLimit", value.CityLvLimit);
			value.Per = (int)ex.Exchange("Per", value.Per);
			value.RewardItem = (string)ex.Exchange("RewardItem", value.RewardItem);
			value.AddTime = (ZalreRen.Models.CoreModels.ApTimeInfo)ex.Exchange("AddTime", value.AddTime);
			value.Cost = (ZalreRen.Models.InventoryModels.PlayerInventoryItem)ex.Exchange("Cost", value.Cost);
		}

	}
}
