/*
 * Derives from InventoryExInfo without adding fields and supplies static read, write, clone,
 * equality and exchange helpers for it. The helpers read, write, copy and compare nothing, so any
 * state inherited from InventoryExInfo is not carried by them.
 */
using System;

namespace ZalreRen.Models.InventoryModels
{
    public class CommonInventoryExInfo: InventoryExInfo
    {

        #region Object ReadCommonInventoryExInfo(ISaveReader reader)

        public static object ReadCommonInventoryExInfo(Melvitor.IDataReader reader)
        {
            // Returns a new instance; no node is read from the reader.
            CommonInventoryExInfo obj = new CommonInventoryExInfo();

            return obj;
        }

        #endregion

        #region void WriteCommonInventoryExInfo(ISaveWriter writer, Object value)

        public static void WriteCommonInventoryExInfo(Melvitor.IDataWriter writer, Object value)
        {
            // The cast throws for an object that is not a CommonInventoryExInfo. Null returns
            // early, and for any other value nothing is written.
            CommonInventoryExInfo obj = (CommonInventoryExInfo)value;
            if (obj == null)
            {
                return;
            }

        }

        #endregion

        #region Object CloneCommonInventoryExInfo(object source, object target, bool autoNew)

        public static object CloneCommonInventoryExInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new CommonInventoryExInfo();
                }
                else
                {
                    return null;
                }
            }

            CommonInventoryExInfo s = (CommonInventoryExInfo)source;
            // A supplied target is returned unchanged, with no inherited members copied from the
            // source; without one, a new instance is created.
            CommonInventoryExInfo t = target != null ? (CommonInventoryExInfo)target : new CommonInventoryExInfo();

            return t;
        }

        #endregion

        #region bool ObjectEqualsCommonInventoryExInfo(object obj1, object obj2)

        public static bool ObjectEqualsCommonInventoryExInfo(object obj1, object obj2)
        {
            CommonInventoryExInfo s = (CommonInventoryExInfo)obj1;
            CommonInventoryExInfo t = (CommonInventoryExInfo)obj2;

            // Any two non-null instances are equal here, whatever their inherited members hold.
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

        #region void ExchangeCommonInventoryExInfo(object obj, IExchange ex)

        public static void ExchangeCommonInventoryExInfo(object obj, Melvitor.IExchange ex)
        {
            // Null is skipped, and for a non-null object nothing is passed to the exchange either.
            CommonInventoryExInfo target = (CommonInventoryExInfo)obj;
            if (target == null)
            {
                return;
            }

        }

        #endregion

    }
}
