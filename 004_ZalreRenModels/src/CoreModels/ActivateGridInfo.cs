/*
 * Describes what unlocking a grid slot takes: a list of inventory items in Cost plus an integer
 * Count. It supplies static helpers for the Melvitor data layer. Read, Write, Clone and
 * ObjectEquals do not handle the item entries themselves; they delegate each one to
 * InventoryModelFormatter.PlayerInventoryItemTypeInfo, so the item format is set there. The Cost
 * list starts out empty through its field initializer, and Read and Clone both rely on that list
 * already being present. On the wire Cost is an array node, written with a count first and closed
 * with Finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 激活格子相关
    /// </summary>
	public class ActivateGridInfo
    {
		/// <summary>
		/// 解锁需要的道具
		/// </summary>
		public List<PlayerInventoryItem> Cost = new List<PlayerInventoryItem>();

		/// <summary>
		/// 需要的数量
		/// </summary>
		public int Count;


		#region Serialize Methods

		/// <summary>
		/// 读取
		/// </summary>
		/// <param name="reader">数据读取器</param>
		/// <returns>读取的对象</returns>
		public static object ReadActivateGridInfo(Melvitor.IDataReader reader)
        {
            ActivateGridInfo value = new ActivateGridInfo();
			// Items are appended to the list created by the field initializer, so an absent or
			// empty Cost array leaves an empty list rather than null.
			foreach (var item in reader.Nodes("Cost"))
			{
				value.Cost.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(item));
			}
			value.Count = Melvitor.ObjectType.ReadInt32(reader.Node("Count"));
            return value;
        }

		/// <summary>
		/// 写入
		/// </summary>
		/// <param name="writer">数据写入器</param>
		/// <param name="value">需要写入的对象</param>
		public static void WriteActivateGridInfo(Melvitor.IDataWriter writer, object value)
        {
            ActivateGridInfo target = value as ActivateGridInfo;
            if (target == null)
            {
                return;
            }
			// A null list is written as an array node of length 0, so a reader later receives an
			// empty Cost list, not a missing one.
			if (target.Cost != null)
			{
				// The array is opened with its final length; for two items this is Nodes("Cost",
				// 2), then two Item() calls, then Finish to close it.
				var array = writer.Nodes("Cost", target.Cost.Count);
				foreach (var item in target.Cost)
				{
					InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(array.Item(), item);
				}
				array.Finish();
			}
			else
			{
				writer.Nodes("Cost", 0).Finish();
			}
			Melvitor.ObjectType.WriteInt32(writer.Node("Count"), target.Count);
        }

		#endregion //Serialize Methods

		#region Deserialize Methods

		/// <summary>
		/// 克隆
		/// </summary>
		/// <param name="source">源对象</param>
		/// <param name="target">目标对象，如果目标对象为空，则创建一个新的</param>
		/// <param name="autoNew">如源对象为空，是否创建一个新的对象</param>
		/// <returns>操作后的对象</returns>
		public static object CloneActivateGridInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new ActivateGridInfo();
                }
                else
                {
                    return null;
                }
            }

            ActivateGridInfo src = source as ActivateGridInfo;
            ActivateGridInfo tar = target != null ? target as ActivateGridInfo : new ActivateGridInfo();

			// The target list is cleared first, so entries left over from an earlier state do not
			// survive alongside the copied ones.
			tar.Cost.Clear();
			foreach (var item in src.Cost)
			{
				// Each item is cloned on its own with a null target, so the copy does not share
				// item objects with the source, and autoNew is passed on to the item clone.
				tar.Cost.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew)); 
			}
			tar.Count = src.Count;
            return tar;
        }

		/// <summary>
		/// 是否相等
		/// </summary>
		/// <param name="obj1">对象1</param>
		/// <param name="obj2">对象2</param>
		/// <returns></returns>
		public static bool ObjectEqualsActivateGridInfo(object obj1, object obj2)
        {
            ActivateGridInfo v1 = obj1 as ActivateGridInfo;
            ActivateGridInfo v2 = obj2 as ActivateGridInfo;

            if (v1 == null && v2 == null)
            {
                return true;
            }

            if (v1 == null || v2 == null)
            {
                return false;
            }
			// Equality is order-sensitive: the same items in a different order make the lists
			// unequal, because index i is compared with index i.
			if (v1.Cost.Count != v2.Cost.Count) return false;
			for (int i = 0; i < v1.Cost.Count; i++ )
			{
				if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(v1.Cost[i], v2.Cost[i])) return false;
			}
			if (v1.Count != v2.Count) return false;
            return true;
        }

		/// <summary>
		/// 导出
		/// </summary>
		/// <param name="obj">对象</param>
		/// <param name="ex">导出器</param>
		public static void ExchangeActivateGridInfo(object obj, Melvitor.IExchange ex)
        {
            ActivateGridInfo value = obj as ActivateGridInfo;
            if (value == null)
            {
                return;
            }
			// The exchanger's result replaces the whole list reference, not just its contents.
			value.Cost = (List<PlayerInventoryItem>)(ex.Exchange("Cost", value.Cost));
			value.Count = (int)(ex.Exchange("Count", value.Count));
        }

		#endregion //Deserialize Methods
    }
}
