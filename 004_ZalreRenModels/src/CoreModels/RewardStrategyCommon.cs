/*
 * Holds an ordered list of RewardStrategyCommonInfo entries as a reward strategy, with static
 * hooks to read, write, clone, compare and exchange it. Each element goes through
 * CoreModelFormatter.RewardStrategyCommonInfoTypeInfo, so entry contents are handled there. Read
 * appends entries in node order and Write emits them in list order under one Reward array. Clone
 * rebuilds the target's list from per-entry clones, and equality compares entries index by index.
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
    public  class RewardStrategyCommon : RewardStrategy
    {  
		///<summary>
		///奖励列表
		///</summary>
		public  List<RewardStrategyCommonInfo> Reward = new List<RewardStrategyCommonInfo>();

		#region Format
		public static new object ReadRewardStrategyCommon(IDataReader reader)
		{
			RewardStrategyCommon res = new RewardStrategyCommon();
			// Entries are appended in stored order. An absent or empty array leaves the
			// initialized list empty.
			foreach (IDataReader nodeReward in reader.Nodes("Reward"))
			{
				res.Reward.Add((RewardStrategyCommonInfo)CoreModelFormatter.RewardStrategyCommonInfoTypeInfo.Read(nodeReward));
			}
			return res;
		}
		public static new void WriteRewardStrategyCommon(IDataWriter writer, object value)
		{
			RewardStrategyCommon target = (RewardStrategyCommon)value;
			if (target == null)
			{
				return;
			}
			// A null list is written as an empty Reward array, so the node appears either way.
			if (target.Reward != null)
			{
				IDataArrayWriter nodeReward = writer.Nodes("Reward", target.Reward.Count);
				foreach (RewardStrategyCommonInfo o in target.Reward)
				{
					CoreModelFormatter.RewardStrategyCommonInfoTypeInfo.Write(nodeReward.Item(), o);
				}
				nodeReward.Finish();
			}
			else
			{
				writer.Nodes("Reward", 0).Finish();
			}
			
		}
		public static new object CloneRewardStrategyCommon(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new RewardStrategyCommon();
				}
				else
				{
					return null;
				}
			}
			else
			{
				RewardStrategyCommon s = (RewardStrategyCommon)source;
				RewardStrategyCommon t = target != null ? (RewardStrategyCommon)target : new RewardStrategyCommon();
			
				// Clearing first gives a reused target exactly the source's entries, each cloned
				// with the caller's autoNew.
				t.Reward.Clear();
				foreach (RewardStrategyCommonInfo o in s.Reward)
				{
					t.Reward.Add((RewardStrategyCommonInfo)CoreModelFormatter.RewardStrategyCommonInfoTypeInfo.Clone(o, null, autoNew));
				}
			
                
                return t;
			}
		}
		public static new bool ObjectEqualsRewardStrategyCommon(object obj1, object obj2)
		{
			RewardStrategyCommon a = (RewardStrategyCommon)obj1;
			RewardStrategyCommon b = (RewardStrategyCommon)obj2;

			if (a == null && b == null)
			{
				return true;
			}
			if (a == null || b == null)
			{
				return false;
			}
			// Counts are checked first, then pairs by index, so the same entries in another order
			// compare unequal.
			if (a.Reward.Count != b.Reward.Count) return false;
			for (int n = 0; n < a.Reward.Count; n++)
			{
				if (!CoreModelFormatter.RewardStrategyCommonInfoTypeInfo.ObjectEquals(a.Reward[n], b.Reward[n])) return false;
			}

			return true;
		}
		public static new void ExchangeRewardStrategyCommon(object obj, IExchange ex)
		{
			RewardStrategyCommon target = (RewardStrategyCommon)obj;
			if (target == null)
			{
				return;
			}
			// The list reference is replaced with the exchange's result.
			target.Reward = (List<RewardStrategyCommonInfo>)ex.Exchange("Reward", target.Reward);
		}
		#endregion
	}
}
