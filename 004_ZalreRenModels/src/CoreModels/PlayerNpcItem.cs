/*
 * Holds an NPC's saved state (ReviveTime, Favorability, IsGetRewardLv, IsGetFavorabilityItem,
 * CanwuItems, CanwuResult) and supplies static routines that read and write it as named nodes,
 * copy it, compare it and pass it through an IExchange. Every routine takes object parameters and
 * casts them, so a value of another type throws InvalidCastException while null passes the cast.
 * The routines handle only the fields declared in this class, not those inherited from
 * PlayerCharacterItemEx. CanwuResult is always handed to
 * CityModelFormatter.CanwuResultInfoTypeInfo rather than handled field by field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using ZalreRen.Models.CityModel;
using ZalreRen.Models.InventoryModels;
using ZalreRen.Models.SectModels;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 运行时存储的NPC监护内容
    /// </summary>
    public class PlayerNpcItem : PlayerCharacterItemEx
    {
        /// <summary>
        /// 复活时间，0代表正常
        /// </summary>
        [FieldInfo(Id = "ReviveTime", IsContent = false)]
        public int ReviveTime;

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
        /// 餐务道具
        /// </summary>
        [FieldInfo(Id = "CanwuItems", IsContent = false)]
        public List<string> CanwuItems=new List<string>();

        /// <summary>
        /// 餐务结果
        /// </summary>
        [FieldInfo(Id = "CanwuResult", IsContent = false)]
        public CanwuResultInfo CanwuResult;

        /// <summary>
        /// Builds a fresh instance and fills it from the named child nodes of reader. Both lists
        /// start empty from their initializers and gain one entry per child node, so an array saved
        /// with count 0 reads back as an empty list, not null.
        /// </summary>
        public static object ReadPlayerNpcItem(IDataReader reader)
        {
            PlayerNpcItem item = new PlayerNpcItem();
            item.ReviveTime = ObjectType.ReadInt32(reader.Node("ReviveTime"));
            item.Favorability = ObjectType.ReadInt32(reader.Node("Favorability"));
            item.IsGetFavorabilityItem = ObjectType.ReadBoolean(reader.Node("IsGetFavorabilityItem"));
            foreach (IDataReader node in reader.Nodes("IsGetRewardLv"))
            {
                item.IsGetRewardLv.Add(ObjectType.ReadInt32(node));
            }
            foreach (IDataReader node in reader.Nodes("CanwuItems"))
            {
                item.CanwuItems.Add(ObjectType.ReadString(node));
            }
            // CanwuResult's node layout is defined by the CanwuResultInfo type info, not here.
            item.CanwuResult = (CanwuResultInfo)CityModelFormatter.CanwuResultInfoTypeInfo.Read(reader.Node("CanwuResult"));
            return item;
        }

        /// <summary>
        /// Uses the same node names that Read looks up, so renaming a key means changing it in both
        /// places. A null value writes no nodes at all.
        /// </summary>
        public static void WritePlayerNpcItem(IDataWriter writer, object value)
        {
            PlayerNpcItem item = (PlayerNpcItem)value;
            if (item == null)
            {
                return;
            }

            ObjectType.WriteInt32(writer.Node("ReviveTime"), item.ReviveTime);
            ObjectType.WriteInt32(writer.Node("Favorability"), item.Favorability);
            ObjectType.WriteBoolean(writer.Node("IsGetFavorabilityItem"), item.IsGetFavorabilityItem);
            // A null list is written as an array declared with count 0, which Read turns into an
            // empty list; e.g. IsGetRewardLv = null round-trips as [].
            if (item.IsGetRewardLv != null)
            {
                // The count is declared before the items, and the loop then calls Item() once per
                // element, so the declared count matches the items written; Finish() closes the
                // array.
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
            if (item.CanwuItems != null)
            {
                IDataArrayWriter array = writer.Nodes("CanwuItems", item.CanwuItems.Count);
                foreach (string canwuItem in item.CanwuItems)
                {
                    ObjectType.WriteString(array.Item(), canwuItem);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("CanwuItems", 0).Finish();
            }
            CityModelFormatter.CanwuResultInfoTypeInfo.Write(writer.Node("CanwuResult"), item.CanwuResult);
        }

        /// <summary>
        /// Copies src into target, or into a new instance when target is null. With a null source
        /// the result is a default instance if autoNew is set, else null; e.g. Clone(null, x,
        /// false) returns null and leaves x untouched.
        /// </summary>
        public static object ClonePlayerNpcItem(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new PlayerNpcItem() : null;
            }

            PlayerNpcItem src = (PlayerNpcItem)source;
            PlayerNpcItem dest = target != null ? (PlayerNpcItem)target : new PlayerNpcItem();
            dest.ReviveTime = src.ReviveTime;
            dest.Favorability = src.Favorability;
            dest.IsGetFavorabilityItem = src.IsGetFavorabilityItem;
            // The destination's lists are cleared and refilled rather than replaced, so dest keeps
            // its own list objects and later edits to the src lists do not reach it.
            dest.IsGetRewardLv.Clear();
            foreach (int lv in src.IsGetRewardLv)
            {
                dest.IsGetRewardLv.Add(lv);
            }
            dest.CanwuItems.Clear();
            foreach (string canwuItem in src.CanwuItems)
            {
                dest.CanwuItems.Add(canwuItem);
            }
            // The nested result is cloned with a null target, so a CanwuResult already on dest is
            // not reused; autoNew is passed through to that call.
            dest.CanwuResult = (CanwuResultInfo)CityModelFormatter.CanwuResultInfoTypeInfo.Clone(src.CanwuResult, null, autoNew);
            return dest;
        }

        /// <summary>
        /// Two nulls are equal and one null is not. Lists must match in length and then position by
        /// position, so IsGetRewardLv [1, 3] and [3, 1] are unequal; CanwuItems entries compare by
        /// string value because the operands are typed string.
        /// </summary>
        public static bool ObjectEqualsPlayerNpcItem(object obj1, object obj2)
        {
            PlayerNpcItem left = (PlayerNpcItem)obj1;
            PlayerNpcItem right = (PlayerNpcItem)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            if (left.ReviveTime != right.ReviveTime) return false;
            if (left.Favorability != right.Favorability) return false;
            if (left.IsGetFavorabilityItem != right.IsGetFavorabilityItem) return false;
            if (left.IsGetRewardLv.Count != right.IsGetRewardLv.Count) return false;
            for (int i = 0; i < left.IsGetRewardLv.Count; i++)
            {
                if (left.IsGetRewardLv[i] != right.IsGetRewardLv[i]) return false;
            }
            if (left.CanwuItems.Count != right.CanwuItems.Count) return false;
            for (int i = 0; i < left.CanwuItems.Count; i++)
            {
                if (left.CanwuItems[i] != right.CanwuItems[i]) return false;
            }
            return CityModelFormatter.CanwuResultInfoTypeInfo.ObjectEquals(left.CanwuResult, right.CanwuResult);
        }

        /// <summary>
        /// Each field is sent to ex under its node name, and the returned object is unboxed or cast
        /// back to the field's type, so ex must return exactly that type or the cast throws. The
        /// lists are replaced by whatever ex returns rather than copied into.
        /// </summary>
        public static void ExchangePlayerNpcItem(object obj, IExchange ex)
        {
            PlayerNpcItem item = (PlayerNpcItem)obj;
            if (item == null)
            {
                return;
            }

            item.ReviveTime = (int)ex.Exchange("ReviveTime", item.ReviveTime);
            item.Favorability = (int)ex.Exchange("Favorability", item.Favorability);
            item.IsGetFavorabilityItem = (bool)ex.Exchange("IsGetFavorabilityItem", item.IsGetFavorabilityItem);
            item.IsGetRewardLv = (List<int>)ex.Exchange("IsGetRewardLv", item.IsGetRewardLv);
            item.CanwuItems = (List<string>)ex.Exchange("CanwuItems", item.CanwuItems);
            item.CanwuResult = (CanwuResultInfo)ex.Exchange("CanwuResult", item.CanwuResult);
        }
    }
}
