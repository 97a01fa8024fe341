/*
 * Describes a login request of nine fields, the same set as RegistAndLoginSdkV2 without Token, and
 * provides the static helpers a serializer calls with untyped objects. Data comes in through
 * ReadRegistAndLoginV2, which builds a new instance from named nodes, and goes out through
 * WriteRegistAndLoginV2, which writes those names back. CloneRegistAndLoginV2 and
 * ObjectEqualsRegistAndLoginV2 copy and compare the same nine fields, and ExchangeRegistAndLoginV2
 * lets an IExchange replace each field. None of the helpers holds state between calls.
 */
using Melvitor;

namespace LanneVik.LoginModel
{
    /// <summary>
    /// 系统调试性账号登录协议，方便开发人员使用系统预置账号登录游戏系统
    /// </summary>
    public class RegistAndLoginV2
    {
        /// <summary>
        /// 通知登录的账号
        /// </summary>
        public string UserId;

        /// <summary>
        /// 通知登录的账号密码
        /// </summary>
        public string Password;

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
        /// Integer field carried as Int32; 0 until assigned.
        /// </summary>
        public int Platform;

        public string MachineId;

        public string OsVersion;
        /// <summary>
        /// 跳过资源检测
        /// </summary>
        public bool SkipResCheck;

        /// <summary>
        /// Makes nine node reads, one per field, into a newly allocated instance. A node name
        /// changed here but not in the writer would stop that field from coming back after a Write
        /// then Read.
        /// </summary>
        public static object ReadRegistAndLoginV2(IDataReader reader)
        {
            RegistAndLoginV2 obj = new RegistAndLoginV2();
            obj.UserId = reader.Node("UserId").ReadString();
            obj.Password = reader.Node("Password").ReadString();
            obj.MD5 = reader.Node("MD5").ReadString();
            obj.AppVersion = reader.Node("AppVersion").ReadString();
            obj.ResourceUrl = reader.Node("ResourceUrl").ReadString();
            obj.Platform = reader.Node("Platform").ReadInt32();
            obj.MachineId = reader.Node("MachineId").ReadString();
            obj.OsVersion = reader.Node("OsVersion").ReadString();
            obj.SkipResCheck = reader.Node("SkipResCheck").ReadBoolean();
            return obj;
        }

        public static void WriteRegistAndLoginV2(IDataWriter writer, object value)
        {
            RegistAndLoginV2 obj = (RegistAndLoginV2)value;
            // A null value returns silently with no nodes written.
            if (obj == null)
            {
                return;
            }
            writer.Node("UserId").WriteString(obj.UserId);
            writer.Node("Password").WriteString(obj.Password);
            writer.Node("MD5").WriteString(obj.MD5);
            writer.Node("AppVersion").WriteString(obj.AppVersion);
            writer.Node("ResourceUrl").WriteString(obj.ResourceUrl);
            writer.Node("Platform").WriteInt32(obj.Platform);
            writer.Node("MachineId").WriteString(obj.MachineId);
            writer.Node("OsVersion").WriteString(obj.OsVersion);
            writer.Node("SkipResCheck").WriteBoolean(obj.SkipResCheck);
        }

        /// <summary>
        /// Example: with source null, autoNew false returns null even when a target is passed, and
        /// autoNew true returns a brand-new default instance, not target. With source set and
        /// target null, a new instance receives the copied values.
        /// </summary>
        public static object CloneRegistAndLoginV2(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RegistAndLoginV2() : null;
            }

            RegistAndLoginV2 _source = (RegistAndLoginV2)source;
            RegistAndLoginV2 _target = target != null ? ((RegistAndLoginV2)target) : new RegistAndLoginV2();
            _target.UserId = _source.UserId;
            _target.Password = _source.Password;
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
        /// Returns true for two nulls and false when only one is null. Otherwise the nine fields
        /// are compared in declaration order, strings by value, and the first mismatch returns
        /// false.
        /// </summary>
        public static bool ObjectEqualsRegistAndLoginV2(object obj1, object obj2)
        {
            var a = (RegistAndLoginV2)obj1;
            var b = (RegistAndLoginV2)obj2;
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
            if (a.AppVersion != b.AppVersion) return false;
            if (a.ResourceUrl != b.ResourceUrl) return false;
            if (a.Platform != b.Platform) return false;
            if (a.MachineId != b.MachineId) return false;
            if (a.OsVersion != b.OsVersion) return false;
            if (a.SkipResCheck != b.SkipResCheck) return false;
            return true;
        }

        /// <summary>
        /// Each assignment takes its value from ex.Exchange, so after the call the instance holds
        /// whatever the exchanger returned. A returned object of the wrong type makes a cast throw
        /// partway through, and the fields before it have already been replaced.
        /// </summary>
        public static void ExchangeRegistAndLoginV2(object obj, IExchange ex)
        {
            var value = (RegistAndLoginV2)obj;
            if (value == null)
            {
                return;
            }
            value.UserId = (string)ex.Exchange("UserId", value.UserId);
            value.Password = (string)ex.Exchange("Password", value.Password);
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
