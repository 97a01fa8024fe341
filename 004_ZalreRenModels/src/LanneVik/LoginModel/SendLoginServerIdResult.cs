/*
 * Wraps a single AccountStatusCode result with static helpers that read and write it as a node
 * named Result, copy and compare it, and pass it through an IExchange.
 */
using Melvitor;

namespace LanneVik.LoginModel
{
    /// <summary>
    /// 通知渠道服务器登录的账号ID结果
    /// </summary>
    public class SendLoginServerIdResult
    {
        /// <summary>
        /// 结果
        /// </summary>
        public AccountStatusCode Result;

        public static object ReadSendLoginServerIdResult(IDataReader reader)
        {
            SendLoginServerIdResult obj = new SendLoginServerIdResult();
            // ReadEnum is given the enum type and returns an object, which is cast back to
            // AccountStatusCode. A default instance, such as the one Clone makes for a null
            // source, holds whichever AccountStatusCode value has numeric zero.
            obj.Result = (AccountStatusCode)reader.Node("Result").ReadEnum(typeof(AccountStatusCode));
            return obj;
        }

        public static void WriteSendLoginServerIdResult(IDataWriter writer, object value)
        {
            SendLoginServerIdResult obj = (SendLoginServerIdResult)value;
            if (obj == null)
            {
                return;
            }
            writer.Node("Result").WriteEnum(obj.Result);
        }

        public static object CloneSendLoginServerIdResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new SendLoginServerIdResult() : null;
            }

            SendLoginServerIdResult _source = (SendLoginServerIdResult)source;
            SendLoginServerIdResult _target = target != null ? ((SendLoginServerIdResult)target) : new SendLoginServerIdResult();
            _target.Result = _source.Result;
            return _target;
        }

        public static bool ObjectEqualsSendLoginServerIdResult(object obj1, object obj2)
        {
            var a = (SendLoginServerIdResult)obj1;
            var b = (SendLoginServerIdResult)obj2;
            if (a == null && b == null)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }
            // Enum values compare by their underlying number, so two results are equal exactly
            // when their codes match.
            if (a.Result != b.Result) return false;
            return true;
        }

        public static void ExchangeSendLoginServerIdResult(object obj, IExchange ex)
        {
            var value = (SendLoginServerIdResult)obj;
            if (value == null)
            {
                return;
            }
            // The current code is boxed into ex.Exchange and the returned object is unboxed back,
            // so a null return or an object of another type throws.
            value.Result = (AccountStatusCode)ex.Exchange("Result", value.Result);
        }
    }
}
