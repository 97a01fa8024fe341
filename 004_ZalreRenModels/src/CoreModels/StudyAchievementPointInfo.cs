/*
 * Configures a study point: group, place key, cost range, base wait time and two reward keys.
 * Three helper methods turn the string keys into config objects through DataStorage, while the
 * static routines read, write, copy, compare and exchange all seven fields under matching node
 * names. Only the keys are stored, so a copy or comparison never touches the objects they name.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public partial class StudyAchievementPointInfo
	{
		public int GroupId;

		/// <summary>
		/// Key of a StudyAchievementPlaceInfo, resolved by GetPlaceObject.
		/// </summary>
		public string Place;
		public int MinCost;
		public int MaxCost;

		public int BaseWaitTime;

		/// <summary>
		/// Key of a RewardStrategyInfo, resolved by GetRewardObject.
		/// </summary>
		public string Reward;

		/// <summary>
		/// Key of a RewardPool, resolved by GetReward2Object; it names a different config type than
		/// Reward.
		/// </summary>
		public string Reward2;


		/// <summary>
		/// Each helper looks its key up anew on every call and yields null when the stored object
		/// is not of the expected type.
		/// </summary>
		public StudyAchievementPlaceInfo GetPlaceObject() => DataStorage.GetObject(Place, typeof(StudyAchievementPlaceInfo)) as StudyAchievementPlaceInfo;
		public RewardStrategyInfo GetRewardObject() => DataStorage.GetObject(Reward, typeof(RewardStrategyInfo)) as RewardStrategyInfo;
		public RewardPool GetReward2Object() => DataStorage.GetObject(Reward2, typeof(RewardPool)) as RewardPool;



		public static object ReadStudyAchievementPointInfo(Melvitor.IDataReader reader)
		{
			StudyAchievementPointInfo obj = new StudyAchievementPointInfo();
			obj.GroupId = ObjectType.ReadInt32(reader.Node("GroupId"));
			obj.Place = ObjectType.ReadString(reader.Node("Place"));
			obj.MinCost = ObjectType.ReadInt32(reader.Node("MinCost"));
			obj.MaxCost = ObjectType.ReadInt32(reader.Node("MaxCost"));
			obj.BaseWaitTime = ObjectType.ReadInt32(reader.Node("BaseWaitTime"));
			obj.Reward = ObjectType.ReadString(reader.Node("Reward"));
			obj.Reward2 = ObjectType.ReadString(reader.Node("Reward2"));
			return obj;
		}
		public static void WriteStudyAchievementPointInfo(Melvitor.IDataWriter writer, object value)
		{
			StudyAchievementPointInfo vObj = (StudyAchievementPointInfo)value;
			// A null value writes no nodes at all.
			if (vObj == null)
				return;
			ObjectType.WriteInt32(writer.Node("GroupId"), vObj.GroupId);
			ObjectType.WriteString(writer.Node("Place"), vObj.Place);
			ObjectType.WriteInt32(writer.Node("MinCost"), vObj.MinCost);
			ObjectType.WriteInt32(writer.Node("MaxCost"), vObj.MaxCost);
			ObjectType.WriteInt32(writer.Node("BaseWaitTime"), vObj.BaseWaitTime);
			ObjectType.WriteString(writer.Node("Reward"), vObj.Reward);
			ObjectType.WriteString(writer.Node("Reward2"), vObj.Reward2);
		}
		public static object CloneStudyAchievementPointInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new StudyAchievementPointInfo() : null;
			}
			StudyAchievementPointInfo vSource = (StudyAchievementPointInfo)source;
			StudyAchievementPointInfo vTarget = target != null ? (StudyAchievementPointInfo)target : new StudyAchievementPointInfo();
			vTarget.GroupId = vSource.GroupId;
			// Only the key strings are copied, so the clone names the same place and rewards
			// without copying them.
			vTarget.Place = vSource.Place;
			vTarget.MinCost = vSource.MinCost;
			vTarget.MaxCost = vSource.MaxCost;
			vTarget.BaseWaitTime = vSource.BaseWaitTime;
			vTarget.Reward = vSource.Reward;
			vTarget.Reward2 = vSource.Reward2;
			return vTarget;
		}
		public static bool ObjectEqualsStudyAchievementPointInfo(object obj1, object obj2)
		{
			StudyAchievementPointInfo o1 = (StudyAchievementPointInfo)obj1;
			StudyAchievementPointInfo o2 = (StudyAchievementPointInfo)obj2;
			if (o1 == null || o2 == null)
				return o1 == null && o2 == null;
			// 比较成员数据
			if (o1.GroupId != o2.GroupId)
				return false;
			if (o1.Place != o2.Place)
				return false;
			if (o1.MinCost != o2.MinCost)
				return false;
			if (o1.MaxCost != o2.MaxCost)
				return false;
			if (o1.BaseWaitTime != o2.BaseWaitTime)
				return false;
			// Reward keys are compared by text, not by resolving them.
			if (o1.Reward != o2.Reward)
				return false;
			if (o1.Reward2 != o2.Reward2)
				return false;
			return true;
		}
		public static void ExchangeStudyAchievementPointInfo(object obj, IExchange ex)
		{
			StudyAchievementPointInfo vObj = (StudyAchievementPointInfo)obj;
			if (vObj == null)
				return;
			// 交换成员数据
			vObj.GroupId = (int)ex.Exchange("GroupId", vObj.GroupId);
			vObj.Place = (string)ex.Exchange("Place", vObj.Place);
			vObj.MinCost = (int)ex.Exchange("MinCost", vObj.MinCost);
			vObj.MaxCost = (int)ex.Exchange("MaxCost", vObj.MaxCost);
			vObj.BaseWaitTime = (int)ex.Exchange("BaseWaitTime", vObj.BaseWaitTime);
			vObj.Reward = (string)ex.Exchange("Reward", vObj.Reward);
			vObj.Reward2 = (string)ex.Exchange("Reward2", vObj.Reward2);
		}
	}
}
