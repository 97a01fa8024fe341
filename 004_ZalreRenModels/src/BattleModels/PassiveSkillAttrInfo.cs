/*
 * Associates a skill id with a list of AttrItem bonuses and provides Melvitor read, write, clone,
 * equality and exchange routines for the pair. List elements are handled one by one through
 * AttributeModelFormatter.AttrItemTypeInfo. For a non-null object, the list is written as a
 * counted array node either way, and it is empty when the list is null.
 */
using System;
using System.Collections.Generic;
using Melvitor;

namespace ZalreRen.Models.BattleModels
{
	/// <summary>
	/// The list starts as an empty instance, which Read and Clone rely on when they append into it.
	/// </summary>
	public class PassiveSkillAttrInfo
	{
        /// <summary>
        /// 技能id
        /// </summary>
		public string Skill;
        /// <summary>
        /// 加成属性
        /// </summary>
		public List<ZalreRen.Models.AttributeModel.AttrItem> AttrList = new List<ZalreRen.Models.AttributeModel.AttrItem>();

        #region ReadWrite

		/// <summary>
        /// 从读取器中读取对象
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadPassiveSkillAttrInfo(IDataReader reader)
		{
			var obj = new PassiveSkillAttrInfo();			
			obj.Skill = ObjectType.ReadString(reader.Node("Skill"));			
			// Items are appended in stored order to the list from the field initializer; an
			// AttrList node with zero items leaves it empty.
			foreach (var n in reader.Nodes("AttrList"))			{
			    obj.AttrList.Add((ZalreRen.Models.AttributeModel.AttrItem)ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Read(n));			}

			return obj;
		}

        /// <summary>
        /// 将对象写入写入器
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        public static void WritePassiveSkillAttrInfo(IDataWriter writer, object value)
		{
			var obj = (PassiveSkillAttrInfo)value;
			if(obj == null)
				return;			
			ObjectType.WriteString(writer.Node("Skill"), obj.Skill);			
			if (obj.AttrList != null)			{
				// The count is taken from the list before the loop, and each element then gets its
				// own Item node before Finish.
				var arrayWriter = writer.Nodes("AttrList", obj.AttrList.Count);				
				foreach (var d in obj.AttrList)				{
					ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Write(arrayWriter.Item(), d);				}
				arrayWriter.Finish();			}			else			{
				// A null list becomes an empty array, so the written form of a non-null object
				// always has an AttrList node.
				writer.Nodes("AttrList", 0).Finish();			}			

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
        public static object ClonePassiveSkillAttrInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new PassiveSkillAttrInfo();
				}
				else
				{
					return null;
				}
			}

			var realSource = (PassiveSkillAttrInfo)source;
			var realTarget = target != null ? (PassiveSkillAttrInfo)target : new PassiveSkillAttrInfo();
			
			realTarget.Skill = realSource.Skill;			
			// The target's existing list is emptied before it is refilled, so leftover bonuses
			// from an earlier use of the target are dropped; each AttrItem is cloned separately.
			realTarget.AttrList.Clear();			
			foreach (var d in realSource.AttrList)            {
	            realTarget.AttrList.Add((ZalreRen.Models.AttributeModel.AttrItem)ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.Clone(d, null, autoNew));            }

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
        public static bool ObjectEqualsPassiveSkillAttrInfo(object obj1, object obj2)
		{
			PassiveSkillAttrInfo realObj1 = (PassiveSkillAttrInfo)obj1;
			PassiveSkillAttrInfo realObj2 = (PassiveSkillAttrInfo)obj2;
			if (realObj1 == null && realObj2 == null)
			{
				return true;
			}

			if (realObj1 == null || realObj2 == null)
			{
				return false;
			}

			
			if (!object.Equals(realObj1.Skill, realObj2.Skill)) return false;
			
			// Order matters: the lists must match in length and element by element, so two lists
			// holding the same bonuses in different orders compare unequal.
			if (realObj1.AttrList.Count != realObj2.AttrList.Count) return false;
			for (int realIndex = 0; realIndex < realObj1.AttrList.Count; realIndex++)
			{
				if(!ZalreRen.Models.AttributeModel.AttributeModelFormatter.AttrItemTypeInfo.ObjectEquals(realObj1.AttrList[realIndex], realObj2.AttrList[realIndex])) return false;
			}
			return true;
		}
		#endregion

		#region Exchange
        /// <summary>
        /// 执行数据内容交换
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="ex"></param>
        public static void ExchangePassiveSkillAttrInfo(object obj, IExchange ex)
		{
			var realObj = (PassiveSkillAttrInfo)obj;
			if (realObj == null)
				return;
			
			realObj.Skill = (string)ex.Exchange("Skill", realObj.Skill);			
			// Exchange may swap in a different list object, unlike Clone, which keeps the target's
			// own list.
			realObj.AttrList = (List<ZalreRen.Models.AttributeModel.AttrItem>)ex.Exchange("AttrList", realObj.AttrList);			
		}
		#endregion

	}
}
