/*
 * Carries ItemCost, a list of PlayerInventoryItem entries, with static hooks that move it through
 * read, write, clone, compare and exchange. Each element is handled by
 * InventoryModelFormatter.PlayerInventoryItemTypeInfo, so this type only manages the list: it
 * appends on read, writes a counted array, rebuilds on clone and compares position by position.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.CityModel
{
    public class MapTransfer
    {
        public List<PlayerInventoryItem> ItemCost = new List<PlayerInventoryItem>();

        public static object ReadMapTransfer(Melvitor.IDataReader reader)
		{
			MapTransfer ins = new MapTransfer();
			// Items that are read are appended in node order to the list made by the field
			// initializer.
			foreach(IDataReader n in reader.Nodes("ItemCost"))
			{
            	ins.ItemCost.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Read(n));
			}
			return ins;
		}
        public static void WriteMapTransfer(Melvitor.IDataWriter writer, object value)
		{
			MapTransfer data = (MapTransfer)value;
            if (data == null) return;
			
			if(data.ItemCost != null)
			{
			    IDataArrayWriter arrayWriter = writer.Nodes("ItemCost", data.ItemCost.Count);
			    foreach (PlayerInventoryItem item in data.ItemCost)
			    {
			        InventoryModelFormatter.PlayerInventoryItemTypeInfo.Write(arrayWriter.Item(), item);
			    }
			    arrayWriter.Finish();
			}
			else
			{
			    // A null list is written as an empty array, so the "ItemCost" node is still
			    // present, with zero items.
			    writer.Nodes("ItemCost", 0).Finish();
			}
		}
        public static object CloneMapTransfer(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return (autoNew ? new MapTransfer() : null);
            }
            MapTransfer src = (MapTransfer)source;
			MapTransfer tar = target != null ? (MapTransfer)target : new MapTransfer();
            // Clearing before the copy loop stops a reused target from keeping its old costs. A
            // target with two old items and a source with one ends with one.
            tar.ItemCost.Clear();
            foreach(PlayerInventoryItem tmp in src.ItemCost)
            {
                tar.ItemCost.Add((PlayerInventoryItem)InventoryModelFormatter.PlayerInventoryItemTypeInfo.Clone(tmp, null, autoNew));
            }
            return tar;
        }
        public static bool ObjectEqualsMapTransfer(object obj1, object obj2)
        {
            MapTransfer a = (MapTransfer)obj1;
            MapTransfer b = (MapTransfer)obj2;
            if (a == null && b == null)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }

            // The same items in another order compare unequal unless the formatter treats each
            // swapped pair as equal.
            if (a.ItemCost.Count != b.ItemCost.Count) return false;
            for(int i = 0; i < a.ItemCost.Count; i++)
            {
                if (!InventoryModelFormatter.PlayerInventoryItemTypeInfo.ObjectEquals(a.ItemCost[i], b.ItemCost[i])) return false;
            }

            return true;
        }
        public static void ExchangeMapTransfer(object obj, IExchange ex)
		{
			MapTransfer data = (MapTransfer)obj;
            if (data == null) return;
			
			data.ItemCost = (List<PlayerInventoryItem>)ex.Exchange(nameof(data.ItemCost), data.ItemCost);
		}
	}
}
