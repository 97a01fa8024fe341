/*
 * Serializes, copies, compares and exchanges MapBlockRewardItemExInfo. U and V travel as integer
 * nodes, TargetPos goes through the MapBlockInfo type info of MapModelFormatter, and each Items
 * entry goes through the PlayerInventoryItem type info of InventoryModelFormatter. Read and Write
 * handle the nodes in the same order and under the same names.
 */
namespace ZalreRen.Models.MapModels
{
    using ZalreRen.Models.ZoneModel;
    using ZalreRen.Models.ViewModels;
    using System;
    using Melvitor;
    using System.Collections.Generic;

	public partial class MapBlockRewardItemExInfo : ZalreRen.Models.MapModels.MapBlockExInfo
	{
		public static object ReadMapBlockRewardItemExInfo(IDataReader reader)
		{
			MapBlockRewardItemExInfo value = new MapBlockRewardItemExInfo();
			value.U = ObjectType.ReadInt32(reader.Node("U"));
			value.V = ObjectType.ReadInt32(reader.Node("V"));
			value.TargetPos = (MapBlockInfo)MapModelFormatter.MapBlockInfoTypeInfo.Read(reader.Node("TargetPos"));
			// Items are appended, in stored order, to the list created by the field initializer.
			foreach(IDataReader val in reader.Nodes("Items"))
			{
				value.Items.Add((Models.InventoryModels.PlayerInventoryItem)Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(val));
			}
			return value;
		}

		public static void WriteMapBlockRewardItemExInfo(IDataWriter writer, object value)
		{
			MapBlockRewardItemExInfo var = value as MapBlockRewardItemExInfo;
			if(var == null)
				return;
			ObjectType.WriteInt32(writer.Node("U"), var.U);
			ObjectType.WriteInt32(writer.Node("V"), var.V);
			MapModelFormatter.MapBlockInfoTypeInfo.Write(writer.Node("TargetPos"), var.TargetPos);
			// A null Items list is written as an empty array, so it reads back as an empty list.
			if(var.Items != null)
			{
				// The count is declared before the items; Item is called once per entry, and
				// Finish closes the array.
				IDataArrayWriter vval = writer.Nodes("Items", var.Items.Count);
				foreach(Models.InventoryModels.PlayerInventoryItem val in var.Items)
				{
					Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(vval.Item(), val);
				}
				vval.Finish();
			}
			else writer.Nodes("Items", 0).Finish();
		}

		public static object CloneMapBlockRewardItemExInfo(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				return autoNew ? new MapBlockRewardItemExInfo() : null;
			}
			MapBlockRewardItemExInfo sourceValue = source as MapBlockRewardItemExInfo;
			MapBlockRewardItemExInfo value = target as MapBlockRewardItemExInfo ?? new MapBlockRewardItemExInfo();
			value.U = sourceValue.U;
			value.V = sourceValue.V;
			// TargetPos is cloned into a new object instead of into the target's existing one.
			value.TargetPos = (MapBlockInfo)MapModelFormatter.MapBlockInfoTypeInfo.Clone(sourceValue.TargetPos, null, autoNew);
			// Clearing first drops the target's old entries, so the result holds exactly the
			// source's items, each a fresh clone.
			value.Items.Clear();
			foreach(Models.InventoryModels.PlayerInventoryItem val in sourceValue.Items)
			{
				value.Items.Add((Models.InventoryModels.PlayerInventoryItem)Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(val, null, autoNew));
			}
			return value;
		}

		public static bool ObjectEqualsMapBlockRewardItemExInfo(object obj1, object obj2)
		{
			MapBlockRewardItemExInfo a = obj1 as MapBlockRewardItemExInfo;
			MapBlockRewardItemExInfo b = obj2 as MapBlockRewardItemExInfo;
			if (a == null && b == null)
				return true;
			if (a == null || b == null)
				return false;
			if(a.U != b.U)return false;
			if(a.V != b.V)return false;
			if(!MapModelFormatter.MapBlockInfoTypeInfo.ObjectEquals(a.TargetPos, b.TargetPos))return false;
			// The count check keeps the index into b valid; items are then compared pairwise in
			// order.
			if(a.Items.Count != b.Items.Count)return false;
			for(int i = 0; i < a.Items.Count; i++)
			{
				if(!Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(a.Items[i], b.Items[i]))return false;
			}
			return true;
		}

		public static void ExchangeMapBlockRewardItemExInfo(object obj, IExchange ex)
		{
			MapBlockRewardItemExInfo value = obj as MapBlockRewardItemExInfo;
			if(value == null)
				return;
			value.U = (int)ex.Exchange("U", value.U);
			value.V = (int)ex.Exchange("V", value.V);
			value.TargetPos = (MapBlockInfo)ex.Exchange("TargetPos", value.TargetPos);
			// The list returned by Exchange replaces the field's list reference.
			value.Items = (List<Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("Items", value.Items);
		}
	}
}
