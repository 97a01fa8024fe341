/*
 * Holds one refine reward entry: an item id in Reward, four integers and a second string id in
 * GroupId. All six fields move by name through the Melvitor read, write, clone, equality and
 * exchange routines. GetRewardObject is the only member that looks anything up; it resolves Reward
 * against stored InventoryItemInfo objects.
 */
using System;
using System.Linq;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public class RefineRewardInfo
	{
		public string Reward;
		public int Count;
		public int Value;
		public string GroupId;
		public int talentItemCount;
		public int RefineStarExp;

		/// <summary>
		/// The as cast gives null when the object stored under Reward is not an InventoryItemInfo.
		/// </summary>
		public ZalreRen.Models.InventoryModels.InventoryItemInfo GetRewardObject()
		{
			return DataStorage.GetObject(Reward, typeof(ZalreRen.Models.InventoryModels.InventoryItemInfo)) as ZalreRen.Models.InventoryModels.InventoryItemInfo;
		}
		public static object ReadRefineRewardInfo(IDataReader reader)
		{
			RefineRewardInfo dataNode = new RefineRewardInfo();
			dataNode.Reward = ObjectType.ReadString(reader.Node("Reward"));
			dataNode.Count = ObjectType.ReadInt32(reader.Node("Count"));
			dataNode.Value = ObjectType.ReadInt32(reader.Node("Value"));
			dataNode.GroupId = ObjectType.ReadString(reader.Node("GroupId"));
			// This node name keeps the field's lower-case spelling; read, write and exchange must
			// use the same string for stored data to round-trip.
			dataNode.talentItemCount = ObjectType.ReadInt32(reader.Node("talentItemCount"));
			dataNode.RefineStarExp = ObjectType.ReadInt32(reader.Node("RefineStarExp"));
			return dataNode;
		}
		public static void WriteRefineRewardInfo(IDataWriter writer, object value)
		{
			RefineRewardInfo dataNode = (RefineRewardInfo)value;
			if (dataNode == null)
				return;
			ObjectType.WriteString(writer.Node("Reward"), dataNode.Reward);
			ObjectType.WriteInt32(writer.Node("Count"), dataNode.Count);
			ObjectType.WriteInt32(writer.Node("Value"), dataNode.Value);
			ObjectType.WriteString(writer.Node("GroupId"), dataNode.GroupId);
			ObjectType.WriteInt32(writer.Node("talentItemCount"), dataNode.talentItemCount);
			ObjectType.WriteInt32(writer.Node("RefineStarExp"), dataNode.RefineStarExp);
		}
		public static object CloneRefineRewardInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew) return new RefineRewardInfo();
				else return null;
			}
			RefineRewardInfo src = (RefineRewardInfo)source;
			// Cloning into a supplied target overwrites all six fields in place and returns that
			// same instance.
			RefineRewardInfo dest = (target != null) ? (RefineRewardInfo)target : new RefineRewardInfo();
			dest.Reward = src.Reward;
			dest.Count = src.Count;
			dest.Value = src.Value;
			dest.GroupId = src.GroupId;
			dest.talentItemCount = src.talentItemCount;
			dest.RefineStarExp = src.RefineStarExp;
			return dest; 
		}
		public static bool ObjectEqualsRefineRewardInfo(object obj1, object obj2)
		{
			RefineRewardInfo a = (RefineRewardInfo)obj1;
			RefineRewardInfo b = (RefineRewardInfo)obj2;
			if (a == null && b == null) return true;
			if (a == null || b == null) return false;
			// String fields compare with != on content, so equal ids held in different string
			// objects still match.
			if (a.Reward != b.Reward) return false;
			if (a.Count != b.Count) return false;
			if (a.Value != b.Value) return false;
			if (a.GroupId != b.GroupId) return false;
			if (a.talentItemCount != b.talentItemCount) return false;
			if (a.RefineStarExp != b.RefineStarExp) return false;
			return true; 
		}
		public static void ExchangeRefineRewardInfo(object obj, IExchange ex)
		{
			RefineRewardInfo dataNode = (RefineRewardInfo)obj;
			if (dataNode == null)
				return;
			// Each field goes through ex.Exchange in declaration order and takes whatever comes
			// back, cast to its field type.
			dataNode.Reward = (string)ex.Exchange("Reward", dataNode.Reward);
			dataNode.Count = (int)ex.Exchange("Count", dataNode.Count);
			dataNode.Value = (int)ex.Exchange("Value", dataNode.Value);
			dataNode.GroupId = (string)ex.Exchange("GroupId", dataNode.GroupId);
			dataNode.talentItemCount = (int)ex.Exchange("talentItemCount", dataNode.talentItemCount);
			dataNode.RefineStarExp = (int)ex.Exchange("RefineStarExp", dataNode.RefineStarExp);
		}
	}
}
