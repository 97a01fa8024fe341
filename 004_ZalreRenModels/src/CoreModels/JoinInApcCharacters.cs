/*
 * Carries an ordered list of character key strings, with the static read, write, clone, equality
 * and exchange routines. The strings are read and written directly through ObjectType rather than
 * through a nested TypeInfo.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;

namespace ZalreRen.Models.CoreModels
{
    public class JoinInApcCharacters
    {
        public JoinInApcCharacters() { }

        /// <summary>
        /// Starts empty; Read and Clone append into this instance.
        /// </summary>
        public List<string> Characters = new List<string>();

        public static object ReadJoinInApcCharacters(IDataReader reader)
        {
            JoinInApcCharacters obj = new JoinInApcCharacters();

            // Each array element is read as a string and appended in order.
            foreach(var item in reader.Nodes("Characters"))
            {
                obj.Characters.Add(ObjectType.ReadString(item));

            }

            return obj;
        }

        public static void WriteJoinInApcCharacters(IDataWriter writer, object value)
        {
            JoinInApcCharacters obj = (JoinInApcCharacters)value; if (obj == null) return;
            // A null list is written as an empty array, so it reads back as an empty list.
            if(obj.Characters != null)
            {
                IDataArrayWriter childWriter = writer.Nodes("Characters", obj.Characters.Count);
                foreach (var item in obj.Characters)
                {
                    ObjectType.WriteString(childWriter.Item(), item);
                }
                childWriter.Finish();

            }
            else
            {
                writer.Nodes("Characters", 0).Finish();
            }
        }

        public static object CloneJoinInApcCharacters(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                return autoNew ? new JoinInApcCharacters() : null;
            }
            JoinInApcCharacters sourceObj = (JoinInApcCharacters)source;
            JoinInApcCharacters targetObj = target != null ? (JoinInApcCharacters)target : new JoinInApcCharacters();
            // Clearing first means the target ends with exactly the source's strings in the same
            // order; the strings themselves are shared, which is harmless for immutable strings.
            targetObj.Characters.Clear();
            foreach (var item in sourceObj.Characters)
            {
                targetObj.Characters.Add((string)item);

            }
            return targetObj;
        }

        public static bool ObjectEqualsJoinInApcCharacters(object obj1, object obj2)
        {
            JoinInApcCharacters item1 = (JoinInApcCharacters)obj1;
            JoinInApcCharacters item2 = (JoinInApcCharacters)obj2;
            if(item1 == null && item2 == null) return true;
            if(item1 == null || item2 == null) return false;
            // Equal only if the lengths match and each position holds the same text; duplicates
            // count, so ["a","a"] differs from ["a"].
            if(item1.Characters.Count != item2.Characters.Count) return false;
            for (int i = 0; i < item1.Characters.Count; i++)
            {
                if(item1.Characters[i] != item2.Characters[i]) return false;
            }
            return true;
        }

        public static void ExchangeJoinInApcCharacters(object obj, IExchange ex)
        {
            JoinInApcCharacters item = (JoinInApcCharacters)obj;if(item == null) return;
            // The returned list replaces the field, so it may be a different instance from the one
            // passed in.
            item.Characters = (List<string>)ex.Exchange(nameof(Characters), item.Characters);
        }
    }
}
