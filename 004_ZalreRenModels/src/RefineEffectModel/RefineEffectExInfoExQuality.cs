/*
 * Quality effect that keeps one integer and exposes it through the base GetQuality and AddQuality
 * overrides, with static read, write, clone, equality and exchange handlers for its single Value
 * node.
 */
using Melvitor;
using System;

namespace ZalreRen.Models.RefineEffectModel
{
	public class RefineEffectExInfoExQuality : EffectExInfo
    {
        public int Value;

        public override int GetQuality()
        {
            return Value;
        }

        public override void AddQuality(int quality)
        {
            // The incoming quality replaces Value: with Value 3, AddQuality(5) leaves 5, so only
            // the last call counts.
            Value = quality;
        }

        public static Object ReadRefineEffectExInfoExQuality(IDataReader reader)
        {
            RefineEffectExInfoExQuality obj = new RefineEffectExInfoExQuality();
            obj.Value = ObjectType.ReadInt32(reader.Node("Value"));
            return obj;
        }

        public static void WriteRefineEffectExInfoExQuality(IDataWriter writer, Object value)
        {
            RefineEffectExInfoExQuality obj = (RefineEffectExInfoExQuality)value;
            // A null value writes no Value node.
            if (obj == null)
                return;
            ObjectType.WriteInt32(writer.Node("Value"), obj.Value);
        }

        public static Object CloneRefineEffectExInfoExQuality(Object source, Object target, bool autoNew)
        {
            // For a null source, autoNew decides between a new instance with Value 0 and null.
            if (source == null)
            {
                if (autoNew)
                    return new RefineEffectExInfoExQuality();
                return null;
            }
            RefineEffectExInfoExQuality s = (RefineEffectExInfoExQuality)source;
            RefineEffectExInfoExQuality t = target != null ? (RefineEffectExInfoExQuality)target : new RefineEffectExInfoExQuality();
            t.Value = s.Value;
            return t;
        }

        public static bool ObjectEqualsRefineEffectExInfoExQuality(Object obj1, Object obj2)
        {
            // The casts throw for a non-null argument of another type, even an instance of
            // RefineEffectExInfoQuality, which has the same field.
            RefineEffectExInfoExQuality a = (RefineEffectExInfoExQuality)obj1;
            RefineEffectExInfoExQuality b = (RefineEffectExInfoExQuality)obj2;
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            if (a.Value != b.Value)
                return false;
            return true;
        }

        public static void ExchangeRefineEffectExInfoExQuality(Object obj, IExchange ex)
        {
            RefineEffectExInfoExQuality m = (RefineEffectExInfoExQuality)obj;
            if (m == null)
                return;
            // Value is unboxed as int, so a null or non-int return from ex throws.
            m.Value = (int)ex.Exchange("Value", m.Value);
        }
    }
}
