/*
 * Describes the start of a study for a group: a group id and the item spent, with static routines
 * that read, write, copy, compare and exchange both fields. The cost item is a nested object, so
 * every routine hands it to CoreModelFormatter.ItemOperatorAgrTypeInfo instead of handling its
 * fields itself.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.CoreModels
{
	/// <summary>
	/// 开始研修效果
	/// </summary>
	public partial class StartStudyAchievement
	{
		public int GroupId;
		public ItemOperatorAgr CostItem;
	}

	/// <summary>
	/// 开始研修效果
	/// </summary>
	public partial class StartStudyAchievement
	{
		public static object ReadStartStudyAchievement(IDataReader reader)
		{
			StartStudyAchievement obj = new StartStudyAchievement();
			obj.GroupId = ObjectType.ReadInt32(reader.Node("GroupId"));
			// CostItem is read from its own child node, so its fields sit one level below GroupId.
			obj.CostItem = (ItemOperatorAgr)CoreModelFormatter.ItemOperatorAgrTypeInfo.Read(reader.Node("CostItem"));
			return obj;
		}
		public static void WriteStartStudyAchievement(IDataWriter writer, object value)
		{
			StartStudyAchievement vObj = (StartStudyAchievement)value;
			if (vObj == null)
				return;
			ObjectType.WriteInt32(writer.Node("GroupId"), vObj.GroupId);
			CoreModelFormatter.ItemOperatorAgrTypeInfo.Write(writer.Node("CostItem"), vObj.CostItem);
		}
		public static object CloneStartStudyAchievement(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				return autoNew ? new StartStudyAchievement() : null;
			}
			StartStudyAchievement vSource = (StartStudyAchievement)source;
			StartStudyAchievement vTarget = target != null ? (StartStudyAchievement)target : new StartStudyAchievement();
			vTarget.GroupId = vSource.GroupId;
			// CostItem is cloned with no target, so a reused target's old CostItem is replaced by
			// the result rather than filled in.
			vTarget.CostItem = (ItemOperatorAgr)CoreModelFormatter.ItemOperatorAgrTypeInfo.Clone(vSource.CostItem, null, autoNew);
			return vTarget;
		}
		public static bool ObjectEqualsStartStudyAchievement(object obj1, object obj2)
		{
			StartStudyAchievement o1 = (StartStudyAchievement)obj1;
			StartStudyAchievement o2 = (StartStudyAchievement)obj2;
			if (o1 == null || o2 == null)
				return o1 == null && o2 == null;
			// 比较成员数据
			if (o1.GroupId != o2.GroupId)
				return false;
			// Equality of the cost item is left to its type info, so this result depends on how
			// that type compares.
			if (!CoreModelFormatter.ItemOperatorAgrTypeInfo.ObjectEquals(o1.CostItem, o2.CostItem))
				return false;
			return true;
		}
		public static void ExchangeStartStudyAchievement(object obj, IExchange ex)
		{
			StartStudyAchievement vObj = (StartStudyAchievement)obj;
			if (vObj == null)
				return;
			// 交换成员数据
			vObj.GroupId = (int)ex.Exchange("GroupId", vObj.GroupId);
			vObj.CostItem = (ItemOperatorAgr)ex.Exchange("CostItem", vObj.CostItem);
		}
	}
}
