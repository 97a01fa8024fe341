/*
 * Gives SectRewardRefreshModel, a RefreshModel subtype with no fields, the static Read, Write,
 * Clone, ObjectEquals and Exchange hooks that RefreshActionModelFormatter registers. Each hook
 * only creates, casts or null-checks an instance.
 */
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.RefreshActionModels
{
    public class SectRewardRefreshModel : RefreshModel
    {
        public static object ReadSectRewardRefreshModel(global::Melvitor.IDataReader reader)
        {
            // The reader is unused; a fresh instance is the whole result.
            SectRewardRefreshModel obj = new SectRewardRefreshModel();
            return obj;
        }
        public static void WriteSectRewardRefreshModel(global::Melvitor.IDataWriter writer, object value)
        {
            SectRewardRefreshModel obj = (SectRewardRefreshModel)value;
            if (obj == null) return;
        }
        public static object CloneSectRewardRefreshModel(object source, object target, bool autoNew)
        {
            // Example: a null source with autoNew true gives a new instance, and with autoNew
            // false gives null.
            if (source == null) return autoNew ? new SectRewardRefreshModel() : null;
            SectRewardRefreshModel src = (SectRewardRefreshModel)source;
            // A non-null target is reused without change, and a target of another type makes this
            // cast throw.
            SectRewardRefreshModel dst = target != null ? (SectRewardRefreshModel)target : new SectRewardRefreshModel();

            return dst;
        }
        public static bool ObjectEqualsSectRewardRefreshModel(object obj1, object obj2)
        {
            SectRewardRefreshModel src = (SectRewardRefreshModel)obj1;
            SectRewardRefreshModel dst = (SectRewardRefreshModel)obj2;

            if (src == null && dst == null) return true;
            // Any two non-null instances compare equal.
            if (src == null || dst == null) return false;            return true;
        }
        public static void ExchangeSectRewardRefreshModel(object obj, global::Melvitor.IExchange ex)
        {
            SectRewardRefreshModel obj2 = (SectRewardRefreshModel)obj;
            if (obj2 == null) return;
        }
    }
}
