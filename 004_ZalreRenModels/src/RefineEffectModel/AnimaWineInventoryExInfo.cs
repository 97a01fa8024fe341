/*
 * Holds two integers, TimeM and Value, as an EffectExInfo payload, and provides the static read,
 * write, clone, equality and exchange routines for them. Each routine uses the field's own name as
 * the node or exchange key, so renaming a field changes the stored key. None of the base getters
 * or adders are overridden. When EffectInfo.AddEffectInfo merges, this payload only hands out
 * zeros and nulls and ignores what it receives.
 */
using Melvitor;
using ZalreRen.Models.AttributeModel;

namespace ZalreRen.Models.RefineEffectModel
{
    public class AnimaWineInventoryExInfo :EffectExInfo
    {
        public int TimeM;
        public int Value;

        public static object ReadAnimaWineInventoryExInfo(IDataReader reader)
        {
            AnimaWineInventoryExInfo _object = new AnimaWineInventoryExInfo();

            _object.TimeM = ObjectType.ReadInt32(reader.Node(nameof(_object.TimeM)));
            _object.Value = ObjectType.ReadInt32(reader.Node(nameof(_object.Value)));

            return _object;
        }

        /// <summary>
        /// A null value writes nothing, not even empty nodes.
        /// </summary>
        public static void WriteAnimaWineInventoryExInfo(IDataWriter writer, object value)
        {
            AnimaWineInventoryExInfo _object = (AnimaWineInventoryExInfo)value;
            if (_object == null)
            {
                return;
            }

            ObjectType.WriteInt32(writer.Node(nameof(_object.TimeM)), _object.TimeM);
            ObjectType.WriteInt32(writer.Node(nameof(_object.Value)), _object.Value);
        }

        /// <summary>
        /// If a target is given, it is cast, overwritten in place and returned. Otherwise a new
        /// instance is built. With a null source, autoNew chooses between a default instance with
        /// both fields 0 and null.
        /// </summary>
        public static object CloneAnimaWineInventoryExInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new AnimaWineInventoryExInfo();
                }
                else
                {
                    return null;
                }
            }

            AnimaWineInventoryExInfo src = (AnimaWineInventoryExInfo)source;

            AnimaWineInventoryExInfo _object = target != null ? (AnimaWineInventoryExInfo)target : new AnimaWineInventoryExInfo();

            _object.TimeM = src.TimeM;
            _object.Value = src.Value;

            return _object;
        }

        /// <summary>
        /// Two nulls count as equal and a single null as unequal. Otherwise TimeM and Value must
        /// both match.
        /// </summary>
        public static bool ObjectEqualsAnimaWineInventoryExInfo(object obj1, object obj2)
        {
            AnimaWineInventoryExInfo _object1 = (AnimaWineInventoryExInfo)obj1;
            AnimaWineInventoryExInfo _object2 = (AnimaWineInventoryExInfo)obj2;
            if (_object1 == null && _object2 == null)
            {
                return true;
            }
            if (_object1 == null || _object2 == null)
            {
                return false;
            }

            if (_object1.TimeM != _object2.TimeM)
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
        /// Each field's name and current value go to the exchange, and the result is unboxed to
        /// int, so the exchange must return an int for both keys.
        /// </summary>
        public static void ExchangeAnimaWineInventoryExInfo(object obj, IExchange ex)
        {
            AnimaWineInventoryExInfo _object = (AnimaWineInventoryExInfo)obj;
            if (_object == null)
            {
                return;
            }

            _object.TimeM = (int)ex.Exchange(nameof(_object.TimeM), _object.TimeM);
            _object.Value = (int)ex.Exchange(nameof(_object.Value), _object.Value);
        }
    }
}
