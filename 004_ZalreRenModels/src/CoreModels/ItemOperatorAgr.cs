/*
 * Bundles an int NumRid, an item key string and a Count into one argument object, with the static
 * read, write, clone, equality and exchange routines that carry all three by field name.
 */
using System;
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models;

namespace ZalreRen.Models.CoreModels
{
    public class ItemOperatorAgr
    {
        public ItemOperatorAgr() { }

        /// <summary>
        /// NumRid and Count are plain ints with no range check in this class.
        /// </summary>
        public int NumRid;
        public string Item;
        public int Count;

        /// <summary>
        /// Fills a new object from child nodes named after the three fields.
        /// </summary>
        public static object ReadItemOperatorAgr(IDataReader reader)
        {
            ItemOperatorAgr obj = new ItemOperatorAgr();

            obj.NumRid = ObjectType.ReadInt32(reader.Node("NumRid"));
            obj.Item = ObjectType.ReadString(reader.Node("Item"));
            obj.Count = ObjectType.ReadInt32(reader.Node("Count"));

            return obj;
        }

        public static void WriteItemOperatorAgr(IDataWriter writer, object value)
        {
            // A null value writes nothing.
            ItemOperatorAgr obj = (ItemOperatorAgr)value; if (obj == null) return;
            ObjectType.WriteInt32(writer.Node("NumRid"), obj.NumRid);
            ObjectType.WriteString(writer.Node("Item"), obj.Item);
            ObjectType.WriteInt32(writer.Node("Count"), obj.Count);
        }

        /// <summary>
        /// Field copy only; the Item string is shared, but strings cannot be modified. A null
        /// source gives a new empty object if autoNew is set, otherwise null.
        /// </summary>
        public static object CloneItemOperatorAgr(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                return autoNew ? new ItemOperatorAgr() : null;
            }
            ItemOperatorAgr sourceObj = (ItemOperatorAgr)source;
            ItemOperatorAgr targetObj = target != null ? (ItemOperatorAgr)target : new ItemOperatorAgr();
            targetObj.NumRid = sourceObj.NumRid;
            targetObj.Item = sourceObj.Item;
            targetObj.Count = sourceObj.Count;
            return targetObj;
        }

        public static bool ObjectEqualsItemOperatorAgr(object obj1, object obj2)
        {
            ItemOperatorAgr item1 = (ItemOperatorAgr)obj1;
            ItemOperatorAgr item2 = (ItemOperatorAgr)obj2;
            if(item1 == null && item2 == null) return true;
            if(item1 == null || item2 == null) return false;
            if(item1.NumRid != item2.NumRid) return false;
            // Item is compared by string contents, not by reference.
            if(item1.Item != item2.Item) return false;
            if(item1.Count != item2.Count) return false;
            return true;
        }

        public static void ExchangeItemOperatorAgr(object obj, IExchange ex)
        {
            ItemOperatorAgr item = (ItemOperatorAgr)obj;if(item == null) return;
            // Each value is replaced by what Exchange returns for its nameof key, cast back to the
            // field type.
            item.NumRid = (Int32)ex.Exchange(nameof(NumRid), item.NumRid);
            item.Item = (String)ex.Exchange(nameof(Item), item.Item);
            item.Count = (Int32)ex.Exchange(nameof(Count), item.Count);
        }
    }
}
