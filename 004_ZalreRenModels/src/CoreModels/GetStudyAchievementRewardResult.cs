/*
 * Reads, writes, copies, compares and exchanges a reward result that holds a list of player study
 * achievement items. It has the same shape as GetStudyAchievementDataResult. Every element is
 * handled by PlayerStudyAchievementItemTypeInfo, and the list is addressed through the node name
 * "StudyAchievementItems".
 */
namespace ZalreRen.Models.CoreModels
{

	public class GetStudyAchievementRewardResult
	{
		/// <summary>
		/// The list is initialised on construction, so a new instance is never missing it when Read
		/// or Clone appends.
		/// </summary>
		public System.Collections.Generic.List<ZalreRen.Models.CoreModels.PlayerStudyAchievementItem> StudyAchievementItems = new System.Collections.Generic.List<ZalreRen.Models.CoreModels.PlayerStudyAchievementItem>();

		public static object ReadGetStudyAchievementRewardResult(Melvitor.IDataReader reader)
		{
			GetStudyAchievementRewardResult result;
			result = new GetStudyAchievementRewardResult();
			// Each node is read into an item and added in the order the reader yields it. If there
			// are no nodes, the list is left empty.
			foreach(var _a0 in reader.Nodes("StudyAchievementItems"))
			{
				result.@StudyAchievementItems.Add((ZalreRen.Models.CoreModels.PlayerStudyAchievementItem)CoreModelFormatter.PlayerStudyAchievementItemTypeInfo.Read(_a0));
			}
			return result;
		}
		public static void WriteGetStudyAchievementRewardResult(Melvitor.IDataWriter writer, object value)
		{
			GetStudyAchievementRewardResult data;
			data = (GetStudyAchievementRewardResult)value;
			// A null result produces no output nodes.
			if(data == null)
			{
				return;
			}
			// A missing list is stored as a zero-length array, so a reader sees it as empty rather
			// than null.
			if(data.StudyAchievementItems != null)
			{
				Melvitor.IDataArrayWriter _w0;
				_w0 = writer.Nodes("StudyAchievementItems", data.StudyAchievementItems.Count);
				foreach(var _a0 in data.StudyAchievementItems)
				{
					CoreModelFormatter.PlayerStudyAchievementItemTypeInfo.Write(_w0.Item(), _a0);
				}
				// The array is closed only after one Item has been requested for each entry
				// counted when it was opened.
				_w0.Finish();
			}
			else
			{
				writer.Nodes("StudyAchievementItems", 0).Finish();
			}
		}
		public static object CloneGetStudyAchievementRewardResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				// For a null source, autoNew chooses between an empty result and null.
				return autoNew ? new GetStudyAchievementRewardResult() : null;
			}
			GetStudyAchievementRewardResult sourceObj;
			GetStudyAchievementRewardResult targetObj;
			sourceObj = (GetStudyAchievementRewardResult)source;
			targetObj = target != null ? ((GetStudyAchievementRewardResult)target) : new GetStudyAchievementRewardResult();
			// A reused target is emptied first so that it ends up holding only the source's items.
			targetObj.@StudyAchievementItems.Clear();
			foreach(var _a0 in sourceObj.@StudyAchievementItems)
			{
				// Items are cloned one by one with no target, so the new list does not hold the
				// source's element objects.
				targetObj.@StudyAchievementItems.Add((ZalreRen.Models.CoreModels.PlayerStudyAchievementItem)CoreModelFormatter.PlayerStudyAchievementItemTypeInfo.Clone(_a0, null, autoNew));
			}
			return targetObj;
		}
		public static bool ObjectEqualsGetStudyAchievementRewardResult(object obj1, object obj2)
		{
			GetStudyAchievementRewardResult data1;
			GetStudyAchievementRewardResult data2;
			data1 = (GetStudyAchievementRewardResult)obj1;
			data2 = (GetStudyAchievementRewardResult)obj2;
			if(data1 == null && data2 == null)
			{
				return true;
			}
			if(data1 == null || data2 == null)
			{
				return false;
			}
			// The counts must match before the loop indexes both lists with the same index.
			if(data1.@StudyAchievementItems.Count != data2.@StudyAchievementItems.Count)
				return false;
			for(int _i = 0; _i < data1.@StudyAchievementItems.Count; _i++)
			{
				// Items are matched by position, so [A, B] and [B, A] are reported as different.
				if(!CoreModelFormatter.PlayerStudyAchievementItemTypeInfo.ObjectEquals(data1.@StudyAchievementItems[_i], data2.@StudyAchievementItems[_i]))
					return false;
			}
			return true;
		}
		public static void ExchangeGetStudyAchievementRewardResult(object obj, Melvitor.IExchange ex)
		{
			GetStudyAchievementRewardResult data;
			data = (GetStudyAchievementRewardResult)obj;
			if(data == null)
			{
				return;
			}
			// The list is handed to the exchanger by name, and its return value is stored back
			// into the field.
			data.@StudyAchievementItems = (System.Collections.Generic.List<ZalreRen.Models.CoreModels.PlayerStudyAchievementItem>)ex.Exchange("StudyAchievementItems", data.@StudyAchievementItems);
		}
	}
}
