/*
 * Display data for a quest category: two strings and an integer sort key, with static routines
 * that read, write, copy, compare and exchange them by node name.
 */
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.QuestModels
{
	public class QuestTypeConstInfo
	{
		/// <summary>
		/// 任务类型
		/// </summary>
		public string Name;
		/// <summary>
		/// 副标题
		/// </summary>
		public string SubName;
		/// <summary>
		/// 排序
		/// </summary>
		public int SortIndex;
		#region GetObject
		#endregion
		/// <summary>
		/// 读取QuestTypeConstInfo
		/// </summary>
		public static object ReadQuestTypeConstInfo(IDataReader reader)
		{
			var value = new QuestTypeConstInfo(); 
			value.Name = ObjectType.ReadString(reader.Node("Name"));
			value.SubName = ObjectType.ReadString(reader.Node("SubName"));
			value.SortIndex = ObjectType.ReadInt32(reader.Node("SortIndex"));
			return value; 
		}
		/// <summary>
		/// 写入QuestTypeConstInfo
		/// </summary>
		public static void WriteQuestTypeConstInfo(IDataWriter writer, object value)
		{
			var obj = (QuestTypeConstInfo)value; 
			// A null object writes nothing, so none of the three nodes appear.
			if(obj == null)return;
			ObjectType.WriteString(writer.Node("Name"), obj.Name);
			ObjectType.WriteString(writer.Node("SubName"), obj.SubName);
			ObjectType.WriteInt32(writer.Node("SortIndex"), obj.SortIndex);
					
		}
		/// <summary>
		/// 复制QuestTypeConstInfo
		/// </summary>
		public static object CloneQuestTypeConstInfo(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new QuestTypeConstInfo();
				}
				else
				{
					return null;
				}
			}
			else
			{
				var obj = (QuestTypeConstInfo)source;
				// Strings are immutable and SortIndex is a value, so plain assignment yields an
				// independent copy; a supplied target is overwritten and returned.
				var value = target != null ? (QuestTypeConstInfo)target : new QuestTypeConstInfo();
				value.Name = obj.Name;
				value.SubName = obj.SubName;
				value.SortIndex = obj.SortIndex;
				return value;
			}
		}
		/// <summary>
		/// 对象比较QuestTypeConstInfo
		/// </summary>
		public static bool ObjectEqualsQuestTypeConstInfo(object obj1, object obj2)
		{
			var v1 = (QuestTypeConstInfo)obj1;
			var v2 = (QuestTypeConstInfo)obj2;
			if(v1 == null && v2 == null)return true;
			if(v1 == null || v2 == null)return false;
			// Fields compare by value in declaration order, so two entries that differ only in
			// SortIndex, such as 1 and 2, are unequal.
			if(v1.Name != v2.Name)return false;
			if(v1.SubName != v2.SubName)return false;
			if(v1.SortIndex != v2.SortIndex)return false;
			return true;
		}
		/// <summary>
		/// 交换值QuestTypeConstInfo
		/// </summary>
		public static void ExchangeQuestTypeConstInfo(object obj, IExchange ex)
		{
			var value = (QuestTypeConstInfo)obj;
			if(value == null)return;
			// Each exchange result is cast back to its field's type, so it must be a string for
			// the names and a boxed int for SortIndex.
			value.Name = (string)ex.Exchange("Name",value.Name);
			value.SubName = (string)ex.Exchange("SubName",value.SubName);
			value.SortIndex = (int)ex.Exchange("SortIndex",value.SortIndex);
		}

	}
}
