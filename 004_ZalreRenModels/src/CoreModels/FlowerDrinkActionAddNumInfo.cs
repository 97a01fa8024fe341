/*
 * Holds three integer counts under the keys Toothful, Gulp and ACup, and supplies the static hooks
 * a formatter uses for this type. Read builds a new instance from named child nodes, and Write
 * emits the same three nodes. Clone copies the values into a target or a fresh object,
 * ObjectEquals compares field by field, and Exchange passes each field through an IExchange and
 * stores back what it returns. Every hook takes and returns object, so callers must pass this type
 * or null, and any other type fails at the cast.
 */
using Melvitor;
using Melvitor.Rex;


namespace ZalreRen.Models.CoreModels
{
    public class FlowerDrinkActionAddNumInfo
    {
		public int Toothful;
		public int Gulp;
		public int ACup;
        public static object ReadFlowerDrinkActionAddNumInfo(IDataReader reader)
        {
            FlowerDrinkActionAddNumInfo value = new FlowerDrinkActionAddNumInfo();
            value.Toothful = ObjectType.ReadInt32(reader.Node("Toothful"));
            value.Gulp = ObjectType.ReadInt32(reader.Node("Gulp"));
            value.ACup = ObjectType.ReadInt32(reader.Node("ACup"));
            return value;
        }
        public static void WriteFlowerDrinkActionAddNumInfo(IDataWriter writer , object value)
        {
            FlowerDrinkActionAddNumInfo v = (FlowerDrinkActionAddNumInfo)value;
            // A null value writes nothing at all, not even empty nodes, so the three fields are
            // simply absent from the output.
            if (v == null)
            {
                return;
            }
            
            ObjectType.WriteInt32(writer.Node("Toothful") , v.Toothful);
            ObjectType.WriteInt32(writer.Node("Gulp") , v.Gulp);
            ObjectType.WriteInt32(writer.Node("ACup") , v.ACup);
        }
        public static object CloneFlowerDrinkActionAddNumInfo(object source , object target , bool autoNew)
        {
            // With a null source, autoNew chooses between a fresh zeroed instance and null, and
            // target is ignored in that case.
            if (source == null)
            {
                if (autoNew)
                {
                    return new FlowerDrinkActionAddNumInfo();
                }
                return null;
            }

            FlowerDrinkActionAddNumInfo s = (FlowerDrinkActionAddNumInfo)source;
            // A supplied target is overwritten in place and returned as the same object; otherwise
            // a new instance is returned.
            FlowerDrinkActionAddNumInfo v = target != null  ? (FlowerDrinkActionAddNumInfo)target : new FlowerDrinkActionAddNumInfo();
            v.Toothful  = s.Toothful;
            v.Gulp  = s.Gulp;
            v.ACup  = s.ACup;

            return v;
        }
        public static bool ObjectEqualsFlowerDrinkActionAddNumInfo(object obj1, object obj2)
        {
            FlowerDrinkActionAddNumInfo v1 = (FlowerDrinkActionAddNumInfo)obj1;
            FlowerDrinkActionAddNumInfo v2 = (FlowerDrinkActionAddNumInfo)obj2;
            // Two nulls count as equal and a single null as unequal; after that, the first
            // differing field ends the comparison.
            if (v1 == null && v2 == null)
                return true;
            if (v1 == null || v2 == null)
                return false;
        
            if (!(v1.Toothful == v2.Toothful))
                return false;
            if (!(v1.Gulp == v2.Gulp))
                return false;
            if (!(v1.ACup == v2.ACup))
                return false;

            return true;
        }
        public static void ExchangeFlowerDrinkActionAddNumInfo(object obj , IExchange ex)
        {
            FlowerDrinkActionAddNumInfo v = (FlowerDrinkActionAddNumInfo)obj;
            if (v == null)
                return;
        
			v.Toothful = (int)ex.Exchange("Toothful" , v.Toothful);
			v.Gulp = (int)ex.Exchange("Gulp" , v.Gulp);
			v.ACup = (int)ex.Exchange("ACup" , v.ACup);
        }
    }
}
