/*
 * Configures a study place: a group id, a display name, the key of the item it costs and a cost
 * range. GetCostItemObject looks that key up in DataStorage, and the static routines read, write,
 * copy, compare and exchange all five fields by name, in the same order.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CoreModels
{
	public partial class StudyAchievementPlaceInfo
	{
		public int GroupId;
		public string PlaceName;

		/// <summary>
		/// Stored as a string key, not an object; GetCostItemObject resolves it on each call.
		/// </summary>
		public string CostItem;
		/// <summary>
		/// MinCost and MaxCost are stored as given; nothing here checks that MinCost is not above
		/// MaxCost.
		/// </summary>
		public int MinCost;
		public int MaxCost;

		/// <summary>
		/// The lookup goes through DataStorage each time; the as cast returns null when the stored
		/// object is not an InventoryItemInfo.
		/// </summary>
		public InventoryItemInfo GetCostItemObject() => DataStorage.GetObject(CostItem, typeof(InventoryItemInfo)) as InventoryItemInfo;


		public static object ReadStudyAchievementPlaceInfo(Melvitor.IDataReader reader)
		{
			StudyAchievementPlaceInfo obj = new StudyAchievementPlaceInfo();
			obj.GroupId = ObjectType.ReadInt32(reader.Node("GroupId"));
			obj.PlaceName = ObjectType.ReadString(reader.Node("PlaceName"));
			obj.CostItem = ObjectType.ReadString(reader.Node("CostItem"));
			obj.MinCost = ObjectType.ReadInt32(reader.Node("MinCost"));
			obj.MaxCost = ObjectType.ReadInt32(reader.Node("MaxCost"));
			return obj;
		}
		public static void WriteStudyAchievementPlaceInfo(Melvitor.IDataWriter writer, object value)
		{
			StudyAchievementPlaceInfo vObj = (StudyAchievementPlaceInfo)value;
			if (vObj == null)
				return;
			ObjectType.WriteInt32(writer.Node("GroupId"), vObj.GroupId);
			ObjectType.WriteString(writer.Node("PlaceName"), vObj.PlaceName);
			ObjectType.WriteString(writer.Node("CostItem"), vObj.CostItem);
			ObjectType.WriteInt32(writer.Node("MinCost"), vObj.MinCost);
			ObjectType.WriteInt32(writer.Node("MaxCost"), vObj.MaxCost);
		}
		public static object CloneStudyAchievementPlaceInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new StudyAchievementPlaceInfo() : null;
			}
			StudyAchievementPlaceInfo vSource = (StudyAchievementPlaceInfo)source;
			StudyAchievementPlaceInfo vTarget = target != null ? (StudyAchievementPlaceInfo)target : new StudyAchievementPlaceInfo();
			vTarget.GroupId = vSource.GroupId;
			vTarget.PlaceName = vSource.PlaceName;
			// Strings are copied as references, which is enough because strings cannot change.
			vTarget.CostItem = vSource.CostItem;
			vTarget.MinCost = vSource.MinCost;
			vTarget.MaxCost = vSource.MaxCost;
			return vTarget;
		}
		public static bool ObjectEqualsStudyAchievementPlaceInfo(object obj1, object obj2)
		{
			StudyAchievementPlaceInfo o1 = (StudyAchievementPlaceInfo)obj1;
			StudyAchievementPlaceInfo o2 = (StudyAchievementPlaceInfo)obj2;
			if (o1 == null || o2 == null)
				return o1 == null && o2 == null;
			// 比较成员数据
			if (o1.GroupId != o2.GroupId)
				return false;
			// String inequality in C# compares content, so two separately read names with the same
			// text are equal.
			if (o1.PlaceName != o2.PlaceName)
				return false;
			if (o1.CostItem != o2.CostItem)
				return false;
			if (o1.MinCost != o2.MinCost)
				return false;
			if (o1.MaxCost != o2.MaxCost)
				return false;
			return true;
		}
		public static void ExchangeStudyAchievementPlaceInfo(object obj, IExchange ex)
		{
			// Each field is passed to the exchanger under its node name and replaced by what it
			// returns; a null object is left alone.
			StudyAchievementPlaceInfo vObj = (StudyAchievementPlaceInfo)obj;
			if (vObj == null)
				return;
			// 交换成员数据
			vObj.GroupId = (int)ex.Exchange("GroupId", vObj.GroupId);
			vObj.PlaceName = (string)ex.Exchange("PlaceName", vObj.PlaceName);
			vObj.CostItem = (string)ex.Exchange("CostItem", vObj.CostItem);
			vObj.MinCost = (int)ex.Exchange("MinCost", vObj.MinCost);
			vObj.MaxCost = (int)ex.Exchange("MaxCost", vObj.MaxCost);
		}
	}
}
