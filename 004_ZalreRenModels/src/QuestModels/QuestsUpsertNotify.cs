/*
 * Message carrying an ordered list of PlayerQuest objects. Its static read, write, clone, compare
 * and exchange routines pass each quest to QuestModelFormatter.PlayerQuestTypeInfo. Apart from its
 * type, it has the same shape as QuestsUpdateNotify, and each must be edited separately.
 */
using System.Collections.Generic;
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.QuestModels
{
	public class QuestsUpsertNotify
	{
		public System.Collections.Generic.List<ZalreRen.Models.QuestModels.PlayerQuest> Quests = new System.Collections.Generic.List<ZalreRen.Models.QuestModels.PlayerQuest>();
		#region GetObject

		#endregion
		/// <summary>
		/// 读取QuestsUpsertNotify
		/// </summary>
		public static object ReadQuestsUpsertNotify(IDataReader reader)
		{
			var value = new QuestsUpsertNotify(); 
			// Each node read becomes one quest appended to the initializer's list, keeping node
			// order.
			foreach(var item in reader.Nodes("Quests"))
			{
				
				value.Quests.Add((ZalreRen.Models.QuestModels.PlayerQuest)QuestModelFormatter.PlayerQuestTypeInfo.Read(item));
					
		}
			return value; 
		}
		/// <summary>
		/// 写入QuestsUpsertNotify
		/// </summary>
		public static void WriteQuestsUpsertNotify(IDataWriter writer, object value)
		{
			var obj = (QuestsUpsertNotify)value; 
			// Nothing is written for a null message, while a null Quests list becomes a "Quests"
			// node with zero items.
			if(obj == null)return;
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
		/// 复制QuestsUpsertNotify
		/// </summary>
		public static object CloneQuestsUpsertNotify(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new QuestsUpsertNotify();
				}
				else
				{
					return null;
				}
			}
			else
			{
				var obj = (QuestsUpsertNotify)source;
				// An existing target is reused and its list is cleared before refilling, so none
				// of its earlier quests remain.
				var value = target != null ? (QuestsUpsertNotify)target : new QuestsUpsertNotify();
				value.Quests.Clear();
				foreach(var item in obj.Quests)
				{
					value.Quests.Add((ZalreRen.Models.QuestModels.PlayerQuest)QuestModelFormatter.PlayerQuestTypeInfo.Clone(item, null, autoNew));
				}
				return value;
			}
		}
		/// <summary>
		/// 对象比较QuestsUpsertNotify
		/// </summary>
		public static bool ObjectEqualsQuestsUpsertNotify(object obj1, object obj2)
		{
			var v1 = (QuestsUpsertNotify)obj1;
			var v2 = (QuestsUpsertNotify)obj2;
			if(v1 == null && v2 == null)return true;
			if(v1 == null || v2 == null)return false;
			// Different lengths return false at once; equal lengths are then checked quest by
			// quest in order.
			if(v1.Quests.Count != v2.Quests.Count)return false;
			for(int i=0;i<v1.Quests.Count;i++)
			{
				if(!QuestModelFormatter.PlayerQuestTypeInfo.ObjectEquals(v1.Quests[i],v2.Quests[i]))return false;
			}
			return true;
		}
		/// <summary>
		/// 交换值QuestsUpsertNotify
		/// </summary>
		public static void ExchangeQuestsUpsertNotify(object obj, IExchange ex)
		{
			var value = (QuestsUpsertNotify)obj;
			if(value == null)return;
			// The returned list, which may be a different instance, replaces Quests.
			value.Quests = (System.Collections.Generic.List<ZalreRen.Models.QuestModels.PlayerQuest>)ex.Exchange("Quests",value.Quests);
		}

	}
}
