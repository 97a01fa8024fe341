/*
 * Holds a single setting for a daily quest type, the Count limit. It supplies the static Read,
 * Write, Clone, ObjectEquals and Exchange functions that move that limit under the node name
 * "Count".
 */
using Melvitor;
using Melvitor.Rex;
using System;

namespace ZalreRen.Models.QuestModels
{
    //在委托编辑器中扩展的属性
    public class DailyQuestExInfo : QuestExInfo
    {
        /// <summary>
        /// 可以完成的次数(0无限次)
        /// </summary>
        public int Count;

        /// <summary>
        /// Creates a new info object and fills Count from its node.
        /// </summary>
        public static object ReadDailyQuestExInfo(IDataReader reader)
        {
            DailyQuestExInfo info = new DailyQuestExInfo();
            info.Count = ObjectType.ReadInt32(reader.Node("Count"));
            return info;
        }

        /// <summary>
        /// A null value writes nothing; otherwise Count is written as a 32-bit integer.
        /// </summary>
        public static void WriteDailyQuestExInfo(IDataWriter writer, object value)
        {
            DailyQuestExInfo info = (DailyQuestExInfo)value;
            if (info == null)
            {
                return;
            }

            ObjectType.WriteInt32(writer.Node("Count"), info.Count);
        }

        /// <summary>
        /// Copies Count into the given target, or into a new instance when none is given. For a
        /// null source, autoNew decides between a default instance and null.
        /// </summary>
        public static object CloneDailyQuestExInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new DailyQuestExInfo() : null;
            }

            DailyQuestExInfo from = (DailyQuestExInfo)source;
            DailyQuestExInfo to = target != null ? (DailyQuestExInfo)target : new DailyQuestExInfo();
            to.Count = from.Count;
            return to;
        }

        /// <summary>
        /// Non-null instances are equal exactly when their Count values match.
        /// </summary>
        public static bool ObjectEqualsDailyQuestExInfo(object obj1, object obj2)
        {
            DailyQuestExInfo left = (DailyQuestExInfo)obj1;
            DailyQuestExInfo right = (DailyQuestExInfo)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }

            return left.Count == right.Count;
        }

        /// <summary>
        /// The exchanger's return value is unboxed to int, so it must hand back an int.
        /// </summary>
        public static void ExchangeDailyQuestExInfo(object obj, IExchange ex)
        {
            DailyQuestExInfo info = (DailyQuestExInfo)obj;
            if (info == null)
            {
                return;
            }

            info.Count = (int)ex.Exchange("Count", info.Count);
        }
    }
}
