/*
 * Declares a result type with no fields, so its static callbacks move no data at all. Reading
 * makes an empty instance, writing emits no nodes, and exchange changes nothing. Clone and
 * equality only distinguish null from non-null.
 */
using Melvitor;
using System.Runtime.CompilerServices;

namespace ZalreRen.Models.InventoryModels
{
	/// <summary>
	/// 清毒云令结果
	/// </summary>
	public class UseRemovePoisonCloudInventoryItemResult
	{
		public static object ReadUseRemovePoisonCloudInventoryItemResult(IDataReader reader)
		{
			UseRemovePoisonCloudInventoryItemResult obj = new UseRemovePoisonCloudInventoryItemResult();
			return obj;
		}

		public static void WriteUseRemovePoisonCloudInventoryItemResult(IDataWriter writer, object value)
		{
			UseRemovePoisonCloudInventoryItemResult obj = (UseRemovePoisonCloudInventoryItemResult)value;
			if (obj == null)
				return;
		}

		/// <summary>
		/// A null source gives a new instance only when autoNew is set, otherwise null. A non-null
		/// source returns the target, or a new instance, unchanged, since there is nothing to copy.
		/// </summary>
		public static object CloneUseRemovePoisonCloudInventoryItemResult(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
					return new UseRemovePoisonCloudInventoryItemResult();
				else
					return null;
			}
			UseRemovePoisonCloudInventoryItemResult sourceObj = (UseRemovePoisonCloudInventoryItemResult)source;
			UseRemovePoisonCloudInventoryItemResult targetObj = target != null ? (UseRemovePoisonCloudInventoryItemResult)target : new UseRemovePoisonCloudInventoryItemResult();
			return targetObj;
		}

		/// <summary>
		/// Two non-null instances always compare equal because there are no fields to compare.
		/// </summary>
		public static bool ObjectEqualsUseRemovePoisonCloudInventoryItemResult(object obj1, object obj2)
		{
			UseRemovePoisonCloudInventoryItemResult objA = (UseRemovePoisonCloudInventoryItemResult)obj1;
			UseRemovePoisonCloudInventoryItemResult objB = (UseRemovePoisonCloudInventoryItemResult)obj2;
			if (objA == null && objB == null)
				return true;
			if (objA == null || objB == null)
				return false;
			return true;
		}

		public static void ExchangeUseRemovePoisonCloudInventoryItemResult(object obj, IExchange ex)
		{
			UseRemovePoisonCloudInventoryItemResult temp = (UseRemovePoisonCloudInventoryItemResult)obj;
			if (temp == null)
				return;
		}
	}
}
