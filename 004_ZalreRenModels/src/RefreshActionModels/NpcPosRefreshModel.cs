/*
 * Supplies the static Read, Write, Clone, ObjectEquals and Exchange hooks that
 * RefreshActionModelFormatter registers for NpcPosRefreshModel. The type is a RefreshModel subtype
 * that declares no fields, so the hooks move no data.
 */
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.RefreshActionModels
{
    public class NpcPosRefreshModel : RefreshModel
    {
        public static object ReadNpcPosRefreshModel(global::Melvitor.IDataReader reader)
        {
            // Builds an empty instance and consumes nothing from the reader.
            NpcPosRefreshModel obj = new NpcPosRefreshModel();
            return obj;
        }
        public static void WriteNpcPosRefreshModel(global::Melvitor.IDataWriter writer, object value)
        {
            NpcPosRefreshModel obj = (NpcPosRefreshModel)value;
            // Nothing is written after the null check.
            if (obj == null) return;
        }
        public static object CloneNpcPosRefreshModel(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new NpcPosRefreshModel() : null;
            NpcPosRefreshModel src = (NpcPosRefreshModel)source;
            // A target of another type fails this cast with InvalidCastException.
            NpcPosRefreshModel dst = target != null ? (NpcPosRefreshModel)target : new NpcPosRefreshModel();

            return dst;
        }
        public static bool ObjectEqualsNpcPosRefreshModel(object obj1, object obj2)
        {
            NpcPosRefreshModel src = (NpcPosRefreshModel)obj1;
            NpcPosRefreshModel dst = (NpcPosRefreshModel)obj2;

            if (src == null && dst == null) return true;
            // Field-less instances are all equal to one another.
            if (src == null || dst == null) return false;            return true;
        }
        public static void ExchangeNpcPosRefreshModel(object obj, global::Melvitor.IExchange ex)
        {
            NpcPosRefreshModel obj2 = (NpcPosRefreshModel)obj;
            if (obj2 == null) return;
        }
    }
}
