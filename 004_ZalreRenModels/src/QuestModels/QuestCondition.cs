using System.Collections.Generic;
using Melvitor;
using Melvitor.Collections;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.QuestModels
{
	/// <summary>
	/// 任务条件参数项抽象
	/// </summary>
	public abstract class QuestCondition
	{
		/// <summary>
		/// 用于实际参数显示模式
		/// </summary>
		public virtual bool ActualValueMode
		{
			get { return false; }
		}

		public virtual IEnumerable<string> EventKeys
		{
			get { return Melvitor.Collections.EmptyArray<string>.Empty; }
		}

		/// <summary>
		/// 检查条件
		/// </summary>
		public virtual int CheckCondition(PlayerDataCache playerDataCache, FunctionContext context, string questKey)
		{
			return 0;
		}

		/// <summary>
		/// 描述: the Desc field that each concrete condition declares (and reads and writes itself);
		/// null for a condition without one.
		/// </summary>
		public string Desc
		{
			get { return GetType().GetField("Desc")?.GetValue(this) as string; }
		}

	}
}
