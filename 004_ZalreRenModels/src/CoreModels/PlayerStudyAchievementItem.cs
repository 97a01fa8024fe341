/*
 * Records one study achievement entry: GroupId, StartTime, WaitTime, Reward items and the IsSucess
 * flag. Static routines read and write it as named nodes, copy it, compare it and exchange it.
 * Reward entries are PlayerInventoryItem values handled through
 * InventoryModelFormatter.PlayerInventoryItemTypeInfo. No method here relates StartTime to
 * WaitTime or sets IsSucess; they are stored and moved as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.InventoryModels;
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    public class PlayerStudyAchievementItem
    {
        /// <summary>
        /// 成就类型
        /// </summary>
        public int GroupId;

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime;

        /// <summary>
        /// 需要的时间
        /// </summary>
        public int WaitTime;

        /// <summary>
        /// 奖励
        /// </summary>
        public List<PlayerInventoryItem> Reward = new List<PlayerInventoryItem>();

        /// <summary>
        /// 判断是否已经完成
        /// </summary>
        public bool IsSucess;

        /// <summary>
        /// Builds a new instance from named nodes. Reward starts empty and gains one item per child
        /// node, each read by the inventory type info.
        /// </summary>
        public static object ReadPlayerStudyAchievementItem(IDataReader reader)
        {
            PlayerStudyAchievementItem item = new PlayerStudyAchievementItem();
            item.GroupId = ObjectType.ReadInt32(reader.Node("GroupId"));
            item.StartTime = ObjectType.ReadDateTime(reader.Node("StartTime"));
            item.WaitTime = ObjectType.ReadInt32(reader.Node("WaitTime"));
            foreach (IDataReader node in reader.Nodes("Reward"))
            {
                item.Reward.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(node));
            }
            // The node key is spelled IsSucess, matching the field, so saved data depends on that
            // spelling.
            item.IsSucess = ObjectType.ReadBoolean(reader.Node("IsSucess"));
            return item;
        }

        public static void WritePlayerStudyAchievementItem(IDataWriter writer, object value)
        {
            PlayerStudyAchievementItem item = (PlayerStudyAchievementItem)value;
            if (item == null)
            {
                return;
            }

            ObjectType.WriteInt32(writer.Node("GroupId"), item.GroupId);
            ObjectType.WriteDateTime(writer.Node("StartTime"), item.StartTime);
            ObjectType.WriteInt32(writer.Node("WaitTime"), item.WaitTime);
            // A null Reward list is written as a zero-length array and reads back as an empty
            // list.
            if (item.Reward != null)
            {
                IDataArrayWriter array = writer.Nodes("Reward", item.Reward.Count);
                foreach (PlayerInventoryItem reward in item.Reward)
                {
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(array.Item(), reward);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("Reward", 0).Finish();
            }
            ObjectType.WriteBoolean(writer.Node("IsSucess"), item.IsSucess);
        }

        /// <summary>
        /// A null source gives a default instance when autoNew is set, else null. Reward is cleared
        /// and refilled with clones made with a null target, so dest keeps its own list and no
        /// destination item is reused.
        /// </summary>
        public static object ClonePlayerStudyAchievementItem(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new PlayerStudyAchievementItem() : null;
            }

            PlayerStudyAchievementItem src = (PlayerStudyAchievementItem)source;
            PlayerStudyAchievementItem dest = target != null ? (PlayerStudyAchievementItem)target : new PlayerStudyAchievementItem();
            dest.GroupId = src.GroupId;
            dest.StartTime = src.StartTime;
            dest.WaitTime = src.WaitTime;
            dest.Reward.Clear();
            foreach (PlayerInventoryItem reward in src.Reward)
            {
                dest.Reward.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(reward, null, autoNew));
            }
            dest.IsSucess = src.IsSucess;
            return dest;
        }

        /// <summary>
        /// Fields compare in declaration order. Rewards must match in count and index by index
        /// through the type info.
        /// </summary>
        public static bool ObjectEqualsPlayerStudyAchievementItem(object obj1, object obj2)
        {
            PlayerStudyAchievementItem left = (PlayerStudyAchievementItem)obj1;
            PlayerStudyAchievementItem right = (PlayerStudyAchievementItem)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            if (left.GroupId != right.GroupId) return false;
            // DateTime equality compares ticks only, so two times with the same ticks but
            // different Kind count as equal.
            if (left.StartTime != right.StartTime) return false;
            if (left.WaitTime != right.WaitTime) return false;
            if (left.Reward.Count != right.Reward.Count) return false;
            for (int i = 0; i < left.Reward.Count; i++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(left.Reward[i], right.Reward[i])) return false;
            }
            return left.IsSucess == right.IsSucess;
        }

        /// <summary>
        /// StartTime must come back from ex as a boxed DateTime, or the unboxing cast throws.
        /// Reward is replaced by the returned list.
        /// </summary>
        public static void ExchangePlayerStudyAchievementItem(object obj, IExchange ex)
        {
            PlayerStudyAchievementItem item = (PlayerStudyAchievementItem)obj;
            if (item == null)
            {
                return;
            }

            item.GroupId = (int)ex.Exchange("GroupId", item.GroupId);
            item.StartTime = (DateTime)ex.Exchange("StartTime", item.StartTime);
            item.WaitTime = (int)ex.Exchange("WaitTime", item.WaitTime);
            item.Reward = (List<PlayerInventoryItem>)ex.Exchange("Reward", item.Reward);
            item.IsSucess = (bool)ex.Exchange("IsSucess", item.IsSucess);
        }
    }
}
