/*
 * Keeps a quest precondition as an ordered list of DuringApTime entries. Every per-element step
 * (read, write, clone, compare) is handed to CoreModelFormatter.DuringApTimeTypeInfo, while this
 * class only walks the list. Each static routine takes a plain object and casts it to this type.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Collections;
using Melvitor.Helpers;
using Melvitor.Rex;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.QuestModels
{
	public class PreConditionTime : QuestPreCondition
	{
			/// <summary>
			/// Starts as an empty list; Clone and equality read it without a null check.
			/// </summary>
			public System.Collections.Generic.List<ZalreRen.Models.CoreModels.DuringApTime> ApTime = new System.Collections.Generic.List<ZalreRen.Models.CoreModels.DuringApTime>();

			public static object ReadPreConditionTime(IDataReader reader)
			{
			PreConditionTime ret = new PreConditionTime();
						foreach (var n in reader.Nodes("ApTime"))
			{
			// Each ApTime node becomes one entry, so the list keeps the order in which the nodes
			// were written.
			ret.ApTime.Add((DuringApTime)(object)ZalreRen.Models.CoreModels.CoreModelFormatter.DuringApTimeTypeInfo.Read(n));
			}
			return ret;
			}

			public static void WritePreConditionTime(IDataWriter writer, object value)
			{
			PreConditionTime obj = (PreConditionTime)value;
			if(obj == null) return;

			if (obj.ApTime != null)
			{
			var w = writer.Nodes("ApTime", obj.ApTime.Count);
			foreach (var v in obj.ApTime)
			{
			ZalreRen.Models.CoreModels.CoreModelFormatter.DuringApTimeTypeInfo.Write(w.Item(), v);
			}
			w.Finish();
			}
			else
			{
			// A null list is written as zero entries and comes back from Read as an empty list.
			writer.Nodes("ApTime", 0).Finish();
			}
			}
			public static object ClonePreConditionTime(object source, object target, bool autoNew)
			{
			if (source == null)
			{
			if (autoNew)
			{
			return new PreConditionTime();
			}
			else
			{
			return null;
			}
			}

			PreConditionTime src = (PreConditionTime)source;
			PreConditionTime desc = target != null ? (PreConditionTime)target : new PreConditionTime();
			
						desc.ApTime.Clear();
			foreach (var v in src.ApTime)
			{
			// Each element is cloned with a null target, so the copy gets its own DuringApTime
			// objects instead of sharing the source's.
			desc.ApTime.Add((DuringApTime)(object)ZalreRen.Models.CoreModels.CoreModelFormatter.DuringApTimeTypeInfo.Clone(v, null, autoNew));
			}
			
			return desc;
			}

			public static bool ObjectEqualsPreConditionTime(object obj1, object obj2)
			{
			PreConditionTime src = (PreConditionTime)obj1;
			PreConditionTime dest = (PreConditionTime)obj2;

			if (src == null && dest == null)
			{
			return true;
			}
			else if (src == null || dest == null)
			{
			return false;
			}
			
						if(src.ApTime.Count != dest.ApTime.Count) return false;
			for(int i=0; i<src.ApTime.Count; i++)
			{
			// Element equality is left to the DuringApTime type info; the first mismatching index
			// returns false.
			if(!ZalreRen.Models.CoreModels.CoreModelFormatter.DuringApTimeTypeInfo.ObjectEquals(src.ApTime[i], dest.ApTime[i])) return false;
			}
			

			return true;
			}

			public static void ExchangePreConditionTime(object obj, IExchange ex)
			{
			PreConditionTime o = (PreConditionTime)obj;
			if (o == null)
			{
			return;
			}

						o.ApTime = (System.Collections.Generic.List<ZalreRen.Models.CoreModels.DuringApTime>)(object)ex.Exchange("ApTime", o.ApTime);
			}
	}
}
