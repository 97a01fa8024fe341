/*
 * Effect holding one integer that the base GetValue and AddValue overrides expose and accumulate,
 * with static handlers that read, write, clone, compare and exchange it under the node name Value.
 */
using Melvitor;
using System;

namespace ZalreRen.Models.RefineEffectModel
{
	public class RefineEffectExInfoQuality : EffectExInfo
    {
        public int Value;

        public override int GetValue()
        {
            return Value;
        }

        public override void AddValue(int v)
        {
            // AddValue accumulates: Value 3 then AddValue(5) gives 8. A negative v subtracts, and
            // in an unchecked context a sum past int.MaxValue wraps to a negative number.
            Value += v;
        }
        public static Object ReadRefineEffectExInfoQuality(IDataReader reader)
        {
            RefineEffectExInfoQuality obj = new RefineEffectExInfoQuality();
            // The node name Value is shared with Write and Exchange, so stored data depends on it
            // staying the same in all three.
            obj.Value = ObjectType.ReadInt32(reader.Node("Value"));
            return obj;
        }

        public static void WriteRefineEffectExInfoQuality(IDataWriter writer, Object value)
        {
            RefineEffectExInfoQuality obj = (RefineEffectExInfoQuality)value;
            if (obj == null)
                return;
            ObjectType.WriteInt32(writer.Node("Value"), obj.Value);
        }

        public static Object CloneRefineEffectExInfoQuality(Object source, Object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                    return new RefineEffectExInfoQuality();
                return null;
            }
            RefineEffectExInfoQuality s = (RefineEffectExInfoQuality)source;
            // A given target is overwritten and returned; with only one value-type field, the copy
            // is complete.
            RefineEffectExInfoQuality t = target != null ? (RefineEffectExInfoQuality)target : new RefineEffectExInfoQuality();
            t.Value = s.Value;
            return t;
        }

        public static bool ObjectEqualsRefineEffectExInfoQuality(Object obj1, Object obj2)
        {
            // A non-null argument of another type, including RefineEffectExInfoExQuality, makes
            // the cast throw rather than return false.
            RefineEffectExInfoQuality a = (RefineEffectExInfoQuality)obj1;
            RefineEffectExInfoQuality b = (RefineEffectExInfoQuality)obj2;
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            if (a.Value != b.Value)
                return false;
            return true;
        }

        public static void ExchangeRefineEffectExInfoQuality(Object obj, IExchange ex)
        {
            RefineEffectExInfoQuality m = (RefineEffectExInfoQuality)obj;
            if (m == null)
                return;
            m.Value = (int)ex.Exchange("Value", m.Value);
        }
    }
}
