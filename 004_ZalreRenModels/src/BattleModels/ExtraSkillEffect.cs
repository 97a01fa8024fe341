/*
 * Holds a skill id with an extra action point amount and a list of extra effect group names.
 * Static methods let the data framework read, write, clone, compare and exchange it by field name.
 * The clone and compare methods treat a null ExtraEffectGroups as an empty list, so null and empty
 * lists behave the same there.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalreRen.Models.BattleModels
{
    public class ExtraSkillEffect
    {
        public string SkillId;
        public int ExtraActPoint;
        /// <summary>
        /// Order matters, because equality compares the groups position by position.
        /// </summary>
        public List<string> ExtraEffectGroups = new List<string>();

        /// <summary>
        /// Node names match those WriteExtraSkillEffect writes; groups are appended in stored
        /// order.
        /// </summary>
        public static object ReadExtraSkillEffect(Melvitor.IDataReader reader)
        {
            var effect = new ExtraSkillEffect();
            effect.SkillId = Melvitor.ObjectType.ReadString(reader.Node("SkillId"));
            effect.ExtraActPoint = Melvitor.ObjectType.ReadInt32(reader.Node("ExtraActPoint"));
            foreach (Melvitor.IDataReader node in reader.Nodes("ExtraEffectGroups"))
            {
                effect.ExtraEffectGroups.Add(Melvitor.ObjectType.ReadString(node));
            }
            return effect;
        }

        /// <summary>
        /// A null value writes nothing, and a null group list is written as an empty array.
        /// </summary>
        public static void WriteExtraSkillEffect(Melvitor.IDataWriter writer, object value)
        {
            var effect = (ExtraSkillEffect)value;
            if (effect == null) { return; }
            Melvitor.ObjectType.WriteString(writer.Node("SkillId"), effect.SkillId);
            Melvitor.ObjectType.WriteInt32(writer.Node("ExtraActPoint"), effect.ExtraActPoint);
            if (effect.ExtraEffectGroups != null)
            {
                Melvitor.IDataArrayWriter groupsWriter = writer.Nodes("ExtraEffectGroups", effect.ExtraEffectGroups.Count);
                foreach (var group in effect.ExtraEffectGroups)
                {
                    Melvitor.ObjectType.WriteString(groupsWriter.Item(), group);
                }
                groupsWriter.Finish();
            }
            else
            {
                writer.Nodes("ExtraEffectGroups", 0).Finish();
            }
        }

        /// <summary>
        /// A missing source gives a new empty instance or null, depending on autoNew. The target's
        /// list is created if null, cleared, and refilled from the source; a null source list
        /// counts as empty.
        /// </summary>
        public static object CloneExtraSkillEffect(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new ExtraSkillEffect() : null;
            }
            var from = (ExtraSkillEffect)source;
            var to = target != null ? (ExtraSkillEffect)target : new ExtraSkillEffect();
            to.SkillId = from.SkillId;
            to.ExtraActPoint = from.ExtraActPoint;
            to.ExtraEffectGroups = to.ExtraEffectGroups ?? new List<string>();
            to.ExtraEffectGroups.Clear();
            foreach (var group in from.ExtraEffectGroups ?? Enumerable.Empty<string>())
            {
                to.ExtraEffectGroups.Add(group);
            }
            return to;
        }

        /// <summary>
        /// If the left groups are null and the right groups are empty, both become empty lists
        /// here. The objects then compare equal, provided the id and action points match.
        /// </summary>
        public static bool ObjectEqualsExtraSkillEffect(object obj1, object obj2)
        {
            var left = (ExtraSkillEffect)obj1;
            var right = (ExtraSkillEffect)obj2;
            if (left == null && right == null) { return true; }
            if (left == null || right == null) { return false; }
            if (left.SkillId != right.SkillId || left.ExtraActPoint != right.ExtraActPoint) { return false; }
            var leftGroups = left.ExtraEffectGroups ?? new List<string>();
            var rightGroups = right.ExtraEffectGroups ?? new List<string>();
            if (leftGroups.Count != rightGroups.Count) { return false; }
            for (int i = 0; i < leftGroups.Count; i++)
            {
                if (leftGroups[i] != rightGroups[i]) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Each field is exchanged under its own name and replaced by the returned value.
        /// </summary>
        public static void ExchangeExtraSkillEffect(object obj, Melvitor.IExchange ex)
        {
            var effect = (ExtraSkillEffect)obj;
            if (effect == null) { return; }
            effect.SkillId = (string)ex.Exchange("SkillId", effect.SkillId);
            effect.ExtraActPoint = (int)ex.Exchange("ExtraActPoint", effect.ExtraActPoint);
            effect.ExtraEffectGroups = (List<string>)ex.Exchange("ExtraEffectGroups", effect.ExtraEffectGroups);
        }
    }
}
