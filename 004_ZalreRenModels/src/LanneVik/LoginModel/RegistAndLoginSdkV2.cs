/*
 * Carries a login request that, unlike PlatformLoginV2 and RegistAndLoginV2, also has a Token
 * field, and supplies the static Read, Write, Clone, ObjectEquals and Exchange helpers that work
 * on it through untyped object parameters. Read and Write pair up on the same ten node names.
 * Clone and ObjectEquals walk the same fields in the same order, and Exchange lets an IExchange
 * supply every field's new value. Each helper casts its object argument itself, so an argument of
 * another type throws InvalidCastException, while null is handled by an explicit check.
 */
using Melvitor;

namespace LanneVik.LoginModel
{
    /// <summary>
    /// 通过平台登录，如果没有账户则自动为玩家创建账户
    /// 自动登录：UserId(账号Id)，MachineId(机器识别码)，Password(加密后的机器识别码)
    /// 平台登录：UserId(平台账户名)，Password(sdk加密后的Id和账户名)
    /// </summary>
    public class RegistAndLoginSdkV2
    {
        /// <summary>
        /// 通知登录的账号（也是平台的账号）
        /// </summary>
        public string UserId;

        /// <summary>
        /// 通知登录的账号Id（sdk加密）
        /// </summary>
        public string Password;

        /// <summary>
        /// 通知登录的账号Id（sdk加密）
        /// </summary>
        public string Token;

        /// <summary>
        /// MD5校验数据
        /// 属性部分：MachineId+MD5
        /// </summary>
        public string MD5;

        /// <summary>
        /// 客户端版本
        /// </summary>
        public string AppVersion;
        /// <summary>
        /// 资源地址
        /// </summary>
        public string ResourceUrl;
        /// <summary>
        /// Integer field, read and written as Int32; 0 on a new instance.
        /// </summary>
        public int Platform;

        /// <summary>
        /// Plain string, copied and compared like the other text fields; null on a new instance.
        /// </summary>
        public string MachineId;

        public string OsVersion;
        /// <summary>
        /// 跳过资源检测
        /// </summary>
        public bool SkipResCheck;

        /// <summary>
        /// Reads Token between Password and MD5, the same place WriteRegistAndLoginSdkV2 writes it.
        /// Every node is looked up by name, and each call returns a fresh instance.
        /// </summary>
        public static object ReadRegistAndLoginSdkV2(IDataReader reader)
        {
            RegistAndLoginSdkV2 obj = new RegistAndLoginSdkV2();
            obj.UserId = reader.Node("UserId").ReadString();
            obj.Password = reader.Node("Password").ReadString();
            obj.Token = reader.Node("Token").ReadString();
            obj.MD5 = reader.Node("MD5").ReadString();
            obj.AppVersion = reader.Node("AppVersion").ReadString();
            obj.ResourceUrl = reader.Node("ResourceUrl").ReadString();
            obj.Platform = reader.Node("Platform").ReadInt32();
            obj.MachineId = reader.Node("MachineId").ReadString();
            obj.OsVersion = reader.Node("OsVersion").ReadString();
            obj.SkipResCheck = reader.Node("SkipResCheck").ReadBoolean();
            return obj;
        }

        public static void WriteRegistAndLoginSdkV2(IDataWriter writer, object value)
        {
            RegistAndLoginSdkV2 obj = (RegistAndLoginSdkV2)value;
            // A null value writes nothing, leaving no nodes for this object.
            if (obj == null)
            {
                return;
            }
            writer.Node("UserId").WriteString(obj.UserId);
            writer.Node("Password").WriteString(obj.Password);
            writer.Node("Token").WriteString(obj.Token);
            writer.Node("MD5").WriteString(obj.MD5);
            writer.Node("AppVersion").WriteString(obj.AppVersion);
            writer.Node("ResourceUrl").WriteString(obj.ResourceUrl);
            writer.Node("Platform").WriteInt32(obj.Platform);
            writer.Node("MachineId").WriteString(obj.MachineId);
            writer.Node("OsVersion").WriteString(obj.OsVersion);
            writer.Node("SkipResCheck").WriteBoolean(obj.SkipResCheck);
        }

        /// <summary>
        /// Reuses target when one is supplied, so a caller can refill an existing object; all ten
        /// fields are overwritten. A null source ignores target and returns a new default instance
        /// when autoNew is true, otherwise null.
        /// </summary>
        public static object CloneRegistAndLoginSdkV2(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RegistAndLoginSdkV2() : null;
            }

            RegistAndLoginSdkV2 _source = (RegistAndLoginSdkV2)source;
            RegistAndLoginSdkV2 _target = target != null ? ((RegistAndLoginSdkV2)target) : new RegistAndLoginSdkV2();
            _target.UserId = _source.UserId;
            _target.Password = _source.Password;
            _target.Token = _source.Token;
            _target.MD5 = _source.MD5;
            _target.AppVersion = _source.AppVersion;
            _target.ResourceUrl = _source.ResourceUrl;
            _target.Platform = _source.Platform;
            _target.MachineId = _source.MachineId;
            _target.OsVersion = _source.OsVersion;
            _target.SkipResCheck = _source.SkipResCheck;
            return _target;
        }

        /// <summary>
        /// Example: two instances equal in UserId and Password but with Token "a" and "b" stop at
        /// the Token check and return false; the fields after it are not compared.
        /// </summary>
        public static bool ObjectEqualsRegistAndLoginSdkV2(object obj1, object obj2)
        {
            var a = (RegistAndLoginSdkV2)obj1;
            var b = (RegistAndLoginSdkV2)obj2;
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
            if (a.Token != b.Token) return false;
            if (a.MD5 != b.MD5) return false;
            if (a.AppVersion != b.AppVersion) return false;
            if (a.ResourceUrl != b.ResourceUrl) return false;
            if (a.Platform != b.Platform) return false;
            if (a.MachineId != b.MachineId) return false;
            if (a.OsVersion != b.OsVersion) return false;
            if (a.SkipResCheck != b.SkipResCheck) return false;
            return true;
        }

        /// <summary>
        /// Each field goes out under its own name and is replaced by what ex.Exchange returns.
        /// Platform and SkipResCheck are unboxed, so the exchanger must return a boxed int and a
        /// boxed bool for them, never null.
        /// </summary>
        public static void ExchangeRegistAndLoginSdkV2(object obj, IExchange ex)
        {
            var value = (RegistAndLoginSdkV2)obj;
            if (value == null)
            {
                return;
            }
            value.UserId = (string)ex.Exchange("UserId", value.UserId);
            value.Password = (string)ex.Exchange("Password", value.Password);
            value.Token = (string)ex.Exchange("Token", value.Token);
            value.MD5 = (string)ex.Exchange("MD5", value.MD5);
            value.AppVersion = (string)ex.Exchange("AppVersion", value.AppVersion);
            value.ResourceUrl = (string)ex.Exchange("ResourceUrl", value.ResourceUrl);
            value.Platform = (int)ex.Exchange("Platform", value.Platform);
            value.MachineId = (string)ex.Exchange("MachineId", value.MachineId);
            value.OsVersion = (string)ex.Exchange("OsVersion", value.OsVersion);
            value.SkipResCheck = (bool)ex.Exchange("SkipResCheck", value.SkipResCheck);
        }
    }
}
