/*
 * An empty reply to setting quest tracing. It has no fields, so its routines only create, pass on
 * or null-check instances.
 */
using Melvitor;
using ZalreRen.Models.QuestModels;


namespace ZalreRen.Models.QuestModels
{
	/// <summary>
	/// 设置追踪任务结果
	/// </summary>
	public class SetQuestTraceResult
	{
	
		/// 读取数据
		public static object ReadSetQuestTraceResult(Melvitor.IDataReader reader)
		{
				// Nothing is read from the reader; the result is always a fresh instance.
				var ret = new SetQuestTraceResult();
			
			return ret;
		}
		
		/// 写入数据
		public static void WriteSetQuestTraceResult(Melvitor.IDataWriter writer, object value)
		{
				var data = (SetQuestTraceResult)value;
				if(data == null)
				{
				}
			else
			{
			}
			
		}
		
		/// 克隆
		public static object CloneSetQuestTraceResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new SetQuestTraceResult();
				}
				else
				{
					return null;
				}
			}
				var sour = (SetQuestTraceResult)source;
				// With nothing to copy, the clone is either the given target itself or a new
				// instance.
				var tar = target != null ? (SetQuestTraceResult)target : new SetQuestTraceResult();
			
			return tar;
		}

		/// 比较是否相同
		public static bool ObjectEqualsSetQuestTraceResult(object obj1, object obj2)
		{
			var o1 = (SetQuestTraceResult)obj1;
			var o2 = (SetQuestTraceResult)obj2;
			
			if(o1 == null && o2 == null)
			{
				return true;
			}
			
			if(o1 == null || o2 == null)
			{
				return false;
			}
			
			// Any two non-null instances are equal, since there is no field that could differ.
			return true;
		}

		// 修改
		public static void ExchangeSetQuestTraceResult(object obj, Melvitor.IExchange ex)
		{
			var data = (SetQuestTraceResult)obj;
			if(data == null)
			{
				return;
			}
		}
	}
}
