/*
 * Holds the fields a client sends for an iOS Game Center login and supplies five static helpers
 * over them. The helpers read from named nodes, write to named nodes, copy one instance into
 * another, compare two instances field by field, and pass each field through an exchange callback.
 * Every helper takes object and casts it to this class, so callers can use them without knowing
 * the type. All five touch the same eleven fields in the same order, and reading, writing and
 * exchange key each field by a string equal to its field name. A field added to the class must be
 * added to each helper, or it is silently left out of that operation.
 */
using Melvitor;
using Melvitor.Rex;

namespace LanneVik.LoginModel
{
    /// <summary>
    /// iOSGameCenter登录
    /// </summary>
    public class IosGameCenterLogin
    {
        /// <summary>
        /// 用户Id
        /// </summary>
        public string UserId;

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName;

        /// <summary>
        /// 是否为未成年
        /// </summary>
        public bool Underage;

        /// <summary>
        /// 游戏内部版本
        /// </summary>
        public string AppVersion;

        /// <summary>
        /// 资源服务器地址
        /// </summary>
        public string ResourceUrl;

        /// <summary>
        /// 运营商
        /// </summary>
        public string Operator;

        /// <summary>
        /// 平台类型 (0其他 1iOS 2Android 3WindowsPC)
        /// </summary>
        public int Platform;

        /// <summary>
        /// 设备唯一标识
        /// </summary>
        public string MachineId;

        /// <summary>
        /// 设备操作系统版本
        /// </summary>
        public string OsVersion;

        /// <summary>
        /// 设备硬件码
        /// </summary>
        public string MachineCode;

        /// <summary>
        /// 忽略资源校验
        /// </summary>
        public bool SkipResCheck;


        #region Melvitor Auto Code

        #region Serializing

        /// <summary>
        /// 自动读入函数
        /// </summary>
        public static object ReadIosGameCenterLogin(IDataReader reader)
        {
            // Builds a fresh instance and fills every field from a child node of the same name, so
            // the node names here and in the writer must stay in step for a round trip.
            var v = new IosGameCenterLogin();
            v.UserId = ObjectType.ReadString(reader.Node("UserId"));
            v.UserName = ObjectType.ReadString(reader.Node("UserName"));
            v.Underage = ObjectType.ReadBoolean(reader.Node("Underage"));
            v.AppVersion = ObjectType.ReadString(reader.Node("AppVersion"));
            v.ResourceUrl = ObjectType.ReadString(reader.Node("ResourceUrl"));
            v.Operator = ObjectType.ReadString(reader.Node("Operator"));
            // Platform is read as a 32-bit integer; by its field comment 0 means other, 1 iOS, 2
            // Android and 3 Windows PC.
            v.Platform = ObjectType.ReadInt32(reader.Node("Platform"));
            v.MachineId = ObjectType.ReadString(reader.Node("MachineId"));
            v.OsVersion = ObjectType.ReadString(reader.Node("OsVersion"));
            v.MachineCode = ObjectType.ReadString(reader.Node("MachineCode"));
            v.SkipResCheck = ObjectType.ReadBoolean(reader.Node("SkipResCheck"));
            return v;
        }

        /// <summary>
        /// 自动写入函数
        /// </summary>
        public static void WriteIosGameCenterLogin(IDataWriter writer, object value)
        {
            // The cast throws InvalidCastException if value is another type; a null value casts to
            // null and returns below without writing any nodes.
            var iosGameCenterLogin = (IosGameCenterLogin)value;
            if (iosGameCenterLogin == null)
                return;

            ObjectType.WriteString(writer.Node("UserId"), iosGameCenterLogin.UserId);
            ObjectType.WriteString(writer.Node("UserName"), iosGameCenterLogin.UserName);
            ObjectType.WriteBoolean(writer.Node("Underage"), iosGameCenterLogin.Underage);
            ObjectType.WriteString(writer.Node("AppVersion"), iosGameCenterLogin.AppVersion);
            ObjectType.WriteString(writer.Node("ResourceUrl"), iosGameCenterLogin.ResourceUrl);
            ObjectType.WriteString(writer.Node("Operator"), iosGameCenterLogin.Operator);
            ObjectType.WriteInt32(writer.Node("Platform"), iosGameCenterLogin.Platform);
            ObjectType.WriteString(writer.Node("MachineId"), iosGameCenterLogin.MachineId);
            ObjectType.WriteString(writer.Node("OsVersion"), iosGameCenterLogin.OsVersion);
            ObjectType.WriteString(writer.Node("MachineCode"), iosGameCenterLogin.MachineCode);
            ObjectType.WriteBoolean(writer.Node("SkipResCheck"), iosGameCenterLogin.SkipResCheck);
        }
        #endregion

