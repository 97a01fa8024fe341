/*
 * Wraps a list of ServerState entries and routes every per-element read, write, clone and
 * comparison through LoginModelFormatter.ServerStateTypeInfo. Read appends one element per
 * serversState node. Write emits a group sized to the list and closes it with Finish, Clone
 * refills the target's list with element copies, ObjectEquals compares the lists by count and then
 * by position, and Exchange swaps the list reference.
 */
using System;
using System.Collections.Generic;
using Melvitor;

namespace LanneVik.LoginModel
{
    public class GetServersStateResult
    {
        /// <summary>
        /// The list is initialised empty, so a freshly created object already has somewhere to
        /// collect elements.
        /// </summary>
        public List<ServerState> serversState = new List<ServerState>();
        
        public static object ReadGetServersStateResult(IDataReader reader)
        {
            GetServersStateResult value = new GetServersStateResult();

            // No serversState nodes gives an empty list, not null.
            foreach(var rd_serversState in reader.Nodes("serversState"))
            {
                value.serversState.Add((ServerState)LoginModelFormatter.ServerStateTypeInfo.Read(rd_serversState));
            }

            return value;
        }

        public static void WriteGetServersStateResult(IDataWriter writer, object value)
        {
            GetServersStateResult obj = (GetServersStateResult)value;
            
            if (obj == null) return;

            if (obj.serversState != null)
            {
                // The group is opened with the known count, one Item() is taken per element, and
                // Finish must follow the last one: four states give Nodes("serversState", 4), four
                // Item() calls and one Finish.
                var wt_serversState = writer.Nodes("serversState", obj.serversState.Count);
                foreach (var item in obj.serversState)
                {
                    LoginModelFormatter.ServerStateTypeInfo.Write(wt_serversState.Item(), item);
                }
                wt_serversState.Finish();
            }
            else
            {
                // A null list still produces a serversState group, with zero elements, which reads
                // back as an empty list.
                writer.Nodes("serversState", 0).Finish();
            }
        }

        public static object CloneGetServersStateResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new GetServersStateResult();
                }

                return null;
            }

            var src = (GetServersStateResult)source;
            var obj = target != null ? (GetServersStateResult)target : new GetServersStateResult();

            // The target list is cleared before copying so it ends up holding exactly the source's
            // elements.
            obj.serversState.Clear();
            foreach (var item in src.serversState)
            {
                // Every element is cloned into a new object, so later edits to the copy's elements
                // do not reach the source. A null element stays null unless autoNew is set.
                obj.serversState.Add((ServerState)LoginModelFormatter.ServerStateTypeInfo.Clone(item, null, autoNew));
            }

            return obj;
        }

        public static bool ObjectEqualsGetServersStateResult(object obj1, object obj2)
        {
            GetServersStateResult first = (GetServersStateResult)obj1;
            GetServersStateResult second = (GetServersStateResult)obj2;

            if (first == null && second == null)
            {
                return true;
            }
            
            if (first == null || second == null)
            {
                return false;
            }

// Lists of different length are unequal at once, before any element comparison.
if (first.serversState.Count != second.serversState.Count) return false;
for (int i0 = 0; i0 < first.serversState.Count; i0++)
{
    // Elements are compared pairwise by index, so order matters as well as content.
    if(!LoginModelFormatter.ServerStateTypeInfo.ObjectEquals(first.serversState[i0], second.serversState[i0])) return false;
}

            return true;
        }

        public static void ExchangeGetServersStateResult(object obj, IExchange ex)
        {
            GetServersStateResult value = (GetServersStateResult)obj;

            if (value == null) return;

            // The exchanged object replaces the list outright and must be a List<ServerState>, or
            // the cast throws.
            value.serversState = (List<ServerState>)ex.Exchange("serversState", value.serversState);
        }
    }

}
