/*
 * Holds a registration request of eight fields, with no MD5 or Token, together with static helpers
 * that move it between an object and named data nodes. Read and Write use the same eight node
 * names, Clone copies into a given or new instance, ObjectEquals compares field by field, and
 * Exchange passes each field through an IExchange. The helpers take object parameters and cast
 * them internally.
 */
using Melvitor;

namespace LanneVik.LoginModel
{
    /// <summary>
    /// 使用玩家自己指定的账号注册，用于传统注册
    /// </summary>
    public class RegisterV2
    {
        /// <summary>
        /// 通知登录的账号
        /// </summary>
        public string UserId;

        /// <summary>
        /// 密码，如果为空则是一个无密码的注册帐户
        /// </summary>
        public string Password;

        /// <summary>
        /// 客户端版本
        /// </summary>
        public string AppVersion;
        /// <summary>
        /// 资源地址
        /// </summary>
        public string ResourceUrl;
        /// <summary>
        /// Integer field, 0 on a new instance.
        /// </summary>
        public int Platform;

        public string MachineId;

        public string OsVersion;
        /// <summary>
        /// 跳过资源检测
        /// </summary>
        public bool SkipResCheck;

        /// <summary>
        /// Allocates a new instance per call and reads the eight nodes by name; no MD5 or Token
        /// node is read, since this type has no such fields.
        /// </summary>
        public static object ReadRegisterV2(IDataReader reader)
        {
            RegisterV2 obj = new RegisterV2();
            obj.UserId = reader.Node("UserId").ReadString();
            obj.Password = reader.Node("Password").ReadString();
            obj.AppVersion = reader.Node("AppVersion").ReadString();
            obj.ResourceUrl = reader.Node("ResourceUrl").ReadString();
            obj.Platform = reader.Node("Platform").ReadInt32();
            obj.MachineId = reader.Node("MachineId").ReadString();
            obj.OsVersion = reader.Node("OsVersion").ReadString();
            obj.SkipResCheck = reader.Node("SkipResCheck").ReadBoolean();
            return obj;
        }

        public static void WriteRegisterV2(IDataWriter writer, object value)
        {
            RegisterV2 obj = (RegisterV2)value;
            // A null value means no nodes are written.
            if (obj == null)
            {
                return;
            }
            writer.Node("UserId").WriteString(obj.UserId);
            writer.Node("Password").WriteString(obj.Password);
            writer.Node("AppVersion").WriteString(obj.AppVersion);
            writer.Node("ResourceUrl").WriteString(obj.ResourceUrl);
            writer.Node("Platform").WriteInt32(obj.Platform);
            writer.Node("MachineId").WriteString(obj.MachineId);
            writer.Node("OsVersion").WriteString(obj.OsVersion);
            writer.Node("SkipResCheck").WriteBoolean(obj.SkipResCheck);
        }

        /// <summary>
        /// Copies the eight fields one by one. For a null source the target is left untouched, and
        /// either a new default instance or null is returned, according to autoNew.
        /// </summary>
        public static object CloneRegisterV2(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RegisterV2() : null;
            }

            RegisterV2 _source = (RegisterV2)source;
            RegisterV2 _target = target != null ? ((RegisterV2)target) : new RegisterV2();
            _target.UserId = _source.UserId;
            _target.Password = _source.Password;
            _target.AppVersion = _source.AppVersion;
            _target.ResourceUrl = _source.ResourceUrl;
            _target.Platform = _source.Platform;
            _target.MachineId = _source.MachineId;
            _target.OsVersion = _source.OsVersion;
            _target.SkipResCheck = _source.SkipResCheck;
            return _target;
        }

        /// <summary>
        /// Password null and Password "" are different to the string != operator, so a passwordless
        /// account built with one, compared to a copy built with the other, returns false here.
        /// </summary>
        public static bool ObjectEqualsRegisterV2(object obj1, object obj2)
        {
            var a = (RegisterV2)obj1;
            var b = (RegisterV2)obj2;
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
            if (a.AppVersion != b.AppVersion) return false;
            if (a.ResourceUrl != b.ResourceUrl) return false;
            if (a.Platform != b.Platform) return false;
            if (a.MachineId != b.MachineId) return false;
            if (a.OsVersion != b.OsVersion) return false;
            if (a.SkipResCheck != b.SkipResCheck) return false;
            return true;
        }

        /// <summary>
        /// Replaces every field with ex.Exchange's result for that name. Platform must come back as
        /// a boxed int and SkipResCheck as a boxed bool, and a null for either throws.
        /// </summary>
        public static void ExchangeRegisterV2(object obj, IExchange ex)
        {
            var value = (RegisterV2)obj;
            if (value == null)
            {
                return;
            }
            value.UserId = (string)ex.Exchange("UserId", value.UserId);
            value.Password = (string)ex.Exchange("Password", value.Password);
            value.AppVersion = (string)ex.Exchange("AppVersion", value.AppVersion);
            value.ResourceUrl = (string)ex.Exchange("ResourceUrl", value.ResourceUrl);
            value.Platform = (int)ex.Exchange("Platform", value.Platform);
            value.MachineId = (string)ex.Exchange("MachineId", value.MachineId);
            value.OsVersion = (string)ex.Exchange("OsVersion", value.OsVersion);
            value.SkipResCheck = (bool)ex.Exchange("SkipResCheck", value.SkipResCheck);
        }
    }
}
