/*
 * A submission method with no fields of its own, deriving from QuestSubmissionMethod. Its routines
 * only create, return or null-check instances, so the type itself is all it carries.
 */
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.QuestModels;


namespace ZalreRen.Models.QuestModels
{
	/// <summary>
	/// 自动提交
	/// </summary>
	public class SubmissionAuto : QuestSubmissionMethod
	{
	
		/// 读取数据
		public static object ReadSubmissionAuto(Melvitor.IDataReader reader)
		{
				// Read consumes no nodes and returns a new instance.
				var ret = new SubmissionAuto();
			
			return ret;
		}
		
		/// 写入数据
		public static void WriteSubmissionAuto(Melvitor.IDataWriter writer, object value)
		{
				var data = (SubmissionAuto)value;
				if(data == null)
				{
				}
			else
			{
			}
			
		}
		
		/// 克隆
		public static object CloneSubmissionAuto(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new SubmissionAuto();
				}
				else
				{
					return null;
				}
			}
				var sour = (SubmissionAuto)source;
				// There is nothing to copy, so the given target or a new instance is returned as
				// is.
				var tar = target != null ? (SubmissionAuto)target : new SubmissionAuto();
			
			return tar;
		}

		/// 比较是否相同
		public static bool ObjectEqualsSubmissionAuto(object obj1, object obj2)
		{
			var o1 = (SubmissionAuto)obj1;
			var o2 = (SubmissionAuto)obj2;
			
			if(o1 == null && o2 == null)
			{
				return true;
			}
			
			if(o1 == null || o2 == null)
			{
				return false;
			}
			
			// Two non-null instances always compare equal.
			return true;
		}

		// 修改
		public static void ExchangeSubmissionAuto(object obj, Melvitor.IExchange ex)
		{
			var data = (SubmissionAuto)obj;
			if(data == null)
			{
				return;
			}
		}
	}
}
