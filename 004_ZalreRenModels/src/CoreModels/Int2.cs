/*
 * Holds a pair of ints, U and V, with a copy constructor and the static read, write, clone,
 * equality and exchange routines.
 */
using System;
using Melvitor;
using Melvitor.Rex;

namespace ZalreRen.Models.CoreModels
{
    public class Int2
    {
        public Int2() { }
        /// <summary>
        /// Copies both values from attrItem, which must not be null, since its fields are read
        /// directly.
        /// </summary>
        public Int2(Int2 attrItem)
        {
            this.U = attrItem.U;
            this.V = attrItem.V;
        }

        public int U;
        public int V;

        public static object ReadInt2(IDataReader reader)
        {
            Int2 obj = new Int2();

            obj.U = ObjectType.ReadInt32(reader.Node("U"));
            obj.V = ObjectType.ReadInt32(reader.Node("V"));

            return obj;
        }

        public static void WriteInt2(IDataWriter writer, object value)
        {
            Int2 obj = (Int2)value; if (obj == null) return;
            ObjectType.WriteInt32(writer.Node("U"), obj.U);
            ObjectType.WriteInt32(writer.Node("V"), obj.V);
        }

        /// <summary>
        /// Null source gives a new (0, 0) Int2 when autoNew is set and null otherwise; else U and V
        /// are copied into target or into a new object.
        /// </summary>
        public static object CloneInt2(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                return autoNew ? new Int2() : null;
            }
            Int2 sourceObj = (Int2)source;
            Int2 targetObj = target != null ? (Int2)target : new Int2();
            targetObj.U = sourceObj.U;
            targetObj.V = sourceObj.V;
            return targetObj;
        }

        /// <summary>
        /// Two nulls are equal and one null is not; otherwise both U and V must match, so (1, 2)
        /// and (2, 1) differ.
        /// </summary>
        public static bool ObjectEqualsInt2(object obj1, object obj2)
        {
            Int2 item1 = (Int2)obj1;
            Int2 item2 = (Int2)obj2;
            if(item1 == null && item2 == null) return true;
            if(item1 == null || item2 == null) return false;
            if(item1.U != item2.U) return false;
            if(item1.V != item2.V) return false;
            return true;
        }

        public static void ExchangeInt2(object obj, IExchange ex)
        {
            Int2 item = (Int2)obj;if(item == null) return;
            // Each value is boxed for Exchange and unboxed by the Int32 cast, which throws if the
            // exchanger returns a non-int.
            item.U = (Int32)ex.Exchange(nameof(U), item.U);
            item.V = (Int32)ex.Exchange(nameof(V), item.V);
        }
    }
}
