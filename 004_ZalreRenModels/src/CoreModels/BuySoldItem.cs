/*
 * Holds one sold-item entry, an item id and a count, with static routines that read, write, clone,
 * compare and exchange both fields by node name through the Melvitor interfaces. GetItemObject
 * turns the id into an inventory item record through DataStorage.
 */
using Melvitor;
using Melvitor.Collections;
using System;
using Melvitor.Rex;
using System.Linq;

namespace ZalreRen.Models.CoreModels
{
    public class BuySoldItem
    {
        /// <summary>
        /// The key GetItemObject looks up, and the value ObjectEqualsBuySoldItem compares as a
        /// string.
        /// </summary>
        public string Item;						// 物品ID
		public int Count;						// 售出数量
		/// <summary>
		/// Looks the item up by its id in Melvitor.DataStorage. The "as" cast gives null when the
		/// stored object is not an InventoryItemInfo.
		/// </summary>
		public ZalreRen.Models.InventoryModels.InventoryItemInfo GetItemObject()
		{
			return Melvitor.DataStorage.GetObject(this.Item, typeof(ZalreRen.Models.InventoryModels.InventoryItemInfo)) as ZalreRen.Models.InventoryModels.InventoryItemInfo;
		}


        /// <summary>
        /// Creates a fresh instance and fills it from the Item and Count child nodes.
        /// WriteBuySoldItem emits these same two names, so a rename must be made in both places.
        /// </summary>
        public static object ReadBuySoldItem(Melvitor.IDataReader reader)
        {
            BuySoldItem obj = new BuySoldItem();
            obj.Item = Melvitor.ObjectType.ReadString(reader.Node("Item"));
            obj.Count = Melvitor.ObjectType.ReadInt32(reader.Node("Count"));
            return obj;
        }

        /// <summary>
        /// Emits nothing when value is null or is not a BuySoldItem.
        /// </summary>
        public static void WriteBuySoldItem(Melvitor.IDataWriter writer, object value)
        {
            BuySoldItem obj = value as BuySoldItem;
            if (obj == null)
            {
                return;
            }
            Melvitor.ObjectType.WriteString(writer.Node("Item"), obj.Item);
            Melvitor.ObjectType.WriteInt32(writer.Node("Count"), obj.Count);
        }

        public static object CloneBuySoldItem(object source, object target, bool autoNew)
        {
            // A null source yields a new default instance when autoNew is set, and null otherwise.
            if (source == null)
            {
                if (autoNew)
                {
                    return new BuySoldItem();
                }
                else
                {
                    return null;
                }
            }

            BuySoldItem obj1 = source as BuySoldItem;
            // Copies onto the given target in place, or onto a new instance when target is null.
            // The string and the int need no deeper copy.
            BuySoldItem obj2 = (target != null) ? target as BuySoldItem : new BuySoldItem();

            obj2.Item = obj1.Item;
            obj2.Count = obj1.Count;
            return obj2;
        }

        public static bool ObjectEqualsBuySoldItem(object obj1, object obj2)
        {
            BuySoldItem left = obj1 as BuySoldItem;
            BuySoldItem right = obj2 as BuySoldItem;
            // Two nulls are equal, and exactly one null is unequal.
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            if (left.Item != right.Item) return false;
            if (left.Count != right.Count) return false;
            return true;
        }

        public static void ExchangeBuySoldItem(object obj, Melvitor.IExchange ex)
        {
            BuySoldItem opj = obj as BuySoldItem;
            if (opj == null)
            {
                return;
            }

            // Each field takes whatever the exchanger returns for its name, cast back to the
            // field's type.
            opj.Item = (string)ex.Exchange("Item", opj.Item);
            opj.Count = (int)ex.Exchange("Count", opj.Count);
        }
    }
}
