/*
 * Reads, writes, copies, compares and exchanges an InventoryGridRect, whose state is four integer
 * fields U, V, W and H, handled in that order under node names equal to the field names. Read
 * builds a new rect from the nodes, and Write and Exchange skip a null rect. Clone overwrites a
 * supplied target or makes a new one; with a null source it yields a new rect only if autoNew is
 * set. ObjectEquals treats two nulls as equal and one null as unequal, then compares the four
 * fields one by one and stops at the first that differs.
 */
using Melvitor;

namespace ZalreRen.Models.InventoryModels
{
    public partial class InventoryGridRect
    {
        public static object ReadInventoryGridRect(IDataReader reader)
        {
            InventoryGridRect value = new InventoryGridRect();

            value.U = ObjectType.ReadInt32(reader.Node("U"));
            value.V = ObjectType.ReadInt32(reader.Node("V"));
            value.W = ObjectType.ReadInt32(reader.Node("W"));
            value.H = ObjectType.ReadInt32(reader.Node("H"));

            return value;
        }
        public static void WriteInventoryGridRect(IDataWriter writer, object value)
        {
            InventoryGridRect v = (InventoryGridRect)value;
            if (v == null)
                return;

            ObjectType.WriteInt32(writer.Node("U"), v.U);
            ObjectType.WriteInt32(writer.Node("V"), v.V);
            ObjectType.WriteInt32(writer.Node("W"), v.W);
            ObjectType.WriteInt32(writer.Node("H"), v.H);
        }
        public static object CloneInventoryGridRect(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new InventoryGridRect() : null;

            InventoryGridRect sourceT = (InventoryGridRect)source;
            InventoryGridRect result = target != null ? (InventoryGridRect)target : new InventoryGridRect();

            result.U = sourceT.U;
            result.V = sourceT.V;
            result.W = sourceT.W;
            result.H = sourceT.H;

            return result;
        }
        public static bool ObjectEqualsInventoryGridRect(object obj1, object obj2)
        {
            InventoryGridRect a = (InventoryGridRect)obj1;
            InventoryGridRect b = (InventoryGridRect)obj2;

            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;


            if (a.U != b.U) return false;
			if (a.V != b.V) return false;
			if (a.W != b.W) return false;
			if (a.H != b.H) return false;

            return true;
        }
        public static void ExchangeInventoryGridRect(object obj, IExchange ex)
        {
            InventoryGridRect v = (InventoryGridRect)obj;
            if (v == null)
                return;

            // Exchange returns the value to keep for each field as an object, so each result is
            // cast back to int before being stored.
            v.U = (int)ex.Exchange("U", v.U);
            v.V = (int)ex.Exchange("V", v.V);
            v.W = (int)ex.Exchange("W", v.W);
            v.H = (int)ex.Exchange("H", v.H);
        }
    }
}
