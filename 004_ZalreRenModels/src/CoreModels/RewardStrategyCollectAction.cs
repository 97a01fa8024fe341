/*
 * Holds a CollectToolLvValues table as a reward strategy and turns one tool level into a
 * RewardStrategyInfo. GetBaseRewardPoolObject asks the table for that level's value and wraps it
 * in a new info object. The static hooks pass the table to
 * CoreModelFormatter.CollectToolLvValuesTypeInfo for reading, writing, cloning and comparing.
 * Write and Exchange do nothing for a null value.
 */
using System.Data;
using IDataReader = Melvitor.IDataReader; // System.Data has an IDataReader too
using System.Runtime.CompilerServices;

using Melvitor;
using Melvitor.Collections;
using Melvitor.Helpers;
using System.Diagnostics.CodeAnalysis;
using Melvitor.Synchonizing;

namespace ZalreRen.Models.CoreModels
{
    public  class RewardStrategyCollectAction : RewardStrategy
    {  
		///<summary>
		///数值
		///</summary>
		public  CollectToolLvValues Values;
		/// <summary>
		/// Values must be non-null, or the lookup throws NullReferenceException. Each call returns
		/// a new RewardStrategyInfo, so callers may change it without touching this strategy.
		/// </summary>
		public RewardStrategyInfo GetBaseRewardPoolObject(CollectToolLv collectToolLv)
        {
            return new RewardStrategyInfo
            {
                Strategy = Values.GetValue(collectToolLv),
            };
        }

		#region Format
		public static new object ReadRewardStrategyCollectAction(IDataReader reader)
		{
			RewardStrategyCollectAction res = new RewardStrategyCollectAction();
			// The table is read from the child node named Values, the same name Write uses.
			res.Values = (CollectToolLvValues)CoreModelFormatter.CollectToolLvValuesTypeInfo.Read(reader.Node("Values"));
			return res;
		}
		public static new void WriteRewardStrategyCollectAction(IDataWriter writer, object value)
		{
			RewardStrategyCollectAction target = (RewardStrategyCollectAction)value;
			if (target == null)
			{
				return;
			}
			CoreModelFormatter.CollectToolLvValuesTypeInfo.Write(writer.Node("Values"), target.Values);
		}
		public static new object CloneRewardStrategyCollectAction(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new RewardStrategyCollectAction();
				}
				else
				{
					return null;
				}
			}
			else
			{
				RewardStrategyCollectAction s = (RewardStrategyCollectAction)source;
				RewardStrategyCollectAction t = target != null ? (RewardStrategyCollectAction)target : new RewardStrategyCollectAction();
			
				// The table is cloned with a null target and the caller's autoNew. A reused target
				// has its Values reference replaced.
				t.Values = (CollectToolLvValues)CoreModelFormatter.CollectToolLvValuesTypeInfo.Clone(s.Values, null, autoNew);
			
                
                return t;
			}
		}
		public static new bool ObjectEqualsRewardStrategyCollectAction(object obj1, object obj2)
		{
			RewardStrategyCollectAction a = (RewardStrategyCollectAction)obj1;
			RewardStrategyCollectAction b = (RewardStrategyCollectAction)obj2;

			if (a == null && b == null)
			{
				return true;
			}
			if (a == null || b == null)
			{
				return false;
			}
			// Two strategies are equal exactly when their tables are equal by the type info's
			// comparison. Two nulls are equal.
			if (!CoreModelFormatter.CollectToolLvValuesTypeInfo.ObjectEquals(a.Values, b.Values)) return false;

			return true;
		}
		public static new void ExchangeRewardStrategyCollectAction(object obj, IExchange ex)
		{
			RewardStrategyCollectAction target = (RewardStrategyCollectAction)obj;
			if (target == null)
			{
				return;
			}
			// The exchange's return value replaces the whole table reference.
			target.Values = (CollectToolLvValues)ex.Exchange("Values", target.Values);
		}
		#endregion
	}
}
