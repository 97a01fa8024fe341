/*
 * Represents a message of four string fields, including a ServerId kept as text, and supplies the
 * static helpers that read and write it as named nodes, copy and compare it, and pass it through
 * an IExchange. Read creates the instance. Write, Clone, ObjectEquals and Exchange work on
 * instances they are handed, and on null they return early or give fixed results.
 */
using Melvitor;

namespace LanneVik.LoginModel
{
    /// <summary>
    /// 通知渠道服务器登录的账号
    /// </summary>
    public class SendLoginServerId
    {
        /// <summary>
        /// 通知登录的账号
        /// </summary>
        public string UserId;

        /// <summary>
        /// 通知登录的账号ID
        /// </summary>
        public string Password;

        /// <summary>
        /// Sign
        /// </summary>
        public string MD5;

        /// <summary>
        /// 子服ID
        /// </summary>
        public string ServerId;

        /// <summary>
        /// All four fields are strings read by name into a fresh instance, so ServerId keeps
        /// whatever text the reader supplies, leading zeros included, and is not parsed.
        /// </summary>
        public static object ReadSendLoginServerId(IDataReader reader)
        {
            SendLoginServerId obj = new SendLoginServerId();
            obj.UserId = reader.Node("UserId").ReadString();
            obj.Password = reader.Node("Password").ReadString();
            obj.MD5 = reader.Node("MD5").ReadString();
            obj.ServerId = reader.Node("ServerId").ReadString();
            return obj;
        }

        public static void WriteSendLoginServerId(IDataWriter writer, object value)
        {
            // Returns without writing if value is null; a non-null object of another type throws
            // on the cast.
            SendLoginServerId obj = (SendLoginServerId)value;
            if (obj == null)
            {
                return;
            }
            writer.Node("UserId").WriteString(obj.UserId);
            writer.Node("Password").WriteString(obj.Password);
            writer.Node("MD5").WriteString(obj.MD5);
            writer.Node("ServerId").WriteString(obj.ServerId);
        }

        /// <summary>
        /// For a null source, autoNew chooses between a new empty instance and null; target is not
        /// touched in that case.
        /// </summary>
        public static object CloneSendLoginServerId(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new SendLoginServerId() : null;
            }

            SendLoginServerId _source = (SendLoginServerId)source;
            SendLoginServerId _target = target != null ? ((SendLoginServerId)target) : new SendLoginServerId();
            _target.UserId = _source.UserId;
            _target.Password = _source.Password;
            _target.MD5 = _source.MD5;
            _target.ServerId = _source.ServerId;
            return _target;
        }

        /// <summary>
        /// String comparison is ordinal value equality, so "01" and "1" as ServerId are different,
        /// and so are strings that differ only in case.
        /// </summary>
        public static bool ObjectEqualsSendLoginServerId(object obj1, object obj2)
        {
            var a = (SendLoginServerId)obj1;
            var b = (SendLoginServerId)obj2;
            if (a == null && b == null)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }
            if (a.UserId != b.UserId) return false;
            if (a.Password != b.Password) return false;
            if (a.MD5 != b.MD5) return false;
            if (a.ServerId != b.ServerId) return false;
            return true;
        }

        public static void ExchangeSendLoginServerId(object obj, IExchange ex)
        {
            var value = (SendLoginServerId)obj;
            if (value == null)
            {
                return;
            }
            // Every exchanged value must be a string or null, since each one is cast to string.
            value.UserId = (string)ex.Exchange("UserId", value.UserId);
            value.Password = (string)ex.Exchange("Password", value.Password);
            value.MD5 = (string)ex.Exchange("MD5", value.MD5);
            value.ServerId = (string)ex.Exchange("ServerId", value.ServerId);
        }
    }
}
