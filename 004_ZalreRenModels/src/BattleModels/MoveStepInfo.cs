/*
 * Fieldless type with the same read, write, clone, compare and exchange hooks as the other models.
 * Reading ignores the reader, writing and exchanging do nothing, and equality only distinguishes
 * null from non-null.
 */
using Melvitor;

namespace  ZalreRen.Models.BattleModels
{
    public class MoveStepInfo
    {
        
        public static object ReadMoveStepInfo(Melvitor.IDataReader reader)
        {
            MoveStepInfo value = new MoveStepInfo();
            return value;
        }
        public static void WriteMoveStepInfo(Melvitor.IDataWriter writer, object value)
        {
            MoveStepInfo obj = (MoveStepInfo) value;
            if (obj == null)
                return;
        }
        /// <summary>
        /// With a null source and autoNew false the result is null; with autoNew true it is a new
        /// instance. A non-null source returns the target unchanged, or a new instance if target is
        /// null.
        /// </summary>
        public static object CloneMoveStepInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new MoveStepInfo();
                else
                    return null;
            }
            MoveStepInfo obj = (MoveStepInfo) source;
            MoveStepInfo value = target != null ? (MoveStepInfo) target : new MoveStepInfo();
            return value;
        }
        public static bool ObjectEqualsMoveStepInfo(object obj1, object obj2)
        {
            MoveStepInfo o1 = (MoveStepInfo) obj1;
            MoveStepInfo o2 = (MoveStepInfo) obj2;
            if (o1 == null && o2 == null)
                return true;
            if (o1 == null || o2 == null)
                return false;
            return true;
        }
        public static void ExchangeMoveStepInfo(object obj, Melvitor.IExchange ex)
        {
            MoveStepInfo value = (MoveStepInfo) obj;
            if (value == null)
                return;
        }
    }
}
