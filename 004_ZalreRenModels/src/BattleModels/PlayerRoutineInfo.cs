/*
 * A record of three string keys, for a skill, a user and an item, with helpers that resolve each
 * key through DataStorage and the usual Melvitor read, write, clone, equality and exchange
 * routines. Because only the keys are stored, every routine works on strings alone. The referenced
 * objects are fetched only when one of the lookup methods is called.
 */
using System;
using Melvitor;

namespace ZalreRen.Models.BattleModels
{
	/// <summary>
	/// Serves as the nested RoutineSkillData of OnLoadSkillItemResult.
	/// </summary>
	public class PlayerRoutineInfo
	{
        /// <summary>
        /// 技能d
        /// </summary>
		public string Skilld;
        /// <summary>
        /// 玩家数据UserId
        /// </summary>
		public string UserId;
        /// <summary>
        /// 该技能的道具
        /// </summary>
		public string UseSkillEqItem;

        /// <summary>
        /// Skilld is looked up as a SkillInfo, and the as cast gives null when the stored object
        /// has another type.
        /// </summary>
        public SkillInfo GetSkilldObject() { return DataStorage.GetObject(Skilld, typeof(SkillInfo)) as SkillInfo; }
        /// <summary>
        /// UserId is resolved as a CharacterInfo.
        /// </summary>
        public ZalreRen.Models.CoreModels.CharacterInfo GetUserIdObject() { return DataStorage.GetObject(UserId, typeof(ZalreRen.Models.CoreModels.CharacterInfo)) as ZalreRen.Models.CoreModels.CharacterInfo; }
        /// <summary>
        /// UseSkillEqItem is resolved as an InventoryItemInfo.
        /// </summary>
        public ZalreRen.Models.InventoryModels.InventoryItemInfo GetUseSkillEqItemObject() { return DataStorage.GetObject(UseSkillEqItem, typeof(ZalreRen.Models.InventoryModels.InventoryItemInfo)) as ZalreRen.Models.InventoryModels.InventoryItemInfo; }

        #region ReadWrite

		/// <summary>
        /// 从读取器中读取对象
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadPlayerRoutineInfo(IDataReader reader)
		{
			var obj = new PlayerRoutineInfo();			
			// Node names repeat the field names exactly, including Skilld, so changing a node
			// string on only one side of Read or Write loses that field.
			obj.Skilld = ObjectType.ReadString(reader.Node("Skilld"));			
			obj.UserId = ObjectType.ReadString(reader.Node("UserId"));			
			obj.UseSkillEqItem = ObjectType.ReadString(reader.Node("UseSkillEqItem"));			
			return obj;
		}

        /// <summary>
        /// 将对象写入写入器
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        public static void WritePlayerRoutineInfo(IDataWriter writer, object value)
		{
			var obj = (PlayerRoutineInfo)value;
			if(obj == null)
				return;			
			ObjectType.WriteString(writer.Node("Skilld"), obj.Skilld);			
			ObjectType.WriteString(writer.Node("UserId"), obj.UserId);			
			ObjectType.WriteString(writer.Node("UseSkillEqItem"), obj.UseSkillEqItem);			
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
        public static object ClonePlayerRoutineInfo(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new PlayerRoutineInfo();
				}
				else
				{
					return null;
				}
			}

			var realSource = (PlayerRoutineInfo)source;
			var realTarget = target != null ? (PlayerRoutineInfo)target : new PlayerRoutineInfo();
			
			// Three string assignments make a complete copy; autoNew has an effect only when
			// source is null.
			realTarget.Skilld = realSource.Skilld;			
			realTarget.UserId = realSource.UserId;			
			realTarget.UseSkillEqItem = realSource.UseSkillEqItem;			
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
        public static bool ObjectEqualsPlayerRoutineInfo(object obj1, object obj2)
		{
			PlayerRoutineInfo realObj1 = (PlayerRoutineInfo)obj1;
			PlayerRoutineInfo realObj2 = (PlayerRoutineInfo)obj2;
			if (realObj1 == null && realObj2 == null)
			{
				return true;
			}

			if (realObj1 == null || realObj2 == null)
			{
				return false;
			}

			
			if (!object.Equals(realObj1.Skilld, realObj2.Skilld)) return false;
			if (!object.Equals(realObj1.UserId, realObj2.UserId)) return false;
			// The three keys are compared in order with ordinal, case-sensitive string equality,
			// and a null key equals only another null.
			if (!object.Equals(realObj1.UseSkillEqItem, realObj2.UseSkillEqItem)) return false;
			
			return true;
		}
		#endregion

		#region Exchange
        /// <summary>
        /// 执行数据内容交换
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="ex"></param>
        public static void ExchangePlayerRoutineInfo(object obj, IExchange ex)
		{
			var realObj = (PlayerRoutineInfo)obj;
			if (realObj == null)
				return;
			
			realObj.Skilld = (string)ex.Exchange("Skilld", realObj.Skilld);			
			realObj.UserId = (string)ex.Exchange("UserId", realObj.UserId);			
			// Each exchanged value is cast to string, so the exchange may return null but not an
			// object of another type.
			realObj.UseSkillEqItem = (string)ex.Exchange("UseSkillEqItem", realObj.UseSkillEqItem);			
		}
		#endregion

	}
}
