/*
 * Carries three integers, NumRid, Count and AreaIndex, and supplies the static callbacks to read,
 * write, copy, compare and exchange them. Each field maps to a node of the same name, read and
 * written in the same order, while clone and equality go field by field.
 */
using System;
using System.Linq;
using Melvitor;
using System.Runtime.CompilerServices;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.InventoryModels
{
	/// <summary>
	/// 清毒云令结果
	/// </summary>
	public class UseRemovePoisonCloudInventoryItem
	{
		/// <summary>
		/// 物品NumRid
		/// </summary>
		public int NumRid;
		/// <summary>
		/// 使用数量
		/// </summary>
		public int Count;
		/// <summary>
		/// 区域索引
		/// </summary>
		public int AreaIndex;
		public static object ReadUseRemovePoisonCloudInventoryItem(IDataReader reader)
		{
			UseRemovePoisonCloudInventoryItem obj = new UseRemovePoisonCloudInventoryItem();
			// Each field comes from the node of its own name, in the same order the writer emits
			// them.
			obj.NumRid = ObjectType.ReadInt32(reader.Node("NumRid"));
			obj.Count = ObjectType.ReadInt32(reader.Node("Count"));
			obj.AreaIndex = ObjectType.ReadInt32(reader.Node("AreaIndex"));
			return obj;
		}

		public static void WriteUseRemovePoisonCloudInventoryItem(IDataWriter writer, object value)
		{
			UseRemovePoisonCloudInventoryItem obj = (UseRemovePoisonCloudInventoryItem)value;
			if (obj == null)
				return;
			ObjectType.WriteInt32(writer.Node("NumRid"), obj.NumRid);
			ObjectType.WriteInt32(writer.Node("Count"), obj.Count);
			ObjectType.WriteInt32(writer.Node("AreaIndex"), obj.AreaIndex);
		}

		public static object CloneUseRemovePoisonCloudInventoryItem(object source, object target, bool autoNew)
		{
			// A null source gives a new instance, with all three fields zero, only when autoNew is
			// set, and null otherwise.
			if (source == null)
			{
				if (autoNew)
					return new UseRemovePoisonCloudInventoryItem();
				else
					return null;
			}
			UseRemovePoisonCloudInventoryItem sourceObj = (UseRemovePoisonCloudInventoryItem)source;
			UseRemovePoisonCloudInventoryItem targetObj = target != null ? (UseRemovePoisonCloudInventoryItem)target : new UseRemovePoisonCloudInventoryItem();
			// Plain value copies overwrite whatever the target held before.
			targetObj.NumRid = sourceObj.NumRid;
			targetObj.Count = sourceObj.Count;
			targetObj.AreaIndex = sourceObj.AreaIndex;
			return targetObj;
		}

		public static bool ObjectEqualsUseRemovePoisonCloudInventoryItem(object obj1, object obj2)
		{
			UseRemovePoisonCloudInventoryItem objA = (UseRemovePoisonCloudInventoryItem)obj1;
			UseRemovePoisonCloudInventoryItem objB = (UseRemovePoisonCloudInventoryItem)obj2;
			if (objA == null && objB == null)
				return true;
			if (objA == null || objB == null)
				return false;
			// Checks stop at the first difference: NumRid 5 against 5, then Count 1 against 2,
			// returns false without looking at AreaIndex.
			if (objA.NumRid != objB.NumRid)
				return false;
			if (objA.Count != objB.Count)
				return false;
			if (objA.AreaIndex != objB.AreaIndex)
				return false;
			return true;
		}

		public static void ExchangeUseRemovePoisonCloudInventoryItem(object obj, IExchange ex)
		{
			UseRemovePoisonCloudInventoryItem temp = (UseRemovePoisonCloudInventoryItem)obj;
			if (temp == null)
				return;
			// Each exchanged value comes back as an object and is unboxed to int.
			temp.NumRid = (int)ex.Exchange("NumRid", temp.NumRid);
			temp.Count = (int)ex.Exchange("Count", temp.Count);
			temp.AreaIndex = (int)ex.Exchange("AreaIndex", temp.AreaIndex);
		}
	}
}
