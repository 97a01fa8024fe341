/*
 * Holds two integers, serverGroup and serverListVersion, with static helpers that read them from
 * named nodes, write them back, copy them, compare them and pass them through an IExchange.
 * GetServersState has the same two fields and node names but is a separate type, so passing one
 * where the other is expected fails these casts.
 */
using Melvitor;

namespace LanneVik.LoginModel
{
    public class GetRoleInfos
    {
        public int serverGroup;
        public int serverListVersion;
        
        public static object ReadGetRoleInfos(IDataReader reader)
        {
            // Both fields are read in the same order that WriteGetRoleInfos writes them.
            GetRoleInfos value = new GetRoleInfos();

            value.serverGroup = ObjectType.ReadInt32(reader.Node("serverGroup"));
            value.serverListVersion = ObjectType.ReadInt32(reader.Node("serverListVersion"));

            return value;
        }

        public static void WriteGetRoleInfos(IDataWriter writer, object value)
        {
            GetRoleInfos obj = (GetRoleInfos)value;
            
            // A null value writes neither node.
            if (obj == null) return;

            ObjectType.WriteInt32(writer.Node("serverGroup"), obj.serverGroup);
            ObjectType.WriteInt32(writer.Node("serverListVersion"), obj.serverListVersion);
        }

        public static object CloneGetRoleInfos(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // A null source yields a new instance with both fields zero only when autoNew is
                // set; otherwise it yields null.
                if (autoNew)
                {
                    return new GetRoleInfos();
                }

                return null;
            }

            var src = (GetRoleInfos)source;
            // A supplied target is overwritten in place and returned.
            var obj = target != null ? (GetRoleInfos)target : new GetRoleInfos();

            obj.serverGroup = src.serverGroup;
            obj.serverListVersion = src.serverListVersion;

            return obj;
        }

        public static bool ObjectEqualsGetRoleInfos(object obj1, object obj2)
        {
            GetRoleInfos first = (GetRoleInfos)obj1;
            GetRoleInfos second = (GetRoleInfos)obj2;

            if (first == null && second == null)
            {
                return true;
            }
            
            if (first == null || second == null)
            {
                return false;
            }

// Both integers must match, and serverGroup is checked first.
if (first.serverGroup != second.serverGroup) return false;
if (first.serverListVersion != second.serverListVersion) return false;

            return true;
        }

        public static void ExchangeGetRoleInfos(object obj, IExchange ex)
        {
            GetRoleInfos value = (GetRoleInfos)obj;

            if (value == null) return;

            // Each returned object must be a boxed int, or the unboxing cast throws.
            value.serverGroup = (int)ex.Exchange("serverGroup", value.serverGroup);
            value.serverListVersion = (int)ex.Exchange("serverListVersion", value.serverListVersion);
        }
    }

}
