/*
 * Describes one scheduled activity as a data record: id, name, description, start time and
 * duration as strings, weekday numbers, a level limit, up to two quest keys that must be
 * completed, reward items, an icon and reward texts. Static helpers move all fourteen fields
 * through the Melvitor data layer in one fixed order. Read and Write use matching node names, and
 * Clone, ObjectEquals and Exchange follow the same order. The two list fields, ActivityWeek and
 * RewardItems, start empty through their initializers; Read and Clone fill those lists in place.
 * Reward items are delegated to InventoryModelFormatter.PlayerInventoryItemTypeInfo for reading,
 * writing, cloning and comparison. TaskCondition and TaskCondition1 hold only keys, which
 * GetTaskConditionObject and GetTaskCondition1Object turn into QuestInfo objects through
 * DataStorage at call time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 日程DBTable
    /// </summary>
	public class ActivityValendarInfo
    {
		/// <summary>
		/// 日程ID
		/// </summary>
		public int ActivityID;

		/// <summary>
		/// 日程名称
		/// </summary>
		public string ActivityName;

		/// <summary>
		/// 日程描述
		/// </summary>
		public string ActivityDesc;

		/// <summary>
		/// 活动开始时间
		/// </summary>
		public string ActivityTime;

		/// <summary>
		/// 持续时间
		/// </summary>
		public string ActivityDuration;

		/// <summary>
		/// 每周星期几
		/// </summary>
		public List<int> ActivityWeek = new List<int>();

		/// <summary>
		/// 等级限制
		/// </summary>
		public int LimitLevel;

		/// <summary>
		/// 等级限制描述
		/// </summary>
		public string LimitLevelDesc;

		/// <summary>
		/// 任务激活条件第一个（参见任务表主键ID)没有完成该任务则无法激活
		/// </summary>
		public string TaskCondition;

		/// <summary>
		/// 奖励道具列表
		/// </summary>
		public List<InventoryModels.PlayerInventoryItem> RewardItems = new List<InventoryModels.PlayerInventoryItem>();

		/// <summary>
		/// 活动icon
		/// </summary>
		public string ActivityIcon;

		/// <summary>
		/// 任务激活条件第二个（参加任务表主键ID)没有完成该任务则无法激活
		/// </summary>
		public string TaskCondition1;

		/// <summary>
		/// 奖励字符串
		/// </summary>
		public string RewardTxt;

		/// <summary>
		/// 奖励描述
		/// </summary>
		public string RewardDesc;

        /// <summary>
        /// 第一个任务激活条件操作
        /// </summary>
		public ZalreRen.Models.QuestModels.QuestInfo GetTaskConditionObject() { return Melvitor.DataStorage.GetObject(TaskCondition, typeof(ZalreRen.Models.QuestModels.QuestInfo)) as ZalreRen.Models.QuestModels.QuestInfo; }

        /// <summary>
        /// 第二个任务激活条件操作
        /// </summary>
		public ZalreRen.Models.QuestModels.QuestInfo GetTaskCondition1Object() { return Melvitor.DataStorage.GetObject(TaskCondition1, typeof(ZalreRen.Models.QuestModels.QuestInfo)) as ZalreRen.Models.QuestModels.QuestInfo; }


		#region Serialize Methods

		/// <summary>
		/// 读取
		/// </summary>
		/// <param name="reader">数据读取器</param>
		/// <returns>读取的对象</returns>
		public static object ReadActivityValendarInfo(Melvitor.IDataReader reader)
        {
            // A new record is filled from nodes whose names match the field names, in the same
            // order Write emits them.
            ActivityValendarInfo value = new ActivityValendarInfo();
			value.ActivityID = Melvitor.ObjectType.ReadInt32(reader.Node("ActivityID"));
			value.ActivityName = Melvitor.ObjectType.ReadString(reader.Node("ActivityName"));
			value.ActivityDesc = Melvitor.ObjectType.ReadString(reader.Node("ActivityDesc"));
			// ActivityTime and ActivityDuration are kept as raw strings; no time parsing happens
			// in this class, so their format is whatever the data holds.
			value.ActivityTime = Melvitor.ObjectType.ReadString(reader.Node("ActivityTime"));
			value.ActivityDuration = Melvitor.ObjectType.ReadString(reader.Node("ActivityDuration"));
			// Weekday numbers are appended to the initializer's empty list, so a missing or empty
			// array gives an empty list, and the values are taken as stored, without any range
			// check.
			foreach (var item in reader.Nodes("ActivityWeek"))
			{
				value.ActivityWeek.Add(Melvitor.ObjectType.ReadInt32(item));
			}
			value.LimitLevel = Melvitor.ObjectType.ReadInt32(reader.Node("LimitLevel"));
			value.LimitLevelDesc = Melvitor.ObjectType.ReadString(reader.Node("LimitLevelDesc"));
			// Only the quest key is read here; resolving it to a QuestInfo is left to
			// GetTaskConditionObject.
			value.TaskCondition = Melvitor.ObjectType.ReadString(reader.Node("TaskCondition"));
			// Each reward entry is parsed by the inventory formatter and cast to
			// PlayerInventoryItem, in array order.
			foreach (var item in reader.Nodes("RewardItems"))
			{
				value.RewardItems.Add((InventoryModels.PlayerInventoryItem)InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(item));
			}
			value.ActivityIcon = Melvitor.ObjectType.ReadString(reader.Node("ActivityIcon"));
			value.TaskCondition1 = Melvitor.ObjectType.ReadString(reader.Node("TaskCondition1"));
			value.RewardTxt = Melvitor.ObjectType.ReadString(reader.Node("RewardTxt"));
			value.RewardDesc = Melvitor.ObjectType.ReadString(reader.Node("RewardDesc"));
            return value;
        }

		/// <summary>
		/// 写入
		/// </summary>
		/// <param name="writer">数据写入器</param>
		/// <param name="value">需要写入的对象</param>
		public static void WriteActivityValendarInfo(Melvitor.IDataWriter writer, object value)
        {
            // When value is null or not this type, the method returns before writing any of the
            // fourteen nodes.
            ActivityValendarInfo target = value as ActivityValendarInfo;
            if (target == null)
            {
                return;
            }
			Melvitor.ObjectType.WriteInt32(writer.Node("ActivityID"), target.ActivityID);
			Melvitor.ObjectType.WriteString(writer.Node("ActivityName"), target.ActivityName);
			Melvitor.ObjectType.WriteString(writer.Node("ActivityDesc"), target.ActivityDesc);
			Melvitor.ObjectType.WriteString(writer.Node("ActivityTime"), target.ActivityTime);
			Melvitor.ObjectType.WriteString(writer.Node("ActivityDuration"), target.ActivityDuration);
			// A null weekday list is written as an empty array, so after a round trip it reads
			// back as an empty list, not null.
			if (target.ActivityWeek != null)
			{
				// The array is opened with its final length; for weekdays [1, 3, 5] this is
				// Nodes("ActivityWeek", 3), then three Item() calls, then Finish.
				var array = writer.Nodes("ActivityWeek", target.ActivityWeek.Count);
				foreach (var item in target.ActivityWeek)
				{
					Melvitor.ObjectType.WriteInt32(array.Item(), item);
				}
				array.Finish();
			}
			else
			{
				writer.Nodes("ActivityWeek", 0).Finish();
			}
			Melvitor.ObjectType.WriteInt32(writer.Node("LimitLevel"), target.LimitLevel);
			Melvitor.ObjectType.WriteString(writer.Node("LimitLevelDesc"), target.LimitLevelDesc);
			Melvitor.ObjectType.WriteString(writer.Node("TaskCondition"), target.TaskCondition);
			// RewardItems follows the same pattern as ActivityWeek: a null list becomes an empty
			// array, and a non-null one is written item by item through the inventory formatter.
			if (target.RewardItems != null)
			{
				var array = writer.Nodes("RewardItems", target.RewardItems.Count);
				foreach (var item in target.RewardItems)
				{
					InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(array.Item(), item);
				}
				array.Finish();
			}
			else
			{
				writer.Nodes("RewardItems", 0).Finish();
			}
			Melvitor.ObjectType.WriteString(writer.Node("ActivityIcon"), target.ActivityIcon);
			Melvitor.ObjectType.WriteString(writer.Node("TaskCondition1"), target.TaskCondition1);
			Melvitor.ObjectType.WriteString(writer.Node("RewardTxt"), target.RewardTxt);
			// The trailing string fields are written last, matching the order of the last four
			// reads in Read.
			Melvitor.ObjectType.WriteString(writer.Node("RewardDesc"), target.RewardDesc);
        }

		#endregion //Serialize Methods

		#region Deserialize Methods

		/// <summary>
		/// 克隆
		/// </summary>
		/// <param name="source">源对象</param>
		/// <param name="target">目标对象，如果目标对象为空，则创建一个新的</param>
		/// <param name="autoNew">如源对象为空，是否创建一个新的对象</param>
		/// <returns>操作后的对象</returns>
		public static object CloneActivityValendarInfo(object source, object target, bool autoNew)
        {
            // A null source gives a default record, with empty lists and null strings, or null
            // itself, depending on autoNew.
            if (source == null)
            {
                if (autoNew)
                {
                    return new ActivityValendarInfo();
                }
                else
                {
                    return null;
                }
            }

            ActivityValendarInfo src = source as ActivityValendarInfo;
            // A supplied target is updated in place and returned, so its existing list objects are
            // kept and refilled rather than replaced.
            ActivityValendarInfo tar = target != null ? target as ActivityValendarInfo : new ActivityValendarInfo();

			tar.ActivityID = src.ActivityID;
			tar.ActivityName = src.ActivityName;
			tar.ActivityDesc = src.ActivityDesc;
			tar.ActivityTime = src.ActivityTime;
			tar.ActivityDuration = src.ActivityDuration;
			// Clearing before the copy keeps weekdays already in the target from surviving next to
			// the copied ones.
			tar.ActivityWeek.Clear();
			foreach (var item in src.ActivityWeek)
			{
				tar.ActivityWeek.Add(item); 
			}
			tar.LimitLevel = src.LimitLevel;
			tar.LimitLevelDesc = src.LimitLevelDesc;
			tar.TaskCondition = src.TaskCondition;
			// The reward list is cleared and rebuilt the same way, so the target ends up with
			// exactly the source's items, in source order.
			tar.RewardItems.Clear();
			foreach (var item in src.RewardItems)
			{
				// Each reward is cloned separately with a null target, giving the copy its own
				// item objects; autoNew is passed on to the item clone.
				tar.RewardItems.Add((InventoryModels.PlayerInventoryItem)InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew)); 
			}
			tar.ActivityIcon = src.ActivityIcon;
			tar.TaskCondition1 = src.TaskCondition1;
			tar.RewardTxt = src.RewardTxt;
			tar.RewardDesc = src.RewardDesc;
            return tar;
        }

		/// <summary>
		/// 是否相等
		/// </summary>
		/// <param name="obj1">对象1</param>
		/// <param name="obj2">对象2</param>
		/// <returns></returns>
		public static bool ObjectEqualsActivityValendarInfo(object obj1, object obj2)
        {
            ActivityValendarInfo v1 = obj1 as ActivityValendarInfo;
            ActivityValendarInfo v2 = obj2 as ActivityValendarInfo;

            // Two nulls are equal; an object of another type becomes null through the as cast and
            // is handled like null.
            if (v1 == null && v2 == null)
            {
                return true;
            }

            if (v1 == null || v2 == null)
            {
                return false;
            }
			// Fields are compared in declaration order, and the method returns false at the first
			// mismatch.
			if (v1.ActivityID != v2.ActivityID) return false;
			if (v1.ActivityName != v2.ActivityName) return false;
			if (v1.ActivityDesc != v2.ActivityDesc) return false;
			if (v1.ActivityTime != v2.ActivityTime) return false;
			if (v1.ActivityDuration != v2.ActivityDuration) return false;
			// Weekday lists must match in length and position, so [1, 3] and [3, 1] are unequal,
			// even though they name the same days.
			if (v1.ActivityWeek.Count != v2.ActivityWeek.Count) return false;
			for (int i = 0; i < v1.ActivityWeek.Count; i++ )
			{
				if (v1.ActivityWeek[i] != v2.ActivityWeek[i]) return false;
			}
			if (v1.LimitLevel != v2.LimitLevel) return false;
			if (v1.LimitLevelDesc != v2.LimitLevelDesc) return false;
			if (v1.TaskCondition != v2.TaskCondition) return false;
			// Rewards are compared pairwise by index through the inventory formatter, so both
			// their order and their item contents matter.
			if (v1.RewardItems.Count != v2.RewardItems.Count) return false;
			for (int i = 0; i < v1.RewardItems.Count; i++ )
			{
				if (!InventoryModels.InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(v1.RewardItems[i], v2.RewardItems[i])) return false;
			}
			if (v1.ActivityIcon != v2.ActivityIcon) return false;
			if (v1.TaskCondition1 != v2.TaskCondition1) return false;
			if (v1.RewardTxt != v2.RewardTxt) return false;
			// String fields use value comparison, so separately loaded records with the same text
			// are equal.
			if (v1.RewardDesc != v2.RewardDesc) return false;
            return true;
        }

		/// <summary>
		/// 导出
		/// </summary>
		/// <param name="obj">对象</param>
		/// <param name="ex">导出器</param>
		public static void ExchangeActivityValendarInfo(object obj, Melvitor.IExchange ex)
        {
            ActivityValendarInfo value = obj as ActivityValendarInfo;
            if (value == null)
            {
                return;
            }
			// Every field, including both lists, is replaced by the exchanger's result cast back
			// to its declared type, so the lists become whatever objects the exchanger returns.
			value.ActivityID = (int)(ex.Exchange("ActivityID", value.ActivityID));
			value.ActivityName = (string)(ex.Exchange("ActivityName", value.ActivityName));
			value.ActivityDesc = (string)(ex.Exchange("ActivityDesc", value.ActivityDesc));
			value.ActivityTime = (string)(ex.Exchange("ActivityTime", value.ActivityTime));
			value.ActivityDuration = (string)(ex.Exchange("ActivityDuration", value.ActivityDuration));
			// The weekday list reference itself is replaced, so any caller holding the old list
			// will no longer see changes made to the record.
			value.ActivityWeek = (List<int>)(ex.Exchange("ActivityWeek", value.ActivityWeek));
			value.LimitLevel = (int)(ex.Exchange("LimitLevel", value.LimitLevel));
			value.LimitLevelDesc = (string)(ex.Exchange("LimitLevelDesc", value.LimitLevelDesc));
			value.TaskCondition = (string)(ex.Exchange("TaskCondition", value.TaskCondition));
			// The same reference replacement applies to RewardItems: the record keeps whatever
			// list object the exchanger hands back.
			value.RewardItems = (List<InventoryModels.PlayerInventoryItem>)(ex.Exchange("RewardItems", value.RewardItems));
			value.ActivityIcon = (string)(ex.Exchange("ActivityIcon", value.ActivityIcon));
			value.TaskCondition1 = (string)(ex.Exchange("TaskCondition1", value.TaskCondition1));
			value.RewardTxt = (string)(ex.Exchange("RewardTxt", value.RewardTxt));
			value.RewardDesc = (string)(ex.Exchange("RewardDesc", value.RewardDesc));
        }

		#endregion //Deserialize Methods
    }
}
