/*
 * Supplies the static Read, Write, Clone, ObjectEquals and Exchange hooks that
 * RefreshActionModelFormatter registers for CollectRefreshCondtion. The type is a RefreshCondition
 * subtype with no fields of its own, so each hook only creates, casts or null-checks an instance.
 */
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.RefreshActionModels
{
    public class CollectRefreshCondtion : RefreshCondition
    {
        /// <summary>
        /// Reads no nodes, so the result is always a fresh, empty instance.
        /// </summary>
        public static object ReadCollectRefreshCondtion(global::Melvitor.IDataReader reader)
        {
            CollectRefreshCondtion obj = new CollectRefreshCondtion();
            return obj;
        }
        public static void WriteCollectRefreshCondtion(global::Melvitor.IDataWriter writer, object value)
        {
            CollectRefreshCondtion obj = (CollectRefreshCondtion)value;
            if (obj == null) return;
        }
        public static object CloneCollectRefreshCondtion(object source, object target, bool autoNew)
        {
            // A null source yields a new instance only when autoNew is true, and a given target is
            // reused as is.
            if (source == null) return autoNew ? new CollectRefreshCondtion() : null;
            CollectRefreshCondtion src = (CollectRefreshCondtion)source;
            CollectRefreshCondtion dst = target != null ? (CollectRefreshCondtion)target : new CollectRefreshCondtion();

            return dst;
        }
        public static bool ObjectEqualsCollectRefreshCondtion(object obj1, object obj2)
        {
            CollectRefreshCondtion src = (CollectRefreshCondtion)obj1;
            CollectRefreshCondtion dst = (CollectRefreshCondtion)obj2;

            // Two non-null instances always compare equal, since no field can differ.
            if (src == null && dst == null) return true;
            if (src == null || dst == null) return false;            return true;
        }
        public static void ExchangeCollectRefreshCondtion(object obj, global::Melvitor.IExchange ex)
        {
            CollectRefreshCondtion obj2 = (CollectRefreshCondtion)obj;
            if (obj2 == null) return;
        }
    }
}
