/*
 * A request model naming a character, a slot index, a gongfa id, a skill id and two item integers,
 * with Melvitor routines to read, write, clone, compare and exchange them. All six fields are
 * plain strings and ints, so each routine works field by field through ObjectType helpers,
 * assignment or object.Equals, with no nested type info. The two lookup helpers turn the GongfaId
 * and SkillId keys into stored objects through DataStorage on demand.
 */
using System;
using Melvitor;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 装备功法技能 参数
    /// </summary>
	public class OnLoadSkillItem
	{
        /// <summary>
        /// 角色
        /// </summary>
		public string Character;
        /// <summary>
        /// 技能槽索引
        /// </summary>
		public int Slot;
        /// <summary>
        /// 功法
        /// </summary>
		public string GongfaId;
        /// <summary>
        /// 提交的技能
        /// </summary>
		public string SkillId;
        /// <summary>
        /// 道具类型Id
        /// </summary>
		public int ItemNumRid;
        /// <summary>
        /// 道具数量
        /// </summary>
		public int ItemCount;

        /// <summary>
        /// Looks GongfaId up as a PlayerInventoryItem; the as cast gives null when the stored
        /// object is of another type.
        /// </summary>
        public ZalreRen.Models.InventoryModels.PlayerInventoryItem GetGongfaIdObject() { return DataStorage.GetObject(GongfaId, typeof(ZalreRen.Models.InventoryModels.PlayerInventoryItem)) as ZalreRen.Models.InventoryModels.PlayerInventoryItem; }
        /// <summary>
        /// Does the same lookup for SkillId, typed as SkillInfo; Character has no such helper and
        /// stays a bare string.
        /// </summary>
        public SkillInfo GetSkillIdObject() { return DataStorage.GetObject(SkillId, typeof(SkillInfo)) as SkillInfo; }

        #region ReadWrite

		/// <summary>
        /// 从读取器中读取对象
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadOnLoadSkillItem(IDataReader reader)
		{
			var obj = new OnLoadSkillItem();			
			obj.Character = ObjectType.ReadString(reader.Node("Character"));			
			// Slot, ItemNumRid and ItemCount are read as 32-bit integers with no range check here,
			// so a negative slot or count passes through unchanged.
			obj.Slot = ObjectType.ReadInt32(reader.Node("Slot"));			
			obj.GongfaId = ObjectType.ReadString(reader.Node("GongfaId"));			
			obj.SkillId = ObjectType.ReadString(reader.Node("SkillId"));			
			obj.ItemNumRid = ObjectType.ReadInt32(reader.Node("ItemNumRid"));			
			obj.ItemCount = ObjectType.ReadInt32(reader.Node("ItemCount"));			
			return obj;
		}

        /// <summary>
        /// 将对象写入写入器
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        public static void WriteOnLoadSkillItem(IDataWriter writer, object value)
		{
			var obj = (OnLoadSkillItem)value;
			// A null object returns here and writes nothing.
			if(obj == null)
				return;			
			ObjectType.WriteString(writer.Node("Character"), obj.Character);			
			ObjectType.WriteInt32(writer.Node("Slot"), obj.Slot);			
			ObjectType.WriteString(writer.Node("GongfaId"), obj.GongfaId);			
			ObjectType.WriteString(writer.Node("SkillId"), obj.SkillId);			
			ObjectType.WriteInt32(writer.Node("ItemNumRid"), obj.ItemNumRid);			
			ObjectType.WriteInt32(writer.Node("ItemCount"), obj.ItemCount);			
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
        public static object CloneOnLoadSkillItem(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new OnLoadSkillItem();
				}
				else
				{
					return null;
				}
			}

			var realSource = (OnLoadSkillItem)source;
			var realTarget = target != null ? (OnLoadSkillItem)target : new OnLoadSkillItem();
			
			// Every field is a string or an int, so plain assignment makes a complete copy and no
			// nested clone call is needed; autoNew matters only for a null source.
			realTarget.Character = realSource.Character;			
			realTarget.Slot = realSource.Slot;			
			realTarget.GongfaId = realSource.GongfaId;			
			realTarget.SkillId = realSource.SkillId;			
			realTarget.ItemNumRid = realSource.ItemNumRid;			
			realTarget.ItemCount = realSource.ItemCount;			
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
        public static bool ObjectEqualsOnLoadSkillItem(object obj1, object obj2)
		{
			OnLoadSkillItem realObj1 = (OnLoadSkillItem)obj1;
			OnLoadSkillItem realObj2 = (OnLoadSkillItem)obj2;
			if (realObj1 == null && realObj2 == null)
			{
				return true;
			}

			if (realObj1 == null || realObj2 == null)
			{
				return false;
			}

			
			if (!object.Equals(realObj1.Character, realObj2.Character)) return false;
			// Each int is boxed for object.Equals, which compares values; for example, Slot 2
			// against Slot 2 passes, while 2 against 3 returns false at once without checking the
			// later fields.
			if (!object.Equals(realObj1.Slot, realObj2.Slot)) return false;
			if (!object.Equals(realObj1.GongfaId, realObj2.GongfaId)) return false;
			if (!object.Equals(realObj1.SkillId, realObj2.SkillId)) return false;
			if (!object.Equals(realObj1.ItemNumRid, realObj2.ItemNumRid)) return false;
			if (!object.Equals(realObj1.ItemCount, realObj2.ItemCount)) return false;
			
			return true;
		}
		#endregion

		#region Exchange
        /// <summary>
        /// 执行数据内容交换
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="ex"></param>
        public static void ExchangeOnLoadSkillItem(object obj, IExchange ex)
		{
			var realObj = (OnLoadSkillItem)obj;
			if (realObj == null)
				return;
			
			realObj.Character = (string)ex.Exchange("Character", realObj.Character);			
			// The exchange result is unboxed to int, so it must return a boxed int for Slot,
			// ItemNumRid and ItemCount.
			realObj.Slot = (int)ex.Exchange("Slot", realObj.Slot);			
			realObj.GongfaId = (string)ex.Exchange("GongfaId", realObj.GongfaId);			
			realObj.SkillId = (string)ex.Exchange("SkillId", realObj.SkillId);			
			realObj.ItemNumRid = (int)ex.Exchange("ItemNumRid", realObj.ItemNumRid);			
			realObj.ItemCount = (int)ex.Exchange("ItemCount", realObj.ItemCount);			
		}
		#endregion

	}
}
