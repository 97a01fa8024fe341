/*
 * Carries an ordered list of log strings as a reply, with read, write, clone, equality and
 * exchange routines that the data layer calls through object parameters. Write emits a
 * "MeditationDaliyLog" array and Read appends its items into the new instance's list, so a round
 * trip keeps order and count. A null list is written as a zero-length array and comes back as an
 * empty list. Clone and ObjectEquals treat the list as a sequence, copying it entry by entry and
 * comparing it position by position.
 */
using Melvitor;
using System;
using System.Collections.Generic;

namespace ZalreRen.Models.SectModels
{
    public class GetMeditationUseLogResult
    {
        /// <summary>
        /// Initialised empty so that Read and Clone can add entries directly.
        /// </summary>
        public List<string> MeditationDaliyLog = new List<string>();

        public static object ReadGetMeditationUseLogResult(IDataReader reader)
        {
            GetMeditationUseLogResult obj = new GetMeditationUseLogResult();
            foreach (IDataReader node in reader.Nodes("MeditationDaliyLog"))
            {
                obj.MeditationDaliyLog.Add(ObjectType.ReadString(node));
            }
            return obj;
        }

        public static void WriteGetMeditationUseLogResult(IDataWriter writer, object value)
        {
            GetMeditationUseLogResult obj = (GetMeditationUseLogResult)value;
            if (obj == null)
            {
                return;
            }

            if (obj.MeditationDaliyLog != null)
            {
                // The count is passed before the items are written, and Finish must follow the
                // last Item call. Three entries declare 3 and write three items.
                IDataArrayWriter items = writer.Nodes("MeditationDaliyLog", obj.MeditationDaliyLog.Count);
                foreach (string entry in obj.MeditationDaliyLog)
                {
                    ObjectType.WriteString(items.Item(), entry);
                }
                items.Finish();
            }
            else
            {
                // An empty array is still written, so the node is present even when the list is
                // null.
                writer.Nodes("MeditationDaliyLog", 0).Finish();
            }
        }

        public static object CloneGetMeditationUseLogResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new GetMeditationUseLogResult() : null;
            }

            GetMeditationUseLogResult from = (GetMeditationUseLogResult)source;
            GetMeditationUseLogResult to = target != null ? (GetMeditationUseLogResult)target : new GetMeditationUseLogResult();
            // Clearing first means a reused target ends up with exactly the source entries, not
            // its old entries plus the new ones.
            to.MeditationDaliyLog.Clear();
            foreach (string entry in from.MeditationDaliyLog)
            {
                to.MeditationDaliyLog.Add(entry);
            }
            return to;
        }

        public static bool ObjectEqualsGetMeditationUseLogResult(object obj1, object obj2)
        {
            GetMeditationUseLogResult left = (GetMeditationUseLogResult)obj1;
            GetMeditationUseLogResult right = (GetMeditationUseLogResult)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // A count mismatch returns early, which also keeps the indexed loop inside both lists.
            if (left.MeditationDaliyLog.Count != right.MeditationDaliyLog.Count)
            {
                return false;
            }
            for (int i = 0; i < left.MeditationDaliyLog.Count; i++)
            {
                // Entries are compared by string value at each index; ["x","y"] against ["x","z"]
                // fails at index 1.
                if (left.MeditationDaliyLog[i] != right.MeditationDaliyLog[i])
                {
                    return false;
                }
            }
            return true;
        }

        public static void ExchangeGetMeditationUseLogResult(object obj, IExchange ex)
        {
            GetMeditationUseLogResult item = (GetMeditationUseLogResult)obj;
            if (item != null)
            {
                // The returned list replaces the field outright.
                item.MeditationDaliyLog = (List<string>)ex.Exchange("MeditationDaliyLog", (object)item.MeditationDaliyLog);
            }
        }
    }
}
