/*
 * A quest precondition holding an ordered list of quest keys, with static routines to read, write,
 * clone, compare and exchange it. The elements are plain strings, so each routine handles them
 * directly instead of going through a type-info helper.
 */
using Melvitor;
using Melvitor.Rex;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// 胜者为王前置条件
    /// </summary>
    public class PreConditionExclusiveQuests : QuestPreCondition
    {
        /// <summary>
        /// 胜者为王列表
        /// </summary>
        [ValueType(typeof(QuestInfo))]
        public List<string> PreQuest = new List<string>();

        public static object ReadPreConditionExclusiveQuests(IDataReader reader)
        {
            var condition = new PreConditionExclusiveQuests();
            // Each array item node is read as one string and appended in order.
            foreach (IDataReader itemReader in reader.Nodes("PreQuest"))
            {
                condition.PreQuest.Add(ObjectType.ReadString(itemReader));
            }
            return condition;
        }

        public static void WritePreConditionExclusiveQuests(IDataWriter writer, object value)
        {
            var condition = (PreConditionExclusiveQuests)value;
            if (condition == null)
                return;

            // A null list is written as an empty array, which reads back as an empty list.
            if (condition.PreQuest != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("PreQuest", condition.PreQuest.Count);
                foreach (string quest in condition.PreQuest)
                {
                    ObjectType.WriteString(arrayWriter.Item(), quest);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("PreQuest", 0).Finish();
            }
        }

        public static object ClonePreConditionExclusiveQuests(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new PreConditionExclusiveQuests() : null;

            var src = (PreConditionExclusiveQuests)source;
            var dest = (PreConditionExclusiveQuests)target ?? new PreConditionExclusiveQuests();
            // The target's old keys are cleared first. Because strings are immutable, copying the
            // references gives an independent list.
            dest.PreQuest.Clear();
            foreach (string quest in src.PreQuest)
            {
                dest.PreQuest.Add(quest);
            }
            return dest;
        }

        public static bool ObjectEqualsPreConditionExclusiveQuests(object obj1, object obj2)
        {
            var left = (PreConditionExclusiveQuests)obj1;
            var right = (PreConditionExclusiveQuests)obj2;
            if (left == null || right == null)
                return left == null && right == null;

            if (left.PreQuest.Count != right.PreQuest.Count)
                return false;

            for (int i = 0; i < left.PreQuest.Count; i++)
            {
                // String equality here is ordinal and case-sensitive, and position matters, so the
                // same keys in another order are unequal.
                if (left.PreQuest[i] != right.PreQuest[i])
                    return false;
            }

            return true;
        }

        public static void ExchangePreConditionExclusiveQuests(object obj, IExchange ex)
        {
            var condition = (PreConditionExclusiveQuests)obj;
            if (condition == null)
                return;

            // The returned object replaces the field and must be a List<string> for the cast to
            // succeed.
            condition.PreQuest = (List<string>)ex.Exchange("PreQuest", condition.PreQuest);
        }
    }
}
