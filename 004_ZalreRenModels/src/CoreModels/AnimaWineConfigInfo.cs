/*
 * Wraps a single int Value and supplies static routines that read, write, clone, compare and
 * exchange it under the node or key name Value.
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models;


namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 历炼填充配置表AnimaWineConfigInfo
    /// </summary>
    public class AnimaWineConfigInfo
    {
        /// <summary>
        /// 份数
        /// </summary>
        public int Value;

        #region 静态支持
        public static object ReadAnimaWineConfigInfo(IDataReader reader)
        {
            AnimaWineConfigInfo value = new AnimaWineConfigInfo();
            value.Value = ObjectType.ReadInt32(reader.Node("Value"));
            return value;
        }

        public static void WriteAnimaWineConfigInfo(IDataWriter writer, object value)
        {
            AnimaWineConfigInfo obj = (AnimaWineConfigInfo)value;

            // A null config writes no Value node.
            if (obj == null)
            {
                return;
            }

            ObjectType.WriteInt32(writer.Node("Value"), obj.Value);
        }

        public static object CloneAnimaWineConfigInfo(object source, object target, bool autoNew)
        {
            // A null source gives a new instance with Value 0 when autoNew is true, and null
            // otherwise.
            if (source == null)
            {
                if (autoNew)
                {
                    return new AnimaWineConfigInfo();
                }
                else
                {
                    return null;
                }
            }

            AnimaWineConfigInfo s = (AnimaWineConfigInfo)source;
            // A supplied target has its Value overwritten and is returned, so the caller keeps its
            // reference.
            AnimaWineConfigInfo t = target != null ? (AnimaWineConfigInfo)target : new AnimaWineConfigInfo();


            t.Value = s.Value;
            return t;
        }

        public static bool ObjectEqualsAnimaWineConfigInfo(object obj1, object obj2)
        {
            AnimaWineConfigInfo value1 = (AnimaWineConfigInfo)obj1;
            AnimaWineConfigInfo value2 = (AnimaWineConfigInfo)obj2;

            if (value1 == null && value2 == null)
            {
                return true;
            }
            if (value1 == null || value2 == null)
            {
                return false;
            }

            // Two non-null configs are equal exactly when their Value ints match; two nulls are
            // equal too, and a null never equals a non-null.
            if (value1.Value != value2.Value) return false;
            return true;
        }


        public static void ExchangeAnimaWineConfigInfo(object obj, IExchange ex)
        {
            AnimaWineConfigInfo value = (AnimaWineConfigInfo)obj;

            if (value == null)
            {
                return;
            }

            // Value is replaced by what ex.Exchange returns for the key Value, unboxed with an
            // (int) cast.
            value.Value = (int)ex.Exchange("Value", value.Value);
        }

        #endregion
    }
}
