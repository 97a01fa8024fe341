/*
 * Handles reading, writing, copying, comparing and exchanging an ExtendInventorySlotResult, which
 * holds a list of string ids plus an integer MaxInventorySlot. The list is written as an array
 * node whose count is declared before its items. It is read back by adding each child onto the
 * list that the field initializer already created. Clone and ObjectEquals both rely on that list
 * being present on both objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;

namespace ZalreRen.Models.InventoryModels
{
    public partial class ExtendInventorySlotResult
    {
        public static object ReadExtendInventorySlotResult(IDataReader reader)
        {
            ExtendInventorySlotResult value = new ExtendInventorySlotResult();

            // Appends rather than replaces, so the ids land in the same order they were written.
            foreach (var child in reader.Nodes("UnlockInventoryItemIds"))
                value.UnlockInventoryItemIds.Add(ObjectType.ReadString(child));
            value.MaxInventorySlot = ObjectType.ReadInt32(reader.Node("MaxInventorySlot"));

            return value;
        }
        public static void WriteExtendInventorySlotResult(IDataWriter writer, object value)
        {
            ExtendInventorySlotResult v = (ExtendInventorySlotResult)value;
            if (v == null)
                return;

			// A null list is written as an empty array, so a reader always finds the node and gets
			// an empty list rather than null.
			if(v.UnlockInventoryItemIds != null)
            {
                var array = writer.Nodes("UnlockInventoryItemIds", v.UnlockInventoryItemIds.Count);
                foreach (string item in v.UnlockInventoryItemIds)
                    ObjectType.WriteString(array.Item(), item);
                // Finish closes the array begun by Nodes with its declared count; the null branch
                // below calls it too.
                array.Finish();
            }
            else
                writer.Nodes("UnlockInventoryItemIds", 0).Finish();
            ObjectType.WriteInt32(writer.Node("MaxInventorySlot"), v.MaxInventorySlot);
        }
        public static object CloneExtendInventorySlotResult(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new ExtendInventorySlotResult() : null;

            ExtendInventorySlotResult sourceT = (ExtendInventorySlotResult)source;
            ExtendInventorySlotResult result = target != null ? (ExtendInventorySlotResult)target : new ExtendInventorySlotResult();

            // The target's old ids are cleared first so a reused target ends with exactly the
            // source ids: target [a,b,c] and source [x] give [x].
            result.UnlockInventoryItemIds.Clear();
            foreach (string item in sourceT.UnlockInventoryItemIds)
                result.UnlockInventoryItemIds.Add(item);
            result.MaxInventorySlot = sourceT.MaxInventorySlot;

            return result;
        }
        public static bool ObjectEqualsExtendInventorySlotResult(object obj1, object obj2)
        {
            ExtendInventorySlotResult a = (ExtendInventorySlotResult)obj1;
            ExtendInventorySlotResult b = (ExtendInventorySlotResult)obj2;

            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;


			if (a.UnlockInventoryItemIds.Count != b.UnlockInventoryItemIds.Count) return false;
            for (int i = 0; i < a.UnlockInventoryItemIds.Count; i++)
            {
                // Order matters: [a,b] and [b,a] have equal counts but differ at index 0, so they
                // compare unequal. String == compares contents, not references.
                if (a.UnlockInventoryItemIds[i] != b.UnlockInventoryItemIds[i]) return false;
            }
			if (a.MaxInventorySlot != b.MaxInventorySlot) return false;

            return true;
        }
        public static void ExchangeExtendInventorySlotResult(object obj, IExchange ex)
        {
            ExtendInventorySlotResult v = (ExtendInventorySlotResult)obj;
            if (v == null)
                return;

            v.UnlockInventoryItemIds = (List<string>)ex.Exchange("UnlockInventoryItemIds", v.UnlockInventoryItemIds);
            v.MaxInventorySlot = (int)ex.Exchange("MaxInventorySlot", v.MaxInventorySlot);
        }
    }
}
