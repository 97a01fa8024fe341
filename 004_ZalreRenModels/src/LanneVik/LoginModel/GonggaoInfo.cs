/*
 * Pairs an integer msgId with a string msgStr and gives them static helpers to read from and write
 * to named nodes, copy, compare and pass through an IExchange. GetGonggaoResult keeps a list of
 * these records and reaches these helpers through LoginModelFormatter.GonggaoInfoTypeInfo.
 */
using Melvitor;

namespace LanneVik.LoginModel
{
    public class GonggaoInfo
    {
        public int msgId;
        public string msgStr;
        
        public static object ReadGonggaoInfo(IDataReader reader)
        {
            // A new instance is built per call, with msgId read before msgStr.
            GonggaoInfo value = new GonggaoInfo();

            value.msgId = ObjectType.ReadInt32(reader.Node("msgId"));
            value.msgStr = ObjectType.ReadString(reader.Node("msgStr"));

            return value;
        }

        public static void WriteGonggaoInfo(IDataWriter writer, object value)
        {
            GonggaoInfo obj = (GonggaoInfo)value;
            
            // A null value writes neither node.
            if (obj == null) return;

            ObjectType.WriteInt32(writer.Node("msgId"), obj.msgId);
            ObjectType.WriteString(writer.Node("msgStr"), obj.msgStr);
        }

        public static object CloneGonggaoInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With a null source, autoNew decides between a default record, with msgId zero
                // and msgStr null, and null itself.
                if (autoNew)
                {
                    return new GonggaoInfo();
                }

                return null;
            }

            var src = (GonggaoInfo)source;
            // The string is shared with the source, which is harmless because strings are
            // immutable.
            var obj = target != null ? (GonggaoInfo)target : new GonggaoInfo();

            obj.msgId = src.msgId;
            obj.msgStr = src.msgStr;

            return obj;
        }

        public static bool ObjectEqualsGonggaoInfo(object obj1, object obj2)
        {
            GonggaoInfo first = (GonggaoInfo)obj1;
            GonggaoInfo second = (GonggaoInfo)obj2;

            if (first == null && second == null)
            {
                return true;
            }
            
            if (first == null || second == null)
            {
                return false;
            }

// The id is checked before the text.
if (first.msgId != second.msgId) return false;
// The text is compared by value with ordinal comparison, so two records with the same id but
// different text are unequal.
if (first.msgStr != second.msgStr) return false;

            return true;
        }

        public static void ExchangeGonggaoInfo(object obj, IExchange ex)
        {
            GonggaoInfo value = (GonggaoInfo)obj;

            if (value == null) return;

            value.msgId = (int)ex.Exchange("msgId", value.msgId);
            // msgStr accepts a null back from the exchange. msgId needs a boxed int, or the cast
            // throws.
            value.msgStr = (string)ex.Exchange("msgStr", value.msgStr);
        }
    }

}