        #region Clone

        /// <summary>
        /// Clone函数
        /// </summary>
        public static object CloneIosGameCenterLogin(object source, object target, bool autoNew)
        {
            // With no source, autoNew decides between returning a blank instance and returning
            // null; the target argument is ignored in this case.
            if (source == null)
                return autoNew ? new IosGameCenterLogin() : null;

            var src = (IosGameCenterLogin)source;
            // A given target is overwritten in place and returned, so callers can reuse an
            // existing object; without one a new instance is made whatever autoNew says.
            var tar = target != null ? (IosGameCenterLogin)target : new IosGameCenterLogin();

            // These assignments copy string references; strings are immutable, so source and
            // target sharing them cannot affect each other.
            tar.UserId = src.UserId;
            tar.UserName = src.UserName;
            tar.Underage = src.Underage;
            tar.AppVersion = src.AppVersion;
            tar.ResourceUrl = src.ResourceUrl;
            tar.Operator = src.Operator;
            tar.Platform = src.Platform;
            tar.MachineId = src.MachineId;
            tar.OsVersion = src.OsVersion;
            tar.MachineCode = src.MachineCode;
            tar.SkipResCheck = src.SkipResCheck;

            // Example: Clone(a, null, false) with a non-null returns a new copy of a, while
            // Clone(null, b, false) returns null and leaves b unchanged.
            return tar;
        }
        #endregion

        #region Equals

        /// <summary>
        /// Equals函数
        /// </summary>
        public static bool ObjectEqualsIosGameCenterLogin(object obj1, object obj2)
        {
            var v1 = (IosGameCenterLogin)obj1;
            var v2 = (IosGameCenterLogin)obj2;
            // Two nulls count as equal and a single null as unequal, so callers need no null check
            // first.
            if(v1 == null && v2 == null)            
                return true;
            else if (v1 == null || v2 == null)            
                return false;
            
            // String fields compare by value, not by reference, and the checks stop at the first
            // field that differs.
            if (v1.UserId != v2.UserId) return false;
            if (v1.UserName != v2.UserName) return false;
            if (v1.Underage != v2.Underage) return false;
            if (v1.AppVersion != v2.AppVersion) return false;
            if (v1.ResourceUrl != v2.ResourceUrl) return false;
            if (v1.Operator != v2.Operator) return false;
            if (v1.Platform != v2.Platform) return false;
            if (v1.MachineId != v2.MachineId) return false;
            if (v1.OsVersion != v2.OsVersion) return false;
            if (v1.MachineCode != v2.MachineCode) return false;
            if (v1.SkipResCheck != v2.SkipResCheck) return false;

            return true;
        }
        #endregion

        #region Exchange

        /// <summary>
        /// Exchange函数
        /// </summary>
        public static void ExchangeIosGameCenterLogin(object obj, IExchange ex)
        {
            var v = (IosGameCenterLogin)obj;
            // A null object returns at once, and the exchange callback is never called.
            if(v == null)            
                return;
            
            // Each field goes to the exchange with its name and current value, and the returned
            // value replaces the field, so the callback can keep or rewrite it.
            v.UserId = (string)ex.Exchange("UserId", v.UserId);
            v.UserName = (string)ex.Exchange("UserName", v.UserName);
            // The result is unboxed to bool, so the exchange must return a boxed bool for this
            // key, or the cast throws; Platform below likewise needs a boxed int.
            v.Underage = (bool)ex.Exchange("Underage", v.Underage);
            v.AppVersion = (string)ex.Exchange("AppVersion", v.AppVersion);
            v.ResourceUrl = (string)ex.Exchange("ResourceUrl", v.ResourceUrl);
            v.Operator = (string)ex.Exchange("Operator", v.Operator);
            v.Platform = (int)ex.Exchange("Platform", v.Platform);
            v.MachineId = (string)ex.Exchange("MachineId", v.MachineId);
            v.OsVersion = (string)ex.Exchange("OsVersion", v.OsVersion);
            v.MachineCode = (string)ex.Exchange("MachineCode", v.MachineCode);
            v.SkipResCheck = (bool)ex.Exchange("SkipResCheck", v.SkipResCheck);
        }
        #endregion

        #endregion

    }
}
