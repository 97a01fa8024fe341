/*
 * Defines a message class with no fields, so only its type carries meaning. Its handlers do almost
 * nothing: Read returns a new instance without reading any node, Write writes nothing, Clone
 * returns the target or a new instance, ObjectEquals is true when both or neither are null, and
 * Exchange changes nothing.
 */
using Melvitor;

namespace ZalreRen.GM
{
	public class GmGameOver
	{
		

        public static object ReadGmGameOver(Melvitor.IDataReader reader)
        {
            GmGameOver obj = new GmGameOver();
            return obj;
        }

        public static void WriteGmGameOver(Melvitor.IDataWriter writer, object value)
        {
            GmGameOver obj = (GmGameOver)value;
			if (obj == null)
			{
				return;
			}
			
        }

        public static object CloneGmGameOver(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew) return new GmGameOver();
                return null;
            }
            GmGameOver s = (GmGameOver)source;
            // With no fields to copy, a given target is returned unchanged.
            GmGameOver t = target != null ? (GmGameOver)target : new GmGameOver();
            return t;
        }

        public static bool ObjectEqualsGmGameOver(object obj1, object obj2)
        {
            GmGameOver o1 = (GmGameOver)obj1, o2 = (GmGameOver)obj2;
            if (o1 == null && o2 == null)
				return true;
			if (o1 == null || o2 == null)
				return false;
			
            // Any two non-null instances are equal, because there is nothing to compare.
            return true;
        }

        public static void ExchangeGmGameOver(object obj, Melvitor.IExchange ex)
        {
            GmGameOver o = (GmGameOver)obj;
			if (o == null)
			{
				return;
			}
			
        }
    }
}
