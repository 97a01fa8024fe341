/*
 * Holds one log record of a logType code, six int arguments logAgrs0 through logAgrs5 and an
 * appendStr string, with static routines that read, write, clone, compare and exchange all eight
 * fields. Every routine handles the fields in the same fixed order, logType, logAgrs0 to logAgrs5,
 * then appendStr, each under a node or key named after the field. All fields are plain ints or a
 * string, so no routine delegates to another type's handler.
 */
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models;


namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// AddServerStateLog
    /// </summary>
    public class AddServerStateLog
    {
        /// <summary>
        /// 日志类型
        /// </summary>
        public int logType;

        /// <summary>
        /// Agrs0
        /// </summary>
        public int logAgrs0;

        /// <summary>
        /// Agrs1
        /// </summary>
        public int logAgrs1;

        /// <summary>
        /// Agrs2
        /// </summary>
        public int logAgrs2;

        /// <summary>
        /// Agrs3
        /// </summary>
        public int logAgrs3;

        /// <summary>
        /// Agrs4
        /// </summary>
        public int logAgrs4;

        /// <summary>
        /// Agrs5
        /// </summary>
        public int logAgrs5;

        /// <summary>
        /// 额外的信息
        /// </summary>
        public string appendStr;

        #region 静态支持
        public static object ReadAddServerStateLog(IDataReader reader)
        {
            AddServerStateLog value = new AddServerStateLog();
            // Each field reads from the node of its own name, so these node names have to stay in
            // step with those in the writer and the keys in the exchange routine.
            value.logType = ObjectType.ReadInt32(reader.Node("logType"));
            value.logAgrs0 = ObjectType.ReadInt32(reader.Node("logAgrs0"));
            value.logAgrs1 = ObjectType.ReadInt32(reader.Node("logAgrs1"));
            value.logAgrs2 = ObjectType.ReadInt32(reader.Node("logAgrs2"));
            value.logAgrs3 = ObjectType.ReadInt32(reader.Node("logAgrs3"));
            value.logAgrs4 = ObjectType.ReadInt32(reader.Node("logAgrs4"));
            value.logAgrs5 = ObjectType.ReadInt32(reader.Node("logAgrs5"));
            value.appendStr = ObjectType.ReadString(reader.Node("appendStr"));
            return value;
        }

        public static void WriteAddServerStateLog(IDataWriter writer, object value)
        {
            AddServerStateLog obj = (AddServerStateLog)value;

            // A null log writes no nodes at all.
            if (obj == null)
            {
                return;
            }

            ObjectType.WriteInt32(writer.Node("logType"), obj.logType);
            ObjectType.WriteInt32(writer.Node("logAgrs0"), obj.logAgrs0);
            ObjectType.WriteInt32(writer.Node("logAgrs1"), obj.logAgrs1);
            ObjectType.WriteInt32(writer.Node("logAgrs2"), obj.logAgrs2);
            ObjectType.WriteInt32(writer.Node("logAgrs3"), obj.logAgrs3);
            ObjectType.WriteInt32(writer.Node("logAgrs4"), obj.logAgrs4);
            ObjectType.WriteInt32(writer.Node("logAgrs5"), obj.logAgrs5);
            ObjectType.WriteString(writer.Node("appendStr"), obj.appendStr);
        }

        public static object CloneAddServerStateLog(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new AddServerStateLog();
                }
                else
                {
                    return null;
                }
            }

            AddServerStateLog s = (AddServerStateLog)source;
            // A given target is reused and overwritten field by field.
            AddServerStateLog t = target != null ? (AddServerStateLog)target : new AddServerStateLog();


            // All eight fields are value copies or an immutable string, so the target shares no
            // mutable state with the source afterwards.
            t.logType = s.logType;
            t.logAgrs0 = s.logAgrs0;
            t.logAgrs1 = s.logAgrs1;
            t.logAgrs2 = s.logAgrs2;
            t.logAgrs3 = s.logAgrs3;
            t.logAgrs4 = s.logAgrs4;
            t.logAgrs5 = s.logAgrs5;
            t.appendStr = s.appendStr;
            return t;
        }

        public static bool ObjectEqualsAddServerStateLog(object obj1, object obj2)
        {
            AddServerStateLog value1 = (AddServerStateLog)obj1;
            AddServerStateLog value2 = (AddServerStateLog)obj2;

            if (value1 == null && value2 == null)
            {
                return true;
            }
            if (value1 == null || value2 == null)
            {
                return false;
            }

            // The first differing field ends the check; for example, equal logType but logAgrs3 of
            // 4 against 5 returns false without looking at logAgrs4, logAgrs5 or appendStr.
            if (value1.logType != value2.logType) return false;
            if (value1.logAgrs0 != value2.logAgrs0) return false;
            if (value1.logAgrs1 != value2.logAgrs1) return false;
            if (value1.logAgrs2 != value2.logAgrs2) return false;
            if (value1.logAgrs3 != value2.logAgrs3) return false;
            if (value1.logAgrs4 != value2.logAgrs4) return false;
            if (value1.logAgrs5 != value2.logAgrs5) return false;
            // appendStr uses string equality by content, and a null appendStr only equals another
            // null.
            if (value1.appendStr != value2.appendStr) return false;
            return true;
        }


        public static void ExchangeAddServerStateLog(object obj, IExchange ex)
        {
            AddServerStateLog value = (AddServerStateLog)obj;

            if (value == null)
            {
                return;
            }

            // Each int comes back from ex.Exchange as object and is unboxed with an (int) cast,
            // which requires the returned object to be a boxed int.
            value.logType = (int)ex.Exchange("logType", value.logType);
            value.logAgrs0 = (int)ex.Exchange("logAgrs0", value.logAgrs0);
            value.logAgrs1 = (int)ex.Exchange("logAgrs1", value.logAgrs1);
            value.logAgrs2 = (int)ex.Exchange("logAgrs2", value.logAgrs2);
            value.logAgrs3 = (int)ex.Exchange("logAgrs3", value.logAgrs3);
            value.logAgrs4 = (int)ex.Exchange("logAgrs4", value.logAgrs4);
            value.logAgrs5 = (int)ex.Exchange("logAgrs5", value.logAgrs5);
            value.appendStr = (string)ex.Exchange("appendStr", value.appendStr);
        }

        #endregion
    }
}
