/*
 * Carries one table cell key, and GetCellObject resolves that key to a HandBookInfo through
 * DataStorage. The static helpers read, write, clone, compare and exchange that single field under
 * the node key "Cell".
 */
using Melvitor;

namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// 给服务器发送的参数
    /// </summary>
    public class HandBookRewar
    {
        /// <summary>
        /// 表格Id
        /// </summary>
        public string Cell;

        /// <summary>
        /// get相关配置HandBookInfo数据
        /// </summary>
        /// <returns></returns>
        public HandBookInfo GetCellObject()
        {
            // The `as` cast gives null when the object stored under Cell is not a HandBookInfo.
            return DataStorage.GetObject(Cell, typeof(HandBookInfo)) as HandBookInfo;
        }

        #region Utility
        public static object ReadHandBookRewar(IDataReader reader)
        {
            HandBookRewar value = new HandBookRewar();
            value.Cell = reader.Node("Cell").ReadString();
            return value;
        }

        public static void WriteHandBookRewar(IDataWriter writer, object value)
        {
            HandBookRewar vl = (HandBookRewar)value;
            if (vl == null)
            {
                return;
            }
            writer.Node("Cell").WriteString(vl.Cell);
        }

        /// <summary>
        /// A null source returns a new empty instance when autoNew is set, otherwise null. If not,
        /// Cell is copied into target or into a new instance.
        /// </summary>
        public static object CloneHandBookRewar(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if(autoNew)
                {
                    return new HandBookRewar();
                }
                else
                {
                    return null;
                }
            }
            HandBookRewar vl = (HandBookRewar)source;
            HandBookRewar value = target != null ? (HandBookRewar)target : new HandBookRewar();
            value.Cell = vl.Cell;
            return value;
        }

        public static bool ObjectEqualsHandBookRewar(object obj1, object obj2)
        {
            HandBookRewar value1 = (HandBookRewar)obj1;
            HandBookRewar value2 = (HandBookRewar)obj2;
            if(value1 == null && value2 == null)
            {
                return true;
            }
            else if (value1 == null || value2 == null)
            {
                return false;
            }
            // Equality rests only on an ordinal comparison of Cell.
            if (value1.Cell != value2.Cell)
                return false;
            return true;
        }

        public static void ExchangeHandBookRewar(object obj, IExchange ex)
        {
            HandBookRewar vl = (HandBookRewar)obj;
            if (vl == null)
            {
                return;
            }
            // Cell is replaced by whatever the exchange returns for that key.
            vl.Cell = (string)ex.Exchange("Cell", vl.Cell);
        }
        #endregion

    }
}
