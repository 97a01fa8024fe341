/*
 * Gives a request type with no fields the same read, write, clone, equality and exchange callbacks
 * as the other models, so it can travel as an empty message. Read ignores the reader and Write
 * emits nothing.
 */
namespace ZalreRen.Models.CoreModels
{

	public class GetStudyAchievementData
	{
		public static object ReadGetStudyAchievementData(Melvitor.IDataReader reader)
		{
			GetStudyAchievementData result;
			result = new GetStudyAchievementData();
			return result;
		}
		public static void WriteGetStudyAchievementData(Melvitor.IDataWriter writer, object value)
		{
			GetStudyAchievementData data;
			data = (GetStudyAchievementData)value;
			if(data == null)
			{
				return;
			}
		}
		public static object CloneGetStudyAchievementData(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				// For a null source, autoNew decides between a new empty instance and null.
				return autoNew ? new GetStudyAchievementData() : null;
			}
			GetStudyAchievementData sourceObj;
			GetStudyAchievementData targetObj;
			sourceObj = (GetStudyAchievementData)source;
			// There are no fields to copy, so the result is the supplied target unchanged or a new
			// instance.
			targetObj = target != null ? ((GetStudyAchievementData)target) : new GetStudyAchievementData();
			return targetObj;
		}
		public static bool ObjectEqualsGetStudyAchievementData(object obj1, object obj2)
		{
			GetStudyAchievementData data1;
			GetStudyAchievementData data2;
			data1 = (GetStudyAchievementData)obj1;
			data2 = (GetStudyAchievementData)obj2;
			if(data1 == null && data2 == null)
			{
				return true;
			}
			if(data1 == null || data2 == null)
			{
				return false;
			}
			// Any two non-null instances compare equal because there is nothing else to check.
			return true;
		}
		public static void ExchangeGetStudyAchievementData(object obj, Melvitor.IExchange ex)
		{
			GetStudyAchievementData data;
			// There are no fields to pass to the exchanger, so only the cast is performed.
			data = (GetStudyAchievementData)obj;
		}
	}
}
