/*
 * Names a quest and whether it is traced. Static routines read, write, clone, compare and exchange
 * those two fields, and GetQuestObject resolves the quest key to a stored QuestInfo.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;


namespace ZalreRen.Models.QuestModels
{
	/// <summary>
	/// 设置任务追踪
	/// </summary>
	public class SetQuestTrace
	{
		/// <summary>
		/// 任务
		/// </summary>
		public string Quest;
		/// <summary>
		/// 是否追踪
		/// </summary>
		public bool IsTrace;
	
		/// <summary>
		/// Looks up the Quest key; an object of another type comes back as null.
		/// </summary>
		public QuestInfo GetQuestObject()
		{
			return Melvitor.DataStorage.GetObject(Quest, typeof(QuestInfo)) as QuestInfo;
		}

		/// 读取数据
		public static object ReadSetQuestTrace(Melvitor.IDataReader reader)
		{
				var ret = new SetQuestTrace();
			{ret.Quest = Melvitor.ObjectType.ReadString(reader.Node("Quest"));}
			{ret.IsTrace = Melvitor.ObjectType.ReadBoolean(reader.Node("IsTrace"));}
			
			return ret;
		}
		
		/// 写入数据
		public static void WriteSetQuestTrace(Melvitor.IDataWriter writer, object value)
		{
				var data = (SetQuestTrace)value;
				if(data == null)
				{
				}
			else
			{
			// Quest and IsTrace go to separate named nodes, which are the same names Read looks
			// up.
			Melvitor.ObjectType.WriteString(writer.Node("Quest"), data.Quest);
			Melvitor.ObjectType.WriteBoolean(writer.Node("IsTrace"), data.IsTrace);
			}
			
		}
		
		/// 克隆
		public static object CloneSetQuestTrace(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					// A new instance made from a null source has a null Quest and IsTrace set to
					// false.
					return new SetQuestTrace();
				}
				else
				{
					return null;
				}
			}
				var sour = (SetQuestTrace)source;
				var tar = target != null ? (SetQuestTrace)target : new SetQuestTrace();
			
			tar.Quest = sour.Quest;
			tar.IsTrace = sour.IsTrace;
			
			return tar;
		}

		/// 比较是否相同
		public static bool ObjectEqualsSetQuestTrace(object obj1, object obj2)
		{
			var o1 = (SetQuestTrace)obj1;
			var o2 = (SetQuestTrace)obj2;
			
			if(o1 == null && o2 == null)
			{
				return true;
			}
			
			if(o1 == null || o2 == null)
			{
				return false;
			}
			
			// Both the key and the flag must match, so the same quest with tracing on and tracing
			// off compares unequal.
			if(o1.Quest != o2.Quest) return false;
			if(o1.IsTrace != o2.IsTrace) return false;
			
			return true;
		}

		// 修改
		public static void ExchangeSetQuestTrace(object obj, Melvitor.IExchange ex)
		{
			var data = (SetQuestTrace)obj;
			if(data == null)
			{
				return;
			}
			// Exchange is asked for each field by name, in declaration order, and each result
			// replaces the field.
			data.Quest = (string)ex.Exchange((string)"Quest", (object)data.Quest);
			data.IsTrace = (bool)ex.Exchange((string)"IsTrace", (object)data.IsTrace);
		}
	}
}
