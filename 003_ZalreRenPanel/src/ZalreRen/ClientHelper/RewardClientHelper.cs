/*
 * Expands a reward strategy into a concrete RewardInfo by branching on the strategy's runtime
 * type. Collect strategies pick a nested pool by the tool level in RewardOption and recurse into
 * the same branching.
 */
using System;
using Melvitor;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.ClientHelper
{
    /// <summary>
    /// UI注意需要注入Rex.ModelLib
    /// </summary>
    public class RewardOption
    {
        public CollectActionType? CollectType;
        public CollectToolLv? CollectToolLv;
        public int Quality;

    }
    public static class RewardClientHelper
    {
        public static RewardInfo GetAllReward(this RewardStrategyInfo pool,RewardOption option = null)
        {
            // A null pool, and any strategy type not matched below, both give an empty RewardInfo
            // rather than null.
            if (pool == null)
            {
                return new RewardInfo();
            }
            if (pool.Strategy is RewardStrategyFixed rewardFixed)
            {
                // Returns the result of Clone() on the stored reward rather than the stored object
                // itself.
                return rewardFixed.Reward.Clone();
            }
            else if (pool.Strategy is RewardStrategyCollectAction rewardCollect)
            {
                //采集策略
                return HandleCollectStrategy(rewardCollect, option);
            }
            else if (pool.Strategy is RewardStrategyCommonInfo rewardCommon)
            {
                return GetAllRewardByCommon(rewardCommon);
            }

            return new RewardInfo();
        }
        /// <summary>
        /// 采集
        /// </summary>
        private static RewardInfo HandleCollectStrategy(RewardStrategyCollectAction collect ,RewardOption option = null)
        {
            // Without an option or a tool level, Lv1 is used. A null base pool for that level
            // gives an empty reward; otherwise the same option is passed down the recursion.
            var toolLv=   option?.CollectToolLv ?? CollectToolLv.Lv1;
            var baseInfo = collect.GetBaseRewardPoolObject(toolLv);

            if (baseInfo == null)
            {
                return new RewardInfo();
            };
            return GetAllReward(baseInfo, option);
        }
        /// <summary>
        /// 获取奖励通用
        /// </summary>
        public static RewardInfo GetAllRewardByCommon(RewardStrategyCommonInfo item)
        {
            var reward = new RewardInfo();
            // Each pool entry's Item and Count are copied into a new inventory item and added one
            // at a time. A missing or empty reward list leaves the result empty.
            if (item.GetRewardObject()?.Reward != null && item.GetRewardObject().Reward.Count > 0)
            {
                int count = item.GetRewardObject().Reward.Count;
                for (int i = 0; i < count; i++)
                {
                    RewardPoolBase itemBase = item.GetRewardObject().Reward[i];
                    RewardInfoItem invItem = new RewardInfoItem()
                    {
                        InventoryItem = new PlayerInventoryItem()
                        {
                            Item = itemBase.Item,
                            Count = itemBase.Count,
                        }
                    };
                    reward.AddInventoryItem(invItem);
                }
            }
            return reward;
        }
    }
}
