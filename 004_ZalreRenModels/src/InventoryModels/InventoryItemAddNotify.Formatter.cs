/*
 * Handles reading, writing, copying, comparing and exchanging an InventoryItemAddNotify, which
 * holds a list of PlayerInventoryItem plus an IsIgnore flag. Every step on the list hands each
 * element to InventoryModelFormatter.PlayerInventoryItemTypeInfo, so items are read, written,
 * cloned and compared by that type's own formatter methods. The list is stored as an array node
 * whose length is given before its items and closed with Finish. A null list goes out as an empty
 * array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;

namespace ZalreRen.Models.InventoryModels
{
    public partial class InventoryItemAddNotify
    {
        public static object ReadInventoryItemAddNotify(IDataReader reader)
        {
            InventoryItemAddNotify value = new InventoryItemAddNotify();

            // Each child node becomes one item, appended in order onto the list created by the
            // field initializer.
            foreach (var child in reader.Nodes("Items"))
                value.Items.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(child));
            value.IsIgnore = ObjectType.ReadBoolean(reader.Node("IsIgnore"));

            return value;
        }
        public static void WriteInventoryItemAddNotify(IDataWriter writer, object value)
        {
            InventoryItemAddNotify v = (InventoryItemAddNotify)value;
            if (v == null)
                return;

			if(v.Items != null)
            {
                var array = writer.Nodes("Items", v.Items.Count);
                foreach (PlayerInventoryItem item in v.Items)
                    InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(array.Item(), item);
                array.Finish();
            }
            else
                writer.Nodes("Items", 0).Finish();
            ObjectType.WriteBoolean(writer.Node("IsIgnore"), v.IsIgnore);
        }
        public static object CloneInventoryItemAddNotify(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new InventoryItemAddNotify() : null;

            InventoryItemAddNotify sourceT = (InventoryItemAddNotify)source;
            InventoryItemAddNotify result = target != null ? (InventoryItemAddNotify)target : new InventoryItemAddNotify();

            // The target's list is cleared and each source item is cloned with a null target, so
            // no item object from the old target list is reused. autoNew is passed on to each
            // element's Clone.
            result.Items.Clear();
            foreach (PlayerInventoryItem item in sourceT.Items)
                result.Items.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(item, null, autoNew));
            result.IsIgnore = sourceT.IsIgnore;

            return result;
        }
        public static bool ObjectEqualsInventoryItemAddNotify(object obj1, object obj2)
        {
            InventoryItemAddNotify a = (InventoryItemAddNotify)obj1;
            InventoryItemAddNotify b = (InventoryItemAddNotify)obj2;

            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;


			if (a.Items.Count != b.Items.Count) return false;
            for (int i = 0; i < a.Items.Count; i++)
            {
                // Items are compared pairwise by position through the item formatter, so the same
                // items in a different order compare unequal.
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(a.Items[i], b.Items[i])) return false;
            }
			if (a.IsIgnore != b.IsIgnore) return false;

            return true;
        }
        public static void ExchangeInventoryItemAddNotify(object obj, IExchange ex)
        {
            InventoryItemAddNotify v = (InventoryItemAddNotify)obj;
            if (v == null)
                return;

            v.Items = (List<ZalreRen.Models.InventoryModels.PlayerInventoryItem>)ex.Exchange("Items", v.Items);
            v.IsIgnore = (bool)ex.Exchange("IsIgnore", v.IsIgnore);
        }
    }
}
