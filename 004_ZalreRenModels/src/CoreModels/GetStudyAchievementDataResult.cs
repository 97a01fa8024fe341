/*
 * Reads, writes, copies, compares and exchanges a result that carries a list of player study
 * achievement items. Every element goes through PlayerStudyAchievementItemTypeInfo on
 * CoreModelFormatter, and the list sits under the node name "StudyAchievementItems". Write and
 * Read must agree on that name for a round trip to work.
 */
namespace ZalreRen.Models.CoreModels
{

	public class GetStudyAchievementDataResult
	{
		/// <summary>
		/// The list is created with the instance, so Read and Clone can append to it directly.
		/// </summary>
		public System.Collections.Generic.List<ZalreRen.Models.CoreModels.PlayerStudyAchievementItem> StudyAchievementItems = new System.Collections.Generic.List<ZalreRen.Models.CoreModels.PlayerStudyAchievementItem>();

		public static object ReadGetStudyAchievementDataResult(Melvitor.IDataReader reader)
		{
			GetStudyAchievementDataResult result;
			result = new GetStudyAchievementDataResult();
			// Elements are appended in the order the reader yields them. If there are no nodes,
			// the list stays empty.
			foreach(var _a0 in reader.Nodes("StudyAchievementItems"))
			{
				result.@StudyAchievementItems.Add((ZalreRen.Models.CoreModels.PlayerStudyAchievementItem)CoreModelFormatter.PlayerStudyAchievementItemTypeInfo.Read(_a0));
			}
			return result;
		}
		public static void WriteGetStudyAchievementDataResult(Melvitor.IDataWriter writer, object value)
		{
			GetStudyAchievementDataResult data;
			data = (GetStudyAchievementDataResult)value;
			// A null value writes nothing at all.
			if(data == null)
			{
				return;
			}
			// A null list is written as an empty array, so after a round trip it comes back as an
			// empty list, not null.
			if(data.StudyAchievementItems != null)
			{
				Melvitor.IDataArrayWriter _w0;
				_w0 = writer.Nodes("StudyAchievementItems", data.StudyAchievementItems.Count);
				foreach(var _a0 in data.StudyAchievementItems)
				{
					CoreModelFormatter.PlayerStudyAchievementItemTypeInfo.Write(_w0.Item(), _a0);
				}
				// Finish closes the array once Item has been called once for each element.
				_w0.Finish();
			}
			else
			{
				writer.Nodes("StudyAchievementItems", 0).Finish();
			}
		}
		public static object CloneGetStudyAchievementDataResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				// For a missing source, autoNew picks between a fresh empty result and null.
				return autoNew ? new GetStudyAchievementDataResult() : null;
			}
			GetStudyAchievementDataResult sourceObj;
			GetStudyAchievementDataResult targetObj;
			sourceObj = (GetStudyAchievementDataResult)source;
			targetObj = target != null ? ((GetStudyAchievementDataResult)target) : new GetStudyAchievementDataResult();
			// Clearing first lets a reused target end up with exactly the source's items. Without
			// it, old entries would stay in front of the new ones.
			targetObj.@StudyAchievementItems.Clear();
			foreach(var _a0 in sourceObj.@StudyAchievementItems)
			{
				// Each item is cloned with a null target, so the copy gets its own element objects
				// from the item type info.
				targetObj.@StudyAchievementItems.Add((ZalreRen.Models.CoreModels.PlayerStudyAchievementItem)CoreModelFormatter.PlayerStudyAchievementItemTypeInfo.Clone(_a0, null, autoNew));
			}
			return targetObj;
		}
		public static bool ObjectEqualsGetStudyAchievementDataResult(object obj1, object obj2)
		{
			GetStudyAchievementDataResult data1;
			GetStudyAchievementDataResult data2;
			data1 = (GetStudyAchievementDataResult)obj1;
			data2 = (GetStudyAchievementDataResult)obj2;
			if(data1 == null && data2 == null)
			{
				return true;
			}
			if(data1 == null || data2 == null)
			{
				return false;
			}
			// Comparing the counts first keeps the index loop below within range for both lists.
			if(data1.@StudyAchievementItems.Count != data2.@StudyAchievementItems.Count)
				return false;
			for(int _i = 0; _i < data1.@StudyAchievementItems.Count; _i++)
			{
				// Comparison is pairwise by index, so the same items in a different order make the
				// results unequal.
				if(!CoreModelFormatter.PlayerStudyAchievementItemTypeInfo.ObjectEquals(data1.@StudyAchievementItems[_i], data2.@StudyAchievementItems[_i]))
					return false;
			}
			return true;
		}
		public static void ExchangeGetStudyAchievementDataResult(object obj, Melvitor.IExchange ex)
		{
			GetStudyAchievementDataResult data;
			data = (GetStudyAchievementDataResult)obj;
			if(data == null)
			{
				return;
			}
			// The exchanger receives the list under its node name, and whatever it returns
			// replaces the field.
			data.@StudyAchievementItems = (System.Collections.Generic.List<ZalreRen.Models.CoreModels.PlayerStudyAchievementItem>)ex.Exchange("StudyAchievementItems", data.@StudyAchievementItems);
		}
	}
}
