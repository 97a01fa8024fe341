/*
 * Pairs a skill id with an int value v and gives that pair the standard Melvitor read, write,
 * clone, equality and exchange routines. Both fields are plain, so each routine is a direct
 * field-by-field pass using the node names SkillId and v.
 */
using System;
using Melvitor;

namespace ZalreRen.Models.BattleModels
{
	/// <summary>
	/// Has no lookup helper, so SkillId stays a raw string key in this model.
	/// </summary>
	public class OtValue
	{
        /// <summary>
        /// 技能id
        /// </summary>
		public string SkillId;
        /// <summary>
        /// 该技能 的出手速度
        /// </summary>
		public int v;

        #region ReadWrite

		/// <summary>
        /// 从读取器中读取对象
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadOtValue(IDataReader reader)
		{
			var obj = new OtValue();			
			obj.SkillId = ObjectType.ReadString(reader.Node("SkillId"));			
			// The node name is the single letter v, matching the field, and Write and Exchange use
			// the same name.
			obj.v = ObjectType.ReadInt32(reader.Node("v"));			
			return obj;
		}

        /// <summary>
        /// 将对象写入写入器
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        public static void WriteOtValue(IDataWriter writer, object value)
		{
			var obj = (OtValue)value;
			if(obj == null)
				return;			
			ObjectType.WriteString(writer.Node("SkillId"), obj.SkillId);			
			ObjectType.WriteInt32(writer.Node("v"), obj.v);			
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
        public static object CloneOtValue(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new OtValue();
				}
				else
				{
					return null;
				}
			}

			var realSource = (OtValue)source;
			var realTarget = target != null ? (OtValue)target : new OtValue();
			
			realTarget.SkillId = realSource.SkillId;			
			// Copying both fields by assignment is a full copy, since an int and an immutable
			// string hold no shared mutable data.
			realTarget.v = realSource.v;			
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
        public static bool ObjectEqualsOtValue(object obj1, object obj2)
		{
			OtValue realObj1 = (OtValue)obj1;
			OtValue realObj2 = (OtValue)obj2;
			if (realObj1 == null && realObj2 == null)
			{
				return true;
			}

			if (realObj1 == null || realObj2 == null)
			{
				return false;
			}

			
			if (!object.Equals(realObj1.SkillId, realObj2.SkillId)) return false;
			// SkillId is checked first, and a mismatch there returns false without comparing v.
			if (!object.Equals(realObj1.v, realObj2.v)) return false;
			
			return true;
		}
		#endregion

		#region Exchange
        /// <summary>
        /// 执行数据内容交换
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="ex"></param>
        public static void ExchangeOtValue(object obj, IExchange ex)
		{
			var realObj = (OtValue)obj;
			if (realObj == null)
				return;
			
			realObj.SkillId = (string)ex.Exchange("SkillId", realObj.SkillId);			
			// The returned value is unboxed to int.
			realObj.v = (int)ex.Exchange("v", realObj.v);			
		}
		#endregion

	}
}
