/*
 * Stores an inventory grid's Width and Height and provides the static read, write, clone, equality
 * and exchange routines that move these two ints by their field names.
 */
using System;
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models;

namespace ZalreRen.Models.CoreModels
{
    public class InventoryGridConfigInfo
    {
        public InventoryGridConfigInfo() { }

        /// <summary>
        /// No range check here, so a zero or negative size passes through every routine unchanged.
        /// </summary>
        public int Width;
        public int Height;

        /// <summary>
        /// Reads Width and Height from child nodes of the same names into a new object.
        /// </summary>
        public static object ReadInventoryGridConfigInfo(IDataReader reader)
        {
            InventoryGridConfigInfo obj = new InventoryGridConfigInfo();

            obj.Width = ObjectType.ReadInt32(reader.Node("Width"));
            obj.Height = ObjectType.ReadInt32(reader.Node("Height"));

            return obj;
        }

        public static void WriteInventoryGridConfigInfo(IDataWriter writer, object value)
        {
            // A null value writes no nodes.
            InventoryGridConfigInfo obj = (InventoryGridConfigInfo)value; if (obj == null) return;
            ObjectType.WriteInt32(writer.Node("Width"), obj.Width);
            ObjectType.WriteInt32(writer.Node("Height"), obj.Height);
        }

        /// <summary>
        /// A null source returns a new 0 by 0 config when autoNew is set and null otherwise; else
        /// both ints are copied.
        /// </summary>
        public static object CloneInventoryGridConfigInfo(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                return autoNew ? new InventoryGridConfigInfo() : null;
            }
            InventoryGridConfigInfo sourceObj = (InventoryGridConfigInfo)source;
            InventoryGridConfigInfo targetObj = target != null ? (InventoryGridConfigInfo)target : new InventoryGridConfigInfo();
            targetObj.Width = sourceObj.Width;
            targetObj.Height = sourceObj.Height;
            return targetObj;
        }

        /// <summary>
        /// Both Width and Height must match; for example, 4 by 6 and 6 by 4 are unequal.
        /// </summary>
        public static bool ObjectEqualsInventoryGridConfigInfo(object obj1, object obj2)
        {
            InventoryGridConfigInfo item1 = (InventoryGridConfigInfo)obj1;
            InventoryGridConfigInfo item2 = (InventoryGridConfigInfo)obj2;
            if(item1 == null && item2 == null) return true;
            if(item1 == null || item2 == null) return false;
            if(item1.Width != item2.Width) return false;
            if(item1.Height != item2.Height) return false;
            return true;
        }

        public static void ExchangeInventoryGridConfigInfo(object obj, IExchange ex)
        {
            InventoryGridConfigInfo item = (InventoryGridConfigInfo)obj;if(item == null) return;
            // The Int32 casts unbox the exchanger's result and throw if it is not a boxed int.
            item.Width = (Int32)ex.Exchange(nameof(Width), item.Width);
            item.Height = (Int32)ex.Exchange(nameof(Height), item.Height);
        }
    }
}
