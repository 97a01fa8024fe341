/*
 * Carries one role's id, name, level and icon number, with static helpers that read it from and
 * write it to named nodes, copy it into another instance, compare two instances and pass each
 * field through an IExchange. Node names are the field names in lower camel case, such as roleId,
 * unlike the PascalCase names of the login request models.
 */
using Melvitor;

namespace LanneVik.LoginModel
{
    /// <summary>
    /// 角色信息
    /// </summary>
    public class RoleInfo
    {
        /// <summary>
        /// 角色Id
        /// </summary>
        public string roleId;

        /// <summary>
        /// 角色姓名
        /// </summary>
        public string roleName;

        /// <summary>
        /// 角色等级
        /// </summary>
        public int roleLv;

        /// <summary>
        /// 角色头像
        /// </summary>
        public int roleIcon;

        /// <summary>
        /// Reads four nodes by the same lower-camel names WriteRoleInfo writes; roleLv and roleIcon
        /// are read as Int32.
        /// </summary>
        public static object ReadRoleInfo(IDataReader reader)
        {
            RoleInfo obj = new RoleInfo();
            obj.roleId = reader.Node("roleId").ReadString();
            obj.roleName = reader.Node("roleName").ReadString();
            obj.roleLv = reader.Node("roleLv").ReadInt32();
            obj.roleIcon = reader.Node("roleIcon").ReadInt32();
            return obj;
        }

        public static void WriteRoleInfo(IDataWriter writer, object value)
        {
            RoleInfo obj = (RoleInfo)value;
            if (obj == null)
            {
                return;
            }
            writer.Node("roleId").WriteString(obj.roleId);
            writer.Node("roleName").WriteString(obj.roleName);
            writer.Node("roleLv").WriteInt32(obj.roleLv);
            writer.Node("roleIcon").WriteInt32(obj.roleIcon);
        }

        /// <summary>
        /// roleId and roleName are shared strings and the level and icon are copied as ints, so
        /// later assignments to the source's fields never reach the target.
        /// </summary>
        public static object CloneRoleInfo(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new RoleInfo() : null;
            }

            RoleInfo _source = (RoleInfo)source;
            RoleInfo _target = target != null ? ((RoleInfo)target) : new RoleInfo();
            _target.roleId = _source.roleId;
            _target.roleName = _source.roleName;
            _target.roleLv = _source.roleLv;
            _target.roleIcon = _source.roleIcon;
            return _target;
        }

        /// <summary>
        /// Example: with the same roleId and roleName but roleLv 10 against 11, this returns false
        /// at the level check without looking at roleIcon.
        /// </summary>
        public static bool ObjectEqualsRoleInfo(object obj1, object obj2)
        {
            var a = (RoleInfo)obj1;
            var b = (RoleInfo)obj2;
            if (a == null && b == null)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }
            if (a.roleId != b.roleId) return false;
            if (a.roleName != b.roleName) return false;
            if (a.roleLv != b.roleLv) return false;
            if (a.roleIcon != b.roleIcon) return false;
            return true;
        }

        public static void ExchangeRoleInfo(object obj, IExchange ex)
        {
            var value = (RoleInfo)obj;
            if (value == null)
            {
                return;
            }
            value.roleId = (string)ex.Exchange("roleId", value.roleId);
            value.roleName = (string)ex.Exchange("roleName", value.roleName);
            value.roleLv = (int)ex.Exchange("roleLv", value.roleLv);
            // Unboxes the exchanged icon to int; any other returned type, or null, throws.
            value.roleIcon = (int)ex.Exchange("roleIcon", value.roleIcon);
        }
    }
}
