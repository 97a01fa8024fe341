/*
 * Records a MaterialLoop key together with two integers, NumRid and Count, and provides static
 * helpers to read, write, clone, compare and exchange them. All three fields are simple values, so
 * cloning and comparison work directly on the fields with no nested type info.
 */
namespace ZalreRen.Models.RecipeModel
{
    using Melvitor;

    public class PutMaterial
    {
        public string Loop;
        public int NumRid;
        public int Count;
        /// <summary>
        /// Resolves Loop through DataStorage; anything stored under that key that is not a
        /// MaterialLoop comes back null.
        /// </summary>
        public ZalreRen.Models.RecipeModel.MaterialLoop GetLoopObject()
        {
            return Melvitor.DataStorage.GetObject(Loop, typeof(ZalreRen.Models.RecipeModel.MaterialLoop)) as ZalreRen.Models.RecipeModel.MaterialLoop;
        }

        /// <summary>
        /// Each field comes from the reader node bearing its name, into a newly created
        /// PutMaterial.
        /// </summary>
        public static object ReadPutMaterial(IDataReader reader)
        {
            PutMaterial obj = new PutMaterial();
            obj.Loop = ObjectType.ReadString(reader.Node("Loop"));
            obj.NumRid = ObjectType.ReadInt32(reader.Node("NumRid"));
            obj.Count = ObjectType.ReadInt32(reader.Node("Count"));
            return obj;
        }

        public static void WritePutMaterial(IDataWriter writer, object value)
        {
            PutMaterial obj = (PutMaterial)value;
            if (obj == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node("Loop"), obj.Loop);
            ObjectType.WriteInt32(writer.Node("NumRid"), obj.NumRid);
            ObjectType.WriteInt32(writer.Node("Count"), obj.Count);
        }

        /// <summary>
        /// A null source plus autoNew gives a default PutMaterial (null Loop, 0 and 0); without
        /// autoNew it gives null. A supplied target is overwritten in place.
        /// </summary>
        public static object ClonePutMaterial(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new PutMaterial();
                }
                else
                {
                    return null;
                }
            }

            PutMaterial obj1 = (PutMaterial)source;
            PutMaterial obj2 = target != null ? (PutMaterial)target : new PutMaterial();
            obj2.Loop = obj1.Loop;
            obj2.NumRid = obj1.NumRid;
            obj2.Count = obj1.Count;
            return obj2;
        }

        public static bool ObjectEqualsPutMaterial(object obj1, object obj2)
        {
            PutMaterial v1 = (PutMaterial)obj1;
            PutMaterial v2 = (PutMaterial)obj2;
            if (v1 == null && v2 == null)
            {
                return true;
            }

            if (v1 == null || v2 == null)
            {
                return false;
            }

            // All three fields must match; Loop compares by string content.
            if (v1.Loop != v2.Loop)
                return false;
            if (!(v1.NumRid == v2.NumRid))
                return false;
            if (!(v1.Count == v2.Count))
                return false;
            return true;
        }

        public static void ExchangePutMaterial(object obj, Melvitor.IExchange ex)
        {
            PutMaterial v = (PutMaterial)obj;
            if (v == null)
            {
                return;
            }

            // Results from the exchange are cast back, so it must return a string for Loop and
            // boxed ints for NumRid and Count.
            v.Loop = (string)ex.Exchange("Loop", v.Loop);
            v.NumRid = (int)ex.Exchange("NumRid", v.NumRid);
            v.Count = (int)ex.Exchange("Count", v.Count);
        }
    }
}
