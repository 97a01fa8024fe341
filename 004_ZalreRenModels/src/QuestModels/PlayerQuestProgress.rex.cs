/*
 * Stores one condition's progress within a player quest: a count and a completion flag. Static
 * read, write, clone, equality and exchange routines work over both fields. PlayerQuest keeps
 * these entries in a list indexed like the quest's conditions. Its EnsureProgressValid raises a
 * completed entry's count to the condition maximum and clamps negatives to 0.
 */
using Melvitor;
using Melvitor.Rex;
using System;

namespace ZalreRen.Models.QuestModels
{
    /// <summary>
    /// 玩家关联的任务引用
    /// </summary>
    public class PlayerQuestProgress
    {
        /// <summary>
        /// 总进度
        /// </summary>
        public int Progress;

        /// <summary>
        /// 是否已经完成
        /// </summary>
        public bool Completed;

        /// <summary>
        /// Always produces a new instance from the Progress and Completed nodes, which are the same
        /// names the writer uses.
        /// </summary>
        public static object ReadPlayerQuestProgress(IDataReader reader)
        {
            var progress = new PlayerQuestProgress();
            progress.Progress = ObjectType.ReadInt32(reader.Node("Progress"));
            progress.Completed = ObjectType.ReadBoolean(reader.Node("Completed"));
            return progress;
        }

        public static void WritePlayerQuestProgress(IDataWriter writer, object value)
        {
            var progress = (PlayerQuestProgress)value;
            // A null entry writes nothing.
            if (progress == null)
                return;

            ObjectType.WriteInt32(writer.Node("Progress"), progress.Progress);
            ObjectType.WriteBoolean(writer.Node("Completed"), progress.Completed);
        }

        public static object ClonePlayerQuestProgress(object source, object target, bool autoNew)
        {
            // Without a source, autoNew chooses between a default instance (count 0, not
            // completed) and null.
            if (source == null)
                return autoNew ? new PlayerQuestProgress() : null;

            var src = (PlayerQuestProgress)source;
            var dest = (PlayerQuestProgress)target ?? new PlayerQuestProgress();
            dest.Progress = src.Progress;
            dest.Completed = src.Completed;
            return dest;
        }

        public static bool ObjectEqualsPlayerQuestProgress(object obj1, object obj2)
        {
            var left = (PlayerQuestProgress)obj1;
            var right = (PlayerQuestProgress)obj2;
            // Both null counts as equal; exactly one null does not.
            if (left == null || right == null)
                return left == null && right == null;

            return left.Progress == right.Progress
                && left.Completed == right.Completed;
        }

        public static void ExchangePlayerQuestProgress(object obj, IExchange ex)
        {
            var progress = (PlayerQuestProgress)obj;
            if (progress == null)
                return;

            // Each result is unboxed back into its field, so the exchanger must keep the types int
            // and bool.
            progress.Progress = (int)ex.Exchange("Progress", progress.Progress);
            progress.Completed = (bool)ex.Exchange("Completed", progress.Completed);
        }
    }
}
