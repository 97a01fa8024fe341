/*
 * Wraps one integer, TacticsLv, as an EffectExInfo payload and provides the static read, write,
 * clone, equality and exchange routines for it. All of them key the field by its name. It
 * overrides no base getter or adder, so a merge through EffectInfo.AddEffectInfo leaves it
 * unchanged.
 */
using Melvitor;
using ZalreRen.Models.AttributeModel;

namespace ZalreRen.Models.RefineEffectModel
{
    public class AssassinateToolEffectExInfo :EffectExInfo
    {
        public int TacticsLv;

        public static object ReadAssassinateToolEffectExInfo(IDataReader reader)
        {
            AssassinateToolEffectExInfo _object = new AssassinateToolEffectExInfo();

            _object.TacticsLv = ObjectType.ReadInt32(reader.Node(nameof(_object.TacticsLv)));

            return _object;
        }

        /// <summary>
        /// Returns before touching the writer when value is null, so nothing at all is emitted.
        /// </summary>
        public static void WriteAssassinateToolEffectExInfo(IDataWriter writer, object value)
        {
            AssassinateToolEffectExInfo _object = (AssassinateToolEffectExInfo)value;
            if (_object == null)
            {
                return;
            }

            ObjectType.WriteInt32(writer.Node(nameof(_object.TacticsLv)), _object.TacticsLv);
        }

        /// <summary>
        /// A given target is reused and overwritten, otherwise a new object is made. A null source
        /// gives a default instance with TacticsLv 0 only when autoNew is true, and null otherwise.
        /// </summary>
        public static object CloneAssassinateToolEffectExInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new AssassinateToolEffectExInfo();
                }
                else
                {
                    return null;
                }
            }

            AssassinateToolEffectExInfo src = (AssassinateToolEffectExInfo)source;

            AssassinateToolEffectExInfo _object = target != null ? (AssassinateToolEffectExInfo)target : new AssassinateToolEffectExInfo();

            _object.TacticsLv = src.TacticsLv;

            return _object;
        }

        /// <summary>
        /// Both null gives true, exactly one null gives false, and otherwise the single field
        /// decides.
        /// </summary>
        public static bool ObjectEqualsAssassinateToolEffectExInfo(object obj1, object obj2)
        {
            AssassinateToolEffectExInfo _object1 = (AssassinateToolEffectExInfo)obj1;
            AssassinateToolEffectExInfo _object2 = (AssassinateToolEffectExInfo)obj2;
            if (_object1 == null && _object2 == null)
            {
                return true;
            }
            if (_object1 == null || _object2 == null)
            {
                return false;
            }

            if (_object1.TacticsLv != _object2.TacticsLv)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The exchanged value is unboxed to int, so it must come back as an int.
        /// </summary>
        public static void ExchangeAssassinateToolEffectExInfo(object obj, IExchange ex)
        {
            AssassinateToolEffectExInfo _object = (AssassinateToolEffectExInfo)obj;
            if (_object == null)
            {
                return;
            }

            _object.TacticsLv = (int)ex.Exchange(nameof(_object.TacticsLv), _object.TacticsLv);
        }
    }
}
