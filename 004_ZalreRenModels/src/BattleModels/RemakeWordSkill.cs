/*
 * A request model naming an item, a list of int lock entries and a character, with lookup helpers
 * for the item and the character and the usual Melvitor routines. LockList holds plain ints, so it
 * is read, written, cloned and compared element by element with ObjectType helpers and
 * object.Equals. Unlike the object lists in sibling models, it needs no type info.
 */
using System;
using System.Collections.Generic;
using Melvitor;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 重组技能劲气  请求
    /// </summary>
	public class RemakeWordSkill
	{
        /// <summary>
        /// 重组的道具id
        /// </summary>
		public string Item;
        /// <summary>
        /// 类型为数字的词缀列表，从左到右，从下到上锁死，非固定的不做排序
        /// </summary>
		public List<int> LockList = new List<int>();
        /// <summary>
        /// 角色id
        /// </summary>
		public string Character;

        /// <summary>
        /// Item is resolved as an InventoryItemInfo, and null comes back when the stored object is
        /// of another type.
        /// </summary>
        public ZalreRen.Models.InventoryModels.InventoryItemInfo GetItemObject() { return DataStorage.GetObject(Item, typeof(ZalreRen.Models.InventoryModels.InventoryItemInfo)) as ZalreRen.Models.InventoryModels.InventoryItemInfo; }
        /// <summary>
        /// Character is resolved as a CharacterInfo.
        /// </summary>
        public ZalreRen.Models.CoreModels.CharacterInfo GetCharacterObject() { return DataStorage.GetObject(Character, typeof(ZalreRen.Models.CoreModels.CharacterInfo)) as ZalreRen.Models.CoreModels.CharacterInfo; }

        #region ReadWrite

		/// <summary>
        /// 从读取器中读取对象
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadRemakeWordSkill(IDataReader reader)
		{
			var obj = new RemakeWordSkill();			
			obj.Item = ObjectType.ReadString(reader.Node("Item"));			
			// Lock entries are appended in stored order, and that order is kept, since equality
			// later compares entries by position.
			foreach (var n in reader.Nodes("LockList"))			{
			    obj.LockList.Add(ObjectType.ReadInt32(n));			}

			// Character is read after LockList, in the same order Write uses.
			obj.Character = ObjectType.ReadString(reader.Node("Character"));			
			return obj;
		}

        /// <summary>
        /// 将对象写入写入器
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        public static void WriteRemakeWordSkill(IDataWriter writer, object value)
		{
			var obj = (RemakeWordSkill)value;
			if(obj == null)
				return;			
			ObjectType.WriteString(writer.Node("Item"), obj.Item);			
			if (obj.LockList != null)			{
				var arrayWriter = writer.Nodes("LockList", obj.LockList.Count);				
				foreach (var d in obj.LockList)				{
					ObjectType.WriteInt32(arrayWriter.Item(), d);				}
				arrayWriter.Finish();			}			else			{
				// A null LockList is written as an empty array node.
				writer.Nodes("LockList", 0).Finish();			}			
			ObjectType.WriteString(writer.Node("Character"), obj.Character);			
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
        public static object CloneRemakeWordSkill(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new RemakeWordSkill();
				}
				else
				{
					return null;
				}
			}

			var realSource = (RemakeWordSkill)source;
			var realTarget = target != null ? (RemakeWordSkill)target : new RemakeWordSkill();
			
			realTarget.Item = realSource.Item;			
			// The target's own list is cleared and refilled with the source ints, which are copied
			// by value, so later changes to the source list do not reach the target.
			realTarget.LockList.Clear();			
			foreach (var d in realSource.LockList)            {
	            realTarget.LockList.Add(d);            }
			
			realTarget.Character = realSource.Character;			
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
        public static bool ObjectEqualsRemakeWordSkill(object obj1, object obj2)
		{
			RemakeWordSkill realObj1 = (RemakeWordSkill)obj1;
			RemakeWordSkill realObj2 = (RemakeWordSkill)obj2;
			if (realObj1 == null && realObj2 == null)
			{
				return true;
			}

			if (realObj1 == null || realObj2 == null)
			{
				return false;
			}

			
			if (!object.Equals(realObj1.Item, realObj2.Item)) return false;
			
			if (realObj1.LockList.Count != realObj2.LockList.Count) return false;
			for (int realIndex = 0; realIndex < realObj1.LockList.Count; realIndex++)
			{
				// Entries compare by position; for example, locks [0, 2] and [2, 0] are unequal
				// even though they hold the same numbers.
				if (!object.Equals(realObj1.LockList[realIndex], realObj2.LockList[realIndex])) return false;
			}
			if (!object.Equals(realObj1.Character, realObj2.Character)) return false;
			
			return true;
		}
		#endregion

		#region Exchange
        /// <summary>
        /// 执行数据内容交换
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="ex"></param>
        public static void ExchangeRemakeWordSkill(object obj, IExchange ex)
		{
			var realObj = (RemakeWordSkill)obj;
			if (realObj == null)
				return;
			
			realObj.Item = (string)ex.Exchange("Item", realObj.Item);			
			// The field then refers to whatever list the exchange returns, which may be a
			// different object from the one held before.
			realObj.LockList = (List<int>)ex.Exchange("LockList", realObj.LockList);			
			realObj.Character = (string)ex.Exchange("Character", realObj.Character);			
		}
		#endregion

	}
}
