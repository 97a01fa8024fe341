/*
 * Carries a partner's Favorability, IsGetRewardLv and IsGetFavorabilityItem, with static routines
 * that read and write them as named nodes, copy them, compare them and pass them through an
 * IExchange. It mirrors the matching part of PlayerNpcItem, without ReviveTime, CanwuItems or
 * CanwuResult. Only these three fields are handled, not those inherited from
 * PlayerCharacterItemEx. Parameters are typed object and cast, so another type throws
 * InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CityModel;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 运行时存储的同伴内容
    /// </summary>
    public class PlayerPartnerItem : PlayerCharacterItemEx
    {
        /// <summary>
        /// 好感度
        /// </summary>
        [FieldInfo(Id = "Favorability", IsContent = false)]
        public int Favorability = 0;

        /// <summary>
        /// 道具获取状态
        /// </summary>
        [FieldInfo(Id = "IsGetRewardLv", IsContent = false)]
        public List<int> IsGetRewardLv = new List<int>();

        /// <summary>
        /// 好感度道具获取情况
        /// </summary>
        [FieldInfo(Id = "IsGetFavorabilityItem", IsContent = false)]
        public bool IsGetFavorabilityItem = false;

        /// <summary>
        /// Returns a new instance; IsGetRewardLv starts empty and gains one int per child node, so
        /// a zero-count array yields an empty list.
        /// </summary>
        public static object ReadPlayerPartnerItem(IDataReader reader)
        {
            PlayerPartnerItem item = new PlayerPartnerItem();
            item.Favorability = ObjectType.ReadInt32(reader.Node("Favorability"));
            item.IsGetFavorabilityItem = ObjectType.ReadBoolean(reader.Node("IsGetFavorabilityItem"));
            foreach (IDataReader node in reader.Nodes("IsGetRewardLv"))
            {
                item.IsGetRewardLv.Add(ObjectType.ReadInt32(node));
            }
            return item;
        }

        public static void WritePlayerPartnerItem(IDataWriter writer, object value)
        {
            PlayerPartnerItem item = (PlayerPartnerItem)value;
            if (item == null)
            {
                return;
            }

            ObjectType.WriteInt32(writer.Node("Favorability"), item.Favorability);
            ObjectType.WriteBoolean(writer.Node("IsGetFavorabilityItem"), item.IsGetFavorabilityItem);
            // A null list is written as a zero-length array, so Read returns an empty list for it;
            // the loop writes exactly the declared count of items.
            if (item.IsGetRewardLv != null)
            {
                IDataArrayWriter array = writer.Nodes("IsGetRewardLv", item.IsGetRewardLv.Count);
                foreach (int lv in item.IsGetRewardLv)
                {
                    ObjectType.WriteInt32(array.Item(), lv);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("IsGetRewardLv", 0).Finish();
            }
        }

        /// <summary>
        /// A null source yields a default instance only when autoNew is set. The reward list on
        /// dest is cleared and refilled, so dest keeps its own list object.
        /// </summary>
        public static object ClonePlayerPartnerItem(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new PlayerPartnerItem() : null;
            }

            PlayerPartnerItem src = (PlayerPartnerItem)source;
            PlayerPartnerItem dest = target != null ? (PlayerPartnerItem)target : new PlayerPartnerItem();
            dest.Favorability = src.Favorability;
            dest.IsGetFavorabilityItem = src.IsGetFavorabilityItem;
            dest.IsGetRewardLv.Clear();
            foreach (int lv in src.IsGetRewardLv)
            {
                dest.IsGetRewardLv.Add(lv);
            }
            return dest;
        }

        /// <summary>
        /// Both null is equal and one null is not. Reward levels must match position by position,
        /// so [2, 5] and [5, 2] differ.
        /// </summary>
        public static bool ObjectEqualsPlayerPartnerItem(object obj1, object obj2)
        {
            PlayerPartnerItem left = (PlayerPartnerItem)obj1;
            PlayerPartnerItem right = (PlayerPartnerItem)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            if (left.Favorability != right.Favorability) return false;
            if (left.IsGetFavorabilityItem != right.IsGetFavorabilityItem) return false;
            if (left.IsGetRewardLv.Count != right.IsGetRewardLv.Count) return false;
            for (int i = 0; i < left.IsGetRewardLv.Count; i++)
            {
                if (left.IsGetRewardLv[i] != right.IsGetRewardLv[i]) return false;
            }
            return true;
        }

        /// <summary>
        /// Each returned value is cast back to its field's type, and the list is replaced by
        /// whatever ex returns.
        /// </summary>
        public static void ExchangePlayerPartnerItem(object obj, IExchange ex)
        {
            PlayerPartnerItem item = (PlayerPartnerItem)obj;
            if (item == null)
            {
                return;
            }

            item.Favorability = (int)ex.Exchange("Favorability", item.Favorability);
            item.IsGetFavorabilityItem = (bool)ex.Exchange("IsGetFavorabilityItem", item.IsGetFavorabilityItem);
            item.IsGetRewardLv = (List<int>)ex.Exchange("IsGetRewardLv", item.IsGetRewardLv);
        }
    }
}
