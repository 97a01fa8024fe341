/*
 * Holds a slot count for a grid item, with Sugar routines that read, write, clone, compare and
 * exchange that one integer. No EffectExInfo get/add method is overridden, so merges in
 * EffectProperties.Add reach only base members.
 */
using Melvitor;
using Melvitor.Rex;
using Melvitor.Synchonizing; 

namespace ZalreRen.Models.RefineEffectModel
{	
	/// <summary>
	/// 栏位道具
	/// </summary>
	public class GridInventoryExInfo : EffectExInfo
	{
        /// <summary>
        /// A plain integer with no range check; reading, cloning and exchange copy it as is.
        /// </summary>
        public int SlotCount;
		#region Sugar
		public static object ReadGridInventoryExInfo(IDataReader reader)
		{
			GridInventoryExInfo obj = new GridInventoryExInfo();
			obj.SlotCount = ObjectType.ReadInt32(reader.Node("SlotCount"));
			return obj;
		}

		public static void WriteGridInventoryExInfo(IDataWriter writer, object value)
		{
			GridInventoryExInfo obj = (GridInventoryExInfo)value;
			if(obj == null) return;
			ObjectType.WriteInt32(writer.Node("SlotCount"), obj.SlotCount);
		}

		public static object CloneGridInventoryExInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new GridInventoryExInfo() : null;
			}
		
			GridInventoryExInfo src = (GridInventoryExInfo)source; 
			// Writes into the passed target when there is one, so the caller's instance is updated
			// in place.
			GridInventoryExInfo tag = (target != null) ? (GridInventoryExInfo)target : new GridInventoryExInfo(); 
			tag.SlotCount = src.SlotCount;
			return tag;
		}

		public static bool ObjectEqualsGridInventoryExInfo(object obj1, object obj2)
		{
			GridInventoryExInfo a = (GridInventoryExInfo)obj1;
			GridInventoryExInfo b = (GridInventoryExInfo)obj2;
			if (a == null && b == null) return true;
			if (a == null || b == null) return false;
			if (a.SlotCount != b.SlotCount) return false;
			return true;
		}

		public static void ExchangeGridInventoryExInfo(object obj, IExchange ex)
		{
			GridInventoryExInfo val = (GridInventoryExInfo)obj;
			if(val == null) return;
			val.SlotCount = (int)ex.Exchange("SlotCount", val.SlotCount);
		}
		#endregion Sugar
    }
}
