/*
 * Battle target model types, each with static hooks that a formatter uses to read, write, clone,
 * compare and exchange it. Target holds an ordered list of TargetWeight entries, and each entry is
 * a pair of ints. Target's hooks pass each entry to BattleModelFormatter.TargetWeightTypeInfo,
 * which handles the entry as a TargetWeight. TargetScope is a separate pair of ints handled the
 * same way. Every hook takes and returns object, so callers must pass instances of the matching
 * type or the casts throw.
 */
using Melvitor;
using System;
using System.Collections.Generic;

namespace ZalreRen.Models.BattleModels
{
    public class Target
    {
        /// <summary>
        /// Each instance creates this list empty, so Read, Clone and ObjectEquals can use it
        /// without a null check; Write also handles it being set to null.
        /// </summary>
        public List<TargetWeight> Weight = new List<TargetWeight>();

        public Target()
        {
        }

        /// <summary>
        /// Builds a new Target and appends one TargetWeight for each "Weight" child node, in node
        /// order; with no such nodes the list stays empty.
        /// </summary>
        public static object ReadTarget(IDataReader reader)
        {
            Target result = new Target();
            foreach (IDataReader node in reader.Nodes("Weight"))
            {
                result.Weight.Add((TargetWeight)BattleModelFormatter.TargetWeightTypeInfo.Read(node));
            }
            return result;
        }

        /// <summary>
        /// A null value writes nothing, so no "Weight" node appears at all. A Target whose list is
        /// null writes an empty array instead, which reads back as an empty list.
        /// </summary>
        public static void WriteTarget(IDataWriter writer, object value)
        {
            Target item = (Target)value;
            if (item == null)
            {
                return;
            }

            if (item.Weight != null)
            {
                // The array is opened with the element count up front, one item is requested per
                // entry, and Finish closes it after the last entry.
                IDataArrayWriter array = writer.Nodes("Weight", item.Weight.Count);
                foreach (TargetWeight weight in item.Weight)
                {
                    BattleModelFormatter.TargetWeightTypeInfo.Write(array.Item(), weight);
                }
                array.Finish();
            }
            else
            {
                writer.Nodes("Weight", 0).Finish();
            }
        }

        /// <summary>
        /// A null source gives a new empty Target when autoNew is set, otherwise null. When target
        /// is given it is filled in place and returned, so callers can reuse an existing instance.
        /// </summary>
        public static object CloneTarget(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new Target() : null;
            }

            Target from = (Target)source;
            Target to = target != null ? (Target)target : new Target();
            // Clearing first replaces any old entries in a reused target instead of appending to
            // them; each entry is cloned with null as its target, with autoNew passed down.
            to.Weight.Clear();
            foreach (TargetWeight weight in from.Weight)
            {
                to.Weight.Add((TargetWeight)BattleModelFormatter.TargetWeightTypeInfo.Clone(weight, null, autoNew));
            }
            return to;
        }

