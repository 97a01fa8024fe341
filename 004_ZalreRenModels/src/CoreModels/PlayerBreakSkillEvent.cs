/*
 * Describes an event tied to a level, Lv, that carries a list of skill keys and a dialog key.
 * GetDialogObject resolves the dialog key through DataStorage. Read, Write, Clone, ObjectEquals
 * and Exchange handle all three fields. The skill list is written as an array node of strings, and
 * Write emits an empty array when the list is null. Clone refills the target's own list instead of
 * sharing the source list.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.CoreModels
{
	public class PlayerBreakSkillEvent
	{
		public int Lv = 0;
		public List<string> Skills = new List<string>();
		public string Dialog = null;
		public DialogBase GetDialogObject()
		{
			// Returns null when the stored object is missing or is not a DialogBase.
			return DataStorage.GetObject(Dialog, typeof(DialogBase)) as DialogBase;
		}

		public static object ReadPlayerBreakSkillEvent(IDataReader reader)
		{
			var target_ = new PlayerBreakSkillEvent();
			target_.Lv = ObjectType.ReadInt32(reader.Node("Lv"));
			// Each node under Skills adds one string, keeping the node order.
			foreach (var aNode in reader.Nodes("Skills"))
				target_.Skills.Add(ObjectType.ReadString(aNode));
			target_.Dialog = ObjectType.ReadString(reader.Node("Dialog"));

			return target_;
		}
		public static void WritePlayerBreakSkillEvent(IDataWriter writer, object value)
		{
			var val_ = (PlayerBreakSkillEvent)value;
			if (val_ == null)
			{
				return;
			}

			ObjectType.WriteInt32(writer.Node("Lv"), val_.Lv);
			if (val_.Skills != null)
			{
				var array_ = writer.Nodes("Skills", val_.Skills.Count);
				foreach (var aItem in val_.Skills)
					ObjectType.WriteString(array_.Item(), aItem);
				array_.Finish();
			}
			else
			{
				// A null Skills list is written as an empty array, so it reads back as an empty
				// list.
				writer.Nodes("Skills", 0).Finish();
			}
			ObjectType.WriteString(writer.Node("Dialog"), val_.Dialog);
		}

		public static object ClonePlayerBreakSkillEvent(object source, object target, bool autoNew)
		{
			if (source == null) 
				return autoNew ? new PlayerBreakSkillEvent() : null;

			var source_ = (PlayerBreakSkillEvent)source;
			var target_ = target != null ? (PlayerBreakSkillEvent)target : new PlayerBreakSkillEvent();

			target_.Lv = source_.Lv;
			// Clearing first makes a reused target end up with exactly the source's skills. The
			// strings themselves are copied by reference.
			target_.Skills.Clear();
			foreach (var aItem in source_.Skills)
			    target_.Skills.Add(aItem);
			target_.Dialog = source_.Dialog;

			return target_;
		}
		public static bool ObjectEqualsPlayerBreakSkillEvent(object obj1, object obj2)
		{
			PlayerBreakSkillEvent val1_ = (PlayerBreakSkillEvent)obj1;
			PlayerBreakSkillEvent val2_ = (PlayerBreakSkillEvent)obj2;

			if (val1_ == null && val2_ == null)
			{
				return true;
			}
			if (val1_ == null || val2_ == null)
			{
				return false;
			}

			if (!(val1_.Lv == val2_.Lv)) return false;
			// Lists of different length differ at once. Otherwise the strings are compared by
			// contents, position by position.
			if (!(val1_.Skills.Count == val2_.Skills.Count)) return false;
			for (int i = 0; i < val1_.Skills.Count; i++)
			{
				if (val1_.Skills[i] != val2_.Skills[i]) return false;
			}
			if (val1_.Dialog != val2_.Dialog) return false;

			return true;
		}

		public static void ExchangePlayerBreakSkillEvent(object obj, IExchange ex)
		{
			var obj_ = (PlayerBreakSkillEvent)obj;
			if (obj_ == null)
			{
				return;
			}

			obj_.Lv = (int)ex.Exchange("Lv", obj_.Lv);
			// The list reference returned by Exchange replaces the field, not its contents.
			obj_.Skills = (List<string>)ex.Exchange("Skills", obj_.Skills);
			obj_.Dialog = (string)ex.Exchange("Dialog", obj_.Dialog);
		}
	}
}
