/*
 * Groups three DateCharacterDrinkActionInfo values under the keys Toothful, Gulp and ACup. It
 * provides the same static Read, Write, Clone, ObjectEquals and Exchange hooks as the other
 * models, each delegating per field to CoreModelFormatter.DateCharacterDrinkActionInfoTypeInfo.
 * That keeps the nested type's rules for null, copying and comparison in one place, so a change to
 * how a drink action is stored only touches that type's hooks. Read always returns a new outer
 * object whose fields hold whatever the nested Read yields.
 */
using Melvitor;
using Melvitor.Rex;


namespace ZalreRen.Models.CoreModels
{
    public class FlowerDrinkActionInfo
    {
		public DateCharacterDrinkActionInfo Toothful;
		public DateCharacterDrinkActionInfo Gulp;
		public DateCharacterDrinkActionInfo ACup;
        public static object ReadFlowerDrinkActionInfo(IDataReader reader)
        {
            FlowerDrinkActionInfo value = new FlowerDrinkActionInfo();
            value.Toothful = (DateCharacterDrinkActionInfo)CoreModelFormatter.DateCharacterDrinkActionInfoTypeInfo.Read(reader.Node("Toothful"));
            value.Gulp = (DateCharacterDrinkActionInfo)CoreModelFormatter.DateCharacterDrinkActionInfoTypeInfo.Read(reader.Node("Gulp"));
            value.ACup = (DateCharacterDrinkActionInfo)CoreModelFormatter.DateCharacterDrinkActionInfoTypeInfo.Read(reader.Node("ACup"));
            return value;
        }
        public static void WriteFlowerDrinkActionInfo(IDataWriter writer , object value)
        {
            FlowerDrinkActionInfo v = (FlowerDrinkActionInfo)value;
            // A null outer object emits no nodes, while null inner fields are still handed to the
            // nested Write, which decides what that produces.
            if (v == null)
            {
                return;
            }
            
            CoreModelFormatter.DateCharacterDrinkActionInfoTypeInfo.Write(writer.Node("Toothful") , v.Toothful);
            CoreModelFormatter.DateCharacterDrinkActionInfoTypeInfo.Write(writer.Node("Gulp") , v.Gulp);
            CoreModelFormatter.DateCharacterDrinkActionInfoTypeInfo.Write(writer.Node("ACup") , v.ACup);
        }
        public static object CloneFlowerDrinkActionInfo(object source , object target , bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new FlowerDrinkActionInfo();
                }
                return null;
            }

            FlowerDrinkActionInfo s = (FlowerDrinkActionInfo)source;
            FlowerDrinkActionInfo v = target != null  ? (FlowerDrinkActionInfo)target : new FlowerDrinkActionInfo();
            // Each nested clone gets null as its target, so objects the target already held are
            // replaced rather than filled in. autoNew is passed down so the nested type applies
            // its own null rule.
            v.Toothful  = (DateCharacterDrinkActionInfo)CoreModelFormatter.DateCharacterDrinkActionInfoTypeInfo.Clone(s.Toothful , null , autoNew);
            v.Gulp  = (DateCharacterDrinkActionInfo)CoreModelFormatter.DateCharacterDrinkActionInfoTypeInfo.Clone(s.Gulp , null , autoNew);
            v.ACup  = (DateCharacterDrinkActionInfo)CoreModelFormatter.DateCharacterDrinkActionInfoTypeInfo.Clone(s.ACup , null , autoNew);

            return v;
        }
        public static bool ObjectEqualsFlowerDrinkActionInfo(object obj1, object obj2)
        {
            FlowerDrinkActionInfo v1 = (FlowerDrinkActionInfo)obj1;
            FlowerDrinkActionInfo v2 = (FlowerDrinkActionInfo)obj2;
            if (v1 == null && v2 == null)
                return true;
            if (v1 == null || v2 == null)
                return false;
        
            // Nested values are compared through the nested type's ObjectEquals rather than by
            // reference, so equality follows that type's own definition.
            if (!CoreModelFormatter.DateCharacterDrinkActionInfoTypeInfo.ObjectEquals(v1.Toothful, v2.Toothful))
                return false;
            if (!CoreModelFormatter.DateCharacterDrinkActionInfoTypeInfo.ObjectEquals(v1.Gulp, v2.Gulp))
                return false;
            if (!CoreModelFormatter.DateCharacterDrinkActionInfoTypeInfo.ObjectEquals(v1.ACup, v2.ACup))
                return false;

            return true;
        }
        public static void ExchangeFlowerDrinkActionInfo(object obj , IExchange ex)
        {
            FlowerDrinkActionInfo v = (FlowerDrinkActionInfo)obj;
            if (v == null)
                return;
        
			// Exchange may return a different object than the one passed in, and the field takes
			// whatever comes back.
			v.Toothful = (DateCharacterDrinkActionInfo)ex.Exchange("Toothful" , v.Toothful);
			v.Gulp = (DateCharacterDrinkActionInfo)ex.Exchange("Gulp" , v.Gulp);
			v.ACup = (DateCharacterDrinkActionInfo)ex.Exchange("ACup" , v.ACup);
        }
    }
}
