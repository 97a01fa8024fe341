/*
 * Reads, writes, copies, compares and exchanges the two fields of an ElementItem, Type and Value,
 * through reader and writer nodes named after each field. Read always builds a new item, Write and
 * Exchange do nothing for a null item, and Clone fills a given target or a new item. Equality
 * counts two nulls as equal. The per-type history list declared with the class is not touched
 * here, so a read or cloned item starts without it.
 */
using System;
using Melvitor;

namespace ZalreRen.Models.InventoryModels
{
    public partial class ElementItem
    {
        public static object ReadElementItem(IDataReader reader)
        {
            ElementItem value = new ElementItem();

            // ReadEnum is given the enum type so it can convert the stored node, and its object
            // result must be cast back to ItemElementTypes.
            value.Type = (ItemElementTypes)ObjectType.ReadEnum(reader.Node("Type"), typeof(ItemElementTypes));
            value.Value = ObjectType.ReadInt32(reader.Node("Value"));

            return value;
        }
        public static void WriteElementItem(IDataWriter writer, object value)
        {
            ElementItem v = (ElementItem)value;
            if (v == null)
                return;

            ObjectType.WriteEnum(writer.Node("Type"), v.Type);
            ObjectType.WriteInt32(writer.Node("Value"), v.Value);
        }
        public static object CloneElementItem(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new ElementItem() : null;

            ElementItem sourceT = (ElementItem)source;
            ElementItem result = target != null ? (ElementItem)target : new ElementItem();

            result.Type = sourceT.Type;
            result.Value = sourceT.Value;

            return result;
        }
        public static bool ObjectEqualsElementItem(object obj1, object obj2)
        {
            ElementItem a = (ElementItem)obj1;
            ElementItem b = (ElementItem)obj2;

            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;


            if (a.Type != b.Type) return false;
			if (a.Value != b.Value) return false;

            return true;
        }
        public static void ExchangeElementItem(object obj, IExchange ex)
        {
            ElementItem v = (ElementItem)obj;
            if (v == null)
                return;

            v.Type = (ItemElementTypes)ex.Exchange("Type", v.Type);
            v.Value = (int)ex.Exchange("Value", v.Value);
        }
    }
}
