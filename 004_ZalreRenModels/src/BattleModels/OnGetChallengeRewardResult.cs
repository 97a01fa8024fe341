/*
 * A result model pairing a zone id with the list of RewardInfo granted, plus Melvitor read, write,
 * clone, equality and exchange routines. The list elements are handled by
 * CoreModelFormatter.RewardInfoTypeInfo, called once per element in each routine. For a non-null
 * object, the list is always written as an array node whose count is given before the items.
 */
using System;
using System.Collections.Generic;
using Melvitor;

namespace ZalreRen.Models.BattleModels
{
    /// <summary>
    /// 挑战提交 结果
    /// </summary>
	public class OnGetChallengeRewardResult
	{
        /// <summary>
        /// 总副本id
        /// </summary>
		public string FbId;
        /// <summary>
        /// 获得的奖励
        /// </summary>
		public List<ZalreRen.Models.CoreModels.RewardInfo> Rewards = new List<ZalreRen.Models.CoreModels.RewardInfo>();

        /// <summary>
        /// Resolves FbId through DataStorage as a ZoneInfo, returning null when the stored object
        /// is not one.
        /// </summary>
        public ZalreRen.Models.ZoneModel.ZoneInfo GetFbIdObject() { return DataStorage.GetObject(FbId, typeof(ZalreRen.Models.ZoneModel.ZoneInfo)) as ZalreRen.Models.ZoneModel.ZoneInfo; }

        #region ReadWrite

		/// <summary>
        /// 从读取器中读取对象
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadOnGetChallengeRewardResult(IDataReader reader)
		{
			var obj = new OnGetChallengeRewardResult();			
			obj.FbId = ObjectType.ReadString(reader.Node("FbId"));			
			// Each array item is read in order and appended to the list created by the field
			// initializer, so the result keeps the written order, and an empty array leaves the
			// list empty.
			foreach (var n in reader.Nodes("Rewards"))			{
			    obj.Rewards.Add((ZalreRen.Models.CoreModels.RewardInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.RewardInfoTypeInfo.Read(n));			}

			return obj;
		}

        /// <summary>
        /// 将对象写入写入器
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        public static void WriteOnGetChallengeRewardResult(IDataWriter writer, object value)
		{
			var obj = (OnGetChallengeRewardResult)value;
			if(obj == null)
				return;			
			ObjectType.WriteString(writer.Node("FbId"), obj.FbId);			
			if (obj.Rewards != null)			{
				// The count is taken from the list before the loop, each reward then gets its own
				// Item node, and Finish closes the array.
				var arrayWriter = writer.Nodes("Rewards", obj.Rewards.Count);				
				foreach (var d in obj.Rewards)				{
					ZalreRen.Models.CoreModels.CoreModelFormatter.RewardInfoTypeInfo.Write(arrayWriter.Item(), d);				}
				arrayWriter.Finish();			}			else			{
				// A null list is still written as an empty array, so a reader finds a Rewards node
				// with zero items.
				writer.Nodes("Rewards", 0).Finish();			}			

		}
		#endregion

		#region Clone
        /// <summary>
        /// 克隆到目标对象
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="autoNew"></param>
        /// <returns></returns>
        public static object CloneOnGetChallengeRewardResult(object source, object target, bool autoNew)
		{
			if (source == null)
			{
				if (autoNew)
				{
					return new OnGetChallengeRewardResult();
				}
				else
				{
					return null;
				}
			}

			var realSource = (OnGetChallengeRewardResult)source;
			var realTarget = target != null ? (OnGetChallengeRewardResult)target : new OnGetChallengeRewardResult();
			
			realTarget.FbId = realSource.FbId;			
			// The target's own list object is cleared and refilled rather than replaced, so anyone
			// holding that list sees the new contents; each reward is cloned into a new object.
			realTarget.Rewards.Clear();			
			foreach (var d in realSource.Rewards)            {
	            realTarget.Rewards.Add((ZalreRen.Models.CoreModels.RewardInfo)ZalreRen.Models.CoreModels.CoreModelFormatter.RewardInfoTypeInfo.Clone(d, null, autoNew));            }

			return realTarget;
		}
		#endregion

		#region ObjectEquals
        /// <summary>
        /// 判断两个对象值是否相等
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        /// <returns></returns>
        public static bool ObjectEqualsOnGetChallengeRewardResult(object obj1, object obj2)
		{
			OnGetChallengeRewardResult realObj1 = (OnGetChallengeRewardResult)obj1;
			OnGetChallengeRewardResult realObj2 = (OnGetChallengeRewardResult)obj2;
			if (realObj1 == null && realObj2 == null)
			{
				return true;
			}

			if (realObj1 == null || realObj2 == null)
			{
				return false;
			}

			
			if (!object.Equals(realObj1.FbId, realObj2.FbId)) return false;
			
			// Lists are compared by length and then position by position, so the same rewards in a
			// different order are unequal; for example, [A, B] against [B, A] fails at index 0.
			if (realObj1.Rewards.Count != realObj2.Rewards.Count) return false;
			for (int realIndex = 0; realIndex < realObj1.Rewards.Count; realIndex++)
			{
				if(!ZalreRen.Models.CoreModels.CoreModelFormatter.RewardInfoTypeInfo.ObjectEquals(realObj1.Rewards[realIndex], realObj2.Rewards[realIndex])) return false;
			}
			return true;
		}
		#endregion

		#region Exchange
        /// <summary>
        /// 执行数据内容交换
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="ex"></param>
        public static void ExchangeOnGetChallengeRewardResult(object obj, IExchange ex)
		{
			var realObj = (OnGetChallengeRewardResult)obj;
			if (realObj == null)
				return;
			
			realObj.FbId = (string)ex.Exchange("FbId", realObj.FbId);			
			// Unlike Clone, this may replace the list object itself with whatever the exchange
			// returns.
			realObj.Rewards = (List<ZalreRen.Models.CoreModels.RewardInfo>)ex.Exchange("Rewards", realObj.Rewards);			
		}
		#endregion

	}
}
