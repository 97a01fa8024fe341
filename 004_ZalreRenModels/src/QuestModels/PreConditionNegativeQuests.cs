/*
 * Keeps a quest precondition as an ordered list of quest key strings, with static read, write,
 * clone, equality and exchange routines. Each routine takes a plain object and casts it, so a
 * value of another type throws InvalidCastException. Write emits a PreQuest node list that Read
 * turns back into the same list in the same order.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Helpers;
using Melvitor.Rex;

namespace ZalreRen.Models.QuestModels
{
	public class PreConditionNegativeQuests : QuestPreCondition
	{
			/// <summary>
			/// Starts as an empty list; Clone and equality use it without a null check, while Write
			/// accepts null.
			/// </summary>
			public System.Collections.Generic.List<string> PreQuest = new System.Collections.Generic.List<string>();

			public static object ReadPreConditionNegativeQuests(IDataReader reader)
			{
			PreConditionNegativeQuests ret = new PreConditionNegativeQuests();
						foreach (var n in reader.Nodes("PreQuest"))
			{
			ret.PreQuest.Add(ObjectType.ReadString(n));
			}
			return ret;
			}

			public static void WritePreConditionNegativeQuests(IDataWriter writer, object value)
			{
			PreConditionNegativeQuests obj = (PreConditionNegativeQuests)value;
			// A null object writes no nodes at all, unlike a null list, which still writes an
			// empty PreQuest list.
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
			// A null list is written as a zero-count list, so reading it back gives an empty list
			// rather than null.
			writer.Nodes("PreQuest", 0).Finish();
			}
			}
			public static object ClonePreConditionNegativeQuests(object source, object target, bool autoNew)
			{
			if (source == null)
			{
			if (autoNew)
			{
			return new PreConditionNegativeQuests();
			}
			else
			{
			return null;
			}
			}

			PreConditionNegativeQuests src = (PreConditionNegativeQuests)source;
			// A given target is reused and its list cleared first, so its old entries do not
			// survive; sharing the strings is enough because strings are immutable.
			PreConditionNegativeQuests desc = target != null ? (PreConditionNegativeQuests)target : new PreConditionNegativeQuests();
			
						desc.PreQuest.Clear();
			foreach (var v in src.PreQuest)
			{
			desc.PreQuest.Add(v);
			}
			
			return desc;
			}

			public static bool ObjectEqualsPreConditionNegativeQuests(object obj1, object obj2)
			{
			PreConditionNegativeQuests src = (PreConditionNegativeQuests)obj1;
			PreConditionNegativeQuests dest = (PreConditionNegativeQuests)obj2;

			if (src == null && dest == null)
			{
			return true;
			}
			else if (src == null || dest == null)
			{
			return false;
			}
			
						if(src.PreQuest.Count != dest.PreQuest.Count) return false;
			// Order matters: ["a","b"] and ["b","a"] have equal counts but differ at index 0, so
			// they are unequal; string == compares contents.
			for(int i=0; i<src.PreQuest.Count; i++)
			{
			if(src.PreQuest[i] != dest.PreQuest[i]) return false;
			}
			

			return true;
			}

			public static void ExchangePreConditionNegativeQuests(object obj, IExchange ex)
			{
			PreConditionNegativeQuests o = (PreConditionNegativeQuests)obj;
			if (o == null)
			{
			return;
			}

						o.PreQuest = (System.Collections.Generic.List<string>)(object)ex.Exchange("PreQuest", o.PreQuest);
			}
	}
}
