/*
 * Holds the static Read, Write, Clone, ObjectEquals and Exchange hooks that
 * RefreshActionModelFormatter binds to DemonizationRefreshModel. The type is a field-less
 * RefreshModel subtype, so every hook reduces to creating, casting or null-checking an instance.
 */
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.RefreshActionModels
{
    public class DemonizationRefreshModel : RefreshModel
    {
        /// <summary>
        /// Returns a new instance without touching the reader, which matches the writer emitting no
        /// nodes.
        /// </summary>
        public static object ReadDemonizationRefreshModel(global::Melvitor.IDataReader reader)
        {
            DemonizationRefreshModel obj = new DemonizationRefreshModel();
            return obj;
        }
        public static void WriteDemonizationRefreshModel(global::Melvitor.IDataWriter writer, object value)
        {
            DemonizationRefreshModel obj = (DemonizationRefreshModel)value;
            if (obj == null) return;
        }
        public static object CloneDemonizationRefreshModel(object source, object target, bool autoNew)
        {
            // Example: a null source with autoNew false returns null, and a null source with
            // autoNew true returns a new DemonizationRefreshModel.
            if (source == null) return autoNew ? new DemonizationRefreshModel() : null;
            DemonizationRefreshModel src = (DemonizationRefreshModel)source;
            DemonizationRefreshModel dst = target != null ? (DemonizationRefreshModel)target : new DemonizationRefreshModel();

            return dst;
        }
        public static bool ObjectEqualsDemonizationRefreshModel(object obj1, object obj2)
        {
            DemonizationRefreshModel src = (DemonizationRefreshModel)obj1;
            DemonizationRefreshModel dst = (DemonizationRefreshModel)obj2;

            // A null pair is equal, a null against an instance is not, and two instances always
            // are.
            if (src == null && dst == null) return true;
            if (src == null || dst == null) return false;            return true;
        }
        public static void ExchangeDemonizationRefreshModel(object obj, global::Melvitor.IExchange ex)
        {
            DemonizationRefreshModel obj2 = (DemonizationRefreshModel)obj;
            if (obj2 == null) return;
        }
    }
}
