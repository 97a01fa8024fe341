/*
 * Wraps a list of RoleInfo entries and leaves element format, copying and equality to
 * LoginModelFormatter.RoleInfoTypeInfo. This class only builds, writes, copies, compares and
 * exchanges the list. Read and Write use the node group name roleInfos, and a null list is written
 * as an empty group, so a round trip turns null into an empty list.
 */
using System;
using System.Collections.Generic;
using Melvitor;

namespace LanneVik.LoginModel
{
    public class GetRoleInfosResult
    {
        /// <summary>
        /// The list is created empty with the object, so Read and Clone can add to it without a
        /// null check.
        /// </summary>
        public List<RoleInfo> roleInfos = new List<RoleInfo>();
        
        public static object ReadGetRoleInfosResult(IDataReader reader)
        {
            GetRoleInfosResult value = new GetRoleInfosResult();

            // Elements are appended in node order. No roleInfos nodes leaves the list empty.
            foreach(var rd_roleInfos in reader.Nodes("roleInfos"))
            {
                value.roleInfos.Add((RoleInfo)LoginModelFormatter.RoleInfoTypeInfo.Read(rd_roleInfos));
            }

            return value;
        }

        public static void WriteGetRoleInfosResult(IDataWriter writer, object value)
        {
            GetRoleInfosResult obj = (GetRoleInfosResult)value;
            
            if (obj == null) return;

            if (obj.roleInfos != null)
            {
                // The element count is declared before any element is written, and each element
                // then gets its own Item() slot: two roles give Nodes("roleInfos", 2), two Item()
                // calls, then Finish.
                var wt_roleInfos = writer.Nodes("roleInfos", obj.roleInfos.Count);
                foreach (var item in obj.roleInfos)
                {
                    LoginModelFormatter.RoleInfoTypeInfo.Write(wt_roleInfos.Item(), item);
                }
                wt_roleInfos.Finish();
            }
            else
            {
                // A zero-count group stands in for a null list, so the roleInfos group is written
                // even when there is nothing to hold.
                writer.Nodes("roleInfos", 0).Finish();
            }
        }

        public static object CloneGetRoleInfosResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new GetRoleInfosResult();
                }

                return null;
            }

            var src = (GetRoleInfosResult)source;
            var obj = target != null ? (GetRoleInfosResult)target : new GetRoleInfosResult();

            // The target's list is emptied before copying, so its earlier entries do not remain
            // after the clone.
            obj.roleInfos.Clear();
            foreach (var item in src.roleInfos)
            {
                // Each element is copied into a fresh object, not shared. With autoNew set, a null
                // element becomes a default RoleInfo; otherwise it stays null.
                obj.roleInfos.Add((RoleInfo)LoginModelFormatter.RoleInfoTypeInfo.Clone(item, null, autoNew));
            }

            return obj;
        }

        public static bool ObjectEqualsGetRoleInfosResult(object obj1, object obj2)
        {
            GetRoleInfosResult first = (GetRoleInfosResult)obj1;
            GetRoleInfosResult second = (GetRoleInfosResult)obj2;

            if (first == null && second == null)
            {
                return true;
            }
            
            if (first == null || second == null)
            {
                return false;
            }

// A count mismatch returns early, which also keeps the index valid for the second list in the
// loop.
if (first.roleInfos.Count != second.roleInfos.Count) return false;
for (int i0 = 0; i0 < first.roleInfos.Count; i0++)
{
    // Comparison is by position, so the same roles in a different order count as unequal.
    if(!LoginModelFormatter.RoleInfoTypeInfo.ObjectEquals(first.roleInfos[i0], second.roleInfos[i0])) return false;
}

            return true;
        }

        public static void ExchangeGetRoleInfosResult(object obj, IExchange ex)
        {
            GetRoleInfosResult value = (GetRoleInfosResult)obj;

            if (value == null) return;

            // Exchange replaces the list reference as a whole with whatever object comes back.
            value.roleInfos = (List<RoleInfo>)ex.Exchange("roleInfos", value.roleInfos);
        }
    }

}
