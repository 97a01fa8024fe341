/*
 * Pairs a roleId string with a NormalBuff and supplies static routines to read, write, clone,
 * compare and exchange the pair under the node names roleId and buff. The string is handled
 * through ObjectType helpers, while every step on buff is delegated to
 * CoreModelFormatter.NormalBuffTypeInfo.
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models;


namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// AddNormalBuffNotify
    /// </summary>
    public class AddNormalBuffNotify
    {
        /// <summary>
        /// 角色Id
        /// </summary>
        public string roleId;

        /// <summary>
        /// 添加的Buff
        /// </summary>
        public NormalBuff buff;

        #region 静态支持
        public static object ReadAddNormalBuffNotify(IDataReader reader)
        {
            AddNormalBuffNotify value = new AddNormalBuffNotify();
            value.roleId = ObjectType.ReadString(reader.Node("roleId"));
            // Whatever NormalBuffTypeInfo.Read returns for the buff node is cast to NormalBuff.
            value.buff = (NormalBuff)CoreModelFormatter.NormalBuffTypeInfo.Read(reader.Node("buff"));
            return value;
        }

        public static void WriteAddNormalBuffNotify(IDataWriter writer, object value)
        {
            AddNormalBuffNotify obj = (AddNormalBuffNotify)value;

            // A null notify writes neither roleId nor buff.
            if (obj == null)
            {
                return;
            }

            ObjectType.WriteString(writer.Node("roleId"), obj.roleId);
            CoreModelFormatter.NormalBuffTypeInfo.Write(writer.Node("buff"), obj.buff);
        }

        public static object CloneAddNormalBuffNotify(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new AddNormalBuffNotify();
                }
                else
                {
                    return null;
                }
            }

            AddNormalBuffNotify s = (AddNormalBuffNotify)source;
            // A supplied target is overwritten in place and returned.
            AddNormalBuffNotify t = target != null ? (AddNormalBuffNotify)target : new AddNormalBuffNotify();


            // Strings are immutable, so sharing the source's roleId reference is enough; buff
            // instead goes through NormalBuffTypeInfo.Clone with no target.
            t.roleId = s.roleId;
            t.buff = (NormalBuff)CoreModelFormatter.NormalBuffTypeInfo.Clone(s.buff, null, autoNew);
            return t;
        }

        public static bool ObjectEqualsAddNormalBuffNotify(object obj1, object obj2)
        {
            AddNormalBuffNotify value1 = (AddNormalBuffNotify)obj1;
            AddNormalBuffNotify value2 = (AddNormalBuffNotify)obj2;

            if (value1 == null && value2 == null)
            {
                return true;
            }
            if (value1 == null || value2 == null)
            {
                return false;
            }

            // String != compares contents, so two separately built equal roleIds match, and two
            // nulls match as well.
            if (value1.roleId != value2.roleId) return false;
            if (!CoreModelFormatter.NormalBuffTypeInfo.ObjectEquals(value1.buff, value2.buff)) return false;
            return true;
        }


        public static void ExchangeAddNormalBuffNotify(object obj, IExchange ex)
        {
            AddNormalBuffNotify value = (AddNormalBuffNotify)obj;

            if (value == null)
            {
                return;
            }

            // Each field is replaced by what ex.Exchange returns for its key, roleId first, then
            // buff.
            value.roleId = (string)ex.Exchange("roleId", value.roleId);
            value.buff = (NormalBuff)ex.Exchange("buff", value.buff);
        }


        #endregion
    }
}
