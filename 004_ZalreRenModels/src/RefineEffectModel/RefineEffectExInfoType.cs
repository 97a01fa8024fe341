/*
 * Effect that carries a single ItemType enum. Its static handlers read and write it as an enum
 * node named Type, copy it into a new or given instance, compare it, and pass it through
 * IExchange.
 */
using Melvitor;
using System;
using ZalreRen.Models.InventoryModels;

namespace ZalreRen.Models.RefineEffectModel
{
	public class RefineEffectExInfoType : EffectExInfo
    {
        public ItemType Type;

        public static Object ReadRefineEffectExInfoType(IDataReader reader)
        {
            RefineEffectExInfoType obj = new RefineEffectExInfoType();
            // ReadEnum receives the enum type and returns Object, which is cast back to ItemType.
            obj.Type = (ItemType)ObjectType.ReadEnum(reader.Node("Type"), typeof(ItemType));
            return obj;
        }

        public static void WriteRefineEffectExInfoType(IDataWriter writer, Object value)
        {
            RefineEffectExInfoType obj = (RefineEffectExInfoType)value;
            if (obj == null)
                return;
            ObjectType.WriteEnum(writer.Node("Type"), obj.Type);
        }

        public static Object CloneRefineEffectExInfoType(Object source, Object target, bool autoNew)
        {
            if (source == null)
            {
                // With a null source, autoNew gives an instance whose Type is the enum's default
                // (zero) value; otherwise the result is null.
                if (autoNew)
                    return new RefineEffectExInfoType();
                return null;
            }
            RefineEffectExInfoType s = (RefineEffectExInfoType)source;
            RefineEffectExInfoType t = target != null ? (RefineEffectExInfoType)target : new RefineEffectExInfoType();
            t.Type = s.Type;
            return t;
        }

        public static bool ObjectEqualsRefineEffectExInfoType(Object obj1, Object obj2)
        {
            // Null against null is equal, and a non-null argument of another type throws at the
            // cast.
            RefineEffectExInfoType a = (RefineEffectExInfoType)obj1;
            RefineEffectExInfoType b = (RefineEffectExInfoType)obj2;
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            if (a.Type != b.Type)
                return false;
            return true;
        }

        public static void ExchangeRefineEffectExInfoType(Object obj, IExchange ex)
        {
            RefineEffectExInfoType m = (RefineEffectExInfoType)obj;
            if (m == null)
                return;
            // Unboxing the returned Object to ItemType throws if ex returns null or a value that
            // is neither an ItemType nor its underlying integer type.
            m.Type = (ItemType)ex.Exchange("Type", m.Type);
        }
    }
}
