/*
 * Defines a result type with no fields, whose static routines deal only with null and the type
 * cast: reading yields a new instance, writing emits nothing, cloning returns the given target or
 * a new instance, and exchanging changes nothing.
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models;


namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// AddItemsResult
    /// </summary>
    public class AddItemsResult
    {
        #region 静态支持
        public static object ReadAddItemsResult(IDataReader reader)
        {
            AddItemsResult value = new AddItemsResult();
            return value;
        }

        public static void WriteAddItemsResult(IDataWriter writer, object value)
        {
            AddItemsResult obj = (AddItemsResult)value;

            // Null or not, nothing is written, because the type carries no fields.
            if (obj == null)
            {
                return;
            }

        }

        public static object CloneAddItemsResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new AddItemsResult();
                }
                else
                {
                    return null;
                }
            }

            AddItemsResult s = (AddItemsResult)source;
            // With no fields to copy, the result is just the reused target or a fresh instance;
            // the source only has to pass the cast.
            AddItemsResult t = target != null ? (AddItemsResult)target : new AddItemsResult();


            return t;
        }

        public static bool ObjectEqualsAddItemsResult(object obj1, object obj2)
        {
            AddItemsResult value1 = (AddItemsResult)obj1;
            AddItemsResult value2 = (AddItemsResult)obj2;

            if (value1 == null && value2 == null)
            {
                return true;
            }
            if (value1 == null || value2 == null)
            {
                return false;
            }


            // Any two non-null instances count as equal, since there is nothing to compare.
            return true;
        }


        public static void ExchangeAddItemsResult(object obj, IExchange ex)
        {
            AddItemsResult value = (AddItemsResult)obj;

            if (value == null)
            {
                return;
            }

        }

        #endregion
    }
}
