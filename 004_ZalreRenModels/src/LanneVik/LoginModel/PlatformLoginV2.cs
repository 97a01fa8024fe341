/*
 * Holds one login request of ten public fields and supplies five static helpers that a serializer
 * can call with untyped objects. Read builds a fresh instance from named nodes, Write emits the
 * same names from an existing instance, Clone copies field values into a given or new instance,
 * ObjectEquals compares two instances field by field, and Exchange routes every field through an
 * IExchange and stores what it returns. Each helper casts its object argument to PlatformLoginV2
 * itself, so an argument of another type throws InvalidCastException, and none keeps state between
 * calls.
 */
using Melvitor;

namespace LanneVik.LoginModel
{
    /// <summary>
    /// 平台认证的登录，将玩家id通过sdk和本地签名后发送
    /// </summary>
    public class PlatformLoginV2
    {
        public string UserId;

        public string Password;

        public string MD5;

        public string AppVersion;

        public string ResourceUrl;

        public string Operator;

        /// <summary>
        /// The only integer field; Read, Write and Exchange carry it as a 32-bit int, and a new
        /// instance, including the one Clone makes for a null source, starts at 0.
        /// </summary>
        public int Platform;

        public string MachineId;

        public string OsVersion;

        public bool SkipResCheck;

        /// <summary>
        /// Always allocates a new instance and fills each field from the node named after it, the
        /// same names WritePlatformLoginV2 uses, so a Write followed by a Read brings back all ten
        /// fields.
        /// </summary>
        public static object ReadPlatformLoginV2(IDataReader reader)
        {
            PlatformLoginV2 obj = new PlatformLoginV2();
            obj.UserId = reader.Node("UserId").ReadString();
            obj.Password = reader.Node("Password").ReadString();
            obj.MD5 = reader.Node("MD5").ReadString();
            obj.AppVersion = reader.Node("AppVersion").ReadString();
            obj.ResourceUrl = reader.Node("ResourceUrl").ReadString();
            obj.Operator = reader.Node("Operator").ReadString();
            obj.Platform = reader.Node("Platform").ReadInt32();
            obj.MachineId = reader.Node("MachineId").ReadString();
            obj.OsVersion = reader.Node("OsVersion").ReadString();
            obj.SkipResCheck = reader.Node("SkipResCheck").ReadBoolean();
            return obj;
        }

        public static void WritePlatformLoginV2(IDataWriter writer, object value)
        {
            PlatformLoginV2 obj = (PlatformLoginV2)value;
            // A null value writes no nodes, so nothing for this object appears in the output.
            if (obj == null)
            {
                return;
            }
            writer.Node("UserId").WriteString(obj.UserId);
            writer.Node("Password").WriteString(obj.Password);
            writer.Node("MD5").WriteString(obj.MD5);
            writer.Node("AppVersion").WriteString(obj.AppVersion);
            writer.Node("ResourceUrl").WriteString(obj.ResourceUrl);
            writer.Node("Operator").WriteString(obj.Operator);
            writer.Node("Platform").WriteInt32(obj.Platform);
            writer.Node("MachineId").WriteString(obj.MachineId);
            writer.Node("OsVersion").WriteString(obj.OsVersion);
            writer.Node("SkipResCheck").WriteBoolean(obj.SkipResCheck);
        }

        /// <summary>
        /// With a null source the target is ignored: autoNew true gives a fresh default instance,
        /// false gives null. Otherwise values go into target when one is given, else into a new
        /// instance; strings are shared, which is harmless because they are immutable.
        /// </summary>
        public static object ClonePlatformLoginV2(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new PlatformLoginV2() : null;
            }

            PlatformLoginV2 _source = (PlatformLoginV2)source;
            PlatformLoginV2 _target = target != null ? ((PlatformLoginV2)target) : new PlatformLoginV2();
            _target.UserId = _source.UserId;
            _target.Password = _source.Password;
            _target.MD5 = _source.MD5;
            _target.AppVersion = _source.AppVersion;
            _target.ResourceUrl = _source.ResourceUrl;
            _target.Operator = _source.Operator;
            _target.Platform = _source.Platform;
            _target.MachineId = _source.MachineId;
            _target.OsVersion = _source.OsVersion;
            _target.SkipResCheck = _source.SkipResCheck;
            return _target;
        }

        /// <summary>
        /// Text fields use string value equality, so separately built instances with the same data
        /// compare equal; two nulls are equal, one null against an instance is not, and the first
        /// differing field ends the check.
        /// </summary>
        public static bool ObjectEqualsPlatformLoginV2(object obj1, object obj2)
        {
            var a = (PlatformLoginV2)obj1;
            var b = (PlatformLoginV2)obj2;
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
            if (a.Operator != b.Operator) return false;
            if (a.Platform != b.Platform) return false;
            if (a.MachineId != b.MachineId) return false;
            if (a.OsVersion != b.OsVersion) return false;
            if (a.SkipResCheck != b.SkipResCheck) return false;
            return true;
        }

        /// <summary>
        /// Passes each field's current value to ex.Exchange under its field name and stores what
        /// comes back. The casts need a string or null for the text fields and a boxed int and bool
        /// for Platform and SkipResCheck; a null for either of those two throws.
        /// </summary>
        public static void ExchangePlatformLoginV2(object obj, IExchange ex)
        {
            var value = (PlatformLoginV2)obj;
            if (value == null)
            {
                return;
            }
            value.UserId = (string)ex.Exchange("UserId", value.UserId);
            value.Password = (string)ex.Exchange("Password", value.Password);
            value.MD5 = (string)ex.Exchange("MD5", value.MD5);
            value.AppVersion = (string)ex.Exchange("AppVersion", value.AppVersion);
            value.ResourceUrl = (string)ex.Exchange("ResourceUrl", value.ResourceUrl);
            value.Operator = (string)ex.Exchange("Operator", value.Operator);
            value.Platform = (int)ex.Exchange("Platform", value.Platform);
            value.MachineId = (string)ex.Exchange("MachineId", value.MachineId);
            value.OsVersion = (string)ex.Exchange("OsVersion", value.OsVersion);
            value.SkipResCheck = (bool)ex.Exchange("SkipResCheck", value.SkipResCheck);
        }
    }
}
