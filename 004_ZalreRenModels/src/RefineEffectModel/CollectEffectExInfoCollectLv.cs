/*
 * Stores a level, Lv, as an EffectExInfo payload and overrides GetValue and AddValue so
 * EffectInfo.AddEffectInfo can sum it with another payload's value. The remaining static routines
 * read, write, clone, compare and exchange Lv under its field name.
 */
using Melvitor;
using ZalreRen.Models.AttributeModel;

namespace ZalreRen.Models.RefineEffectModel
{
    public class CollectEffectExInfoCollectLv : EffectExInfo
    {
        public int Lv;
        /// <summary>
        /// Exposes Lv as the generic value that EffectInfo.AddEffectInfo pulls from the effect
        /// being merged in.
        /// </summary>
        public override int GetValue()
        {
            return Lv;
        }
        /// <summary>
        /// Adds to Lv in place. For example, Lv 3 receiving 2 becomes 5. AddEffectInfo pairs by
        /// method, not type, so any payload whose GetValue is overridden adds into Lv here.
        /// </summary>
        public override void AddValue(int v)
        {
            Lv += v;
        }

        public static object ReadCollectEffectExInfoCollectLv(IDataReader reader)
        {
            CollectEffectExInfoCollectLv _object = new CollectEffectExInfoCollectLv();

            _object.Lv = ObjectType.ReadInt32(reader.Node(nameof(_object.Lv)));

            return _object;
        }

        /// <summary>
        /// A null value writes nothing.
        /// </summary>
        public static void WriteCollectEffectExInfoCollectLv(IDataWriter writer, object value)
        {
            CollectEffectExInfoCollectLv _object = (CollectEffectExInfoCollectLv)value;
            if (_object == null)
            {
                return;
            }

            ObjectType.WriteInt32(writer.Node(nameof(_object.Lv)), _object.Lv);
        }

        /// <summary>
        /// A given target is overwritten and returned, otherwise a new one is built. A null source
        /// yields a default instance only with autoNew.
        /// </summary>
        public static object CloneCollectEffectExInfoCollectLv(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new CollectEffectExInfoCollectLv();
                }
                else
                {
                    return null;
                }
            }

            CollectEffectExInfoCollectLv src = (CollectEffectExInfoCollectLv)source;

            CollectEffectExInfoCollectLv _object = target != null ? (CollectEffectExInfoCollectLv)target : new CollectEffectExInfoCollectLv();

            _object.Lv = src.Lv;

            return _object;
        }

        /// <summary>
        /// Equal when both are null, or when both are present and their Lv values match.
        /// </summary>
        public static bool ObjectEqualsCollectEffectExInfoCollectLv(object obj1, object obj2)
        {
            CollectEffectExInfoCollectLv _object1 = (CollectEffectExInfoCollectLv)obj1;
            CollectEffectExInfoCollectLv _object2 = (CollectEffectExInfoCollectLv)obj2;
            if (_object1 == null && _object2 == null)
            {
                return true;
            }
            if (_object1 == null || _object2 == null)
            {
                return false;
            }

            if (_object1.Lv != _object2.Lv)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The returned value is unboxed to int.
        /// </summary>
        public static void ExchangeCollectEffectExInfoCollectLv(object obj, IExchange ex)
        {
            CollectEffectExInfoCollectLv _object = (CollectEffectExInfoCollectLv)obj;
            if (_object == null)
            {
                return;
            }

            _object.Lv = (int)ex.Exchange(nameof(_object.Lv), _object.Lv);
        }
    }
}
