/*
 * Has the same layout and routines as PreConditionNegativeQuests: an ordered list of quest key
 * strings stored under the node name PreQuest. It also has the same read, write, clone, equality
 * and exchange steps, each casting its object argument to this type. Write followed by Read gives
 * back the list in its original order.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Helpers;
using Melvitor.Rex;

namespace ZalreRen.Models.QuestModels
{
	public class PreConditionQuests : QuestPreCondition
	{
			/// <summary>
			/// Starts empty; Clone and equality read it without checking for null.
			/// </summary>
			public System.Collections.Generic.List<string> PreQuest = new System.Collections.Generic.List<string>();

			public static object ReadPreConditionQuests(IDataReader reader)
			{
			PreConditionQuests ret = new PreConditionQuests();
						foreach (var n in reader.Nodes("PreQuest"))
			{
			ret.PreQuest.Add(ObjectType.ReadString(n));
			}
			return ret;
			}

			public static void WritePreConditionQuests(IDataWriter writer, object value)
			{
			PreConditionQuests obj = (PreConditionQuests)value;
			if(obj == null) return;

			if (obj.PreQuest != null)
			{
			var w = writer.Nodes("PreQuest", obj.PreQuest.Count);
			foreach (var v in obj.PreQuest)
			{
			ObjectType.WriteString(w.Item(), v);
			}
			w.Finish();
			}
			else
			{
			// A null list still writes a zero-count PreQuest node list, so Read rebuilds it as an
			// empty list.
			writer.Nodes("PreQuest", 0).Finish();
			}
			}
			public static object ClonePreConditionQuests(object source, object target, bool autoNew)
			{
			if (source == null)
			{
			if (autoNew)
			{
			return new PreConditionQuests();
			}
			else
			{
			return null;
			}
			}

			PreConditionQuests src = (PreConditionQuests)source;
			// When a target is passed it is filled in place: its list is cleared, then every
			// source key is appended in order.
			PreConditionQuests desc = target != null ? (PreConditionQuests)target : new PreConditionQuests();
			
						desc.PreQuest.Clear();
			foreach (var v in src.PreQuest)
			{
			desc.PreQuest.Add(v);
			}
			
			return desc;
			}

			public static bool ObjectEqualsPreConditionQuests(object obj1, object obj2)
			{
			PreConditionQuests src = (PreConditionQuests)obj1;
			PreConditionQuests dest = (PreConditionQuests)obj2;

			if (src == null && dest == null)
			{
			return true;
			}
			else if (src == null || dest == null)
			{
			return false;
			}
			
						if(src.PreQuest.Count != dest.PreQuest.Count) return false;
			// Compares position by position after the count check, so the same keys in another
			// order count as different.
			for(int i=0; i<src.PreQuest.Count; i++)
			{
			if(src.PreQuest[i] != dest.PreQuest[i]) return false;
			}
			

			return true;
			}

			public static void ExchangePreConditionQuests(object obj, IExchange ex)
			{
			PreConditionQuests o = (PreConditionQuests)obj;
			if (o == null)
			{
			return;
			}

						// The exchange result replaces the list outright, and the cast throws if
						// it is some other type.
						o.PreQuest = (System.Collections.Generic.List<string>)(object)ex.Exchange("PreQuest", o.PreQuest);
			}
	}
}
