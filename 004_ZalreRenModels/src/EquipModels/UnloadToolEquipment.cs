/*
 * Holds two enums, Type and Pos, with static routines that read, write, clone, compare and
 * exchange them for callers passing untyped objects. No lookups are made: each routine only moves
 * or compares the two enum values, Type first and Pos second, under names equal to the field
 * names.
 */
namespace ZalreRen.Models.EquipModels
{
    public class UnloadToolEquipment
    {

        public EquipType Type;
        public EquipLocation Pos;







        /// <summary>
        /// Enum values are read by Melvitor.ObjectType.ReadEnum against the matching enum type, so
        /// stored values must still exist in EquipType and EquipLocation.
        /// </summary>
        public static object ReadUnloadToolEquipment(Melvitor.IDataReader reader)
        {
            UnloadToolEquipment obj = new UnloadToolEquipment();

            obj.Type = (EquipType)Melvitor.ObjectType.ReadEnum(reader.Node("Type"), typeof(EquipType));
            obj.Pos = (EquipLocation)Melvitor.ObjectType.ReadEnum(reader.Node("Pos"), typeof(EquipLocation));

            return obj;
        }

        public static void WriteUnloadToolEquipment(Melvitor.IDataWriter writer, object value)
        {
            UnloadToolEquipment obj = (UnloadToolEquipment)value;

                

            // A null value writes no Type or Pos node.
            if (obj == null)
                return;

            Melvitor.ObjectType.WriteEnum(writer.Node("Type"), obj.Type);
            Melvitor.ObjectType.WriteEnum(writer.Node("Pos"), obj.Pos);
        }

        public static object CloneUnloadToolEquipment(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // Without a source, autoNew picks between a new instance holding the default enum
                // values and a null result.
                if (autoNew)
                    return new UnloadToolEquipment();
                else
                    return null;
            }

            var obj = (UnloadToolEquipment)source;
            // A passed target is cast before use, so a target of another type throws
            // InvalidCastException before any field is set.
            var targetObj = target != null ? (UnloadToolEquipment)target : new UnloadToolEquipment();









            // Enums are value types, so assigning them copies the values, and later changes to the
            // source do not reach the target.
            targetObj.Type = (EquipType)obj.Type;
            targetObj.Pos = (EquipLocation)obj.Pos;

            return targetObj;
        }

        public static bool ObjectEqualsUnloadToolEquipment(object obj1, object obj2)
        {
            UnloadToolEquipment val1 = (UnloadToolEquipment)obj1;
            UnloadToolEquipment val2 = (UnloadToolEquipment)obj2;

            if (val1 == null && val2 == null)
                return true;
            if (val1 == null || val2 == null)
                return false;

            
            
            // Type is checked before Pos, and both must match for the instances to be equal.
            if (val1.Type != val2.Type) return false;
            if (val1.Pos != val2.Pos) return false;

            return true;
        }

        public static void ExchangeUnloadToolEquipment(object obj, Melvitor.IExchange ex)
        {
            UnloadToolEquipment val = (UnloadToolEquipment)obj;
            if (val == null)
                return;


            
            // The exchange returns object, so each result is cast back to its enum type before it
            // replaces the field.
            val.Type = (EquipType)ex.Exchange(nameof(Type), val.Type);
            val.Pos = (EquipLocation)ex.Exchange(nameof(Pos), val.Pos);
        }
    }
}
