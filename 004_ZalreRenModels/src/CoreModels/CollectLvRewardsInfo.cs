/*
 * Pairs two MaterialRewardPoolConfig values, a day pool and a night pool, with static routines
 * that read, write, clone, compare and exchange them. Both fields are handled by
 * CoreModelFormatter.MaterialRewardPoolConfigTypeInfo, which defines each pool's format. This
 * class only fixes the node names "DayReward" and "NightReward" and the order in which the pools
 * are processed.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 采集等级奖励
    /// </summary>
    public class CollectLvRewardsInfo 
    {
        /// <summary>
        /// 白天
        /// </summary>
        public MaterialRewardPoolConfig DayReward;

        /// <summary>
        /// 夜晚
        /// </summary>
        public MaterialRewardPoolConfig NightReward;

        /// <summary>
        /// Creates a new instance and reads each pool from its own named node through the shared
        /// type descriptor.
        /// </summary>
        public static object ReadCollectLvRewardsInfo(IDataReader reader)
        {
            CollectLvRewardsInfo value = new CollectLvRewardsInfo();
            value.DayReward = (MaterialRewardPoolConfig)CoreModelFormatter.MaterialRewardPoolConfigTypeInfo.Read(reader.Node("DayReward"));
            value.NightReward = (MaterialRewardPoolConfig)CoreModelFormatter.MaterialRewardPoolConfigTypeInfo.Read(reader.Node("NightReward"));
            return value;
        }

        /// <summary>
        /// A null value writes nothing; otherwise both pools are handed to the descriptor,
        /// including either pool that is null.
        /// </summary>
        public static void WriteCollectLvRewardsInfo(IDataWriter writer, object value)
        {
            CollectLvRewardsInfo source = (CollectLvRewardsInfo)value;
            if (source == null)
            {
                return;
            }
            CoreModelFormatter.MaterialRewardPoolConfigTypeInfo.Write(writer.Node("DayReward"), source.DayReward);
            CoreModelFormatter.MaterialRewardPoolConfigTypeInfo.Write(writer.Node("NightReward"), source.NightReward);
        }

        /// <summary>
        /// Each pool is cloned with a null target, so the destination gets separately produced pool
        /// objects instead of having its existing ones filled in; autoNew is passed on to both
        /// calls.
        /// </summary>
        public static object CloneCollectLvRewardsInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new CollectLvRewardsInfo() : null;
            }
            CollectLvRewardsInfo srcObj = (CollectLvRewardsInfo)source;
            CollectLvRewardsInfo desObj = target != null ? (CollectLvRewardsInfo)target : new CollectLvRewardsInfo();
            desObj.DayReward = (MaterialRewardPoolConfig)CoreModelFormatter.MaterialRewardPoolConfigTypeInfo.Clone(srcObj.DayReward, null, autoNew);
            desObj.NightReward = (MaterialRewardPoolConfig)CoreModelFormatter.MaterialRewardPoolConfigTypeInfo.Clone(srcObj.NightReward, null, autoNew);
            return desObj;
        }

        /// <summary>
        /// Equality is delegated to the descriptor for each pool, day first, and the first mismatch
        /// returns false.
        /// </summary>
        public static bool ObjectEqualsCollectLvRewardsInfo(object obj1, object obj2)
        {
            CollectLvRewardsInfo aVal = (CollectLvRewardsInfo)obj1;
            CollectLvRewardsInfo bVal = (CollectLvRewardsInfo)obj2;
            if (aVal == null && bVal == null)
            {
                return true;
            }
            if (aVal == null || bVal == null)
            {
                return false;
            }
            if (!CoreModelFormatter.MaterialRewardPoolConfigTypeInfo.ObjectEquals(aVal.DayReward, bVal.DayReward)) return false;
            if (!CoreModelFormatter.MaterialRewardPoolConfigTypeInfo.ObjectEquals(aVal.NightReward, bVal.NightReward)) return false;
            return true;
        }

        /// <summary>
        /// Both pools go through the exchanger by name and are cast back to
        /// MaterialRewardPoolConfig.
        /// </summary>
        public static void ExchangeCollectLvRewardsInfo(object obj, IExchange ex)
        {
            CollectLvRewardsInfo val = (CollectLvRewardsInfo)obj;
            if (val == null)
            {
                return;
            }
            val.DayReward = (MaterialRewardPoolConfig)ex.Exchange("DayReward", val.DayReward);
            val.NightReward = (MaterialRewardPoolConfig)ex.Exchange("NightReward", val.NightReward);
        }
    }
}
