/*
 * Reads, writes, copies, compares and exchanges an InventoryItemAddWhNotify, whose only state is a
 * list of PlayerInventoryItem. Each list element is handed to
 * InventoryModelFormatter.PlayerInventoryItemTypeInfo for reading, writing, cloning and equality.
 * The list goes out as an array node sized before its items and closed with Finish. A null list is
 * written as an empty array so the node is always present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;

namespace ZalreRen.Models.InventoryModels
{
    public partial class InventoryItemAddWhNotify
    {
        public static object ReadInventoryItemAddWhNotify(IDataReader reader)
        {
            InventoryItemAddWhNotify value = new InventoryItemAddWhNotify();

            foreach (var child in reader.Nodes("Items"))
                value.Items.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(child));

            return value;
        }
        public static void WriteInventoryItemAddWhNotify(IDataWriter writer, object value)
        {
            InventoryItemAddWhNotify v = (InventoryItemAddWhNotify)value;
            if (v == null)
                return;

			if(v.Items != null)
            {
                // The count is taken from the list that is then enumerated, so it matches the
                // number of Item calls made before Finish.
                var array = writer.Nodes("Items", v.Items.Count);
                foreach (PlayerInventoryItem item in v.Items)
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(array.Item(), item);
                array.Finish();
            }
            else
                writer.Nodes("Items", 0).Finish();
        }
        public static object CloneInventoryItemAddWhNotify(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new InventoryItemAddWhNotify() : null;

            InventoryItemAddWhNotify sourceT = (InventoryItemAddWhNotify)source;
            InventoryItemAddWhNotify result = target != null ? (InventoryItemAddWhNotify)target : new InventoryItemAddWhNotify();

            result.Items.Clear();
            // Each source item is cloned with a null target, so no item object from the target's
            // cleared list is reused; an empty source leaves the result empty.
            foreach (PlayerInventoryItem item in sourceT.Items)
                result.Items.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));

            return result;
        }
        public static bool ObjectEqualsInventoryItemAddWhNotify(object obj1, object obj2)
        {
            InventoryItemAddWhNotify a = (InventoryItemAddWhNotify)obj1;
            InventoryItemAddWhNotify b = (InventoryItemAddWhNotify)obj2;

            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;


			if (a.Items.Count != b.Items.Count) return false;
            for (int i = 0; i < a.Items.Count; i++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(a.Items[i], b.Items[i])) return false;
            }

            return true;
        }
        public static void ExchangeInventoryItemAddWhNotify(object obj, IExchange ex)
        {
            InventoryItemAddWhNotify v = (InventoryItemAddWhNotify)obj;
            if (v == null)
                return;

            // Exchange may hand back a different list, and the field takes whatever it returns, so
            // the list reference is replaced rather than its contents.
            v.Items = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("Items", v.Items);
        }
    }
}
