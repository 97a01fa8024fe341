/*
 * Wraps one FightSetting so it can travel through the Melvitor data layer as a message object. It
 * also supplies static routines to read it from a node tree, write it, clone it, compare it by
 * value and exchange its field. Each routine handles the single setting field by delegating to
 * BattleModelFormatter.FightSettingTypeInfo, so the node name "setting" must stay identical in
 * Read, Write and Exchange.
 */
using Melvitor;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 开始战斗 参数
    /// </summary>
	public class OnFightSetting
	{
        /// <summary>
        /// 服务器来的战斗设定
        /// </summary>
		public FightSetting setting;

        #region ReadWrite

		/// <summary>
        /// 从读取器中读取对象
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadOnFightSetting(IDataReader reader)
		{
			var obj = new OnFightSetting();			
			obj.setting = (FightSetting)BattleModelFormatter.FightSettingTypeInfo.Read(reader.Node("setting"));			
			return obj;
		}

        /// <summary>
        /// 将对象写入写入器
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        public static void WriteOnFightSetting(IDataWriter writer, object value)
		{
			// The cast runs before the null check, so a non-null object of another type throws
			// InvalidCastException, while null passes through.
			var obj = (OnFightSetting)value;
			// A null value returns before any node is created, so nothing at all is written for
			// it.
			if(obj == null)
				return;			
			BattleModelFormatter.FightSettingTypeInfo.Write(writer.Node("setting"), obj.setting);			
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
        public static object CloneOnFightSetting(object source, object target, bool autoNew)
		{
			// With no source, autoNew decides between a fresh empty instance and null, and the
			// target argument is ignored in both cases.
			if (source == null)
			{
				if (autoNew)
				{
					return new OnFightSetting();
				}
				else
				{
					return null;
				}
			}

			var realSource = (OnFightSetting)source;
			// A given target is filled in place and returned; only when target is null is a new
			// instance made.
			var realTarget = target != null ? (OnFightSetting)target : new OnFightSetting();
			
			// The nested setting is cloned into a new object (null target) rather than into the
			// target's existing one, and autoNew is passed down so the nested clone handles a null
			// setting the same way.
			realTarget.setting = (FightSetting)BattleModelFormatter.FightSettingTypeInfo.Clone(realSource.setting, null, autoNew);			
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
        public static bool ObjectEqualsOnFightSetting(object obj1, object obj2)
		{
			OnFightSetting realObj1 = (OnFightSetting)obj1;
			OnFightSetting realObj2 = (OnFightSetting)obj2;
			if (realObj1 == null && realObj2 == null)
			{
				return true;
			}

			if (realObj1 == null || realObj2 == null)
			{
				return false;
			}

			
			// Defers to the type info's comparison of the two settings instead of comparing
			// references.
			if (!BattleModelFormatter.FightSettingTypeInfo.ObjectEquals(realObj1.setting, realObj2.setting)) return false;
			
			return true;
		}
		#endregion

		#region Exchange
        /// <summary>
        /// 执行数据内容交换
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="ex"></param>
        public static void ExchangeOnFightSetting(object obj, IExchange ex)
		{
			var realObj = (OnFightSetting)obj;
			if (realObj == null)
				return;
			
			// The exchange receives the current value and its return replaces the field, so one
			// call can both read and overwrite it.
			realObj.setting = (FightSetting)ex.Exchange("setting", realObj.setting);			
		}
		#endregion

	}
}
