/*
 * Reports the outcome of a level breakthrough: an info string, three Int32 values, a list of
 * PlayerCharacterLvItem records and one PlayerBreakSkillEvent. Scalars go through ObjectType
 * helpers, while the list elements and the event go through type-info objects on
 * CoreModelFormatter. Every hook visits the fields in the same order: Info, Lv, LvExp, CurHp,
 * LvSpecBreakItem, CurBreakEvent. The node names are repeated strings that must match across
 * reader, writer and exchange.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IDataReader = Melvitor.IDataReader; // System.Data has an IDataReader too
using Melvitor;
using Melvitor.Helpers;
using Melvitor.Rex;
using Melvitor.Synchonizing;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CoreModels
{
	/// <summary>
	/// 级突破【全局功能】结果
	/// </summary>
	public class RoleLvUpResult
	{
		// Members
		/// <summary>
		/// 信息
		/// </summary>
		public string Info;
		/// <summary>
		/// 等级
		/// </summary>
		public int Lv;
		/// <summary>
		/// 等级经验
		/// </summary>
		public int LvExp;
		/// <summary>
		/// 当前Hp
		/// </summary>
		public int CurHp;
		/// <summary>
		/// 本地突破物品证明
		/// </summary>
		public List<PlayerCharacterLvItem> LvSpecBreakItem = new List<PlayerCharacterLvItem>();
		/// <summary>
		/// 当前突破技能
		/// </summary>
		public PlayerBreakSkillEvent CurBreakEvent;


		// Reader

		/// <summary>
		/// 读取RoleLvUpResult
		/// </summary>
		public static object ReadRoleLvUpResult(IDataReader reader)
		{
			RoleLvUpResult obj = new RoleLvUpResult();

			obj.Info = ObjectType.ReadString(reader.Node("Info"));
			obj.Lv = ObjectType.ReadInt32(reader.Node("Lv"));
			obj.LvExp = ObjectType.ReadInt32(reader.Node("LvExp"));
			obj.CurHp = ObjectType.ReadInt32(reader.Node("CurHp"));
			// Each LvSpecBreakItem node is read by its type info and appended in node order to the
			// list created by the field initializer.
			foreach(var i in reader.Nodes("LvSpecBreakItem"))
				obj.LvSpecBreakItem.Add((PlayerCharacterLvItem)CoreModelFormatter.PlayerCharacterLvItemTypeInfo.Read(i));
			// The event is read from its own node through its type info after the list.
			obj.CurBreakEvent = (PlayerBreakSkillEvent)CoreModelFormatter.PlayerBreakSkillEventTypeInfo.Read(reader.Node("CurBreakEvent"));

			return obj;
		}

		// Writer

		/// <summary>
		/// 写出RoleLvUpResult
		/// </summary>
		public static void WriteRoleLvUpResult(IDataWriter writer, object value)
		{
			RoleLvUpResult obj = (RoleLvUpResult)value;

			// A null result writes none of the six fields.
			if(obj == null)
				return;

			ObjectType.WriteString(writer.Node("Info"), obj.Info);
			ObjectType.WriteInt32(writer.Node("Lv"), obj.Lv);
			ObjectType.WriteInt32(writer.Node("LvExp"), obj.LvExp);
			ObjectType.WriteInt32(writer.Node("CurHp"), obj.CurHp);
			// A null list still writes an empty node array, so null and an empty list both produce
			// count 0.
			if(obj.LvSpecBreakItem != null)
			{
				// The count is declared up front, Item() supplies one slot per element, then
				// Finish closes the array.
				var __srArr = writer.Nodes("LvSpecBreakItem", obj.LvSpecBreakItem.Count);
				foreach(var i in obj.LvSpecBreakItem)
					CoreModelFormatter.PlayerCharacterLvItemTypeInfo.Write(__srArr.Item(), i);
				__srArr.Finish();
			} else {
				writer.Nodes("LvSpecBreakItem", 0).Finish();
			}
			CoreModelFormatter.PlayerBreakSkillEventTypeInfo.Write(writer.Node("CurBreakEvent"), obj.CurBreakEvent);
		}

		// Clone

		/// <summary>
		/// Clone RoleLvUpResult
		/// </summary>
		public static object CloneRoleLvUpResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
					return new RoleLvUpResult();
				else
					return null;
			}

			RoleLvUpResult ori = (RoleLvUpResult)source;
			// A supplied target is overwritten in place and returned; scalar fields are copied
			// directly.
			RoleLvUpResult value = target != null ? (RoleLvUpResult)target : new RoleLvUpResult();

			value.Info = ori.Info;
			value.Lv = ori.Lv;
			value.LvExp = ori.LvExp;
			value.CurHp = ori.CurHp;
			
			// The target's list is emptied before refilling, so a reused target with 4 records
			// cloned from a source of 1 ends with 1.
			value.LvSpecBreakItem.Clear();
			foreach(var i in ori.LvSpecBreakItem)
				value.LvSpecBreakItem.Add((PlayerCharacterLvItem)CoreModelFormatter.PlayerCharacterLvItemTypeInfo.Clone(i, (PlayerCharacterLvItem)null, autoNew));
			// The event is cloned with a null target and the result assigned, replacing any event
			// already on a reused target.
			value.CurBreakEvent = (PlayerBreakSkillEvent)CoreModelFormatter.PlayerBreakSkillEventTypeInfo.Clone(ori.CurBreakEvent, (PlayerBreakSkillEvent)null, autoNew);

			return value;
		}
		
		// ObjectEquals

		/// <summary>
		/// ObjectEquals RoleLvUpResult
		/// </summary>
		public static bool ObjectEqualsRoleLvUpResult(object obj1, object obj2)
		{
			RoleLvUpResult value1 = (RoleLvUpResult)obj1;
			RoleLvUpResult value2 = (RoleLvUpResult)obj2;

			if(value1 == null && value2 == null)
				return true;
			if(value1 == null || value2 == null)
				return false;

			// Fields are tested in declaration order, and the first mismatch returns false; Info
			// is compared by string content.
			if(value1.Info != value2.Info)
				return false;
			if(value1.Lv != value2.Lv)
				return false;
			if(value1.LvExp != value2.LvExp)
				return false;
			if(value1.CurHp != value2.CurHp)
				return false;
			// The count check keeps the indexed loop inside both lists; records are then matched
			// by position, so the same records in a different order are unequal.
			if(value1.LvSpecBreakItem.Count != value2.LvSpecBreakItem.Count)
				return false;
			for(int __i = 0; __i < value1.LvSpecBreakItem.Count; __i++)
			{
				if(!CoreModelFormatter.PlayerCharacterLvItemTypeInfo.ObjectEquals(value1.LvSpecBreakItem[__i], value2.LvSpecBreakItem[__i]))
					return false;
			}
			// Event equality is decided by its type info only after every list record has matched.
			if(!CoreModelFormatter.PlayerBreakSkillEventTypeInfo.ObjectEquals(value1.CurBreakEvent, value2.CurBreakEvent))
				return false;

			return true;

		}

		// Exchange

		/// <summary>
		/// Exchange RoleLvUpResult
		/// </summary>
		public static void ExchangeRoleLvUpResult(object obj, IExchange ex)
		{
			RoleLvUpResult value = (RoleLvUpResult)obj;
			if(value == null)
				return;

			value.Info = (string)ex.Exchange("Info", value.Info);
			// The (int) casts unbox, so Exchange must return a boxed int for Lv, LvExp and CurHp;
			// null or another numeric type throws.
			value.Lv = (int)ex.Exchange("Lv", value.Lv);
			value.LvExp = (int)ex.Exchange("LvExp", value.LvExp);
			value.CurHp = (int)ex.Exchange("CurHp", value.CurHp);
			// The list reference itself may be replaced by what Exchange returns, rather than its
			// contents being copied.
			value.LvSpecBreakItem = (List<PlayerCharacterLvItem>)ex.Exchange("LvSpecBreakItem", value.LvSpecBreakItem);
			value.CurBreakEvent = (PlayerBreakSkillEvent)ex.Exchange("CurBreakEvent", value.CurBreakEvent);

		}
	}
}
