/*
 * Static routines for five inventory message types read each one from a named-node IDataReader,
 * write it to an IDataWriter, clone it into a new or supplied instance, compare two instances and
 * exchange members through IExchange. Each type's read and write use the same node names, such as
 * "Items", "ItemId" and "NumRid". Nested values are not handled here but passed to type-info
 * objects: InventoryModelFormatter.PlayerInventoryItemTypeInfo for inventory items and
 * ViewModelFormatter.LightPlusInfoTypeInfo for LightPlus. In every comparer, two nulls are equal
 * and exactly one null is unequal. Each writer returns without writing anything when given null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models.ViewModels;

namespace ZalreRen.Models.InventoryModels
{
    public partial class InventoryTempItemNotify
    {
        /// <summary>
        /// Each child under the "Items" collection is converted by the item type info in reader
        /// order and appended to the list that the field initializer already created, so an empty
        /// collection yields an empty list rather than null.
        /// </summary>
        static public object ReadInventoryTempItemNotify(IDataReader reader)
        {
            var result = new InventoryTempItemNotify();

            foreach (var item_Items in reader.Nodes("Items"))
            {
                result.Items.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(item_Items));
            }

            return result;
        }

        static public void WriteInventoryTempItemNotify(IDataWriter writer, object value)
        {
            var obj = (InventoryTempItemNotify)value;
            // A null value writes nothing, so the output then has no Items node at all.
            if (obj == null)
                return;

            // A null list is still written, as a node collection with count 0, so reading it back
            // gives an empty list instead of null.
            if (obj.Items == null)
            {
                writer.Nodes("Items", 0).Finish();
                return;
            }

            // The count given to Nodes equals the number of Item() calls in the loop below, one
            // per element; Finish closes the collection after the last element.
            var writer_Items = writer.Nodes("Items", obj.Items.Count);
            foreach (var item in obj.Items)
            {
                InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(writer_Items.Item(), item);
            }
            writer_Items.Finish();
        }

        /// <summary>
        /// 克隆 InventoryTempItemNotify 对象
        /// </summary>
        static public object CloneInventoryTempItemNotify(object source, object target, bool autoNew)
        {
            // With a null source, autoNew alone decides between a blank instance and null, and any
            // target passed in is ignored.
            if (source == null)
                return autoNew ? new InventoryTempItemNotify() : null;

            var src = (InventoryTempItemNotify)source;
            // A supplied target is reused and overwritten in place, and that same object is
            // returned.
            var s = target != null ? (InventoryTempItemNotify)target : new InventoryTempItemNotify();

            // Clearing first means the target ends up with only copies of the source's items: a
            // target holding 3 items cloned from a source with 2 ends with 2.
            s.Items.Clear();
            foreach (var srcItems in src.Items)
            {
                // A null target is passed, so each element is cloned on its own and no existing
                // target item is handed in for reuse.
                s.Items.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(srcItems, null, autoNew));
            }

            return s;
        }

        /// <summary>
        /// 比较 InventoryTempItemNotify 对象
        /// </summary>
        static public bool ObjectEqualsInventoryTempItemNotify(object obj1, object obj2)
        {
            var s = (InventoryTempItemNotify)obj1;
            var t = (InventoryTempItemNotify)obj2;

            if (s == null && t == null)
                return true;
            else if (s == null || t == null)
                return false;

            // Lists are compared by count and then position by position, so the same items in a
            // different order compare unequal.
            if (s.Items.Count != t.Items.Count) return false;
            for (int i = 0; i < s.Items.Count; i++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(s.Items[i], t.Items[i])) return false;
            }

            return true;
        }

        /// <summary>
        /// 交互可变成员
        /// </summary>
        static public void ExchangeInventoryTempItemNotify(object obj, IExchange ex)
        {
            var s = (InventoryTempItemNotify)obj;
            if (s == null)
                return;

            // The list returned by Exchange replaces the field, so it may be a different instance
            // from the one passed in.
            s.Items = (List<PlayerInventoryItem>)ex.Exchange("Items", s.Items);
        }
    }

    public partial class ItemRemoveInfo
    {
        /// <summary>
        /// Each field is read from a child node named after it; this code does not check whether
        /// the node is present.
        /// </summary>
        static public object ReadItemRemoveInfo(IDataReader reader)
        {
            var result = new ItemRemoveInfo();
            result.ItemId = (string)ObjectType.ReadString(reader.Node("ItemId"));
            result.NumRid = (int)ObjectType.ReadInt32(reader.Node("NumRid"));

            return result;
        }

        static public void WriteItemRemoveInfo(IDataWriter writer, object value)
        {
            var obj = (ItemRemoveInfo)value;
            if (obj == null)
                return;

            ObjectType.WriteString(writer.Node("ItemId"), obj.ItemId);
            ObjectType.WriteInt32(writer.Node("NumRid"), obj.NumRid);
        }

        /// <summary>
        /// 克隆 ItemRemoveInfo 对象
        /// </summary>
        static public object CloneItemRemoveInfo(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new ItemRemoveInfo() : null;

            var src = (ItemRemoveInfo)source;
            var s = target != null ? (ItemRemoveInfo)target : new ItemRemoveInfo();

            s.ItemId = src.ItemId;
            s.NumRid = src.NumRid;

            return s;
        }

        /// <summary>
        /// 比较 ItemRemoveInfo 对象
        /// </summary>
        static public bool ObjectEqualsItemRemoveInfo(object obj1, object obj2)
        {
            var s = (ItemRemoveInfo)obj1;
            var t = (ItemRemoveInfo)obj2;

            if (s == null && t == null)
                return true;
            else if (s == null || t == null)
                return false;

            // String != compares by value in C#, so two separate strings with the same characters
            // count as equal, and two nulls count as equal.
            if (s.ItemId != t.ItemId) return false;
            if (s.NumRid != t.NumRid) return false;

            return true;
        }

        /// <summary>
        /// 交互可变成员
        /// </summary>
        static public void ExchangeItemRemoveInfo(object obj, IExchange ex)
        {
            var s = (ItemRemoveInfo)obj;
            if (s == null)
                return;

            // Each member is passed under its field name and the returned value is cast back and
            // stored, replacing the old value.
            s.ItemId = (string)(ex.Exchange("ItemId", s.ItemId));
            s.NumRid = (int)(ex.Exchange("NumRid", s.NumRid));
        }
    }

    public partial class LightPlusEndLog
    {
        /// <summary>
        /// The type has no fields, so reading consumes no nodes and only returns a fresh instance.
        /// </summary>
        static public object ReadLightPlusEndLog(IDataReader reader)
        {
            var result = new LightPlusEndLog();
            return result;
        }

        /// <summary>
        /// No fields means nothing is written even for a non-null value.
        /// </summary>
        static public void WriteLightPlusEndLog(IDataWriter writer, object value)
        {
            var obj = (LightPlusEndLog)value;
            if (obj == null)
                return;
        }

        /// <summary>
        /// 克隆 LightPlusEndLog 对象
        /// </summary>
        static public object CloneLightPlusEndLog(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new LightPlusEndLog() : null;

            var src = (LightPlusEndLog)source;
            // Nothing is copied; the result is just the supplied target or a new instance.
            var s = target != null ? (LightPlusEndLog)target : new LightPlusEndLog();

            return s;
        }

        /// <summary>
        /// 比较 LightPlusEndLog 对象
        /// </summary>
        static public bool ObjectEqualsLightPlusEndLog(object obj1, object obj2)
        {
            var s = (LightPlusEndLog)obj1;
            var t = (LightPlusEndLog)obj2;

            // Any two non-null instances compare equal, since there are no fields to differ.
            if (s == null && t == null)
                return true;
            else if (s == null || t == null)
                return false;


            return true;
        }

        /// <summary>
        /// 交互可变成员
        /// </summary>
        static public void ExchangeLightPlusEndLog(object obj, IExchange ex)
        {
            var s = (LightPlusEndLog)obj;
            if (s == null)
                return;
        }
    }

    public partial class LightPlusEndLogResult
    {
        static public object ReadLightPlusEndLogResult(IDataReader reader)
        {
            var result = new LightPlusEndLogResult();
            // The nested LightPlus node is read by the view-model formatter's type info, not by
            // this class.
            result.LightPlus = (LightPlusInfo)ViewModels.ViewModelFormatter.LightPlusInfoTypeInfo.Read(reader.Node("LightPlus"));

            return result;
        }

        static public void WriteLightPlusEndLogResult(IDataWriter writer, object value)
        {
            var obj = (LightPlusEndLogResult)value;
            if (obj == null)
                return;

            // The write mirrors the read under the same "LightPlus" node name.
            ViewModels.ViewModelFormatter.LightPlusInfoTypeInfo.Write(writer.Node("LightPlus"), obj.LightPlus);
        }

        /// <summary>
        /// 克隆 LightPlusEndLogResult 对象
        /// </summary>
        static public object CloneLightPlusEndLogResult(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new LightPlusEndLogResult() : null;

            var src = (LightPlusEndLogResult)source;
            var s = target != null ? (LightPlusEndLogResult)target : new LightPlusEndLogResult();

            // Null is passed as the target, so the target's existing LightPlus is not handed in
            // for reuse, and autoNew is forwarded so that a null source LightPlus follows the same
            // rule inside the type info.
            s.LightPlus = (LightPlusInfo)ViewModels.ViewModelFormatter.LightPlusInfoTypeInfo.Clone(src.LightPlus, null, autoNew);

            return s;
        }

        /// <summary>
        /// 比较 LightPlusEndLogResult 对象
        /// </summary>
        static public bool ObjectEqualsLightPlusEndLogResult(object obj1, object obj2)
        {
            var s = (LightPlusEndLogResult)obj1;
            var t = (LightPlusEndLogResult)obj2;

            if (s == null && t == null)
                return true;
            else if (s == null || t == null)
                return false;

            // Nested equality is left entirely to the type info.
            if (!ViewModels.ViewModelFormatter.LightPlusInfoTypeInfo.ObjectEquals(s.LightPlus, t.LightPlus)) return false;

            return true;
        }

        /// <summary>
        /// 交互可变成员
        /// </summary>
        static public void ExchangeLightPlusEndLogResult(object obj, IExchange ex)
        {
            var s = (LightPlusEndLogResult)obj;
            if (s == null)
                return;

            // The value returned by Exchange is cast back to LightPlusInfo and stored, replacing
            // the field.
            s.LightPlus = (LightPlusInfo)(ex.Exchange("LightPlus", s.LightPlus));
        }
    }

    public partial class MoveInventoryItem
    {
        static public object ReadMoveInventoryItem(IDataReader reader)
        {
            var result = new MoveInventoryItem();
            // Three int fields are read from nodes named after them, in the same order the writer
            // emits them.
            result.NumRid = (int)ObjectType.ReadInt32(reader.Node("NumRid"));
            result.NewU = (int)ObjectType.ReadInt32(reader.Node("NewU"));
            result.NewV = (int)ObjectType.ReadInt32(reader.Node("NewV"));

            return result;
        }

        static public void WriteMoveInventoryItem(IDataWriter writer, object value)
        {
            var obj = (MoveInventoryItem)value;
            if (obj == null)
                return;

            ObjectType.WriteInt32(writer.Node("NumRid"), obj.NumRid);
            ObjectType.WriteInt32(writer.Node("NewU"), obj.NewU);
            ObjectType.WriteInt32(writer.Node("NewV"), obj.NewV);
        }

        /// <summary>
        /// 克隆 MoveInventoryItem 对象
        /// </summary>
        static public object CloneMoveInventoryItem(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new MoveInventoryItem() : null;

            var src = (MoveInventoryItem)source;
            // All three fields are plain ints, so copying them by assignment leaves no data shared
            // between source and target.
            var s = target != null ? (MoveInventoryItem)target : new MoveInventoryItem();

            s.NumRid = src.NumRid;
            s.NewU = src.NewU;
            s.NewV = src.NewV;

            return s;
        }

        /// <summary>
        /// 比较 MoveInventoryItem 对象
        /// </summary>
        static public bool ObjectEqualsMoveInventoryItem(object obj1, object obj2)
        {
            var s = (MoveInventoryItem)obj1;
            var t = (MoveInventoryItem)obj2;

            if (s == null && t == null)
                return true;
            else if (s == null || t == null)
                return false;

            // The objects are equal only if all three ints match, e.g. NewU 2 against NewU 3
            // returns false even when NumRid and NewV match.
            if (s.NumRid != t.NumRid) return false;
            if (s.NewU != t.NewU) return false;
            if (s.NewV != t.NewV) return false;

            return true;
        }

        /// <summary>
        /// 交互可变成员
        /// </summary>
        static public void ExchangeMoveInventoryItem(object obj, IExchange ex)
        {
            var s = (MoveInventoryItem)obj;
            if (s == null)
                return;

            // Each int goes out boxed and comes back cast to int, so Exchange must return an int
            // for these members.
            s.NumRid = (int)(ex.Exchange("NumRid", s.NumRid));
            s.NewU = (int)(ex.Exchange("NewU", s.NewU));
            s.NewV = (int)(ex.Exchange("NewV", s.NewV));
        }
    }
}
