/*
 * Combines an integer NumRid with the two enums Type and Pos, and supplies static routines that
 * read, write, clone, compare and exchange all three for callers passing untyped objects. Every
 * routine handles the fields in the fixed order NumRid, Type, Pos, each under a node or exchange
 * name equal to its field name.
 */
namespace ZalreRen.Models.EquipModels
{
    public class WornToolEquipment
    {

        public int NumRid;
        public EquipType Type;
        public EquipLocation Pos;





        public static object ReadWornToolEquipment(Melvitor.IDataReader reader)
        {
            WornToolEquipment obj = new WornToolEquipment();

            // NumRid is read as an Int32, and Type and Pos as enums against EquipType and
            // EquipLocation, into a new instance that is always returned.
            obj.NumRid = (int)Melvitor.ObjectType.ReadInt32(reader.Node("NumRid"));
            obj.Type = (EquipType)Melvitor.ObjectType.ReadEnum(reader.Node("Type"), typeof(EquipType));
            obj.Pos = (EquipLocation)Melvitor.ObjectType.ReadEnum(reader.Node("Pos"), typeof(EquipLocation));

            return obj;
        }

        public static void WriteWornToolEquipment(Melvitor.IDataWriter writer, object value)
        {
            WornToolEquipment obj = (WornToolEquipment)value;

                

            // A null value writes none of the three nodes.
            if (obj == null)
                return;

            Melvitor.ObjectType.WriteInt32(writer.Node("NumRid"), obj.NumRid);
            Melvitor.ObjectType.WriteEnum(writer.Node("Type"), obj.Type);
            Melvitor.ObjectType.WriteEnum(writer.Node("Pos"), obj.Pos);
        }

        public static object CloneWornToolEquipment(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // Without a source, autoNew yields a new instance with NumRid 0 and default enums,
                // or null.
                if (autoNew)
                    return new WornToolEquipment();
                else
                    return null;
            }

            var obj = (WornToolEquipment)source;
            // A passed target is overwritten field by field and returned, so no new object is
            // allocated when one is supplied.
            var targetObj = target != null ? (WornToolEquipment)target : new WornToolEquipment();









            targetObj.NumRid = (int)obj.NumRid;
            targetObj.Type = (EquipType)obj.Type;
            targetObj.Pos = (EquipLocation)obj.Pos;

            return targetObj;
        }

        public static bool ObjectEqualsWornToolEquipment(object obj1, object obj2)
        {
            WornToolEquipment val1 = (WornToolEquipment)obj1;
            WornToolEquipment val2 = (WornToolEquipment)obj2;

            if (val1 == null && val2 == null)
                return true;
            if (val1 == null || val2 == null)
                return false;

            
            
            // The first differing field ends the comparison. For example, equal NumRid values with
            // different Type values return false before Pos is checked.
            if (val1.NumRid != val2.NumRid) return false;
            if (val1.Type != val2.Type) return false;
            if (val1.Pos != val2.Pos) return false;

            return true;
        }

        public static void ExchangeWornToolEquipment(object obj, Melvitor.IExchange ex)
        {
            WornToolEquipment val = (WornToolEquipment)obj;
            if (val == null)
                return;


            
            // The exchange returns object, so each result is cast back to int or to its enum type
            // before it replaces the field.
            val.NumRid = (int)ex.Exchange(nameof(NumRid), val.NumRid);
            val.Type = (EquipType)ex.Exchange(nameof(Type), val.Type);
            val.Pos = (EquipLocation)ex.Exchange(nameof(Pos), val.Pos);
        }
    }
}
