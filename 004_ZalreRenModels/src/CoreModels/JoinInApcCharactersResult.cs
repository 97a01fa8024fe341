/*
 * Holds an ordered list of character key strings and mirrors JoinInApcCharacters field for field.
 * It uses the same node name "Characters", so data written by either class has the shape that the
 * other's Read expects.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;

namespace ZalreRen.Models.CoreModels
{
    public class JoinInApcCharactersResult
    {
        public JoinInApcCharactersResult() { }

        /// <summary>
        /// Created empty, so a fresh object or one read from a zero-length array has Count 0.
        /// </summary>
        public List<string> Characters = new List<string>();

        public static object ReadJoinInApcCharactersResult(IDataReader reader)
        {
            JoinInApcCharactersResult obj = new JoinInApcCharactersResult();

            // Strings are appended in array order to the list made by the constructor.
            foreach(var item in reader.Nodes("Characters"))
            {
                obj.Characters.Add(ObjectType.ReadString(item));

            }

            return obj;
        }

        public static void WriteJoinInApcCharactersResult(IDataWriter writer, object value)
        {
            JoinInApcCharactersResult obj = (JoinInApcCharactersResult)value; if (obj == null) return;
            // When the list is null, a zero-length "Characters" array is still written, so the
            // node is always present in the output.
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

        public static object CloneJoinInApcCharactersResult(object source, object target, bool autoNew)
        {
            if(source == null)
            {
                return autoNew ? new JoinInApcCharactersResult() : null;
            }
            JoinInApcCharactersResult sourceObj = (JoinInApcCharactersResult)source;
            JoinInApcCharactersResult targetObj = target != null ? (JoinInApcCharactersResult)target : new JoinInApcCharactersResult();
            // The target's earlier strings are removed before the source's are added, so the clone
            // ends with the same count and order as the source.
            targetObj.Characters.Clear();
            foreach (var item in sourceObj.Characters)
            {
                targetObj.Characters.Add((string)item);

            }
            return targetObj;
        }

        public static bool ObjectEqualsJoinInApcCharactersResult(object obj1, object obj2)
        {
            JoinInApcCharactersResult item1 = (JoinInApcCharactersResult)obj1;
            JoinInApcCharactersResult item2 = (JoinInApcCharactersResult)obj2;
            if(item1 == null && item2 == null) return true;
            if(item1 == null || item2 == null) return false;
            // The length check runs before the loop, so the index access never goes past the
            // shorter list; the loop then compares texts at each position.
            if(item1.Characters.Count != item2.Characters.Count) return false;
            for (int i = 0; i < item1.Characters.Count; i++)
            {
                if(item1.Characters[i] != item2.Characters[i]) return false;
            }
            return true;
        }

        public static void ExchangeJoinInApcCharactersResult(object obj, IExchange ex)
        {
            JoinInApcCharactersResult item = (JoinInApcCharactersResult)obj;if(item == null) return;
            // The cast expects a List<string> back; any other list type throws
            // InvalidCastException.
            item.Characters = (List<string>)ex.Exchange(nameof(Characters), item.Characters);
        }
    }
}
