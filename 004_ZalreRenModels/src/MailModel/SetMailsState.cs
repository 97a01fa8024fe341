/*
 * SetMailsState is a request naming the single mail whose read state should change. Its five
 * static handlers, registered by MailModelFormatter, read, write, copy, compare and exchange that
 * one mailId field.
 */
using Melvitor;

namespace ZalreRen.Models.MailModel
{
    /// <summary>
    /// 修改邮件已读状态请求
    /// </summary>
    public class SetMailsState
    {
        /// <summary>
        /// 邮件id
        /// </summary>
        public int mailId;

        public SetMailsState()
        {
        }

        public static object ReadSetMailsState(IDataReader reader)
        {
            SetMailsState obj = new SetMailsState();
            obj.mailId = ObjectType.ReadInt32(reader.Node("mailId"));
            return obj;
        }

        public static void WriteSetMailsState(IDataWriter writer, object value)
        {
            SetMailsState obj = (SetMailsState)value;
            // A null request writes nothing, so no mailId node is produced.
            if (obj == null) return;

            ObjectType.WriteInt32(writer.Node("mailId"), obj.mailId);
        }

        public static object CloneSetMailsState(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new SetMailsState() : null;
            }

            SetMailsState src = (SetMailsState)source;
            // A supplied target is overwritten in place; with a null source, autoNew alone decides
            // between a new request and null.
            SetMailsState dest = target != null ? (SetMailsState)target : new SetMailsState();
            dest.mailId = src.mailId;
            return dest;
        }

        public static bool ObjectEqualsSetMailsState(object obj1, object obj2)
        {
            SetMailsState left = (SetMailsState)obj1;
            SetMailsState right = (SetMailsState)obj2;
            if (left == null && right == null) return true;
            if (left == null || right == null) return false;

            // Once neither side is null, equality depends only on mailId.
            return left.mailId == right.mailId;
        }

        public static void ExchangeSetMailsState(object obj, IExchange ex)
        {
            SetMailsState request = (SetMailsState)obj;
            if (request == null) return;

            request.mailId = (int)ex.Exchange("mailId", request.mailId);
        }
    }
}
