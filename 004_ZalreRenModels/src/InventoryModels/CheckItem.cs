/*
 * Declares a type with no fields, together with static read, write, clone, equality and exchange
 * helpers. None of the helpers touches any data, so any two instances behave identically when
 * saved, copied or compared.
 */
using System;

namespace ZalreRen.Models.InventoryModels
{
    public class CheckItem
    {

        #region Object ReadCheckItem(ISaveReader reader)

        /// <summary>
        /// Reads nothing from the reader and returns a new instance.
        /// </summary>
        public static object ReadCheckItem(Melvitor.IDataReader reader)
        {
            CheckItem obj = new CheckItem();

            return obj;
        }

        #endregion

        #region void WriteCheckItem(ISaveWriter writer, Object value)

        public static void WriteCheckItem(Melvitor.IDataWriter writer, Object value)
        {
            // A null value returns early. Otherwise there are no fields, so nothing is written.
            CheckItem obj = (CheckItem)value;
            if (obj == null)
            {
                return;
            }

        }

        #endregion

        #region Object CloneCheckItem(object source, object target, bool autoNew)

        public static object CloneCheckItem(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new CheckItem();
                }
                else
                {
                    return null;
                }
            }

            CheckItem s = (CheckItem)source;
            // A supplied target is returned as it is, with nothing copied into it. A source or
            // target that is not a CheckItem makes its cast throw.
            CheckItem t = target != null ? (CheckItem)target : new CheckItem();

            return t;
        }

        #endregion

        #region bool ObjectEqualsCheckItem(object obj1, object obj2)

        public static bool ObjectEqualsCheckItem(object obj1, object obj2)
        {
            CheckItem s = (CheckItem)obj1;
            CheckItem t = (CheckItem)obj2;

            // Any two non-null instances compare equal, since there are no fields that could
            // differ.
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

        #region void ExchangeCheckItem(object obj, IExchange ex)

        public static void ExchangeCheckItem(object obj, Melvitor.IExchange ex)
        {
            CheckItem target = (CheckItem)obj;
            if (target == null)
            {
                return;
            }

        }

        #endregion

    }
}
