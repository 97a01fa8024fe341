/*
 * Provides the five static hooks that RefreshActionModelFormatter registers for
 * SleptInHotelRefreshCondition, a RefreshCondition subtype that declares no fields. Reading,
 * writing, cloning, comparing and exchanging therefore move no data; they only create, cast or
 * null-check an instance.
 */
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.RefreshActionModels
{
    public class SleptInHotelRefreshCondition : RefreshCondition
    {
        public static object ReadSleptInHotelRefreshCondition(global::Melvitor.IDataReader reader)
        {
            // Nothing is read from the reader; the new empty instance is returned as is.
            SleptInHotelRefreshCondition obj = new SleptInHotelRefreshCondition();
            return obj;
        }
        public static void WriteSleptInHotelRefreshCondition(global::Melvitor.IDataWriter writer, object value)
        {
            SleptInHotelRefreshCondition obj = (SleptInHotelRefreshCondition)value;
            // The cast throws for another type. Null returns early, and a non-null value writes no
            // nodes.
            if (obj == null) return;
        }
        public static object CloneSleptInHotelRefreshCondition(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new SleptInHotelRefreshCondition() : null;
            SleptInHotelRefreshCondition src = (SleptInHotelRefreshCondition)source;
            // The target is returned unchanged when it is given; otherwise a new instance is
            // allocated.
            SleptInHotelRefreshCondition dst = target != null ? (SleptInHotelRefreshCondition)target : new SleptInHotelRefreshCondition();

            return dst;
        }
        public static bool ObjectEqualsSleptInHotelRefreshCondition(object obj1, object obj2)
        {
            SleptInHotelRefreshCondition src = (SleptInHotelRefreshCondition)obj1;
            SleptInHotelRefreshCondition dst = (SleptInHotelRefreshCondition)obj2;

            if (src == null && dst == null) return true;
            // Two non-null instances are always equal, because there is no field to compare.
            if (src == null || dst == null) return false;            return true;
        }
        public static void ExchangeSleptInHotelRefreshCondition(object obj, global::Melvitor.IExchange ex)
        {
            SleptInHotelRefreshCondition obj2 = (SleptInHotelRefreshCondition)obj;
            if (obj2 == null) return;
        }
    }
}
