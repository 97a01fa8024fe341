/*
 * A weighted reference to one quest: Quest is a key looked up in DataStorage and Weight is an
 * integer. Static routines read, write, copy, compare and exchange the two fields by name.
 */
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.QuestModels
{
	public class QuestPoolCell
	{
		public string Quest;
		public int Weight;
		#region GetObject
		/// <summary>
		/// Returns null when the key finds nothing of type QuestInfo, because of the as-cast.
		/// </summary>
		public ZalreRen.Models.QuestModels.QuestInfo GetQuestObject()
		{
			return DataStorage.GetObject(Quest,typeof(ZalreRen.Models.QuestModels.QuestInfo)) as ZalreRen.Models.QuestModels.QuestInfo;
		}

		#endregion
		/// <summary>
		/// 读取QuestPoolCell
		/// </summary>
		public static object ReadQuestPoolCell(IDataReader reader)
		{
			var value = new QuestPoolCell(); 
			value.Quest = ObjectType.ReadString(reader.Node("Quest"));
			value.Weight = ObjectType.ReadInt32(reader.Node("Weight"));
			return value; 
		}
		/// <summary>
		/// 写入QuestPoolCell
		/// </summary>
		public static void WriteQuestPoolCell(IDataWriter writer, object value)
		{
			var obj = (QuestPoolCell)value; 
			// A null cell writes neither node.
			if(obj == null)return;
			ObjectType.WriteString(writer.Node("Quest"), obj.Quest);
			ObjectType.WriteInt32(writer.Node("Weight"), obj.Weight);
					
		}
		/// <summary>
		/// 复制QuestPoolCell
		/// </summary>
		public static object CloneQuestPoolCell(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new QuestPoolCell();
				}
				else
				{
					return null;
				}
			}
			else
			{
				var obj = (QuestPoolCell)source;
				// Both fields are either values or immutable strings, so plain assignment makes a
				// full copy; a supplied target is overwritten in place and returned.
				var value = target != null ? (QuestPoolCell)target : new QuestPoolCell();
				value.Quest = obj.Quest;
				value.Weight = obj.Weight;
				return value;
			}
		}
		/// <summary>
		/// 对象比较QuestPoolCell
		/// </summary>
		public static bool ObjectEqualsQuestPoolCell(object obj1, object obj2)
		{
			var v1 = (QuestPoolCell)obj1;
			var v2 = (QuestPoolCell)obj2;
			if(v1 == null && v2 == null)return true;
			if(v1 == null || v2 == null)return false;
			// Strings compare by value, so two separate cells holding the same key and a weight of
			// 10 are equal.
			if(v1.Quest != v2.Quest)return false;
			if(v1.Weight != v2.Weight)return false;
			return true;
		}
		/// <summary>
		/// 交换值QuestPoolCell
		/// </summary>
		public static void ExchangeQuestPoolCell(object obj, IExchange ex)
		{
			var value = (QuestPoolCell)obj;
			if(value == null)return;
			value.Quest = (string)ex.Exchange("Quest",value.Quest);
			value.Weight = (int)ex.Exchange("Weight",value.Weight);
		}

	}
}
