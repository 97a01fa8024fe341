/*
 * An empty result type with no fields. Read returns a bare instance, Write emits nothing, and
 * Clone only decides whether to return the target, a fresh object or null. Any two non-null
 * instances compare equal, while the null rules match those of the other models.
 */
using Melvitor;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ZalreRen.Models;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 绑定返回点结果
    /// </summary>
    public class BindBackPosResult
    {
        #region DataFormatter

        /// <summary>
        /// Read from reader
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static object ReadBindBackPosResult(IDataReader reader)
        {
		    BindBackPosResult result = new BindBackPosResult();

            return result;
        }

        public static void WriteBindBackPosResult(IDataWriter writer, object value)
        {
            var target = (BindBackPosResult)value;
            // The cast still runs, so passing an object of another type throws
            // InvalidCastException. A null value simply returns.
            if(target == null) return;    
        }

        public static object CloneBindBackPosResult(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                if(autoNew) return new BindBackPosResult();
                else return null;
            }

            var _source = (BindBackPosResult)source;
            var _target = target != null ? (BindBackPosResult)target : new BindBackPosResult();

            // The source is cast but nothing is copied, so a supplied target comes back unchanged.
            return _target;
        }

        public static bool ObjectEqualsBindBackPosResult(object obj1, object obj2)
        {
            var value1 = (BindBackPosResult)obj1;
            var value2 = (BindBackPosResult)obj2;

            if(value1 == null && value2 == null) return true;
            else if(value1 == null || value2 == null) return false;

            // With no state to compare, two non-null instances are always equal.
            return true;
        }

        public static void ExchangeBindBackPosResult(object obj, IExchange ex)
        {
            var target = (BindBackPosResult)obj;
            if(target == null) return;
        }

        #endregion
    }
}