        /// <summary>
        /// Two nulls are equal and one null is not. Otherwise the lists must match in length and
        /// entry by entry in the same order, so [(1,5),(2,3)] and [(2,3),(1,5)] differ.
        /// </summary>
        public static bool ObjectEqualsTarget(object obj1, object obj2)
        {
            Target left = (Target)obj1;
            Target right = (Target)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            if (left.Weight.Count != right.Weight.Count)
            {
                return false;
            }
            for (int i = 0; i < left.Weight.Count; i++)
            {
                if (!BattleModelFormatter.TargetWeightTypeInfo.ObjectEquals(left.Weight[i], right.Weight[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public static void ExchangeTarget(object obj, IExchange ex)
        {
            Target item = (Target)obj;
            if (item == null)
            {
                return;
            }
            // The exchange receives the current list under the "Weight" key, and whatever it
            // returns replaces the field; the result must be a List<TargetWeight> or the cast
            // throws.
            item.Weight = (List<TargetWeight>)ex.Exchange("Weight", item.Weight);
        }
    }

    public class TargetWeight
    {
        public int Count;
        public int Weight;

        public TargetWeight()
        {
        }

        public static object ReadTargetWeight(IDataReader reader)
        {
            TargetWeight result = new TargetWeight();
            result.Count = ObjectType.ReadInt32(reader.Node("Count"));
            result.Weight = ObjectType.ReadInt32(reader.Node("Weight"));
            return result;
        }

        /// <summary>
        /// A null entry writes nothing. Otherwise Count and then Weight are written as int nodes
        /// under the same names that ReadTargetWeight looks up.
        /// </summary>
        public static void WriteTargetWeight(IDataWriter writer, object value)
        {
            TargetWeight item = (TargetWeight)value;
            if (item == null)
            {
                return;
            }
            ObjectType.WriteInt32(writer.Node("Count"), item.Count);
            ObjectType.WriteInt32(writer.Node("Weight"), item.Weight);
        }

        /// <summary>
        /// Both fields are plain ints, so copying them makes an entry with no shared state; a null
        /// source follows the same autoNew rule as Target.
        /// </summary>
        public static object CloneTargetWeight(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new TargetWeight() : null;
            }

            TargetWeight from = (TargetWeight)source;
            TargetWeight to = target != null ? (TargetWeight)target : new TargetWeight();
            to.Count = from.Count;
            to.Weight = from.Weight;
            return to;
        }

        /// <summary>
        /// Equal when both are null, or when both are present with the same Count and the same
        /// Weight.
        /// </summary>
        public static bool ObjectEqualsTargetWeight(object obj1, object obj2)
        {
            TargetWeight left = (TargetWeight)obj1;
            TargetWeight right = (TargetWeight)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            return left.Count == right.Count && left.Weight == right.Weight;
        }

        public static void ExchangeTargetWeight(object obj, IExchange ex)
        {
            TargetWeight item = (TargetWeight)obj;
            if (item == null)
            {
                return;
            }
            // Each int is exchanged under its own field name and unboxed back, so the exchange
            // must return an int for each key.
            item.Count = (int)ex.Exchange("Count", item.Count);
            item.Weight = (int)ex.Exchange("Weight", item.Weight);
        }
    }

    /// <summary>
    /// Holds two ints named Scope1 and Scope2; its hooks mirror those of TargetWeight field for
    /// field.
    /// </summary>
    public class TargetScope
    {
        public int Scope1;
        public int Scope2;

        public TargetScope()
        {
        }

        public static object ReadTargetScope(IDataReader reader)
        {
            TargetScope result = new TargetScope();
            result.Scope1 = ObjectType.ReadInt32(reader.Node("Scope1"));
            result.Scope2 = ObjectType.ReadInt32(reader.Node("Scope2"));
            return result;
        }

        public static void WriteTargetScope(IDataWriter writer, object value)
        {
            TargetScope item = (TargetScope)value;
            if (item == null)
            {
                return;
            }
            ObjectType.WriteInt32(writer.Node("Scope1"), item.Scope1);
            ObjectType.WriteInt32(writer.Node("Scope2"), item.Scope2);
        }

        public static object CloneTargetScope(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new TargetScope() : null;
            }

            TargetScope from = (TargetScope)source;
            TargetScope to = target != null ? (TargetScope)target : new TargetScope();
            to.Scope1 = from.Scope1;
            to.Scope2 = from.Scope2;
            return to;
        }

        public static bool ObjectEqualsTargetScope(object obj1, object obj2)
        {
            TargetScope left = (TargetScope)obj1;
            TargetScope right = (TargetScope)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            return left.Scope1 == right.Scope1 && left.Scope2 == right.Scope2;
        }

        public static void ExchangeTargetScope(object obj, IExchange ex)
        {
            TargetScope item = (TargetScope)obj;
            if (item == null)
            {
                return;
            }
            item.Scope1 = (int)ex.Exchange("Scope1", item.Scope1);
            item.Scope2 = (int)ex.Exchange("Scope2", item.Scope2);
        }
    }
}
