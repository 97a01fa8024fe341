/*
 * Pairs a resource file name with a size in megabytes and gives static Read, Write, Clone,
 * ObjectEquals and Exchange helpers over the two fields, which are stored under the node names
 * ResFullName and FileSizeM.
 */
using Melvitor;

namespace LanneVik.LoginModel
{
    /// <summary>
    /// 资源文件配置信息
    /// </summary>
    public class ResFileConfig
    {
        /// <summary>
        /// 资源完整名称
        /// 文件名+md5+ext
        /// </summary>
        public string ResFullName;

        /// <summary>
        /// 大小（M）
        /// </summary>
        public float FileSizeM;

        /// <summary>
        /// The size is read as a 32-bit float via ReadSingle, which matches the WriteSingle call in
        /// the writer.
        /// </summary>
        public static object ReadResFileConfig(IDataReader reader)
        {
            ResFileConfig obj = new ResFileConfig();
            obj.ResFullName = reader.Node("ResFullName").ReadString();
            obj.FileSizeM = reader.Node("FileSizeM").ReadSingle();
            return obj;
        }

        public static void WriteResFileConfig(IDataWriter writer, object value)
        {
            ResFileConfig obj = (ResFileConfig)value;
            if (obj == null)
            {
                return;
            }
            writer.Node("ResFullName").WriteString(obj.ResFullName);
            writer.Node("FileSizeM").WriteSingle(obj.FileSizeM);
        }

        /// <summary>
        /// A null source with autoNew false returns null; otherwise both fields go into target or
        /// into a new instance.
        /// </summary>
        public static object CloneResFileConfig(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new ResFileConfig() : null;
            }

            ResFileConfig _source = (ResFileConfig)source;
            ResFileConfig _target = target != null ? ((ResFileConfig)target) : new ResFileConfig();
            _target.ResFullName = _source.ResFullName;
            _target.FileSizeM = _source.FileSizeM;
            return _target;
        }

        /// <summary>
        /// Sizes compare with exact float inequality, so 1.5f and 1.5000001f differ. A NaN size
        /// makes even an instance compared with its own clone unequal.
        /// </summary>
        public static bool ObjectEqualsResFileConfig(object obj1, object obj2)
        {
            var a = (ResFileConfig)obj1;
            var b = (ResFileConfig)obj2;
            if (a == null && b == null)
            {
                return true;
            }
            if (a == null || b == null)
            {
                return false;
            }
            if (a.ResFullName != b.ResFullName) return false;
            if (a.FileSizeM != b.FileSizeM) return false;
            return true;
        }

        public static void ExchangeResFileConfig(object obj, IExchange ex)
        {
            var value = (ResFileConfig)obj;
            if (value == null)
            {
                return;
            }
            value.ResFullName = (string)ex.Exchange("ResFullName", value.ResFullName);
            // The exchanger must return a boxed float for FileSizeM; a boxed double or null makes
            // the unboxing cast throw.
            value.FileSizeM = (float)ex.Exchange("FileSizeM", value.FileSizeM);
        }
    }
}
