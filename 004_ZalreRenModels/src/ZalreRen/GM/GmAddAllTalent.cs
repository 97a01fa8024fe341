/*
 * Defines a message type with no fields and the five static read, write, clone, equality and
 * exchange routines the formatter types supply. Each routine only creates, casts or returns
 * instances, because there is no data to carry.
 */
using Melvitor;

namespace ZalreRen.GM

{
    public class GmAddAllTalent
    {
        /// <summary>
        /// The reader is never consulted, so every read yields a fresh empty instance.
        /// </summary>
        public static object ReadGmAddAllTalent(IDataReader reader)
        {
            GmAddAllTalent value = new GmAddAllTalent();
            return value;
        }
        public static void WriteGmAddAllTalent(IDataWriter writer, object value0)
        {
            // The cast is the only work done: a value of another type throws InvalidCastException,
            // and the writer receives nothing.
            GmAddAllTalent vobj = (GmAddAllTalent)value0;
        }
        public static object CloneGmAddAllTalent(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new GmAddAllTalent();
                }
                else
                {
                    return null;
                }
            }
            GmAddAllTalent result = (GmAddAllTalent)source;
            // With no fields, the clone is just the given target or a new instance.
            GmAddAllTalent clone = ((target != null) ? ((GmAddAllTalent)target) : new GmAddAllTalent());
            return clone;
        }
        public static bool ObjectEqualsGmAddAllTalent(object obj1, object obj2)
        {
            GmAddAllTalent vobj1 = (GmAddAllTalent)obj1;
            GmAddAllTalent vobj2 = (GmAddAllTalent)obj2;
            if (vobj1 == null && vobj2 == null)
            {
                return true;
            }
            if (vobj1 == null || vobj2 == null)
            {
                return false;
            }
            // Any two non-null instances count as equal, since there is nothing else to compare.
            return true;
        }
        public static void ExchangeGmAddAllTalent(object obj, IExchange ex)
        {
            GmAddAllTalent vobj = (GmAddAllTalent)obj;
        }
    }
}
