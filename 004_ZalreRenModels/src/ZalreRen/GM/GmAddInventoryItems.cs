/*
 * Holds a list of ItemOperatorAgr entries and supplies the five handlers that GMFormatter
 * registers for this class. Read builds a new object from every "Item" node, Write emits the list
 * as one array node, Clone copies element by element, ObjectEquals compares position by position,
 * and Exchange replaces the list through an IExchange. Every element is passed to
 * CoreModelFormatter.ItemOperatorAgrTypeInfo, so that type info must already be registered before
 * any of these handlers runs.
 */
using System;
using Melvitor;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.GM
{
	public class GmAddInventoryItems
	{
		/// <summary>
		/// Starts as an empty list so Read and Clone can call Add without a null check; Exchange
		/// may later swap in another list.
		/// </summary>
		public System.Collections.Generic.List<ItemOperatorAgr> Item = new System.Collections.Generic.List<ItemOperatorAgr>();
		

        public static object ReadGmAddInventoryItems(Melvitor.IDataReader reader)
        {
            GmAddInventoryItems obj = new GmAddInventoryItems();
            // Reads each "Item" child in order; if there are no such nodes, the result has an
            // empty list.
            foreach (Melvitor.IDataReader i1 in reader.Nodes("Item"))
                obj.Item.Add((ZalreRen.Models.CoreModels.ItemOperatorAgr)CoreModelFormatter.ItemOperatorAgrTypeInfo.Read(i1));
            return obj;
        }

        public static void WriteGmAddInventoryItems(Melvitor.IDataWriter writer, object value)
        {
            GmAddInventoryItems obj = (GmAddInventoryItems)value;
			// A null value writes nothing, not even an empty "Item" array.
			if (obj == null)
			{
				return;
			}
			
            // A null list is written as an array of zero items, so reading it back produces an
            // empty list rather than null.
            if (obj.Item != null)
            {
				Melvitor.IDataArrayWriter i1 = writer.Nodes("Item", obj.Item.Count);
                foreach (var item in obj.Item)
                    CoreModelFormatter.ItemOperatorAgrTypeInfo.Write(i1.Item(), (object)item);
				// Closes the array only after every element has been written.
				i1.Finish();
            }
            else
                writer.Nodes("Item", 0).Finish();
        }

        public static object CloneGmAddInventoryItems(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew) return new GmAddInventoryItems();
                return null;
            }
            GmAddInventoryItems s = (GmAddInventoryItems)source;
            GmAddInventoryItems t = target != null ? (GmAddInventoryItems)target : new GmAddInventoryItems();
            // Clearing first keeps a reused target from keeping its old entries; each element is
            // then cloned with a null target, so the copies are new objects and are not shared
            // with the source.
            t.Item.Clear();
            foreach (var item in s.Item)
                t.Item.Add((ZalreRen.Models.CoreModels.ItemOperatorAgr)CoreModelFormatter.ItemOperatorAgrTypeInfo.Clone(item, null, autoNew));
            return t;
        }

        public static bool ObjectEqualsGmAddInventoryItems(object obj1, object obj2)
        {
            GmAddInventoryItems o1 = (GmAddInventoryItems)obj1, o2 = (GmAddInventoryItems)obj2;
            if (o1 == null && o2 == null)
				return true;
			if (o1 == null || o2 == null)
				return false;

            // Lists of different length are unequal; equal lists must match position by position,
            // so the same items in another order compare as different.
            if (o1.Item.Count != o2.Item.Count) return false;
            for (int i1 = 0; i1 < o1.Item.Count; i1++)
                if (!CoreModelFormatter.ItemOperatorAgrTypeInfo.ObjectEquals(o1.Item[i1], o2.Item[i1])) return false;
			
            return true;
        }

        public static void ExchangeGmAddInventoryItems(object obj, Melvitor.IExchange ex)
        {
            GmAddInventoryItems o = (GmAddInventoryItems)obj;
			if (o == null)
			{
				return;
			}
			
            // The whole list reference is replaced by whatever Exchange returns, cast back to the
            // list type.
            o.Item = (System.Collections.Generic.List<ZalreRen.Models.CoreModels.ItemOperatorAgr>)ex.Exchange("Item", o.Item);
        }
    }
}
