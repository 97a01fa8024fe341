/*
 * Holds an ordered list of CommonCountInfo entries as a reward strategy for distributing counts,
 * with static hooks to read, write, clone, compare and exchange it. Each entry is processed by
 * CoreModelFormatter.CommonCountInfoTypeInfo, so the fields inside an entry are defined there.
 * Read and Write use one CountWeight node array in list order. Clone fills the target's list with
 * per-entry clones. Equality needs equal counts and equal entries at each index. Write and
 * Exchange do nothing for a null value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IDataReader = Melvitor.IDataReader; // System.Data has an IDataReader too
using System.Linq;
using System.Runtime.CompilerServices;

using Melvitor;
using Melvitor.Collections;
using Melvitor.Helpers;
using System.Diagnostics.CodeAnalysis;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.CoreModels
{
    public  class RewardStrategyCommonCountInfoEx : RewardStrategy
    {  
		///<summary>
		///数量分配策略
		///</summary>
		public  List<CommonCountInfo> CountWeight = new List<CommonCountInfo>();

		#region Format
		public static new object ReadRewardStrategyCommonCountInfoEx(IDataReader reader)
		{
			RewardStrategyCommonCountInfoEx res = new RewardStrategyCommonCountInfoEx();
			// Entries are appended in node order. With no CountWeight nodes the list stays empty,
			// not null.
			foreach (IDataReader nodeCountWeight in reader.Nodes("CountWeight"))
			{
				res.CountWeight.Add((CommonCountInfo)CoreModelFormatter.CommonCountInfoTypeInfo.Read(nodeCountWeight));
			}
			return res;
		}
		public static new void WriteRewardStrategyCommonCountInfoEx(IDataWriter writer, object value)
		{
			RewardStrategyCommonCountInfoEx target = (RewardStrategyCommonCountInfoEx)value;
			if (target == null)
			{
				return;
			}
			// A null list still produces a CountWeight array of count zero.
			if (target.CountWeight != null)
			{
				// The declared count must match the number of Item() calls before Finish; one call
				// per element meets it.
				IDataArrayWriter nodeCountWeight = writer.Nodes("CountWeight", target.CountWeight.Count);
				foreach (CommonCountInfo o in target.CountWeight)
				{
					CoreModelFormatter.CommonCountInfoTypeInfo.Write(nodeCountWeight.Item(), o);
				}
				nodeCountWeight.Finish();
			}
			else
			{
				writer.Nodes("CountWeight", 0).Finish();
			}
			
		}
		public static new object CloneRewardStrategyCommonCountInfoEx(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new RewardStrategyCommonCountInfoEx();
				}
				else
				{
					return null;
				}
			}
			else
			{
				RewardStrategyCommonCountInfoEx s = (RewardStrategyCommonCountInfoEx)source;
				RewardStrategyCommonCountInfoEx t = target != null ? (RewardStrategyCommonCountInfoEx)target : new RewardStrategyCommonCountInfoEx();
			
				// The target list is emptied first so a reused target does not keep stale entries
				// beside the copies.
				t.CountWeight.Clear();
				foreach (CommonCountInfo o in s.CountWeight)
				{
					// Each entry is cloned with a null target and the caller's autoNew, so the
					// source and copy lists hold different entry objects.
					t.CountWeight.Add((CommonCountInfo)CoreModelFormatter.CommonCountInfoTypeInfo.Clone(o, null, autoNew));
				}
			
                
                return t;
			}
		}
		public static new bool ObjectEqualsRewardStrategyCommonCountInfoEx(object obj1, object obj2)
		{
			RewardStrategyCommonCountInfoEx a = (RewardStrategyCommonCountInfoEx)obj1;
			RewardStrategyCommonCountInfoEx b = (RewardStrategyCommonCountInfoEx)obj2;

			if (a == null && b == null)
			{
				return true;
			}
			if (a == null || b == null)
			{
				return false;
			}
			// Example: lists of 2 and 3 entries fail here, without comparing any entries.
			if (a.CountWeight.Count != b.CountWeight.Count) return false;
			for (int n = 0; n < a.CountWeight.Count; n++)
			{
				// The first unequal pair by index ends the check, so reordered lists compare
				// unequal.
				if (!CoreModelFormatter.CommonCountInfoTypeInfo.ObjectEquals(a.CountWeight[n], b.CountWeight[n])) return false;
			}

			return true;
		}
		public static new void ExchangeRewardStrategyCommonCountInfoEx(object obj, IExchange ex)
		{
			RewardStrategyCommonCountInfoEx target = (RewardStrategyCommonCountInfoEx)obj;
			if (target == null)
			{
				return;
			}
			// The exchange's return value replaces the whole list reference.
			target.CountWeight = (List<CommonCountInfo>)ex.Exchange("CountWeight", target.CountWeight);
		}
		#endregion
	}
}
