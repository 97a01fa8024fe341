/*
 * Gives MoveNextMapCondition, a RefreshCondition subtype without fields, the five static hooks
 * that RefreshActionModelFormatter registers for it. None of them carries data; they only build,
 * cast or null-check an instance.
 */
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.RefreshActionModels
{
    public class MoveNextMapCondition : RefreshCondition
    {
        public static object ReadMoveNextMapCondition(global::Melvitor.IDataReader reader)
        {
            MoveNextMapCondition obj = new MoveNextMapCondition();
            return obj;
        }
        public static void WriteMoveNextMapCondition(global::Melvitor.IDataWriter writer, object value)
        {
            MoveNextMapCondition obj = (MoveNextMapCondition)value;
            // A null value returns before writing. A non-null one also writes nothing, because
            // there are no fields.
            if (obj == null) return;
        }
        public static object CloneMoveNextMapCondition(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new MoveNextMapCondition() : null;
            MoveNextMapCondition src = (MoveNextMapCondition)source;
            // Reuses the target when one is given, so no allocation happens in that case.
            MoveNextMapCondition dst = target != null ? (MoveNextMapCondition)target : new MoveNextMapCondition();

            return dst;
        }
        public static bool ObjectEqualsMoveNextMapCondition(object obj1, object obj2)
        {
            MoveNextMapCondition src = (MoveNextMapCondition)obj1;
            MoveNextMapCondition dst = (MoveNextMapCondition)obj2;

            if (src == null && dst == null) return true;
            if (src == null || dst == null) return false;            return true;
        }
        public static void ExchangeMoveNextMapCondition(object obj, global::Melvitor.IExchange ex)
        {
            MoveNextMapCondition obj2 = (MoveNextMapCondition)obj;
            // There are no fields to exchange, so this only performs the cast.
            if (obj2 == null) return;
        }
    }
}
