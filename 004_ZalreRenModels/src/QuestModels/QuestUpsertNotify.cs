/*
 * Message carrying a single PlayerQuest, with static routines that read, write, clone, compare and
 * exchange it; each routine hands the quest itself to QuestModelFormatter.PlayerQuestTypeInfo.
 */
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.QuestModels
{
	public class QuestUpsertNotify
	{
		
		/// <summary>
		/// 任务
		/// </summary>
		public ZalreRen.Models.QuestModels.PlayerQuest Quest;

		#region GetObject

		#endregion
		/// <summary>
		/// 读取QuestUpsertNotify
		/// </summary>
		public static object ReadQuestUpsertNotify(IDataReader reader)
		{
			var value = new QuestUpsertNotify(); 
			value.Quest = (ZalreRen.Models.QuestModels.PlayerQuest)QuestModelFormatter.PlayerQuestTypeInfo.Read(reader.Node("Quest"));
			return value; 
		}
		/// <summary>
		/// 写入QuestUpsertNotify
		/// </summary>
		public static void WriteQuestUpsertNotify(IDataWriter writer, object value)
		{
			var obj = (QuestUpsertNotify)value; 
			// A null message writes no "Quest" node, but a null Quest is still handed to the
			// type-info writer.
			if(obj == null)return;
			QuestModelFormatter.PlayerQuestTypeInfo.Write(writer.Node("Quest"), obj.Quest);
					
		}
		/// <summary>
		/// 复制QuestUpsertNotify
		/// </summary>
		public static object CloneQuestUpsertNotify(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new QuestUpsertNotify();
				}
				else
				{
					return null;
				}
			}
			else
			{
				var obj = (QuestUpsertNotify)source;
				var value = target != null ? (QuestUpsertNotify)target : new QuestUpsertNotify();
				// A supplied target keeps its identity, but its Quest is replaced by a nested
				// clone made with a null target rather than reusing the target's earlier
				// PlayerQuest.
				value.Quest = (ZalreRen.Models.QuestModels.PlayerQuest)QuestModelFormatter.PlayerQuestTypeInfo.Clone(obj.Quest, null, autoNew);
				return value;
			}
		}
		/// <summary>
		/// 对象比较QuestUpsertNotify
		/// </summary>
		public static bool ObjectEqualsQuestUpsertNotify(object obj1, object obj2)
		{
			var v1 = (QuestUpsertNotify)obj1;
			var v2 = (QuestUpsertNotify)obj2;
			if(v1 == null && v2 == null)return true;
			if(v1 == null || v2 == null)return false;
			// Equality depends only on the quest, as judged by the type-info comparer.
			if(!QuestModelFormatter.PlayerQuestTypeInfo.ObjectEquals(v1.Quest, v2.Quest))return false;
			return true;
		}
		/// <summary>
		/// 交换值QuestUpsertNotify
		/// </summary>
		public static void ExchangeQuestUpsertNotify(object obj, IExchange ex)
		{
			var value = (QuestUpsertNotify)obj;
			if(value == null)return;
			// The exchanged result replaces Quest and must be a PlayerQuest or null to pass the
			// cast.
			value.Quest = (ZalreRen.Models.QuestModels.PlayerQuest)ex.Exchange("Quest",value.Quest);
		}

	}
}
