/*
 * Message carrying an ordered list of PlayerQuest objects, with static routines to read, write,
 * clone, compare and exchange it; each routine hands single quests to
 * QuestModelFormatter.PlayerQuestTypeInfo. Its field and routines match QuestsUpsertNotify, and
 * the two differ only by type, so a change to one does not reach the other.
 */
using System.Collections.Generic;
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.QuestModels
{
	public class QuestsUpdateNotify
	{
		public System.Collections.Generic.List<ZalreRen.Models.QuestModels.PlayerQuest> Quests = new System.Collections.Generic.List<ZalreRen.Models.QuestModels.PlayerQuest>();
		#region GetObject

		#endregion
		/// <summary>
		/// 读取QuestsUpdateNotify
		/// </summary>
		public static object ReadQuestsUpdateNotify(IDataReader reader)
		{
			var value = new QuestsUpdateNotify(); 
			// Quests are appended in node order to the list made by the field initializer.
			foreach(var item in reader.Nodes("Quests"))
			{
				
				value.Quests.Add((ZalreRen.Models.QuestModels.PlayerQuest)QuestModelFormatter.PlayerQuestTypeInfo.Read(item));
					
		}
			return value; 
		}
		/// <summary>
		/// 写入QuestsUpdateNotify
		/// </summary>
		public static void WriteQuestsUpdateNotify(IDataWriter writer, object value)
		{
			var obj = (QuestsUpdateNotify)value; 
			if(obj == null)return;
			// A null message writes nothing, while a null list is still written as an empty
			// "Quests" node.
			if(obj.Quests != null)
			{
				var item = writer.Nodes("Quests", obj.Quests.Count);
				foreach(var value1 in obj.Quests)
				{
					QuestModelFormatter.PlayerQuestTypeInfo.Write(item.Item(), value1);
				}
				item.Finish();
			}
			else
			{
				writer.Nodes("Quests", 0).Finish();
			}
					
		}
		/// <summary>
		/// 复制QuestsUpdateNotify
		/// </summary>
		public static object CloneQuestsUpdateNotify(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new QuestsUpdateNotify();
				}
				else
				{
					return null;
				}
			}
			else
			{
				var obj = (QuestsUpdateNotify)source;
				var value = target != null ? (QuestsUpdateNotify)target : new QuestsUpdateNotify();
				// Copying 2 quests into a target that held 4 leaves it with exactly 2, each a
				// nested clone made with a null target.
				value.Quests.Clear();
				foreach(var item in obj.Quests)
				{
					value.Quests.Add((ZalreRen.Models.QuestModels.PlayerQuest)QuestModelFormatter.PlayerQuestTypeInfo.Clone(item, null, autoNew));
				}
				return value;
			}
		}
		/// <summary>
		/// 对象比较QuestsUpdateNotify
		/// </summary>
		public static bool ObjectEqualsQuestsUpdateNotify(object obj1, object obj2)
		{
			var v1 = (QuestsUpdateNotify)obj1;
			var v2 = (QuestsUpdateNotify)obj2;
			if(v1 == null && v2 == null)return true;
			if(v1 == null || v2 == null)return false;
			// Length is checked first, then quests are compared pairwise by index through the
			// type-info comparer.
			if(v1.Quests.Count != v2.Quests.Count)return false;
			for(int i=0;i<v1.Quests.Count;i++)
			{
				if(!QuestModelFormatter.PlayerQuestTypeInfo.ObjectEquals(v1.Quests[i],v2.Quests[i]))return false;
			}
			return true;
		}
		/// <summary>
		/// 交换值QuestsUpdateNotify
		/// </summary>
		public static void ExchangeQuestsUpdateNotify(object obj, IExchange ex)
		{
			var value = (QuestsUpdateNotify)obj;
			if(value == null)return;
			// The exchange may return a different list, which replaces Quests.
			value.Quests = (System.Collections.Generic.List<ZalreRen.Models.QuestModels.PlayerQuest>)ex.Exchange("Quests",value.Quests);
		}

	}
}
