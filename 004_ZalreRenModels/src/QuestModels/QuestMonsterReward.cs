/*
 * Holds a quest key plus an ordered list of monster-reward conditions, and supplies the static
 * read, write, clone, compare and exchange routines that the formatter calls for this type. Each
 * routine hands every condition to QuestModelFormatter.ConditionMonsterRewardTypeInfo. A change to
 * this type's fields must therefore be mirrored in all five routines.
 */
using System.Collections.Generic;
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.QuestModels
{
	public class QuestMonsterReward
	{
		public string Quest;
		public System.Collections.Generic.List<ZalreRen.Models.QuestModels.ConditionMonsterReward> Conditions = new System.Collections.Generic.List<ZalreRen.Models.QuestModels.ConditionMonsterReward>();
		#region GetObject
		/// <summary>
		/// Looks up Quest as a key in DataStorage; the as-cast yields null when the stored object
		/// is not a QuestInfo.
		/// </summary>
		public ZalreRen.Models.QuestModels.QuestInfo GetQuestObject()
		{
			return DataStorage.GetObject(Quest,typeof(ZalreRen.Models.QuestModels.QuestInfo)) as ZalreRen.Models.QuestModels.QuestInfo;
		}

		#endregion
		/// <summary>
		/// 读取QuestMonsterReward
		/// </summary>
		public static object ReadQuestMonsterReward(IDataReader reader)
		{
			var value = new QuestMonsterReward(); 
			value.Quest = ObjectType.ReadString(reader.Node("Quest"));
			// Conditions are appended to the list made by the field initializer, so the result
			// keeps node order.
			foreach(var item in reader.Nodes("Conditions"))
			{
				
				value.Conditions.Add((ZalreRen.Models.QuestModels.ConditionMonsterReward)QuestModelFormatter.ConditionMonsterRewardTypeInfo.Read(item));
					
		}
			return value; 
		}
		/// <summary>
		/// 写入QuestMonsterReward
		/// </summary>
		public static void WriteQuestMonsterReward(IDataWriter writer, object value)
		{
			var obj = (QuestMonsterReward)value; 
			if(obj == null)return;
			ObjectType.WriteString(writer.Node("Quest"), obj.Quest);
			// A null list is still written as a "Conditions" node with zero items, so the node is
			// always present for a non-null object.
			if(obj.Conditions != null)
			{
				var item = writer.Nodes("Conditions", obj.Conditions.Count);
				foreach(var value1 in obj.Conditions)
				{
					QuestModelFormatter.ConditionMonsterRewardTypeInfo.Write(item.Item(), value1);
				}
				item.Finish();
			}
			else
			{
				writer.Nodes("Conditions", 0).Finish();
			}
					
		}
		/// <summary>
		/// 复制QuestMonsterReward
		/// </summary>
		public static object CloneQuestMonsterReward(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new QuestMonsterReward();
				}
				else
				{
					return null;
				}
			}
			else
			{
				var obj = (QuestMonsterReward)source;
				// A supplied target is reused and its old conditions are cleared first, so copying
				// 2 conditions into a target holding 5 leaves exactly 2.
				var value = target != null ? (QuestMonsterReward)target : new QuestMonsterReward();
				value.Quest = obj.Quest;
				value.Conditions.Clear();
				foreach(var item in obj.Conditions)
				{
					value.Conditions.Add((ZalreRen.Models.QuestModels.ConditionMonsterReward)QuestModelFormatter.ConditionMonsterRewardTypeInfo.Clone(item, null, autoNew));
				}
				return value;
			}
		}
		/// <summary>
		/// 对象比较QuestMonsterReward
		/// </summary>
		public static bool ObjectEqualsQuestMonsterReward(object obj1, object obj2)
		{
			var v1 = (QuestMonsterReward)obj1;
			var v2 = (QuestMonsterReward)obj2;
			if(v1 == null && v2 == null)return true;
			if(v1 == null || v2 == null)return false;
			if(v1.Quest != v2.Quest)return false;
			// Lists of different lengths fail here before any element is compared. Otherwise
			// elements are matched pairwise by index, so order matters.
			if(v1.Conditions.Count != v2.Conditions.Count)return false;
			for(int i=0;i<v1.Conditions.Count;i++)
			{
				if(!QuestModelFormatter.ConditionMonsterRewardTypeInfo.ObjectEquals(v1.Conditions[i],v2.Conditions[i]))return false;
			}
			return true;
		}
		/// <summary>
		/// 交换值QuestMonsterReward
		/// </summary>
		public static void ExchangeQuestMonsterReward(object obj, IExchange ex)
		{
			var value = (QuestMonsterReward)obj;
			if(value == null)return;
			// Each field goes through the exchange under its own name and is replaced by whatever
			// comes back.
			value.Quest = (string)ex.Exchange("Quest",value.Quest);
			value.Conditions = (System.Collections.Generic.List<ZalreRen.Models.QuestModels.ConditionMonsterReward>)ex.Exchange("Conditions",value.Conditions);
		}

	}
}
