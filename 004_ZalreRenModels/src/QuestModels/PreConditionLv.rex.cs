/*
 * A quest precondition made of an ordered list of integer levels. Its static routines read, write,
 * clone, compare and exchange the list as plain int values, with no per-element helper.
 */
using Melvitor;
using Melvitor.Rex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// 等级前置条件
    /// </summary>
    public class PreConditionLv : QuestPreCondition
    {
        /// <summary>
        /// 共相等级
        /// </summary>
        public List<int> Lv = new List<int>();

        public static object ReadPreConditionLv(IDataReader reader)
        {
            var condition = new PreConditionLv();
            // Each array item node becomes one int, appended in stored order.
            foreach (IDataReader itemReader in reader.Nodes("Lv"))
            {
                condition.Lv.Add(ObjectType.ReadInt32(itemReader));
            }
            return condition;
        }

        public static void WritePreConditionLv(IDataWriter writer, object value)
        {
            var condition = (PreConditionLv)value;
            if (condition == null)
                return;

            // A null list is written as an empty Lv array, so reading it back gives an empty list.
            if (condition.Lv != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("Lv", condition.Lv.Count);
                foreach (int level in condition.Lv)
                {
                    ObjectType.WriteInt32(arrayWriter.Item(), level);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("Lv", 0).Finish();
            }
        }

        public static object ClonePreConditionLv(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new PreConditionLv() : null;

            var src = (PreConditionLv)source;
            var dest = (PreConditionLv)target ?? new PreConditionLv();
            // Ints are copied by value after the target's old levels are cleared, so the two lists
            // share nothing.
            dest.Lv.Clear();
            foreach (int level in src.Lv)
            {
                dest.Lv.Add(level);
            }
            return dest;
        }

        public static bool ObjectEqualsPreConditionLv(object obj1, object obj2)
        {
            var left = (PreConditionLv)obj1;
            var right = (PreConditionLv)obj2;
            if (left == null || right == null)
                return left == null && right == null;

            // A length mismatch fails fast. Otherwise levels are compared position by position, so
            // [1, 2] and [2, 1] are unequal.
            if (left.Lv.Count != right.Lv.Count)
                return false;

            for (int i = 0; i < left.Lv.Count; i++)
            {
                if (left.Lv[i] != right.Lv[i])
                    return false;
            }

            return true;
        }

        public static void ExchangePreConditionLv(object obj, IExchange ex)
        {
            var condition = (PreConditionLv)obj;
            if (condition == null)
                return;

            // The returned object replaces the list and must be a List<int> for the cast.
            condition.Lv = (List<int>)ex.Exchange("Lv", condition.Lv);
        }
    }
}
