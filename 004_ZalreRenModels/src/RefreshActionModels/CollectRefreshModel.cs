/*
 * Provides the five static serialization hooks that RefreshActionModelFormatter registers for
 * CollectRefreshModel. The type is a RefreshModel subtype with no fields, so reading, writing,
 * cloning and exchanging carry no data beyond the instance itself.
 */
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.RefreshActionModels
{
    public class CollectRefreshModel : RefreshModel
    {
        public static object ReadCollectRefreshModel(global::Melvitor.IDataReader reader)
        {
            CollectRefreshModel obj = new CollectRefreshModel();
            return obj;
        }
        public static void WriteCollectRefreshModel(global::Melvitor.IDataWriter writer, object value)
        {
            // The cast throws InvalidCastException for an object of another type. Null is
            // accepted, and nothing is written.
            CollectRefreshModel obj = (CollectRefreshModel)value;
            if (obj == null) return;
        }
        public static object CloneCollectRefreshModel(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new CollectRefreshModel() : null;
            CollectRefreshModel src = (CollectRefreshModel)source;
            // With a non-null target, that target is returned unchanged; otherwise a new instance
            // is made.
            CollectRefreshModel dst = target != null ? (CollectRefreshModel)target : new CollectRefreshModel();

            return dst;
        }
        public static bool ObjectEqualsCollectRefreshModel(object obj1, object obj2)
        {
            CollectRefreshModel src = (CollectRefreshModel)obj1;
            CollectRefreshModel dst = (CollectRefreshModel)obj2;

            if (src == null && dst == null) return true;
            // Equal whenever both are non-null.
            if (src == null || dst == null) return false;            return true;
        }
        public static void ExchangeCollectRefreshModel(object obj, global::Melvitor.IExchange ex)
        {
            CollectRefreshModel obj2 = (CollectRefreshModel)obj;
            if (obj2 == null) return;
        }
    }
}
