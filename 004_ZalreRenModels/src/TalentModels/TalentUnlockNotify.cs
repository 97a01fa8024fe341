/*
 * Carries a list of talent keys plus a single talent key as a notification, with the read, write,
 * clone, equality and exchange routines the data layer calls for it. Write emits the "Talents"
 * array and then the "Talent" node, and Read consumes them in that order into a fresh instance.
 * GetTalentObject resolves only the single Talent key through DataStorage and leaves the list
 * entries as strings. A null Talents list is written as an empty array, so it reads back as an
 * empty list.
 */
using Melvitor;
using System;
using System.Collections.Generic;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.TalentModels
{
    public class TalentUnlockNotify
    {
        /// <summary>
        /// Starts empty so that Read and Clone can append to it without a null check.
        /// </summary>
        public List<string> Talents = new List<string>();
        public string Talent;

        public TalentInfo GetTalentObject()
        {
            // The as cast returns null when the stored object is not a TalentInfo.
            return DataStorage.GetObject(this.Talent, typeof(TalentInfo)) as TalentInfo;
        }

        public static object ReadTalentUnlockNotify(IDataReader reader)
        {
            TalentUnlockNotify obj = new TalentUnlockNotify();
            foreach (IDataReader node in reader.Nodes("Talents"))
            {
                obj.Talents.Add(ObjectType.ReadString(node));
            }
            obj.Talent = ObjectType.ReadString(reader.Node("Talent"));
            return obj;
        }

        public static void WriteTalentUnlockNotify(IDataWriter writer, object value)
        {
            TalentUnlockNotify obj = (TalentUnlockNotify)value;
            if (obj == null)
            {
                return;
            }

            if (obj.Talents != null)
            {
                // The count is declared before the items, and Finish closes the array before the
                // Talent node is written.
                IDataArrayWriter items = writer.Nodes("Talents", obj.Talents.Count);
                foreach (string talent in obj.Talents)
                {
                    ObjectType.WriteString(items.Item(), talent);
                }
                items.Finish();
            }
            else
            {
                writer.Nodes("Talents", 0).Finish();
            }
            ObjectType.WriteString(writer.Node("Talent"), obj.Talent);
        }

        public static object CloneTalentUnlockNotify(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new TalentUnlockNotify() : null;
            }

            TalentUnlockNotify from = (TalentUnlockNotify)source;
            TalentUnlockNotify to = target != null ? (TalentUnlockNotify)target : new TalentUnlockNotify();
            // The target's list is cleared and refilled, so a reused target keeps its own list
            // instance but ends up with exactly the source keys in order.
            to.Talents.Clear();
            foreach (string talent in from.Talents)
            {
                to.Talents.Add(talent);
            }
            to.Talent = from.Talent;
            return to;
        }

        public static bool ObjectEqualsTalentUnlockNotify(object obj1, object obj2)
        {
            TalentUnlockNotify left = (TalentUnlockNotify)obj1;
            TalentUnlockNotify right = (TalentUnlockNotify)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // Unequal counts fail early; otherwise keys are compared index by index, so the same
            // keys in a different order count as different.
            if (left.Talents.Count != right.Talents.Count)
            {
                return false;
            }
            for (int i = 0; i < left.Talents.Count; i++)
            {
                if (left.Talents[i] != right.Talents[i])
                {
                    return false;
                }
            }
            // This is reached only when every list entry matched, so the single key decides the
            // result.
            return left.Talent == right.Talent;
        }

        public static void ExchangeTalentUnlockNotify(object obj, IExchange ex)
        {
            TalentUnlockNotify item = (TalentUnlockNotify)obj;
            if (item != null)
            {
                // Both fields are replaced by the exchange results, in the same order Write uses.
                item.Talents = (List<string>)ex.Exchange("Talents", (object)item.Talents);
                item.Talent = (string)ex.Exchange("Talent", (object)item.Talent);
            }
        }
    }
}
