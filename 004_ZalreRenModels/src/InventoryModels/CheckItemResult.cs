/*
 * Provides static helpers to read, write, clone, compare and exchange a CheckItemResult. None of
 * them reads or writes any value, so every instance looks the same to them.
 */
using System;

namespace ZalreRen.Models.InventoryModels
{
    public class CheckItemResult
    {

        #region Object ReadCheckItemResult(ISaveReader reader)

        /// <summary>
        /// Nothing is read from the reader; only a new empty instance is returned.
        /// </summary>
        public static object ReadCheckItemResult(Melvitor.IDataReader reader)
        {
            CheckItemResult obj = new CheckItemResult();

            return obj;
        }

        #endregion

        #region void WriteCheckItemResult(ISaveWriter writer, Object value)

        public static void WriteCheckItemResult(Melvitor.IDataWriter writer, Object value)
        {
            // Null returns early. With no fields declared, a non-null value also produces no
            // writes.
            CheckItemResult obj = (CheckItemResult)value;
            if (obj == null)
            {
                return;
            }

        }

        #endregion

        #region Object CloneCheckItemResult(object source, object target, bool autoNew)

        public static object CloneCheckItemResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    // With a null source, autoNew chooses between a new instance and null.
                    return new CheckItemResult();
                }
                else
                {
                    return null;
                }
            }

            CheckItemResult s = (CheckItemResult)source;
            // Returns the given target untouched, or a new instance if none was given; nothing is
            // copied from the source.
            CheckItemResult t = target != null ? (CheckItemResult)target : new CheckItemResult();

            return t;
        }

        #endregion

        #region bool ObjectEqualsCheckItemResult(object obj1, object obj2)

        public static bool ObjectEqualsCheckItemResult(object obj1, object obj2)
        {
            CheckItemResult s = (CheckItemResult)obj1;
            CheckItemResult t = (CheckItemResult)obj2;

            // Two non-null instances are always equal, because no field is compared.
            if (s == null && t == null)
            {
                return true;
            }
            else if (s == null && t != null || s != null && t == null)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region void ExchangeCheckItemResult(object obj, IExchange ex)

        public static void ExchangeCheckItemResult(object obj, Melvitor.IExchange ex)
        {
            CheckItemResult target = (CheckItemResult)obj;
            if (target == null)
            {
                return;
            }

        }

        #endregion

    }
}
