/*
 * Serializes, deserializes, copies, compares and exchanges an ExtendInventorySlot, whose only
 * state is the two integers NumRid and Index. Each method handles the fields in the same order,
 * NumRid then Index, under node names equal to the field names, so a renamed field must be changed
 * in every method. Write and Exchange skip a null slot. Clone with a null source returns a new
 * default slot only when autoNew is set. ObjectEquals returns true for two nulls and false when
 * just one is null.
 */
using System;
using System.Linq;
using Melvitor;

namespace ZalreRen.Models.InventoryModels
{
    public partial class ExtendInventorySlot
    {
        public static object ReadExtendInventorySlot(IDataReader reader)
        {
            ExtendInventorySlot value = new ExtendInventorySlot();

            value.NumRid = ObjectType.ReadInt32(reader.Node("NumRid"));
            value.Index = ObjectType.ReadInt32(reader.Node("Index"));

            return value;
        }
        public static void WriteExtendInventorySlot(IDataWriter writer, object value)
        {
            ExtendInventorySlot v = (ExtendInventorySlot)value;
            if (v == null)
                return;

            ObjectType.WriteInt32(writer.Node("NumRid"), v.NumRid);
            ObjectType.WriteInt32(writer.Node("Index"), v.Index);
        }
        /// <summary>
        /// When target is given it is overwritten in place and returned, so anyone holding target
        /// sees the copied values.
        /// </summary>
        public static object CloneExtendInventorySlot(object source, object target, bool autoNew)
        {
            if (source == null)
                return autoNew ? new ExtendInventorySlot() : null;

            ExtendInventorySlot sourceT = (ExtendInventorySlot)source;
            ExtendInventorySlot result = target != null ? (ExtendInventorySlot)target : new ExtendInventorySlot();

            result.NumRid = sourceT.NumRid;
            result.Index = sourceT.Index;

            return result;
        }
        public static bool ObjectEqualsExtendInventorySlot(object obj1, object obj2)
        {
            ExtendInventorySlot a = (ExtendInventorySlot)obj1;
            ExtendInventorySlot b = (ExtendInventorySlot)obj2;

            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;


            if (a.NumRid != b.NumRid) return false;
			if (a.Index != b.Index) return false;

            return true;
        }
        public static void ExchangeExtendInventorySlot(object obj, IExchange ex)
        {
            ExtendInventorySlot v = (ExtendInventorySlot)obj;
            if (v == null)
                return;

            v.NumRid = (int)ex.Exchange("NumRid", v.NumRid);
            v.Index = (int)ex.Exchange("Index", v.Index);
        }
    }
}
