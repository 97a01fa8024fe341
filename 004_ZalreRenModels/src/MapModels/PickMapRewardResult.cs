/*
 * Serves as an empty reply to a reward claim: the class has no fields, so its static functions
 * only create, null-check or cast instances and move no data.
 */
using Melvitor;
using Melvitor.Rex;
using Melvitor.Helpers;

namespace ZalreRen.Models.MapModels
{
    /// <summary>
    /// 领取地块奖励的返回数据
    /// </summary>
    public class PickMapRewardResult
    {


        public static object ReadPickMapRewardResult(IDataReader reader)
        {
            // No nodes are read, so every read yields a fresh empty instance.
            var obj = new PickMapRewardResult();


            return obj;
        }

        public static void WritePickMapRewardResult(IDataWriter writer, object value)
        {
            var obj = (PickMapRewardResult)value;
            // Nothing is written for either a null or a non-null value.
            if (obj == null)
                return;

        }

        public static object ClonePickMapRewardResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new PickMapRewardResult();
                else
                    return null;
            }

            var sourceObj = (PickMapRewardResult)source;
            // With nothing to copy, the clone is the given target or a new instance.
            var targetObj = target != null ? (PickMapRewardResult)target : new PickMapRewardResult();


            return targetObj;
        }

        public static bool ObjectEqualsPickMapRewardResult(object obj1, object obj2)
        {
            PickMapRewardResult sourceObj = (PickMapRewardResult)obj1;
            PickMapRewardResult checkObj = (PickMapRewardResult)obj2;

            if(sourceObj == null && checkObj == null)
                return true;
            if(sourceObj == null || checkObj == null)
                return false;


            // Any two non-null instances compare equal, since there is no state that could differ.
            return true;
        }

        public static void ExchangePickMapRewardResult(object obj, IExchange ex)
        {
            PickMapRewardResult strObj = (PickMapRewardResult)obj;
            if (strObj == null)
                return;

        }


    }
}
