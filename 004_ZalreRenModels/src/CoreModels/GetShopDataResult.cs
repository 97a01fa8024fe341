/*
 * Reads, writes, copies, compares and exchanges a result that holds one shop data cell and a list
 * of sold inventory items. Each static method takes or returns object and casts to
 * GetShopDataResult. Each nested value is handed to the matching type info on CoreModelFormatter
 * or InventoryModelFormatter. Read and Write address the fields through the node names "ShopData"
 * and "SoldList", so those strings must match between the two methods.
 */
namespace ZalreRen.Models.CoreModels
{

	public class GetShopDataResult
	{
		public ZalreRen.Models.CoreModels.PlayerShopDataCell ShopData;
		/// <summary>
		/// The list starts out empty, so Read, Clone and ObjectEquals can add to it or count it on
		/// a new instance without a null check.
		/// </summary>
		public System.Collections.Generic.List<ZalreRen.Models.InventoryModels.PlayerInventoryItem> SoldList = new System.Collections.Generic.List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>();

		/// <summary>
		/// Builds a new instance. The cell is read from its single node, and each node under
		/// "SoldList" is read by the item type info and appended in stored order.
		/// </summary>
		public static object ReadGetShopDataResult(Melvitor.IDataReader reader)
		{
			GetShopDataResult result;
			result = new GetShopDataResult();
			result.@ShopData = (PlayerShopDataCell)CoreModelFormatter.PlayerShopDataCellTypeInfo.Read(reader.Node("ShopData"));
			foreach(var _a0 in reader.Nodes("SoldList"))
			{
				result.@SoldList.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(_a0));
			}
			return result;
		}
		public static void WriteGetShopDataResult(Melvitor.IDataWriter writer, object value)
		{
			GetShopDataResult data;
			data = (GetShopDataResult)value;
			// A null value writes no nodes at all, not even empty ones.
			if(data == null)
			{
				return;
			}
			CoreModelFormatter.PlayerShopDataCellTypeInfo.Write(writer.Node("ShopData"), data.@ShopData);
			// A null list is written as a zero-length array, so reading it back gives an empty
			// list rather than null.
			if(data.SoldList != null)
			{
				Melvitor.IDataArrayWriter _w0;
				_w0 = writer.Nodes("SoldList", data.SoldList.Count);
				foreach(var _a0 in data.SoldList)
				{
					ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(_w0.Item(), _a0);
				}
				// Finish closes the array after one Item was requested for each of the Count
				// entries announced when it was opened.
				_w0.Finish();
			}
			else
			{
				writer.Nodes("SoldList", 0).Finish();
			}
		}
		public static object CloneGetShopDataResult(object source, object target, bool autoNew)
		{
			// With no source, autoNew chooses between a fresh empty result and null.
			if(source == null)
			{
				return autoNew ? new GetShopDataResult() : null;
			}
			GetShopDataResult sourceObj;
			GetShopDataResult targetObj;
			sourceObj = (GetShopDataResult)source;
			// A supplied target is filled in place. Its list is cleared first so that earlier
			// items do not remain next to the copied ones.
			targetObj = target != null ? ((GetShopDataResult)target) : new GetShopDataResult();
			// The nested clone is given a null target, so it never writes into the cell the target
			// held before.
			targetObj.@ShopData = (PlayerShopDataCell)CoreModelFormatter.PlayerShopDataCellTypeInfo.Clone(sourceObj.@ShopData, null, autoNew);
			targetObj.@SoldList.Clear();
			foreach(var _a0 in sourceObj.@SoldList)
			{
				targetObj.@SoldList.Add((ZalreRen.Models.InventoryModels.PlayerInventoryItem)ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(_a0, null, autoNew));
			}
			return targetObj;
		}
		public static bool ObjectEqualsGetShopDataResult(object obj1, object obj2)
		{
			GetShopDataResult data1;
			GetShopDataResult data2;
			data1 = (GetShopDataResult)obj1;
			data2 = (GetShopDataResult)obj2;
			if(data1 == null && data2 == null)
			{
				return true;
			}
			if(data1 == null || data2 == null)
			{
				return false;
			}
			if(!CoreModelFormatter.PlayerShopDataCellTypeInfo.ObjectEquals(data1.@ShopData, data2.@ShopData))
				return false;
			// The comparison depends on order. Lists [A, B] and [B, A] have the same count but
			// fail at index 0.
			if(data1.@SoldList.Count != data2.@SoldList.Count)
				return false;
			for(int _i = 0; _i < data1.@SoldList.Count; _i++)
			{
				if(!ZalreRen.Models.InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(data1.@SoldList[_i], data2.@SoldList[_i]))
					return false;
			}
			return true;
		}
		public static void ExchangeGetShopDataResult(object obj, Melvitor.IExchange ex)
		{
			GetShopDataResult data;
			data = (GetShopDataResult)obj;
			if(data == null)
			{
				return;
			}
			// Each field is passed to the exchanger by name, and the value it returns replaces the
			// field.
			data.@ShopData = (PlayerShopDataCell)ex.Exchange("ShopData", data.@ShopData);
			data.@SoldList = (System.Collections.Generic.List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("SoldList", data.@SoldList);
		}
	}
}
