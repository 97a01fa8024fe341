/*
 * Carries a pass flag and an ordered list of ticket strings as a reply, with read, write, clone,
 * equality and exchange routines that the data layer calls through object parameters. Write emits
 * "IsPass" and then a "SectTestTickets" array, and Read consumes them in the same order into a new
 * instance. A round trip therefore keeps the list's order and count. A null list is written as an
 * empty array, so it reads back as an empty list rather than null.
 */
using Melvitor;
using System;
using System.Collections.Generic;

namespace ZalreRen.Models.SectModels
{
    public class GetJoinInSectTicketResult
    {
        /// <summary>
        /// Starts as an empty list so that Read and Clone can append to it without a null check.
        /// </summary>
        public List<string> SectTestTickets = new List<string>();
        public bool IsPass;

        public static object ReadGetJoinInSectTicketResult(IDataReader reader)
        {
            GetJoinInSectTicketResult obj = new GetJoinInSectTicketResult();
            obj.IsPass = ObjectType.ReadBoolean(reader.Node("IsPass"));
            // Each element node is appended in the order Nodes yields it.
            foreach (IDataReader node in reader.Nodes("SectTestTickets"))
            {
                obj.SectTestTickets.Add(ObjectType.ReadString(node));
            }
            return obj;
        }

        public static void WriteGetJoinInSectTicketResult(IDataWriter writer, object value)
        {
            GetJoinInSectTicketResult obj = (GetJoinInSectTicketResult)value;
            if (obj == null)
            {
                return;
            }

            ObjectType.WriteBoolean(writer.Node("IsPass"), obj.IsPass);
            if (obj.SectTestTickets != null)
            {
                // The array size is declared up front from Count, then one Item is written per
                // ticket and Finish closes the array. For example, ["a","b"] declares 2 and writes
                // two items.
                IDataArrayWriter items = writer.Nodes("SectTestTickets", obj.SectTestTickets.Count);
                foreach (string ticket in obj.SectTestTickets)
                {
                    ObjectType.WriteString(items.Item(), ticket);
                }
                items.Finish();
            }
            else
            {
                writer.Nodes("SectTestTickets", 0).Finish();
            }
        }

        public static object CloneGetJoinInSectTicketResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new GetJoinInSectTicketResult() : null;
            }

            GetJoinInSectTicketResult from = (GetJoinInSectTicketResult)source;
            GetJoinInSectTicketResult to = target != null ? (GetJoinInSectTicketResult)target : new GetJoinInSectTicketResult();
            to.IsPass = from.IsPass;
            // Clearing first makes the copy replace a reused target's tickets rather than extend
            // them. Strings are immutable, so sharing the references is enough.
            to.SectTestTickets.Clear();
            foreach (string ticket in from.SectTestTickets)
            {
                to.SectTestTickets.Add(ticket);
            }
            return to;
        }

        public static bool ObjectEqualsGetJoinInSectTicketResult(object obj1, object obj2)
        {
            GetJoinInSectTicketResult left = (GetJoinInSectTicketResult)obj1;
            GetJoinInSectTicketResult right = (GetJoinInSectTicketResult)obj2;
            if (left == null && right == null)
            {
                return true;
            }
            if (left == null || right == null)
            {
                return false;
            }
            // The flag and the count are checked first, so the loop below never indexes past the
            // end of the shorter list.
            if (left.IsPass != right.IsPass || left.SectTestTickets.Count != right.SectTestTickets.Count)
            {
                return false;
            }
            // Order matters: ["a","b"] and ["b","a"] have equal counts but differ at index 0,
            // which gives false.
            for (int i = 0; i < left.SectTestTickets.Count; i++)
            {
                if (left.SectTestTickets[i] != right.SectTestTickets[i])
                {
                    return false;
                }
            }
            return true;
        }

        public static void ExchangeGetJoinInSectTicketResult(object obj, IExchange ex)
        {
            GetJoinInSectTicketResult item = (GetJoinInSectTicketResult)obj;
            if (item != null)
            {
                item.IsPass = (bool)ex.Exchange("IsPass", (object)item.IsPass);
                // The list reference itself is replaced by whatever the exchange returns; the
                // elements are not merged.
                item.SectTestTickets = (List<string>)ex.Exchange("SectTestTickets", (object)item.SectTestTickets);
            }
        }
    }
}
