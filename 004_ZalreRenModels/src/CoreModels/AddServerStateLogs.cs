/*
 * Wraps a list of ServerStateInfo records under the node name stateList and gives it static read,
 * write, clone, equality and exchange routines. Each routine handles the list and passes every
 * element to CoreModelFormatter.ServerStateInfoTypeInfo, so how one record is stored, copied or
 * compared is decided there. The list is created empty with the object, and Read, Clone and
 * ObjectEquals use it without a null check.
 */
using System;
using System.Collections.Generic;
using Melvitor;
using Melvitor.Rex;
using ZalreRen.Models;


namespace ZalreRen.Models.CoreModels
{
    /// <summary>
    /// AddServerStateLogs
    /// </summary>
    public class AddServerStateLogs
    {
        /// <summary>
        /// 日志列表
        /// </summary>
        public List<ServerStateInfo> stateList = new List<ServerStateInfo>();

        #region 静态支持
        public static object ReadAddServerStateLogs(IDataReader reader)
        {
            AddServerStateLogs value = new AddServerStateLogs();
            // Records are appended in the order the reader yields the stateList children.
            foreach (IDataReader item in reader.Nodes("stateList"))
            {
                value.stateList.Add((ServerStateInfo)CoreModelFormatter.ServerStateInfoTypeInfo.Read(item));
            }
            return value;
        }

        public static void WriteAddServerStateLogs(IDataWriter writer, object value)
        {
            AddServerStateLogs obj = (AddServerStateLogs)value;

            if (obj == null)
            {
                return;
            }

            // A null list is written as a zero-length stateList array rather than skipped, so the
            // node is present either way.
            if (obj.stateList != null)
            {
                // The count goes to Nodes before any element, then each record gets its own Item()
                // slot and Finish closes the array.
                IDataArrayWriter arrayWriter = writer.Nodes("stateList", obj.stateList.Count);
                foreach (ServerStateInfo item in obj.stateList)
                {
                    CoreModelFormatter.ServerStateInfoTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("stateList", 0).Finish();
            }
        }

        public static object CloneAddServerStateLogs(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                if (autoNew)
                {
                    return new AddServerStateLogs();
                }
                else
                {
                    return null;
                }
            }

            AddServerStateLogs s = (AddServerStateLogs)source;
            AddServerStateLogs t = target != null ? (AddServerStateLogs)target : new AddServerStateLogs();


            // The reused target list is emptied before refilling, so it ends with exactly the
            // source's count of records, each cloned with no target and the caller's autoNew flag.
            t.stateList.Clear();
            foreach (ServerStateInfo value in s.stateList)
            {
                t.stateList.Add((ServerStateInfo)CoreModelFormatter.ServerStateInfoTypeInfo.Clone(value, null, autoNew));
            }

            return t;
        }

        public static bool ObjectEqualsAddServerStateLogs(object obj1, object obj2)
        {
            AddServerStateLogs value1 = (AddServerStateLogs)obj1;
            AddServerStateLogs value2 = (AddServerStateLogs)obj2;

            if (value1 == null && value2 == null)
            {
                return true;
            }
            if (value1 == null || value2 == null)
            {
                return false;
            }

            // Lists of different length are unequal at once; equal lengths are then compared
            // position by position.
            if (value1.stateList.Count != value2.stateList.Count) return false;
            for (int i = 0; i < value1.stateList.Count; i++)
            {
                if (!CoreModelFormatter.ServerStateInfoTypeInfo.ObjectEquals(value1.stateList[i], value2.stateList[i])) return false;
            }

            return true;
        }


        public static void ExchangeAddServerStateLogs(object obj, IExchange ex)
        {
            AddServerStateLogs value = (AddServerStateLogs)obj;

            if (value == null)
            {
                return;
            }

            value.stateList = (List<ServerStateInfo>)ex.Exchange("stateList", value.stateList);
        }

        #endregion
    }
}
