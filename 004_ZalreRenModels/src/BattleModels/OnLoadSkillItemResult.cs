/*
 * A result model holding one PlayerRoutineInfo, with Melvitor read, write, clone, equality and
 * exchange routines. Each routine delegates that field to
 * BattleModelFormatter.PlayerRoutineInfoTypeInfo and adds only its own cast and null checks around
 * the call.
 */
using Melvitor;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 装备技能 返回
    /// </summary>
	public class OnLoadSkillItemResult
	{
        /// <summary>
        /// 通用玩家技能数据
        /// </summary>
		public PlayerRoutineInfo RoutineSkillData;

        #region ReadWrite

		/// <summary>
        /// 从读取器中读取对象
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadOnLoadSkillItemResult(IDataReader reader)
		{
			var obj = new OnLoadSkillItemResult();			
			// The nested record is read from the RoutineSkillData child node, and Write uses the
			// same name, so the two sides stay symmetric.
			obj.RoutineSkillData = (PlayerRoutineInfo)BattleModelFormatter.PlayerRoutineInfoTypeInfo.Read(reader.Node("RoutineSkillData"));			
			return obj;
		}

        /// <summary>
        /// 将对象写入写入器
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        public static void WriteOnLoadSkillItemResult(IDataWriter writer, object value)
		{
			var obj = (OnLoadSkillItemResult)value;
			if(obj == null)
				return;			
			BattleModelFormatter.PlayerRoutineInfoTypeInfo.Write(writer.Node("RoutineSkillData"), obj.RoutineSkillData);			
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
        public static object CloneOnLoadSkillItemResult(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new OnLoadSkillItemResult();
				}
				else
				{
					return null;
				}
			}

			var realSource = (OnLoadSkillItemResult)source;
			var realTarget = target != null ? (OnLoadSkillItemResult)target : new OnLoadSkillItemResult();
			
			// The nested record is cloned into a new object rather than into the target's existing
			// one, so the target gets a fresh instance even when it already held one.
			realTarget.RoutineSkillData = (PlayerRoutineInfo)BattleModelFormatter.PlayerRoutineInfoTypeInfo.Clone(realSource.RoutineSkillData, null, autoNew);			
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
        public static bool ObjectEqualsOnLoadSkillItemResult(object obj1, object obj2)
		{
			OnLoadSkillItemResult realObj1 = (OnLoadSkillItemResult)obj1;
			OnLoadSkillItemResult realObj2 = (OnLoadSkillItemResult)obj2;
			if (realObj1 == null && realObj2 == null)
			{
				return true;
			}

			if (realObj1 == null || realObj2 == null)
			{
				return false;
			}

			
			// Defers to the type info's comparison of the nested records rather than comparing
			// references.
			if (!BattleModelFormatter.PlayerRoutineInfoTypeInfo.ObjectEquals(realObj1.RoutineSkillData, realObj2.RoutineSkillData)) return false;
			
			return true;
		}
		#endregion

		#region Exchange
        /// <summary>
        /// 执行数据内容交换
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="ex"></param>
        public static void ExchangeOnLoadSkillItemResult(object obj, IExchange ex)
		{
			var realObj = (OnLoadSkillItemResult)obj;
			if (realObj == null)
				return;
			
			// The field is replaced by whatever object the exchange returns.
			realObj.RoutineSkillData = (PlayerRoutineInfo)ex.Exchange("RoutineSkillData", realObj.RoutineSkillData);			
		}
		#endregion

	}
}
