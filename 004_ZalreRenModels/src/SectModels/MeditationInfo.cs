/*
 * Describes one meditation setting as a list of inventory items for its cost and an integer power.
 * Cost entries are handled by InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo,
 * and every routine treats Cost before Power, matching the order in which Write emits the nodes.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using static Melvitor.ObjectType;

namespace ZalreRen.Models.SectModels
{
	public class MeditationInfo
	{
		/// <summary>
		/// Initialized empty so Read can append directly; Clone and ObjectEquals dereference it
		/// without a null check.
		/// </summary>
		public List<InventoryModels.PlayerInventoryItem> Cost = new List<InventoryModels.PlayerInventoryItem>();
		public int Power = 0;
		
		public static object ReadMeditationInfo(IDataReader reader)
		{
			MeditationInfo entity = new MeditationInfo();
			foreach(IDataReader child in reader.Nodes("Cost"))
				entity.Cost.Add((InventoryModels.PlayerInventoryItem)InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(child));
			entity.Power = ReadInt32(reader.Node("Power"));
			return entity;
		}
		
		public static void WriteMeditationInfo(IDataWriter writer, object value)
		{
			MeditationInfo entity = (MeditationInfo)value;
			if(entity == null) return;
			// A null Cost still produces a zero-length "Cost" array node before Power is written.
			if(entity.Cost != null)
			{
				IDataArrayWriter w_Cost = writer.Nodes("Cost", entity.Cost.Count);
				foreach(InventoryModels.PlayerInventoryItem item in entity.Cost)
				{
					InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(w_Cost.Item(), item);
				}
				w_Cost.Finish();
			}
			else
				writer.Nodes("Cost", 0).Finish();
			WriteInt32(writer.Node("Power"), entity.Power);
		}
		
		public static object CloneMeditationInfo(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new MeditationInfo();
				}
				else
				{
					return null;
				}
			}
			
			MeditationInfo sourceValue = (MeditationInfo)source;
			MeditationInfo targetValue = (target != null) ? (MeditationInfo)target : new MeditationInfo();
			// The target keeps its own list object, emptied and refilled with clones made with a
			// null target, so nothing from the target's earlier entries survives.
			targetValue.Cost.Clear();
			foreach(InventoryModels.PlayerInventoryItem sItemsInCost in sourceValue.Cost)
			{
				targetValue.Cost.Add((InventoryModels.PlayerInventoryItem)InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(sItemsInCost, null, autoNew));
			}
			targetValue.Power = sourceValue.Power;
			return targetValue;
		}
		
		public static bool ObjectEqualsMeditationInfo(object obj1, object obj2)
		{
			MeditationInfo value1 = (MeditationInfo)obj1;
			MeditationInfo value2 = (MeditationInfo)obj2;
			if(value1 == null && value2 == null)
			{
				return true;
			}
			else if(value1 == null || value2 == null)
			{
				return false;
			}
			
			// A count mismatch returns false before any element is compared; with equal counts,
			// the first differing entry by position ends the check.
			if(value1.Cost.Count != value2.Cost.Count) return false;
			for(int i = 0; i < value1.Cost.Count; i++)
			{
				if(!InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(value1.Cost[i], value2.Cost[i])) return false;
			}
			if(value1.Power != value2.Power) return false;
			return true;
		}
		
		public static void ExchangeMeditationInfo(object obj, IExchange ex)
		{
			MeditationInfo entity = (MeditationInfo)obj;
			if(entity == null) return;
			// Exchange's result replaces the list reference itself rather than filling the
			// existing list.
			entity.Cost = (List<InventoryModels.PlayerInventoryItem>)ex.Exchange("Cost", entity.Cost);
			entity.Power = (int)ex.Exchange("Power", entity.Power);
		}
	}
}
