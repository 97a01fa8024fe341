/*
 * Describes an item cost as an item id string and three ints, U, V and Count, with a lookup of the
 * item id in DataStorage. Static routines read, write, clone, compare and exchange it. Every field
 * is a plain string or int, so clone and equality need no nested type infos.
 */
using Melvitor;
using Melvitor.Collections;
using System;
using System.Linq;
using System.Reflection;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 消耗道具信息
    ///  	/// </summary>
    public class CostItemInfo
    {
        public string ItemId;
        public int U;
        public int V;
        public int Count;

		/// <summary>
		/// Looks up ItemId in DataStorage as an InventoryItemInfo. The as cast returns null instead
		/// of throwing when the stored object has another type.
		/// </summary>
		public ZalreRen.Models.InventoryModels.InventoryItemInfo GetItemIdObject()
		{
			return DataStorage.GetObject(ItemId, typeof(ZalreRen.Models.InventoryModels.InventoryItemInfo)) as ZalreRen.Models.InventoryModels.InventoryItemInfo;
		}

        #region TypeInfo
		public static object ReadCostItemInfo(IDataReader reader)
		{
			CostItemInfo tmp_Value = new CostItemInfo();
			tmp_Value.ItemId = ObjectType.ReadString(reader.Node("ItemId"));
			tmp_Value.U = ObjectType.ReadInt32(reader.Node("U"));
			tmp_Value.V = ObjectType.ReadInt32(reader.Node("V"));
			tmp_Value.Count = ObjectType.ReadInt32(reader.Node("Count"));
			return tmp_Value;
		}
		public static void WriteCostItemInfo(IDataWriter writer, object value)
		{
			var tmp_Value = (CostItemInfo)value;
			if (tmp_Value == null) return;
			ObjectType.WriteString(writer.Node("ItemId"), tmp_Value.ItemId);
			ObjectType.WriteInt32(writer.Node("U"), tmp_Value.U);
			ObjectType.WriteInt32(writer.Node("V"), tmp_Value.V);
			ObjectType.WriteInt32(writer.Node("Count"), tmp_Value.Count);
		}
        /// <summary>
        /// A null source gives a blank instance when autoNew is true, and null otherwise. For any
        /// other source, the four fields are copied onto the given target or a new instance, which
        /// is returned.
        /// </summary>
        public static object CloneCostItemInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new CostItemInfo() : null;
			}

			CostItemInfo sourceValue = (CostItemInfo)source;
			CostItemInfo targetValue = target != null ? (CostItemInfo)target : new CostItemInfo();
			targetValue.ItemId = sourceValue.ItemId;
			targetValue.U = sourceValue.U;
			targetValue.V = sourceValue.V;
			targetValue.Count = sourceValue.Count;
			return targetValue;		}

		public static bool ObjectEqualsCostItemInfo(object obj1, object obj2)
		{
			CostItemInfo tmpObj1 = (CostItemInfo)obj1;
			CostItemInfo tmpObj2 = (CostItemInfo)obj2;
			if (tmpObj1 == null && tmpObj2 == null)
			{
				return true;
			}
			if (tmpObj1 == null || tmpObj2 == null)
			{
				return false;
			}
			// String != compares contents and the ints compare by value. The first mismatch
			// returns false.
			if (tmpObj1.ItemId != tmpObj2.ItemId) return false;
			if (tmpObj1.U != tmpObj2.U) return false;
			if (tmpObj1.V != tmpObj2.V) return false;
			if (tmpObj1.Count != tmpObj2.Count) return false;
			return true;
		}
        public static void ExchangeCostItemInfo(object obj, IExchange ex)
		{
			CostItemInfo tmp_Value = (CostItemInfo)obj;
			if (tmp_Value == null) return;
			// Fields are replaced by what Exchange returns for their names. The int casts unbox,
			// so those results must be boxed ints.
			tmp_Value.ItemId = (string)ex.Exchange("ItemId", tmp_Value.ItemId);
			tmp_Value.U = (int)ex.Exchange("U", tmp_Value.U);
			tmp_Value.V = (int)ex.Exchange("V", tmp_Value.V);
			tmp_Value.Count = (int)ex.Exchange("Count", tmp_Value.Count);
		}
		#endregion TypeInfo
	}



}
