/*
 * Returns a level, a break-skill string and the current PlayerBreakSkillEvent, with static
 * routines to read, write, clone, compare and exchange them. Each operation on the nested event is
 * handed to CoreModelFormatter.PlayerBreakSkillEventTypeInfo. Lv and BreakSkill are handled
 * inline.
 */
using System;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
	public class SelectRoleDestinyResult
    {
		public Int32 Lv;
		public String BreakSkill;
		public PlayerBreakSkillEvent CurBreakEvent;

		public static object ReadSelectRoleDestinyResult(IDataReader reader) 
		{ 
			var result = new SelectRoleDestinyResult();
			result.Lv = (Int32)(ObjectType.ReadInt32(reader.Node("Lv")));
			result.BreakSkill = (String)(ObjectType.ReadString(reader.Node("BreakSkill")));
			// The event node is handed to the event's type info, which builds the nested object.
			result.CurBreakEvent = (PlayerBreakSkillEvent)(CoreModelFormatter.PlayerBreakSkillEventTypeInfo.Read(reader.Node("CurBreakEvent")));

			return result; 
		}
		public static void WriteSelectRoleDestinyResult(IDataWriter writer, object value) 
		{ 
			var data = (SelectRoleDestinyResult)value;
			if (data == null)
				return;

			ObjectType.WriteInt32(writer.Node("Lv"), data.Lv);
			ObjectType.WriteString(writer.Node("BreakSkill"), data.BreakSkill);
			// The event goes through its type info even when it is null, and that routine decides
			// how the null case is written.
			CoreModelFormatter.PlayerBreakSkillEventTypeInfo.Write(writer.Node("CurBreakEvent"), data.CurBreakEvent);
		}

		public static object CloneSelectRoleDestinyResult(object source, object target, bool autoNew)
		{ 
			if (source == null)
			{
				if (autoNew)
				{
					return new SelectRoleDestinyResult();
				}
				else
				{
					return null;
				}
			}

			var sourceObj = (SelectRoleDestinyResult)source;
			var targetObj = target != null ? (SelectRoleDestinyResult)target : new SelectRoleDestinyResult();
			targetObj.Lv = sourceObj.Lv;
			targetObj.BreakSkill = sourceObj.BreakSkill;
			// The event is cloned instead of having its reference assigned, and no target is
			// passed. Any event the target held before is replaced, not filled in.
			targetObj.CurBreakEvent = (PlayerBreakSkillEvent)CoreModelFormatter.PlayerBreakSkillEventTypeInfo.Clone(sourceObj.CurBreakEvent, null, autoNew);
			return targetObj;
		}
		public static bool ObjectEqualsSelectRoleDestinyResult(object obj1, object obj2)
		{ 
			var data1 = (SelectRoleDestinyResult)obj1;
			var data2 = (SelectRoleDestinyResult)obj2;

			if(data1 == null && data2 == null)
				return true;
			else if(data1 == null || data2 == null)
				return false;

			if (data1.Lv != data2.Lv)
				return false;
			if (data1.BreakSkill != data2.BreakSkill)
				return false;
			// Event equality is handed off, so two results with equal Lv and BreakSkill still
			// differ when that routine finds their events different.
			if (!CoreModelFormatter.PlayerBreakSkillEventTypeInfo.ObjectEquals(data1.CurBreakEvent, data2.CurBreakEvent))
				return false;
			return true;
		}
		public static void ExchangeSelectRoleDestinyResult(object obj, IExchange ex)
		{ 
			var data = (SelectRoleDestinyResult)obj;
			if (data == null)
				return;

			data.Lv = (Int32)ex.Exchange("Lv", data.Lv);
			data.BreakSkill = (String)ex.Exchange("BreakSkill", data.BreakSkill);
			// The exchanged value is cast back to the event type, so the exchange must return a
			// PlayerBreakSkillEvent or null, or the cast throws.
			data.CurBreakEvent = (PlayerBreakSkillEvent)ex.Exchange("CurBreakEvent", data.CurBreakEvent);
		}
	}
}
