/*
 * An empty result message with no fields, carrying the same Melvitor read, write, clone, equality
 * and exchange routines as its sibling models. Every routine reduces to type and null handling.
 * Reading yields a new empty instance, and writing emits nothing. Cloning returns the target or a
 * new object, and equality depends only on whether each side is null.
 */
using Melvitor;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 进入战斗 结果
    /// </summary>
	public class OnFightSettingResult
	{

        #region ReadWrite

		/// <summary>
        /// 从读取器中读取对象
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadOnFightSettingResult(IDataReader reader)
		{
			// No nodes are read; the reader argument is never touched.
			var obj = new OnFightSettingResult();			
			return obj;
		}

        /// <summary>
        /// 将对象写入写入器
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        public static void WriteOnFightSettingResult(IDataWriter writer, object value)
		{
			var obj = (OnFightSettingResult)value;
			// Only the cast and null check remain, so a non-null object of another type still
			// throws here even though nothing would be written.
			if(obj == null)
				return;
		}
		#endregion

		#region Clone
        /// <summary>
        /// 克隆到目标对象
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="autoNew"></param>
        /// <returns></returns>
        public static object CloneOnFightSettingResult(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new OnFightSettingResult();
				}
				else
				{
					return null;
				}
			}

			var realSource = (OnFightSettingResult)source;
			// With nothing to copy, the result is the given target itself, or a new instance when
			// target is null.
			var realTarget = target != null ? (OnFightSettingResult)target : new OnFightSettingResult();
			
			return realTarget;
		}
		#endregion

		#region ObjectEquals
        /// <summary>
        /// 判断两个对象值是否相等
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool ObjectEqualsOnFightSettingResult(object obj1, object obj2)
		{
			OnFightSettingResult realObj1 = (OnFightSettingResult)obj1;
			OnFightSettingResult realObj2 = (OnFightSettingResult)obj2;
			if (realObj1 == null && realObj2 == null)
			{
				return true;
			}

			if (realObj1 == null || realObj2 == null)
			{
				return false;
			}

			
			// Any two non-null instances are equal, since there are no fields that could differ.
			return true;
		}
		#endregion

		#region Exchange
        /// <summary>
        /// 执行数据内容交换
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="ex"></param>
        public static void ExchangeOnFightSettingResult(object obj, IExchange ex)
		{
			var realObj = (OnFightSettingResult)obj;
			// With no fields, the exchange object is never called.
			if (realObj == null)
				return;
		}
		#endregion

	}
}
