/*
 * Carries a CurrencyTypes value and an int amount, with the same field names, node names and
 * routines as CurrencyItem. Read and Write use the nodes Type and Value, Clone fills a given or
 * new instance, ObjectEquals compares both fields, and Exchange routes them through an IExchange.
 */
using Melvitor;
using Melvitor.Rex;
using System;

namespace ZalreRen.Models.CoreModels
{
    public class CurrencyNotify
    {
        // generated section @TypeField
        public CurrencyTypes Type;
        public int Value;
        // end generated section @TypeField

        // generated section @TypeIO
        public static object ReadCurrencyNotify(Melvitor.IDataReader reader)
        {
            ZalreRen.Models.CoreModels.CurrencyNotify value = new ZalreRen.Models.CoreModels.CurrencyNotify();
            // ReadEnum is told the enum type, and its result is cast back to CurrencyTypes.
            value.Type = (ZalreRen.Models.CoreModels.CurrencyTypes)Melvitor.ObjectType.ReadEnum(reader.Node("Type"), typeof(ZalreRen.Models.CoreModels.CurrencyTypes));
            value.Value = Melvitor.ObjectType.ReadInt32(reader.Node("Value"));
            return value;
        }

        public static void WriteCurrencyNotify(Melvitor.IDataWriter writer, object value)
        {
            ZalreRen.Models.CoreModels.CurrencyNotify obj = ((ZalreRen.Models.CoreModels.CurrencyNotify)value);
            // A null value produces no nodes.
            if (obj == null)
                return;

            Melvitor.ObjectType.WriteEnum(writer.Node("Type"), obj.Type);
            Melvitor.ObjectType.WriteInt32(writer.Node("Value"), obj.Value);
        }

        public static object CloneCurrencyNotify(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // Without a source, autoNew yields a blank instance (enum zero value, Value 0) or
                // null.
                if (autoNew)
                    return new ZalreRen.Models.CoreModels.CurrencyNotify();
                else
                    return null;
            }

            ZalreRen.Models.CoreModels.CurrencyNotify obj1 = (ZalreRen.Models.CoreModels.CurrencyNotify)source;
            // A given target is overwritten in place; both fields are value types, so the copy
            // shares nothing.
            ZalreRen.Models.CoreModels.CurrencyNotify obj2 = target != null ? (ZalreRen.Models.CoreModels.CurrencyNotify)target : new ZalreRen.Models.CoreModels.CurrencyNotify();
            obj2.Type = obj1.Type;
            obj2.Value = obj1.Value;
            return obj2;
        }

        public static bool ObjectEqualsCurrencyNotify(object obj1, object obj2)
        {
            ZalreRen.Models.CoreModels.CurrencyNotify a = (ZalreRen.Models.CoreModels.CurrencyNotify)obj1;
            ZalreRen.Models.CoreModels.CurrencyNotify b = (ZalreRen.Models.CoreModels.CurrencyNotify)obj2;

            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            // Two instances are equal only when both type and amount match; nulls equal only each
            // other.
            if (a.Type != b.Type) return false;
            if (a.Value != b.Value) return false;
            return true;
        }

        public static void ExchangeCurrencyNotify(object obj, IExchange ex)
        {
            ZalreRen.Models.CoreModels.CurrencyNotify value = (ZalreRen.Models.CoreModels.CurrencyNotify)obj;
            if (value == null)
                return;

            // Results from the exchange are cast back to CurrencyTypes and unboxed to Int32.
            value.Type = (ZalreRen.Models.CoreModels.CurrencyTypes)ex.Exchange("Type", value.Type);
            value.Value = (Int32)ex.Exchange("Value", value.Value);
        }
        // end generated section @TypeIO

    }
}
