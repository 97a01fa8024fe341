/*
 * Keeps an ordered list of RewardPoolBase entries with static hooks to read, write, clone, compare
 * and exchange the pool. Every element goes through CoreModelFormatter.RewardPoolBaseTypeInfo, so
 * each entry's item id, count and weight are handled there. Read and Write use one Reward node
 * array in list order. Clone rebuilds the target list from clones of the source entries.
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
    public  class RewardPool
    {  
		///<summary>
		///奖励
		///</summary>
		public  List<RewardPoolBase> Reward = new List<RewardPoolBase>();

		#region Format
		public static object ReadRewardPool(IDataReader reader)
		{
			RewardPool res = new RewardPool();
			foreach (IDataReader nodeReward in reader.Nodes("Reward"))
			{
				// Entries are appended in node order, so the list order matches the stored order.
				res.Reward.Add((RewardPoolBase)CoreModelFormatter.RewardPoolBaseTypeInfo.Read(nodeReward));
			}
			return res;
		}
		public static void WriteRewardPool(IDataWriter writer, object value)
		{
			RewardPool target = (RewardPool)value;
			if (target == null)
			{
				return;
			}
			// A null list is still written as a Reward array with count zero.
			if (target.Reward != null)
			{
				IDataArrayWriter nodeReward = writer.Nodes("Reward", target.Reward.Count);
				foreach (RewardPoolBase o in target.Reward)
				{
					CoreModelFormatter.RewardPoolBaseTypeInfo.Write(nodeReward.Item(), o);
				}
				nodeReward.Finish();
			}
			else
			{
				writer.Nodes("Reward", 0).Finish();
			}
			
		}
		public static object CloneRewardPool(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new RewardPool();
				}
				else
				{
					return null;
				}
			}
			else
			{
				RewardPool s = (RewardPool)source;
				RewardPool t = target != null ? (RewardPool)target : new RewardPool();
			
				// Clearing first keeps a reused target from mixing its old entries with the
				// copies. Each copy gets the caller's autoNew.
				t.Reward.Clear();
				foreach (RewardPoolBase o in s.Reward)
				{
					t.Reward.Add((RewardPoolBase)CoreModelFormatter.RewardPoolBaseTypeInfo.Clone(o, null, autoNew));
				}
			
                
                return t;
			}
		}
		public static bool ObjectEqualsRewardPool(object obj1, object obj2)
		{
			RewardPool a = (RewardPool)obj1;
			RewardPool b = (RewardPool)obj2;

			if (a == null && b == null)
			{
				return true;
			}
			if (a == null || b == null)
			{
				return false;
			}
			if (a.Reward.Count != b.Reward.Count) return false;
			// Index by index, so the same entries in another order make the pools unequal.
			for (int n = 0; n < a.Reward.Count; n++)
			{
				if (!CoreModelFormatter.RewardPoolBaseTypeInfo.ObjectEquals(a.Reward[n], b.Reward[n])) return false;
			}

			return true;
		}
		public static void ExchangeRewardPool(object obj, IExchange ex)
		{
			RewardPool target = (RewardPool)obj;
			if (target == null)
			{
				return;
			}
			// The list reference is replaced by the exchange's result.
			target.Reward = (List<RewardPoolBase>)ex.Exchange("Reward", target.Reward);
		}
		#endregion
	}
}
