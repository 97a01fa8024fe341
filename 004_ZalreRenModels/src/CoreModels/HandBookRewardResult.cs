/*
 * A type with no fields whose helpers keep the same read, write, clone, compare and exchange shape
 * as the other models. As a result, every non-null instance reads, writes and compares the same.
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 图鉴获得奖励列表
    /// </summary>
    public class HandBookRewardResult
    {
        #region Utility
        public static object ReadHandBookRewardResult(IDataReader reader)
        {
            HandBookRewardResult value = new HandBookRewardResult();
            // Nothing is read, so any node yields a fresh empty instance.
            return value;
        }

        public static void WriteHandBookRewardResult(IDataWriter writer, object value)
        {
            HandBookRewardResult vl = (HandBookRewardResult)value;
            if (vl == null)
            {
                // Nothing is written for a non-null value either, because there are no fields.
                return;
            }
        }

        public static object CloneHandBookRewardResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if(autoNew)
                {
                    return new HandBookRewardResult();
                }
                else
                {
                    return null;
                }
            }
            HandBookRewardResult vl = (HandBookRewardResult)source;
            HandBookRewardResult value = target != null ? (HandBookRewardResult)target : new HandBookRewardResult();
            // Having no fields to copy, clone returns target itself if given, or a new instance.
            return value;
        }

        public static bool ObjectEqualsHandBookRewardResult(object obj1, object obj2)
        {
            HandBookRewardResult value1 = (HandBookRewardResult)obj1;
            HandBookRewardResult value2 = (HandBookRewardResult)obj2;
            if(value1 == null && value2 == null)
            {
                return true;
            }
            else if (value1 == null || value2 == null)
            {
                return false;
            }
            // With no fields to compare, any two non-null instances count as equal.
            return true;
        }

        public static void ExchangeHandBookRewardResult(object obj, IExchange ex)
        {
            HandBookRewardResult vl = (HandBookRewardResult)obj;
            if (vl == null)
            {
                return;
            }
        }
        #endregion

    }
}
