/*
 * Carries the inventory items sold in one sale and a flag for whether the sale finished, with
 * static read, write, clone, equality and exchange routines that take and return plain objects.
 * Read and Write both use the node names "SoldList" and "IsSoldFinish", so a rename must be made
 * on both sides together. Each list element goes through
 * InventoryModelFormatter.PlayerInventoryItemTypeInfo, so element handling follows that type info.
 */
using ZalreRen.Models.InventoryModels;
using Melvitor;
using System;
using System.Collections.Generic;

namespace ZalreRen.Models.CoreModels
{
	/// <summary>
	/// 出售背包物品结果
	/// </summary>
	public partial class SoldBagItemResult
	{
		/// <summary>
		/// Starts as an empty list so Read and Clone can add to it directly; only Exchange replaces
		/// it, with whatever the exchanger returns.
		/// </summary>
		public List<PlayerInventoryItem> SoldList = new List<PlayerInventoryItem>();
		public bool IsSoldFinish;
	}

	/// <summary>
	/// 出售背包物品结果
	/// </summary>
	public partial class SoldBagItemResult
	{
		public static object ReadSoldBagItemResult(IDataReader reader)
		{
			SoldBagItemResult obj = new SoldBagItemResult();
			foreach (IDataReader r in reader.Nodes("SoldList"))
			{
				obj.SoldList.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(r));
			}
			obj.IsSoldFinish = ObjectType.ReadBoolean(reader.Node("IsSoldFinish"));
			return obj;
		}
		public static void WriteSoldBagItemResult(IDataWriter writer, object value)
		{
			SoldBagItemResult vObj = (SoldBagItemResult)value;
			if (vObj == null)
				return;
			if (vObj.SoldList != null)
			{
				IDataArrayWriter arrayW = writer.Nodes("SoldList", vObj.SoldList.Count);
				foreach (var v in vObj.SoldList)
				{
					InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrayW.Item(), v);
				}
				arrayW.Finish();
			}
			else
			{
				// A null list still writes an empty "SoldList" array, so the reader sees zero
				// items instead of a missing node.
				writer.Nodes("SoldList", 0).Finish();
			}
			ObjectType.WriteBoolean(writer.Node("IsSoldFinish"), vObj.IsSoldFinish);
		}
		public static object CloneSoldBagItemResult(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new SoldBagItemResult() : null;
			}
			SoldBagItemResult vSource = (SoldBagItemResult)source;
			SoldBagItemResult vTarget = target != null ? (SoldBagItemResult)target : new SoldBagItemResult();
			// Clearing first keeps a reused target from keeping its old items; each element is
			// cloned with no target of its own.
			vTarget.SoldList.Clear();
			foreach (var v in vSource.SoldList)
			{
				vTarget.SoldList.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(v, null, autoNew));
			}
			vTarget.IsSoldFinish = vSource.IsSoldFinish;
			return vTarget;
		}
		public static bool ObjectEqualsSoldBagItemResult(object obj1, object obj2)
		{
			SoldBagItemResult o1 = (SoldBagItemResult)obj1;
			SoldBagItemResult o2 = (SoldBagItemResult)obj2;
			if (o1 == null || o2 == null)
				return o1 == null && o2 == null;
			// 比较成员数据
			if (o1.SoldList.Count != o2.SoldList.Count)
				return false;
			// Items are compared position by position, so the same items in another order make the
			// results unequal.
			for (int i = 0; i < o1.SoldList.Count; i++)
			{
				if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(o1.SoldList[i], o2.SoldList[i]))
					return false;
			}
			if (o1.IsSoldFinish != o2.IsSoldFinish)
				return false;
			return true;
		}
		public static void ExchangeSoldBagItemResult(object obj, IExchange ex)
		{
			SoldBagItemResult vObj = (SoldBagItemResult)obj;
			if (vObj == null)
				return;
			// 交换成员数据
			vObj.SoldList = (List<PlayerInventoryItem>)ex.Exchange("SoldList", vObj.SoldList);
			vObj.IsSoldFinish = (bool)ex.Exchange("IsSoldFinish", vObj.IsSoldFinish);
		}
	}
}
