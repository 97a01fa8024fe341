/*
 * Defines a message type with no fields. It has the same five static read, write, clone, equality
 * and exchange routines as the formatter types, but none of them has any data to move.
 */
using Melvitor;

namespace ZalreRen.GM

{
    public class GmAddAllRecipe
    {
        /// <summary>
        /// Nothing is read from reader, so the result is always a new empty instance.
        /// </summary>
        public static object ReadGmAddAllRecipe(IDataReader reader)
        {
            GmAddAllRecipe value = new GmAddAllRecipe();
            return value;
        }
        public static void WriteGmAddAllRecipe(IDataWriter writer, object value0)
        {
            // Only the cast runs: a value of another type throws InvalidCastException, and nothing
            // is written.
            GmAddAllRecipe vobj = (GmAddAllRecipe)value0;
        }
        public static object CloneGmAddAllRecipe(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new GmAddAllRecipe();
                }
                else
                {
                    return null;
                }
            }
            GmAddAllRecipe result = (GmAddAllRecipe)source;
            // There is nothing to copy, so a given target is returned unchanged.
            GmAddAllRecipe clone = ((target != null) ? ((GmAddAllRecipe)target) : new GmAddAllRecipe());
            return clone;
        }
        public static bool ObjectEqualsGmAddAllRecipe(object obj1, object obj2)
        {
            GmAddAllRecipe vobj1 = (GmAddAllRecipe)obj1;
            GmAddAllRecipe vobj2 = (GmAddAllRecipe)obj2;
            if (vobj1 == null && vobj2 == null)
            {
                return true;
            }
            if (vobj1 == null || vobj2 == null)
            {
                return false;
            }
            // Two non-null instances are always equal because there are no fields to compare.
            return true;
        }
        public static void ExchangeGmAddAllRecipe(object obj, IExchange ex)
        {
            GmAddAllRecipe vobj = (GmAddAllRecipe)obj;
        }
    }
}
