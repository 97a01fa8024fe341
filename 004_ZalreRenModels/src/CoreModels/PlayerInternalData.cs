/*
 * Holds a player's internal record (an id, counters, timestamps and several lists of nested
 * records) and provides static read, write, clone, equality and exchange routines for it. Each
 * routine walks the same fields in the same order. Nested list elements are handed to the matching
 * TypeInfo on CoreModelFormatter, QuestModelFormatter or InventoryModelFormatter, while strings
 * and ints are handled directly. The list fields start as empty lists. Clone and the equality
 * check dereference them without a null check, while Write turns a null list into an empty array.
 * Exchange can replace any field, lists included, with whatever the exchanger returns.
 */
using System;
using Melvitor;
using Melvitor.Helpers;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CoreModels
{
    public class PlayerInternalData
    {
		#region Methods
		/// <summary>
		/// Builds a fresh instance and fills it node by node. Array items are appended to the lists
		/// the field initializers created, so the result never holds a null list. Each nested item
		/// is read by its formatter's TypeInfo and cast to the element type, so a formatter that
		/// returns another type makes the cast throw.
		/// </summary>
		public static object ReadPlayerInternalData(IDataReader reader)
		{
			PlayerInternalData result = new PlayerInternalData();
			result.Id = reader.Node("Id").ReadInt64();
			foreach(var arrayItem in reader.Nodes("MaterialAccumulated"))
			{
				result.MaterialAccumulated.Add((ZalreRen.Models.CoreModels.MaterialAccumulated)CoreModelFormatter.MaterialAccumulatedTypeInfo.Read(arrayItem));
			}
			foreach(var arrayItem in reader.Nodes("FinishQuests"))
			{
				result.FinishQuests.Add((ZalreRen.Models.QuestModels.PlayerFinishQuest)ZalreRen.Models.QuestModels.QuestModelFormatter.PlayerFinishQuestTypeInfo.Read(arrayItem));
			}
			foreach(var arrayItem in reader.Nodes("Shops"))
			{
				result.Shops.Add((ZalreRen.Models.CoreModels.PlayerShopDataCell)CoreModelFormatter.PlayerShopDataCellTypeInfo.Read(arrayItem));
			}
			foreach(var arrayItem in reader.Nodes("SoldList"))
			{
				result.SoldList.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(arrayItem));
			}
			result.UnAdventureEventCount = reader.Node("UnAdventureEventCount").ReadInt32();
			result.AdventureEventLimitCount = reader.Node("AdventureEventLimitCount").ReadInt32();
			result.AdventureEventCountAddTime = reader.Node("AdventureEventCountAddTime").ReadDateTime();
			foreach(var arrayItem in reader.Nodes("GetItemList"))
			{
				// GetItemList elements are plain strings read straight from each array node, with
				// no formatter involved.
				result.GetItemList.Add(arrayItem.ReadString());
			}
			foreach(var arrayItem in reader.Nodes("LimitRewardData"))
			{
				result.LimitRewardData.Add((ZalreRen.Models.CoreModels.PlayerLimitRewardDataItem)CoreModelFormatter.PlayerLimitRewardDataItemTypeInfo.Read(arrayItem));
			}
			result.LastLinkTime = reader.Node("LastLinkTime").ReadDateTime();
			result.LastCheckDay = reader.Node("LastCheckDay").ReadInt32();
			result.LastCommunityBoardQuestRefreshTime = reader.Node("LastCommunityBoardQuestRefreshTime").ReadInt64();
			foreach(var arrayItem in reader.Nodes("CommunityBoardLvList"))
			{
				result.CommunityBoardLvList.Add(arrayItem.ReadInt32());
			}
			result.MonsterLogbookItemCount = reader.Node("MonsterLogbookItemCount").ReadInt32();
			foreach(var arrayItem in reader.Nodes("QuestMonsterRewardList"))
			{
				result.QuestMonsterRewardList.Add((ZalreRen.Models.QuestModels.QuestMonsterReward)ZalreRen.Models.QuestModels.QuestModelFormatter.QuestMonsterRewardTypeInfo.Read(arrayItem));
			}

			return result;
		}
		
		/// <summary>
		/// Writes scalars with Node and each list with Nodes, giving the element count before the
		/// items. That count comes from the same list that is then iterated, so it matches the
		/// number of Item calls. A null object writes nothing at all, not even the Id node.
		/// </summary>
		public static void WritePlayerInternalData(IDataWriter writer, object value)
        {
            // The cast comes before the null check. A null value casts to null, but a value of
            // another type throws InvalidCastException here.
            PlayerInternalData data = (PlayerInternalData)value;
			if (data == null)
			{
				return;
			}

			writer.Node("Id").WriteInt64(data.Id);
			// A null list still calls Nodes with count 0 and Finish, rather than skipping the
			// entry. The same pattern repeats for every list below.
			if (data.MaterialAccumulated != null)
			{
				IDataArrayWriter nodes = writer.Nodes("MaterialAccumulated", data.MaterialAccumulated.Count);
				foreach (var item in data.MaterialAccumulated)
				{
					CoreModelFormatter.MaterialAccumulatedTypeInfo.Write(nodes.Item(), item);
				}
				// Finish closes the array after its last item, and every branch calls it,
				// including the empty one.
				nodes.Finish();
			}
			else
			{
				writer.Nodes("MaterialAccumulated", 0).Finish();
			}
			if (data.FinishQuests != null)
			{
				IDataArrayWriter nodes = writer.Nodes("FinishQuests", data.FinishQuests.Count);
				foreach (var item in data.FinishQuests)
				{
					ZalreRen.Models.QuestModels.QuestModelFormatter.PlayerFinishQuestTypeInfo.Write(nodes.Item(), item);
				}
				nodes.Finish();
			}
			else
			{
				writer.Nodes("FinishQuests", 0).Finish();
			}
			if (data.Shops != null)
			{
				IDataArrayWriter nodes = writer.Nodes("Shops", data.Shops.Count);
				foreach (var item in data.Shops)
				{
					CoreModelFormatter.PlayerShopDataCellTypeInfo.Write(nodes.Item(), item);
				}
				nodes.Finish();
			}
			else
			{
				writer.Nodes("Shops", 0).Finish();
			}
			if (data.SoldList != null)
			{
				IDataArrayWriter nodes = writer.Nodes("SoldList", data.SoldList.Count);
				foreach (var item in data.SoldList)
				{
					InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(nodes.Item(), item);
				}
				nodes.Finish();
			}
			else
			{
				writer.Nodes("SoldList", 0).Finish();
			}
			writer.Node("UnAdventureEventCount").WriteInt32(data.UnAdventureEventCount);
			writer.Node("AdventureEventLimitCount").WriteInt32(data.AdventureEventLimitCount);
			writer.Node("AdventureEventCountAddTime").WriteDateTime(data.AdventureEventCountAddTime);
			if (data.GetItemList != null)
			{
				IDataArrayWriter nodes = writer.Nodes("GetItemList", data.GetItemList.Count);
				foreach (var item in data.GetItemList)
				{
					// Strings go straight into each item node, with no TypeInfo.
					nodes.Item().WriteString(item);
				}
				nodes.Finish();
			}
			else
			{
				writer.Nodes("GetItemList", 0).Finish();
			}
			if (data.LimitRewardData != null)
			{
				IDataArrayWriter nodes = writer.Nodes("LimitRewardData", data.LimitRewardData.Count);
				foreach (var item in data.LimitRewardData)
				{
					CoreModelFormatter.PlayerLimitRewardDataItemTypeInfo.Write(nodes.Item(), item);
				}
				nodes.Finish();
			}
			else
			{
				writer.Nodes("LimitRewardData", 0).Finish();
			}
			writer.Node("LastLinkTime").WriteDateTime(data.LastLinkTime);
			writer.Node("LastCheckDay").WriteInt32(data.LastCheckDay);
			writer.Node("LastCommunityBoardQuestRefreshTime").WriteInt64(data.LastCommunityBoardQuestRefreshTime);
			if (data.CommunityBoardLvList != null)
			{
				IDataArrayWriter nodes = writer.Nodes("CommunityBoardLvList", data.CommunityBoardLvList.Count);
				foreach (var item in data.CommunityBoardLvList)
				{
					nodes.Item().WriteInt32(item);
				}
				nodes.Finish();
			}
			else
			{
				writer.Nodes("CommunityBoardLvList", 0).Finish();
			}
			writer.Node("MonsterLogbookItemCount").WriteInt32(data.MonsterLogbookItemCount);
			if (data.QuestMonsterRewardList != null)
			{
				IDataArrayWriter nodes = writer.Nodes("QuestMonsterRewardList", data.QuestMonsterRewardList.Count);
				foreach (var item in data.QuestMonsterRewardList)
				{
					ZalreRen.Models.QuestModels.QuestModelFormatter.QuestMonsterRewardTypeInfo.Write(nodes.Item(), item);
				}
				nodes.Finish();
			}
			else
			{
				writer.Nodes("QuestMonsterRewardList", 0).Finish();
			}
		}
		
		/// <summary>
		/// Copies source into target, or into a new instance when target is null, and returns that
		/// target object itself. A null source gives a new empty instance when autoNew is true and
		/// null otherwise; any passed target is then left untouched.
		/// </summary>
		public static object ClonePlayerInternalData(object source, object target, bool autoNew)
        {
			if (source == null)
			{
				return autoNew ? new PlayerInternalData() : null;
			}

            PlayerInternalData sour = (PlayerInternalData)source;
            PlayerInternalData tag = target == null ? new PlayerInternalData() : (PlayerInternalData)target;
            tag.Id = sour.Id;
			// Each target list is cleared first, so cloning into an existing object replaces its
			// old contents instead of appending to them. Every element is cloned through its
			// TypeInfo with a null target, and autoNew is passed down to each element's clone.
			// This line and the loop below assume both tag's and sour's lists are non-null.
			tag.MaterialAccumulated.Clear();
			foreach(var item in sour.MaterialAccumulated)
			{
				tag.MaterialAccumulated.Add((ZalreRen.Models.CoreModels.MaterialAccumulated)CoreModelFormatter.MaterialAccumulatedTypeInfo.Clone(item, null, autoNew));
			}
			tag.FinishQuests.Clear();
			foreach(var item in sour.FinishQuests)
			{
				tag.FinishQuests.Add((ZalreRen.Models.QuestModels.PlayerFinishQuest)ZalreRen.Models.QuestModels.QuestModelFormatter.PlayerFinishQuestTypeInfo.Clone(item, null, autoNew));
			}
			tag.Shops.Clear();
			foreach(var item in sour.Shops)
			{
				tag.Shops.Add((ZalreRen.Models.CoreModels.PlayerShopDataCell)CoreModelFormatter.PlayerShopDataCellTypeInfo.Clone(item, null, autoNew));
			}
			tag.SoldList.Clear();
			foreach(var item in sour.SoldList)
			{
				tag.SoldList.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
			}
			tag.UnAdventureEventCount = sour.UnAdventureEventCount;
			tag.AdventureEventLimitCount = sour.AdventureEventLimitCount;
			tag.AdventureEventCountAddTime = sour.AdventureEventCountAddTime;
			tag.GetItemList.Clear();
			// Strings are added by reference; being immutable, they need no per-element clone. The
			// int list below is copied by value for the same effect.
			foreach(var item in sour.GetItemList)
			{
				tag.GetItemList.Add(item);
			}
			tag.LimitRewardData.Clear();
			foreach(var item in sour.LimitRewardData)
			{
				tag.LimitRewardData.Add((ZalreRen.Models.CoreModels.PlayerLimitRewardDataItem)CoreModelFormatter.PlayerLimitRewardDataItemTypeInfo.Clone(item, null, autoNew));
			}
			tag.LastLinkTime = sour.LastLinkTime;
			tag.LastCheckDay = sour.LastCheckDay;
			tag.LastCommunityBoardQuestRefreshTime = sour.LastCommunityBoardQuestRefreshTime;
			tag.CommunityBoardLvList.Clear();
			foreach(var item in sour.CommunityBoardLvList)
			{
				tag.CommunityBoardLvList.Add(item);
			}
			tag.MonsterLogbookItemCount = sour.MonsterLogbookItemCount;
			tag.QuestMonsterRewardList.Clear();
			foreach(var item in sour.QuestMonsterRewardList)
			{
				tag.QuestMonsterRewardList.Add((ZalreRen.Models.QuestModels.QuestMonsterReward)ZalreRen.Models.QuestModels.QuestModelFormatter.QuestMonsterRewardTypeInfo.Clone(item, null, autoNew));
			}
			return tag;
        }

		/// <summary>
		/// Returns true for two nulls, false for exactly one null, and otherwise compares field by
		/// field, stopping at the first difference. Lists must match in length and then element by
		/// element in order, so the same items in a different order are unequal:
		/// CommunityBoardLvList [1, 2] against [2, 1] fails at index 0.
		/// </summary>
		public static bool ObjectEqualsPlayerInternalData(object obj1, object obj2)
        {
            PlayerInternalData data1 = (PlayerInternalData)obj1;
            PlayerInternalData data2 = (PlayerInternalData)obj2;
            
			if (data1 == null && data2 == null)
			{
				return true;
			}
			else if (data1 == null || data2 == null)
			{
				return false;
			}

			if (data1.Id != data2.Id)	return false;
			// Length is compared first so the indexed loop never reads past the end of data2's
			// list.
			if (data1.MaterialAccumulated.Count != data2.MaterialAccumulated.Count) return false;
			for (int i = 0; i < data1.MaterialAccumulated.Count; i++)
			{
				if (!CoreModelFormatter.MaterialAccumulatedTypeInfo.ObjectEquals(data1.MaterialAccumulated[i],data2.MaterialAccumulated[i])) return false;
			}
			if (data1.FinishQuests.Count != data2.FinishQuests.Count) return false;
			for (int i = 0; i < data1.FinishQuests.Count; i++)
			{
				if (!ZalreRen.Models.QuestModels.QuestModelFormatter.PlayerFinishQuestTypeInfo.ObjectEquals(data1.FinishQuests[i],data2.FinishQuests[i])) return false;
			}
			if (data1.Shops.Count != data2.Shops.Count) return false;
			for (int i = 0; i < data1.Shops.Count; i++)
			{
				if (!CoreModelFormatter.PlayerShopDataCellTypeInfo.ObjectEquals(data1.Shops[i],data2.Shops[i])) return false;
			}
			if (data1.SoldList.Count != data2.SoldList.Count) return false;
			for (int i = 0; i < data1.SoldList.Count; i++)
			{
				if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(data1.SoldList[i],data2.SoldList[i])) return false;
			}
			if (data1.UnAdventureEventCount != data2.UnAdventureEventCount)	return false;
			if (data1.AdventureEventLimitCount != data2.AdventureEventLimitCount)	return false;
			// DateTime equality compares ticks only, so two values at the same instant but with
			// different Kind compare equal.
			if (data1.AdventureEventCountAddTime != data2.AdventureEventCountAddTime)	return false;
			if (data1.GetItemList.Count != data2.GetItemList.Count) return false;
			for (int i = 0; i < data1.GetItemList.Count; i++)
			{
				// Both operands are typed string here, so != compares text, not references.
				if (data1.GetItemList[i] != data2.GetItemList[i]) return false;
			}
			if (data1.LimitRewardData.Count != data2.LimitRewardData.Count) return false;
			for (int i = 0; i < data1.LimitRewardData.Count; i++)
			{
				if (!CoreModelFormatter.PlayerLimitRewardDataItemTypeInfo.ObjectEquals(data1.LimitRewardData[i],data2.LimitRewardData[i])) return false;
			}
			if (data1.LastLinkTime != data2.LastLinkTime)	return false;
			if (data1.LastCheckDay != data2.LastCheckDay)	return false;
			if (data1.LastCommunityBoardQuestRefreshTime != data2.LastCommunityBoardQuestRefreshTime)	return false;
			if (data1.CommunityBoardLvList.Count != data2.CommunityBoardLvList.Count) return false;
			for (int i = 0; i < data1.CommunityBoardLvList.Count; i++)
			{
				if (data1.CommunityBoardLvList[i] != data2.CommunityBoardLvList[i]) return false;
			}
			if (data1.MonsterLogbookItemCount != data2.MonsterLogbookItemCount)	return false;
			if (data1.QuestMonsterRewardList.Count != data2.QuestMonsterRewardList.Count) return false;
			for (int i = 0; i < data1.QuestMonsterRewardList.Count; i++)
			{
				if (!ZalreRen.Models.QuestModels.QuestModelFormatter.QuestMonsterRewardTypeInfo.ObjectEquals(data1.QuestMonsterRewardList[i],data2.QuestMonsterRewardList[i])) return false;
			}return true;
		}
		
		/// <summary>
		/// Passes each field through the exchanger under its own name with its current value, then
		/// stores the returned object back into that field. Value fields are unboxed with an exact
		/// cast, so the exchanger must return a boxed long for Id; a boxed int would throw
		/// InvalidCastException. A null object is ignored.
		/// </summary>
		public static void ExchangePlayerInternalData(object obj, IExchange ex)
        {
            PlayerInternalData data = (PlayerInternalData)obj;
			if (data == null)
			{
				return;
			}
			
			data.Id = (long)ex.Exchange("Id", data.Id);
			// List fields take whatever list the exchanger returns, which may be a different
			// instance or null. Write handles a null list, but Clone and ObjectEquals dereference
			// these lists without a check.
			data.MaterialAccumulated = (List<ZalreRen.Models.CoreModels.MaterialAccumulated>)ex.Exchange("MaterialAccumulated", data.MaterialAccumulated);
			data.FinishQuests = (List<ZalreRen.Models.QuestModels.PlayerFinishQuest>)ex.Exchange("FinishQuests", data.FinishQuests);
			data.Shops = (List<ZalreRen.Models.CoreModels.PlayerShopDataCell>)ex.Exchange("Shops", data.Shops);
			data.SoldList = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("SoldList", data.SoldList);
			data.UnAdventureEventCount = (int)ex.Exchange("UnAdventureEventCount", data.UnAdventureEventCount);
			data.AdventureEventLimitCount = (int)ex.Exchange("AdventureEventLimitCount", data.AdventureEventLimitCount);
			data.AdventureEventCountAddTime = (DateTime)ex.Exchange("AdventureEventCountAddTime", data.AdventureEventCountAddTime);
			data.GetItemList = (List<string>)ex.Exchange("GetItemList", data.GetItemList);
			data.LimitRewardData = (List<ZalreRen.Models.CoreModels.PlayerLimitRewardDataItem>)ex.Exchange("LimitRewardData", data.LimitRewardData);
			data.LastLinkTime = (DateTime)ex.Exchange("LastLinkTime", data.LastLinkTime);
			data.LastCheckDay = (int)ex.Exchange("LastCheckDay", data.LastCheckDay);
			data.LastCommunityBoardQuestRefreshTime = (long)ex.Exchange("LastCommunityBoardQuestRefreshTime", data.LastCommunityBoardQuestRefreshTime);
			data.CommunityBoardLvList = (List<int>)ex.Exchange("CommunityBoardLvList", data.CommunityBoardLvList);
			data.MonsterLogbookItemCount = (int)ex.Exchange("MonsterLogbookItemCount", data.MonsterLogbookItemCount);
			data.QuestMonsterRewardList = (List<ZalreRen.Models.QuestModels.QuestMonsterReward>)ex.Exchange("QuestMonsterRewardList", data.QuestMonsterRewardList);
		}
		
		#endregion Methods

        /// <summary>
        /// Id is the first node written and read, and the first field compared in ObjectEquals.
        /// </summary>
        public long Id;
        /// <summary>
        /// Every list field starts as an empty list, so a new instance, including one made by Read
        /// or Clone, can be filled without a null check.
        /// </summary>
        public List<ZalreRen.Models.CoreModels.MaterialAccumulated> MaterialAccumulated = new List<ZalreRen.Models.CoreModels.MaterialAccumulated>();
        public List<ZalreRen.Models.QuestModels.PlayerFinishQuest> FinishQuests = new List<ZalreRen.Models.QuestModels.PlayerFinishQuest>();
        public List<ZalreRen.Models.CoreModels.PlayerShopDataCell> Shops = new List<ZalreRen.Models.CoreModels.PlayerShopDataCell>();
        public List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> SoldList = new List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();
        public int UnAdventureEventCount;
        public int AdventureEventLimitCount;
        /// <summary>
        /// DateTime fields hold DateTime.MinValue until set, and that value is written as-is.
        /// </summary>
        public DateTime AdventureEventCountAddTime;
        public List<string> GetItemList = new List<string>();
        public List<ZalreRen.Models.CoreModels.PlayerLimitRewardDataItem> LimitRewardData = new List<ZalreRen.Models.CoreModels.PlayerLimitRewardDataItem>();
        public DateTime LastLinkTime;
        public int LastCheckDay;
        public long LastCommunityBoardQuestRefreshTime;
        public List<int> CommunityBoardLvList = new List<int>();
        public int MonsterLogbookItemCount;
        public List<ZalreRen.Models.QuestModels.QuestMonsterReward> QuestMonsterRewardList = new List<ZalreRen.Models.QuestModels.QuestMonsterReward>();
    }
}
