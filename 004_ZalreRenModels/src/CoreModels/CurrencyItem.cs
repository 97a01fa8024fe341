/*
 * Pairs a CurrencyTypes value with an int amount and provides static routines for them. They read
 * and write both fields under the node names Type and Value, copy them into a given or new
 * instance, compare two instances and pass them through an IExchange. CurrencyNotify declares the
 * same fields and uses the same node names.
 */
using Melvitor;
using Melvitor.Rex;
using System;

namespace ZalreRen.Models.CoreModels
{
    public class CurrencyItem
    {
        // generated section @TypeField
        public CurrencyTypes Type;
        public int Value;
        // end generated section @TypeField

        // generated section @TypeIO
        public static object ReadCurrencyItem(Melvitor.IDataReader reader)
        {
            ZalreRen.Models.CoreModels.CurrencyItem value = new ZalreRen.Models.CoreModels.CurrencyItem();
            // ReadEnum is given the enum type to read, and its result is cast back to
            // CurrencyTypes.
            value.Type = (ZalreRen.Models.CoreModels.CurrencyTypes)Melvitor.ObjectType.ReadEnum(reader.Node("Type"), typeof(ZalreRen.Models.CoreModels.CurrencyTypes));
            value.Value = Melvitor.ObjectType.ReadInt32(reader.Node("Value"));
            return value;
        }

        public static void WriteCurrencyItem(Melvitor.IDataWriter writer, object value)
        {
            ZalreRen.Models.CoreModels.CurrencyItem obj = ((ZalreRen.Models.CoreModels.CurrencyItem)value);
            // A null value writes nothing.
            if (obj == null)
                return;

            Melvitor.ObjectType.WriteEnum(writer.Node("Type"), obj.Type);
            Melvitor.ObjectType.WriteInt32(writer.Node("Value"), obj.Value);
        }

        public static object CloneCurrencyItem(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // A blank instance from autoNew has Type at the enum's zero value and Value 0.
                if (autoNew)
                    return new ZalreRen.Models.CoreModels.CurrencyItem();
                else
                    return null;
            }

            ZalreRen.Models.CoreModels.CurrencyItem obj1 = (ZalreRen.Models.CoreModels.CurrencyItem)source;
            // Both fields are value types, so assigning them gives a full copy.
            ZalreRen.Models.CoreModels.CurrencyItem obj2 = target != null ? (ZalreRen.Models.CoreModels.CurrencyItem)target : new ZalreRen.Models.CoreModels.CurrencyItem();
            obj2.Type = obj1.Type;
            obj2.Value = obj1.Value;
            return obj2;
        }

        public static bool ObjectEqualsCurrencyItem(object obj1, object obj2)
        {
            ZalreRen.Models.CoreModels.CurrencyItem a = (ZalreRen.Models.CoreModels.CurrencyItem)obj1;
            ZalreRen.Models.CoreModels.CurrencyItem b = (ZalreRen.Models.CoreModels.CurrencyItem)obj2;

            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            // Both the currency type and the amount must match; for example, the same type with
            // values 10 and 11 is unequal.
            if (a.Type != b.Type) return false;
            if (a.Value != b.Value) return false;
            return true;
        }

        public static void ExchangeCurrencyItem(object obj, IExchange ex)
        {
            ZalreRen.Models.CoreModels.CurrencyItem value = (ZalreRen.Models.CoreModels.CurrencyItem)obj;
            if (value == null)
                return;

            // The exchange returns objects, so the results are cast back to the enum and unboxed
            // to Int32.
            value.Type = (ZalreRen.Models.CoreModels.CurrencyTypes)ex.Exchange("Type", value.Type);
            value.Value = (Int32)ex.Exchange("Value", value.Value);
        }
        // end generated section @TypeIO

    }
}
