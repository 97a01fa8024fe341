/*
 * Records a CanwuResultInfo with six fields: a reward key, a list of message strings, start and
 * end times, a success flag and a list of PlayerInventoryItem values. Static routines read, write,
 * clone, compare and exchange the record. Both lists are created by their field initializers, so a
 * new instance starts with two empty lists; reading appends into them, and cloning clears and
 * refills them. Lists are written as counted arrays and compared element by element in order. The
 * inventory items inside them are handled by InventoryModelFormatter.PlayerInventoryItemTypeInfo.
 */
using System;
using System.Collections.Generic;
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
	public class CanwuResultInfo
	{
		[Melvitor.Synchonizing.SynchType(typeof(string), Melvitor.Helpers.CollectionType.None, null, SystemName=@"RewardItem", DisplayName=@"结果")]
		/// <summary>
		/// 结果
		/// </summary>
		public string RewardItem;

		/// <summary>
		/// 获取_结果对象
		/// </summary>
		/// <returns></returns>
		public Models.RecipeModel.RecipeInfo GetRewardItemObject()
		{
			return Melvitor.DataStorage.GetObject(this.RewardItem, typeof(RecipeModel.RecipeInfo)) as RecipeModel.RecipeInfo;
		}

		/// <summary>
		/// Initialized to an empty list so that reading, cloning and comparison can use it without
		/// a null check.
		/// </summary>
		[Melvitor.Synchonizing.SynchType(typeof(string), Melvitor.Helpers.CollectionType.List, null, SystemName=@"MsgList", DisplayName=@"结算信息")]
		/// <summary>
		/// 结算信息
		/// </summary>
		public System.Collections.Generic.List<string> MsgList = new System.Collections.Generic.List<string>();

		/// <summary>
		/// StartTime and EndTime are stored as given; nothing here checks that EndTime follows
		/// StartTime.
		/// </summary>
		[Melvitor.Synchonizing.SynchType(typeof(System.DateTime), Melvitor.Helpers.CollectionType.None, null, SystemName=@"StartTime", DisplayName=@"开始时间")]
		/// <summary>
		/// 开始时间
		/// </summary>
		public System.DateTime StartTime;

		[Melvitor.Synchonizing.SynchType(typeof(System.DateTime), Melvitor.Helpers.CollectionType.None, null, SystemName=@"EndTime", DisplayName=@"结束时间")]
		/// <summary>
		/// 结束时间
		/// </summary>
		public System.DateTime EndTime;

		[Melvitor.Synchonizing.SynchType(typeof(bool), Melvitor.Helpers.CollectionType.None, null, SystemName=@"IsSucess", DisplayName=@"是否成功")]
		/// <summary>
		/// 是否成功
		/// </summary>
		public bool IsSucess;

		[Melvitor.Synchonizing.SynchType(typeof(ZalreRen.Models.InventoryModels.PlayerInventoryItem), Melvitor.Helpers.CollectionType.List, null, SystemName=@"SelectItems", DisplayName=@"奖励物品")]
		/// <summary>
		/// 奖励物品
		/// </summary>
		public System.Collections.Generic.List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> SelectItems = new System.Collections.Generic.List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();
		/// <summary>
		/// 读取_查午结果信息
		/// </summary>
		/// <param name="reader">读取器</param>
		/// <returns>返回读取值</returns>
		public static object ReadCanwuResultInfo(Melvitor.IDataReader reader)
		{
			// The new instance already holds empty lists, so each element found under MsgList or
			// SelectItems is appended; an empty array leaves the list empty.
			CanwuResultInfo value = new CanwuResultInfo();

			value.RewardItem = Melvitor.ObjectType.ReadString(reader.Node("RewardItem"));
			// Each child of the MsgList array node is read as one string, in stored order.
			foreach (Melvitor.IDataReader subReader1 in reader.Nodes("MsgList"))
			{				value.MsgList.Add(Melvitor.ObjectType.ReadString(subReader1));
			}
			value.StartTime = Melvitor.ObjectType.ReadDateTime(reader.Node("StartTime"));
			value.EndTime = Melvitor.ObjectType.ReadDateTime(reader.Node("EndTime"));
			value.IsSucess = Melvitor.ObjectType.ReadBoolean(reader.Node("IsSucess"));
			// Each SelectItems element is read by the inventory item's type info and appended in
			// stored order.
			foreach (Melvitor.IDataReader subReader2 in reader.Nodes("SelectItems"))
			{				value.SelectItems.Add((InventoryModels.PlayerInventoryItem)InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(subReader2));
			}
			return value;
		}

		/// <summary>
		/// 写入_查午结果信息
		/// </summary>
		/// <param name="writer">写入器</param>
		/// <param name="value">值</param>
		public static void WriteCanwuResultInfo(Melvitor.IDataWriter writer, object value)
		{
			CanwuResultInfo canwuResultInfo = (CanwuResultInfo)value;
			if (canwuResultInfo == null)
				return;

			Melvitor.ObjectType.WriteString(writer.Node("RewardItem"), canwuResultInfo.RewardItem);
			// Array MsgList
			if (canwuResultInfo.MsgList != null)
			{
				// The count is passed when the array node is opened, before any item is written,
				// and Finish closes the node after the last item.
				Melvitor.IDataArrayWriter subWriterArray1 = writer.Nodes("MsgList", canwuResultInfo.MsgList.Count);
				foreach (string text in canwuResultInfo.MsgList)
				{
					Melvitor.ObjectType.WriteString(subWriterArray1.Item(), text);
				}
				subWriterArray1.Finish();
			}
			else
			{
				// A null list is written as an array of zero items, so a reader gets an empty list
				// back rather than null.
				writer.Nodes("MsgList", 0).Finish();
			}
			Melvitor.ObjectType.WriteDateTime(writer.Node("StartTime"), canwuResultInfo.StartTime);
			Melvitor.ObjectType.WriteDateTime(writer.Node("EndTime"), canwuResultInfo.EndTime);
			Melvitor.ObjectType.WriteBoolean(writer.Node("IsSucess"), canwuResultInfo.IsSucess);
			// Array SelectItems
			if (canwuResultInfo.SelectItems != null)
			{
				Melvitor.IDataArrayWriter subWriterArray2 = writer.Nodes("SelectItems", canwuResultInfo.SelectItems.Count);
				foreach (InventoryModels.PlayerInventoryItem playerInventoryItem in canwuResultInfo.SelectItems)
				{
					InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(subWriterArray2.Item(), playerInventoryItem);
				}
				subWriterArray2.Finish();
			}
			else
			{
				writer.Nodes("SelectItems", 0).Finish();
			}
		}

		/// <summary>
		/// 复制_查午结果信息
		/// </summary>
		/// <param name="source">来源值</param>
		/// <param name="target">指定复制的目标</param>
		/// <param name="autoNew">自动创建</param>
		/// <returns>返回复制值</returns>
		public static object CloneCanwuResultInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new CanwuResultInfo();
				}
				else
				{
					return null;
				}
			}

			CanwuResultInfo sValue = (CanwuResultInfo)source;
			CanwuResultInfo value = target != null ? (CanwuResultInfo)target : new CanwuResultInfo();

			value.RewardItem = sValue.RewardItem;
			// The target list is cleared first so that entries from an earlier use of a reused
			// target do not survive; for a new target this only empties an already empty list.
			value.MsgList.Clear();
			foreach (string text in sValue.MsgList)
			{
				value.MsgList.Add(text);
			}
			value.StartTime = sValue.StartTime;
			value.EndTime = sValue.EndTime;
			value.IsSucess = sValue.IsSucess;
			value.SelectItems.Clear();
			foreach (InventoryModels.PlayerInventoryItem playerInventoryItem in sValue.SelectItems)
			{
				// Each item goes through the type info's Clone with a null target and autoNew
				// forwarded, and the result is added. The strings above are copied by reference,
				// which is enough since they are immutable.
				value.SelectItems.Add((InventoryModels.PlayerInventoryItem)InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(playerInventoryItem, null, autoNew));
			}

			return value;
		}

		/// <summary>
		/// 比较两个_查午结果信息的值是否相等
		/// </summary>
		/// <param name="obj1">值1</param>
		/// <param name="obj2">值2</param>
		/// <returns>相等返回True,否则返回False</returns>
		public static bool ObjectEqualsCanwuResultInfo(object obj1, object obj2)
		{
			CanwuResultInfo value1 = (CanwuResultInfo)obj1;
			CanwuResultInfo value2 = (CanwuResultInfo)obj2;

			if (value1 == null && value2 == null)
				return true;

			if (value1 == null || value2 == null)
				return false;

			if (value1.RewardItem != value2.RewardItem) return false;
			// Counts are compared before elements, so lists of different lengths are rejected at
			// once. Elements are then matched by index, so order matters: MsgList ["a","b"]
			// against ["b","a"] returns false at index 0.
			if (value1.MsgList.Count != value2.MsgList.Count) return false;
			for (int i1 = 0; i1 < value1.MsgList.Count; i1++)
			{
				if (value1.MsgList[i1] != value2.MsgList[i1]) return false;
			}

			// DateTime != compares ticks only, so two times with the same ticks but a different
			// Kind count as equal.
			if (value1.StartTime != value2.StartTime) return false;
			if (value1.EndTime != value2.EndTime) return false;
			if (value1.IsSucess != value2.IsSucess) return false;
			if (value1.SelectItems.Count != value2.SelectItems.Count) return false;
			for (int i1 = 0; i1 < value1.SelectItems.Count; i1++)
			{
				// Items at the same index are compared through the type info rather than by
				// reference.
				if (!InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(value1.SelectItems[i1], value2.SelectItems[i1])) return false;
			}

			return true;
		}

		/// <summary>
		/// 交换_查午结果信息
		/// </summary>
		/// <param name="obj">值</param>
		/// <param name="ex">交换器</param>
		public static void ExchangeCanwuResultInfo(object obj, Melvitor.IExchange ex)
		{
			CanwuResultInfo value = (CanwuResultInfo)obj;
			if (value == null)
				return;

			value.RewardItem = (string)ex.Exchange("RewardItem", value.RewardItem);
			// The whole list objects pass through the exchanger, which may return a different list
			// that then replaces the field; nothing here copies the list contents.
			value.MsgList = (System.Collections.Generic.List<System.String>)ex.Exchange("MsgList", value.MsgList);
			value.StartTime = (System.DateTime)ex.Exchange("StartTime", value.StartTime);
			value.EndTime = (System.DateTime)ex.Exchange("EndTime", value.EndTime);
			value.IsSucess = (bool)ex.Exchange("IsSucess", value.IsSucess);
			value.SelectItems = (System.Collections.Generic.List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("SelectItems", value.SelectItems);
		}

	}
}
