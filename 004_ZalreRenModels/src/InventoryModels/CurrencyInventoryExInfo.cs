/*
 * Subclasses InventoryExInfo and declares no instance members of its own, only static read, write,
 * clone, equality and exchange helpers. Each helper deals only with fields this type declares, and
 * it declares none. Saving, loading or cloning therefore yields a plain new or reused instance,
 * and inherited state is neither transferred nor compared.
 */
using System;

namespace ZalreRen.Models.InventoryModels
{
    public class CurrencyInventoryExInfo: InventoryExInfo
    {

        #region Object ReadCurrencyInventoryExInfo(ISaveReader reader)

        public static object ReadCurrencyInventoryExInfo(Melvitor.IDataReader reader)
        {
            // No data is read; the result is always a newly constructed instance.
            CurrencyInventoryExInfo obj = new CurrencyInventoryExInfo();

            return obj;
        }

        #endregion

        #region void WriteCurrencyInventoryExInfo(ISaveWriter writer, Object value)

        public static void WriteCurrencyInventoryExInfo(Melvitor.IDataWriter writer, Object value)
        {
            // Returns on null. A non-null instance produces no writes, so reading it back yields a
            // new default instance.
            CurrencyInventoryExInfo obj = (CurrencyInventoryExInfo)value;
            if (obj == null)
            {
                return;
            }

        }

        #endregion

        #region Object CloneCurrencyInventoryExInfo(object source, object target, bool autoNew)

        public static object CloneCurrencyInventoryExInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With a missing source, the result is a new instance when autoNew is true,
                // otherwise null.
                if (autoNew)
                {
                    return new CurrencyInventoryExInfo();
                }
                else
                {
                    return null;
                }
            }

            CurrencyInventoryExInfo s = (CurrencyInventoryExInfo)source;
            // Returns the supplied target, or a new instance, without copying any member from the
            // source.
            CurrencyInventoryExInfo t = target != null ? (CurrencyInventoryExInfo)target : new CurrencyInventoryExInfo();

            return t;
        }

        #endregion

        #region bool ObjectEqualsCurrencyInventoryExInfo(object obj1, object obj2)

        public static bool ObjectEqualsCurrencyInventoryExInfo(object obj1, object obj2)
        {
            CurrencyInventoryExInfo s = (CurrencyInventoryExInfo)obj1;
            CurrencyInventoryExInfo t = (CurrencyInventoryExInfo)obj2;

            // Non-null instances always compare equal, even when their inherited members differ.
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

        #region void ExchangeCurrencyInventoryExInfo(object obj, IExchange ex)

        public static void ExchangeCurrencyInventoryExInfo(object obj, Melvitor.IExchange ex)
        {
            // Null is skipped; for a non-null object the exchange is never called.
            CurrencyInventoryExInfo target = (CurrencyInventoryExInfo)obj;
            if (target == null)
            {
                return;
            }

        }

        #endregion

    }
}
