/*
 * Carries the parameters of an attribute potion effect and provides the static read, write, clone,
 * equality and exchange routines for them. The parameters are an AttrTypes selector, an amount
 * with IsPercent and IsAll flags, TimeS, a Ratio list and several integer tuning values. All five
 * routines visit the fields in the same order and key each one by its field name. Ratio is the
 * only reference-typed field and is handled separately in each routine: read as repeated nodes,
 * written as a counted array, copied item by item, compared in order and swapped whole by
 * Exchange. No EffectExInfo getter or adder is overridden.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.AttributeModel;

namespace ZalreRen.Models.RefineEffectModel
{
    public class AttrPotionEffectExInfo : EffectExInfo 
    {
        public AttrTypes Type;
        public int Value;
        public bool IsPercent;
        public bool IsAll;
        public int TimeS;
        /// <summary>
        /// Starts as an empty list so Read can append into it and Clone can clear and refill it.
        /// Exchange may later replace it with a different list object.
        /// </summary>
        public List<int> Ratio = new List<int>();
        public bool isGame;
        public int Quality;
        public int Matrix;
        public int OO_Matrix;
        public int O_AddSpeed;
        public int OO_AddSpeed;

        /// <summary>
        /// Always returns a fresh instance. Missing reader content is left to ObjectType's read
        /// helpers.
        /// </summary>
        public static object ReadAttrPotionEffectExInfo(IDataReader reader)
        {
            AttrPotionEffectExInfo _object = new AttrPotionEffectExInfo();

            // The enum is read with typeof(AttrTypes) and cast back, so the stored value must map
            // to an AttrTypes member.
            _object.Type = (AttrTypes)ObjectType.ReadEnum(reader.Node(nameof(_object.Type)), typeof(AttrTypes));
            _object.Value = ObjectType.ReadInt32(reader.Node(nameof(_object.Value)));
            _object.IsPercent = ObjectType.ReadBoolean(reader.Node(nameof(_object.IsPercent)));
            _object.IsAll = ObjectType.ReadBoolean(reader.Node(nameof(_object.IsAll)));
            _object.TimeS = ObjectType.ReadInt32(reader.Node(nameof(_object.TimeS)));
            // Appends one item per node found under the Ratio key, keeping their order. No nodes
            // leaves the list empty.
            foreach (IDataReader item in reader.Nodes(nameof(_object.Ratio)))
            {
                _object.Ratio.Add(ObjectType.ReadInt32(item));
            }
            _object.isGame = ObjectType.ReadBoolean(reader.Node(nameof(_object.isGame)));
            _object.Quality = ObjectType.ReadInt32(reader.Node(nameof(_object.Quality)));
            _object.Matrix = ObjectType.ReadInt32(reader.Node(nameof(_object.Matrix)));
            _object.OO_Matrix = ObjectType.ReadInt32(reader.Node(nameof(_object.OO_Matrix)));
            _object.O_AddSpeed = ObjectType.ReadInt32(reader.Node(nameof(_object.O_AddSpeed)));
            _object.OO_AddSpeed = ObjectType.ReadInt32(reader.Node(nameof(_object.OO_AddSpeed)));

            return _object;
        }

        public static void WriteAttrPotionEffectExInfo(IDataWriter writer, object value)
        {
            // A null value writes nothing, while a present object always writes every field
            // including Ratio.
            AttrPotionEffectExInfo _object = (AttrPotionEffectExInfo)value;
            if (_object == null)
            {
                return;
            }

            ObjectType.WriteEnum(writer.Node(nameof(_object.Type)), _object.Type);
            ObjectType.WriteInt32(writer.Node(nameof(_object.Value)), _object.Value);
            ObjectType.WriteBoolean(writer.Node(nameof(_object.IsPercent)), _object.IsPercent);
            ObjectType.WriteBoolean(writer.Node(nameof(_object.IsAll)), _object.IsAll);
            ObjectType.WriteInt32(writer.Node(nameof(_object.TimeS)), _object.TimeS);
            // A null Ratio is still written as an empty array under the Ratio key, so the node is
            // present either way and reads back as an empty list.
            if (_object.Ratio != null)
            {
                // The array writer is opened with the count up front, then gets exactly that many
                // items before Finish closes it.
                IDataArrayWriter ratioWriter = writer.Nodes(nameof(_object.Ratio), _object.Ratio.Count);
                foreach (int item in _object.Ratio)
                {
                    ObjectType.WriteInt32(ratioWriter.Item(), item);
                }
                ratioWriter.Finish();
            }
            else
            {
                writer.Nodes(nameof(_object.Ratio), 0).Finish();
            }
            ObjectType.WriteBoolean(writer.Node(nameof(_object.isGame)), _object.isGame);
            ObjectType.WriteInt32(writer.Node(nameof(_object.Quality)), _object.Quality);
            ObjectType.WriteInt32(writer.Node(nameof(_object.Matrix)), _object.Matrix);
            ObjectType.WriteInt32(writer.Node(nameof(_object.OO_Matrix)), _object.OO_Matrix);
            ObjectType.WriteInt32(writer.Node(nameof(_object.O_AddSpeed)), _object.O_AddSpeed);
            ObjectType.WriteInt32(writer.Node(nameof(_object.OO_AddSpeed)), _object.OO_AddSpeed);
        }

        /// <summary>
        /// A given target is overwritten in place and returned. With a null source, autoNew decides
        /// between a default instance and null.
        /// </summary>
        public static object CloneAttrPotionEffectExInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new AttrPotionEffectExInfo();
                }
                else
                {
                    return null;
                }
            }

            AttrPotionEffectExInfo src = (AttrPotionEffectExInfo)source;

            AttrPotionEffectExInfo _object = target != null ? (AttrPotionEffectExInfo)target : new AttrPotionEffectExInfo();

            _object.Type = src.Type;
            _object.Value = src.Value;
            _object.IsPercent = src.IsPercent;
            _object.IsAll = src.IsAll;
            _object.TimeS = src.TimeS;
            // The target's own list is cleared and refilled rather than replaced, so the two
            // objects never share a list. For example, a target Ratio of [5, 6, 7] cloned from [1,
            // 2] ends as [1, 2]. Both Ratio lists must be non-null here.
            _object.Ratio.Clear();
            foreach (int item in src.Ratio)
            {
                _object.Ratio.Add(item);
            }
            _object.isGame = src.isGame;
            _object.Quality = src.Quality;
            _object.Matrix = src.Matrix;
            _object.OO_Matrix = src.OO_Matrix;
            _object.O_AddSpeed = src.O_AddSpeed;
            _object.OO_AddSpeed = src.OO_AddSpeed;

            return _object;
        }

        /// <summary>
        /// Null handling matches the other payloads: two nulls are equal and one null is unequal.
        /// After that, fields are checked in declaration order and the first difference returns
        /// false.
        /// </summary>
        public static bool ObjectEqualsAttrPotionEffectExInfo(object obj1, object obj2)
        {
            AttrPotionEffectExInfo _object1 = (AttrPotionEffectExInfo)obj1;
            AttrPotionEffectExInfo _object2 = (AttrPotionEffectExInfo)obj2;
            if (_object1 == null && _object2 == null)
            {
                return true;
            }
            if (_object1 == null || _object2 == null)
            {
                return false;
            }

            if (_object1.Type != _object2.Type)
            {
                return false;
            }

            if (_object1.Value != _object2.Value)
            {
                return false;
            }

            if (_object1.IsPercent != _object2.IsPercent)
            {
                return false;
            }

            if (_object1.IsAll != _object2.IsAll)
            {
                return false;
            }

            if (_object1.TimeS != _object2.TimeS)
            {
                return false;
            }

            // A length mismatch returns false without looking at items. Equal-length lists must
            // match position by position, so [1, 2] and [2, 1] are unequal. Both lists must be
            // non-null.
            if (_object1.Ratio.Count != _object2.Ratio.Count)
            {
                return false;
            }

            for (int i = 0; i < _object1.Ratio.Count; i++)
            {
                if (_object1.Ratio[i] != _object2.Ratio[i])
                {
                    return false;
                }
            }

            if (_object1.isGame != _object2.isGame)
            {
                return false;
            }

            if (_object1.Quality != _object2.Quality)
            {
                return false;
            }

            if (_object1.Matrix != _object2.Matrix)
            {
                return false;
            }

            if (_object1.OO_Matrix != _object2.OO_Matrix)
            {
                return false;
            }

            if (_object1.O_AddSpeed != _object2.O_AddSpeed)
            {
                return false;
            }

            if (_object1.OO_AddSpeed != _object2.OO_AddSpeed)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each result is cast back to the field's type, so the exchange must return a value of
        /// that type for every key.
        /// </summary>
        public static void ExchangeAttrPotionEffectExInfo(object obj, IExchange ex)
        {
            AttrPotionEffectExInfo _object = (AttrPotionEffectExInfo)obj;
            if (_object == null)
            {
                return;
            }

            // The returned object is unboxed straight to AttrTypes, so it must unbox to that enum.
            _object.Type = (AttrTypes)ex.Exchange(nameof(_object.Type), _object.Type);
            _object.Value = (int)ex.Exchange(nameof(_object.Value), _object.Value);
            _object.IsPercent = (bool)ex.Exchange(nameof(_object.IsPercent), _object.IsPercent);
            _object.IsAll = (bool)ex.Exchange(nameof(_object.IsAll), _object.IsAll);
            _object.TimeS = (int)ex.Exchange(nameof(_object.TimeS), _object.TimeS);
            // Unlike Clone, the field takes the returned list reference as is, with no
            // item-by-item copy.
            _object.Ratio = (List<int>)ex.Exchange(nameof(_object.Ratio), _object.Ratio);
            _object.isGame = (bool)ex.Exchange(nameof(_object.isGame), _object.isGame);
            _object.Quality = (int)ex.Exchange(nameof(_object.Quality), _object.Quality);
            _object.Matrix = (int)ex.Exchange(nameof(_object.Matrix), _object.Matrix);
            _object.OO_Matrix = (int)ex.Exchange(nameof(_object.OO_Matrix), _object.OO_Matrix);
            _object.O_AddSpeed = (int)ex.Exchange(nameof(_object.O_AddSpeed), _object.O_AddSpeed);
            _object.OO_AddSpeed = (int)ex.Exchange(nameof(_object.OO_AddSpeed), _object.OO_AddSpeed);
        }
    }
}
