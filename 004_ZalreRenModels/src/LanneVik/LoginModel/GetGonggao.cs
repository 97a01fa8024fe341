/*
 * Carries one integer, clientSaveMessageId, with the same five static helpers as the other records
 * here: read it from a node of that name, write it back, copy it, compare it, and pass it through
 * an IExchange.
 */
using Melvitor;

namespace LanneVik.LoginModel
{
    public class GetGonggao
    {
        public int clientSaveMessageId;
        
        public static object ReadGetGonggao(IDataReader reader)
        {
            // Each call creates a new instance, which holds only the single integer read from its
            // node.
            GetGonggao value = new GetGonggao();

            value.clientSaveMessageId = ObjectType.ReadInt32(reader.Node("clientSaveMessageId"));

            return value;
        }

        public static void WriteGetGonggao(IDataWriter writer, object value)
        {
            GetGonggao obj = (GetGonggao)value;
            
            // A null value writes no node. A non-null value of another type fails the cast above.
            if (obj == null) return;

            ObjectType.WriteInt32(writer.Node("clientSaveMessageId"), obj.clientSaveMessageId);
        }

        public static object CloneGetGonggao(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new GetGonggao();
                }

                return null;
            }

            var src = (GetGonggao)source;
            var obj = target != null ? (GetGonggao)target : new GetGonggao();

            obj.clientSaveMessageId = src.clientSaveMessageId;

            return obj;
        }

        public static bool ObjectEqualsGetGonggao(object obj1, object obj2)
        {
            GetGonggao first = (GetGonggao)obj1;
            GetGonggao second = (GetGonggao)obj2;

            if (first == null && second == null)
            {
                return true;
            }
            
            if (first == null || second == null)
            {
                return false;
            }

// Equality rests on this one integer, so any two non-null instances with the same id are equal.
if (first.clientSaveMessageId != second.clientSaveMessageId) return false;

            return true;
        }

        public static void ExchangeGetGonggao(object obj, IExchange ex)
        {
            GetGonggao value = (GetGonggao)obj;

            if (value == null) return;

            // The exchange must return a boxed int here, or the unboxing cast throws.
            value.clientSaveMessageId = (int)ex.Exchange("clientSaveMessageId", value.clientSaveMessageId);
        }
    }

}
