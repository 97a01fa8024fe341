/*
 * Defines MoveRefreshCondition, a RefreshCondition subtype holding one integer, Count, along with
 * the five static hooks RefreshActionModelFormatter registers for it. Every hook reads, writes,
 * copies, compares or exchanges Count under the node name "Count", so that string must stay the
 * same across Read, Write and Exchange.
 */
using System;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.RefreshActionModels
{
    public class MoveRefreshCondition : RefreshCondition
    {
        public int Count;
        public static object ReadMoveRefreshCondition(global::Melvitor.IDataReader reader)
        {
            MoveRefreshCondition obj = new MoveRefreshCondition();
            obj.Count = global::Melvitor.ObjectType.ReadInt32(reader.Node("Count"));
            return obj;
        }
        public static void WriteMoveRefreshCondition(global::Melvitor.IDataWriter writer, object value)
        {
            MoveRefreshCondition obj = (MoveRefreshCondition)value;
            if (obj == null) return;
            global::Melvitor.ObjectType.WriteInt32(writer.Node("Count"), obj.Count);
        }
        public static object CloneMoveRefreshCondition(object source, object target, bool autoNew)
        {
            if (source == null) return autoNew ? new MoveRefreshCondition() : null;
            MoveRefreshCondition src = (MoveRefreshCondition)source;
            MoveRefreshCondition dst = target != null ? (MoveRefreshCondition)target : new MoveRefreshCondition();
            // Count is a value type, so the copy is independent of src.
            dst.Count = src.Count;

            return dst;
        }
        public static bool ObjectEqualsMoveRefreshCondition(object obj1, object obj2)
        {
            MoveRefreshCondition src = (MoveRefreshCondition)obj1;
            MoveRefreshCondition dst = (MoveRefreshCondition)obj2;

            if (src == null && dst == null) return true;
            if (src == null || dst == null) return false;
            // Example: Counts of 3 and 3 compare equal, while 3 and 5 return false here.
            if (src.Count != dst.Count) return false;            return true;
        }
        public static void ExchangeMoveRefreshCondition(object obj, global::Melvitor.IExchange ex)
        {
            MoveRefreshCondition obj2 = (MoveRefreshCondition)obj;
            if (obj2 == null) return;
            // The unboxing cast requires Exchange to return a boxed int. Any other type throws
            // InvalidCastException.
            obj2.Count = (int)ex.Exchange("Count", obj2.Count);
        }
    }
}
