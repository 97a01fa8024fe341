/*
 * Reads, writes, copies, compares and exchanges a request that carries a single integer group id
 * under the node name "GroupId". There are no nested objects, so every operation works on that one
 * int field directly.
 */
namespace ZalreRen.Models.CoreModels
{

	public class GetStudyAchievementReward
	{
		public int GroupId;

		public static object ReadGetStudyAchievementReward(Melvitor.IDataReader reader)
		{
			GetStudyAchievementReward result;
			result = new GetStudyAchievementReward();
			// The node value is read as a 32-bit integer and cast to int.
			result.@GroupId = (int)Melvitor.ObjectType.ReadInt32(reader.Node("GroupId"));
			return result;
		}
		public static void WriteGetStudyAchievementReward(Melvitor.IDataWriter writer, object value)
		{
			GetStudyAchievementReward data;
			data = (GetStudyAchievementReward)value;
			// A null value writes nothing, so the "GroupId" node is absent from the output.
			if(data == null)
			{
				return;
			}
			Melvitor.ObjectType.WriteInt32(writer.Node("GroupId"), data.@GroupId);
		}
		public static object CloneGetStudyAchievementReward(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				// For a null source, autoNew decides between a new instance whose GroupId is 0 and
				// null.
				return autoNew ? new GetStudyAchievementReward() : null;
			}
			GetStudyAchievementReward sourceObj;
			GetStudyAchievementReward targetObj;
			sourceObj = (GetStudyAchievementReward)source;
			targetObj = target != null ? ((GetStudyAchievementReward)target) : new GetStudyAchievementReward();
			// An int is copied by value, so the target does not depend on the source afterwards.
			targetObj.@GroupId = sourceObj.@GroupId;
			return targetObj;
		}
		public static bool ObjectEqualsGetStudyAchievementReward(object obj1, object obj2)
		{
			GetStudyAchievementReward data1;
			GetStudyAchievementReward data2;
			data1 = (GetStudyAchievementReward)obj1;
			data2 = (GetStudyAchievementReward)obj2;
			if(data1 == null && data2 == null)
			{
				return true;
			}
			if(data1 == null || data2 == null)
			{
				return false;
			}
			// For example, GroupId 4 against 5 returns false here, while two non-null requests
			// with 4 are equal.
			if(data1.@GroupId != data2.@GroupId)
				return false;
			return true;
		}
		public static void ExchangeGetStudyAchievementReward(object obj, Melvitor.IExchange ex)
		{
			GetStudyAchievementReward data;
			data = (GetStudyAchievementReward)obj;
			if(data == null)
			{
				return;
			}
			// The exchanger's returned object is unboxed back to int.
			data.@GroupId = (int)ex.Exchange("GroupId", data.@GroupId);
		}
	}
}
