/*
 * Carries no data; its static hooks let the empty type pass through the same read, write, clone,
 * compare and exchange path as the other models. Read consumes no nodes and Write emits none, so a
 * round trip yields only a new empty object.
 */
using Melvitor;

namespace ZalreRen.Models.CityModel
{
    public class GetTimberPileCount
    {
        public static object ReadGetTimberPileCount(Melvitor.IDataReader reader)
		{
			GetTimberPileCount ins = new GetTimberPileCount();
			return ins;
		}
        public static void WriteGetTimberPileCount(Melvitor.IDataWriter writer, object value)
		{
			GetTimberPileCount data = (GetTimberPileCount)value;
            if (data == null) return;
			
		}
        public static object CloneGetTimberPileCount(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return (autoNew ? new GetTimberPileCount() : null);
            }
            GetTimberPileCount src = (GetTimberPileCount)source;
			GetTimberPileCount tar = target != null ? (GetTimberPileCount)target : new GetTimberPileCount();
            return tar;
        }
        /// <summary>
        /// Any two non-null instances are equal, since no field can differ. Only a null paired with
        /// a non-null is unequal.
        /// </summary>
        public static bool ObjectEqualsGetTimberPileCount(object obj1, object obj2)
        {
            GetTimberPileCount a = (GetTimberPileCount)obj1;
            GetTimberPileCount b = (GetTimberPileCount)obj2;
            if (a == null && b == null)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }

            return true;
        }
        public static void ExchangeGetTimberPileCount(object obj, IExchange ex)
		{
			GetTimberPileCount data = (GetTimberPileCount)obj;
            if (data == null) return;
			
		}
	}
}
