/*
 * Stores one integer, Value, as an EffectExInfo payload. It overrides GetValue and AddValue so
 * that merging two effects through EffectInfo.AddEffectInfo adds the incoming value to this one.
 * Static routines read, write, clone, compare and exchange that integer, always keyed by the field
 * name.
 */
using Melvitor;
using ZalreRen.Models.AttributeModel;

namespace ZalreRen.Models.RefineEffectModel
{
    public class CollectEffectExInfoMaxProficiency : EffectExInfo
    {
        public int Value;

        /// <summary>
        /// Supplies Value to EffectInfo.AddEffectInfo when this payload is the one being merged in.
        /// </summary>
        public override int GetValue()
        {
            return Value;
        }
        /// <summary>
        /// Adds in place. For example, Value 10 merged with a CollectEffectExInfoCollectLv whose Lv
        /// is 4 becomes 14, because the merge matches GetValue to AddValue regardless of type.
        /// </summary>
        public override void AddValue(int v)
        {
            Value += v;
        }

        public static object ReadCollectEffectExInfoMaxProficiency(IDataReader reader)
        {
            CollectEffectExInfoMaxProficiency _object = new CollectEffectExInfoMaxProficiency();

            _object.Value = ObjectType.ReadInt32(reader.Node(nameof(_object.Value)));

            return _object;
        }

        /// <summary>
        /// A null value writes nothing.
        /// </summary>
        public static void WriteCollectEffectExInfoMaxProficiency(IDataWriter writer, object value)
        {
            CollectEffectExInfoMaxProficiency _object = (CollectEffectExInfoMaxProficiency)value;
            if (_object == null)
            {
                return;
            }

            ObjectType.WriteInt32(writer.Node(nameof(_object.Value)), _object.Value);
        }

        /// <summary>
        /// Reuses and overwrites a given target or allocates a new one. With a null source, autoNew
        /// picks a default instance with Value 0 over null.
        /// </summary>
        public static object CloneCollectEffectExInfoMaxProficiency(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new CollectEffectExInfoMaxProficiency();
                }
                else
                {
                    return null;
                }
            }

            CollectEffectExInfoMaxProficiency src = (CollectEffectExInfoMaxProficiency)source;

            CollectEffectExInfoMaxProficiency _object = target != null ? (CollectEffectExInfoMaxProficiency)target : new CollectEffectExInfoMaxProficiency();

            _object.Value = src.Value;

            return _object;
        }

        /// <summary>
        /// Two nulls are equal, one null is unequal, and otherwise Value decides.
        /// </summary>
        public static bool ObjectEqualsCollectEffectExInfoMaxProficiency(object obj1, object obj2)
        {
            CollectEffectExInfoMaxProficiency _object1 = (CollectEffectExInfoMaxProficiency)obj1;
            CollectEffectExInfoMaxProficiency _object2 = (CollectEffectExInfoMaxProficiency)obj2;
            if (_object1 == null && _object2 == null)
            {
                return true;
            }
            if (_object1 == null || _object2 == null)
            {
                return false;
            }

            if (_object1.Value != _object2.Value)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The exchange result is unboxed to int.
        /// </summary>
        public static void ExchangeCollectEffectExInfoMaxProficiency(object obj, IExchange ex)
        {
            CollectEffectExInfoMaxProficiency _object = (CollectEffectExInfoMaxProficiency)obj;
            if (_object == null)
            {
                return;
            }

            _object.Value = (int)ex.Exchange(nameof(_object.Value), _object.Value);
        }
    }
}
