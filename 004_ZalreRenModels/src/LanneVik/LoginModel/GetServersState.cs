/*
 * Holds the same two integers as GetRoleInfos, serverGroup and serverListVersion, under the same
 * node names, but as its own type with its own five static helpers. Read and Write use matching
 * node order, Clone copies both fields, ObjectEquals needs both to match, and Exchange stores what
 * an IExchange returns for each. A GetRoleInfos instance passed to these helpers fails the cast.
 */
using Melvitor;

namespace LanneVik.LoginModel
{
    public class GetServersState
    {
        public int serverGroup;
        public int serverListVersion;
        
        public static object ReadGetServersState(IDataReader reader)
        {
            // Each call builds a new instance from the two named nodes.
            GetServersState value = new GetServersState();

            value.serverGroup = ObjectType.ReadInt32(reader.Node("serverGroup"));
            value.serverListVersion = ObjectType.ReadInt32(reader.Node("serverListVersion"));

            return value;
        }

        public static void WriteGetServersState(IDataWriter writer, object value)
        {
            GetServersState obj = (GetServersState)value;
            
            // A null value returns before any node is written.
            if (obj == null) return;

            ObjectType.WriteInt32(writer.Node("serverGroup"), obj.serverGroup);
            ObjectType.WriteInt32(writer.Node("serverListVersion"), obj.serverListVersion);
        }

        public static object CloneGetServersState(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // autoNew controls whether a null source becomes a default instance or stays null.
                if (autoNew)
                {
                    return new GetServersState();
                }

                return null;
            }

            var src = (GetServersState)source;
            // With no target a new instance is made; a given target has both fields overwritten.
            var obj = target != null ? (GetServersState)target : new GetServersState();

            obj.serverGroup = src.serverGroup;
            obj.serverListVersion = src.serverListVersion;

            return obj;
        }

        public static bool ObjectEqualsGetServersState(object obj1, object obj2)
        {
            GetServersState first = (GetServersState)obj1;
            GetServersState second = (GetServersState)obj2;

            if (first == null && second == null)
            {
                return true;
            }
            
            if (first == null || second == null)
            {
                return false;
            }

// Two nulls were already treated as equal above, so here only the two integers decide.
if (first.serverGroup != second.serverGroup) return false;
if (first.serverListVersion != second.serverListVersion) return false;

            return true;
        }

        public static void ExchangeGetServersState(object obj, IExchange ex)
        {
            GetServersState value = (GetServersState)obj;

            if (value == null) return;

            // The exchange must hand back boxed ints, or these casts throw.
            value.serverGroup = (int)ex.Exchange("serverGroup", value.serverGroup);
            value.serverListVersion = (int)ex.Exchange("serverListVersion", value.serverListVersion);
        }
    }

}
