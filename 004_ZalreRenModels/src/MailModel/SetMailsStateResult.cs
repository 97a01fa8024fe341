/*
 * SetMailsStateResult is the reply to a read-state change: the ids of the affected mails and a
 * result code. Its static handlers, registered by MailModelFormatter, read, write, copy, compare
 * and exchange the id list and the code. The list starts empty, so reading and cloning can append
 * to it directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melvitor;

namespace ZalreRen.Models.MailModel
{
    /// <summary>
    ///更改邮件已读状态  返回
    /// </summary>
    public class SetMailsStateResult
    {
        /// <summary>
        /// 邮件Id
        /// </summary>
        public List<int> mailIds= new List<int>();

        /// <summary>
        /// 错误码：0:没错误
        /// </summary>
        public int retMsg;

        public SetMailsStateResult()
        {
        }

        public static object ReadSetMailsStateResult(IDataReader reader)
        {
            SetMailsStateResult obj = new SetMailsStateResult();
            // Ids are appended in array order to the constructor's empty list, so an empty array
            // gives an empty list.
            foreach (IDataReader itemReader in reader.Nodes("mailIds"))
            {
                obj.mailIds.Add(ObjectType.ReadInt32(itemReader));
            }
            obj.retMsg = ObjectType.ReadInt32(reader.Node("retMsg"));
            return obj;
        }

        public static void WriteSetMailsStateResult(IDataWriter writer, object value)
        {
            SetMailsStateResult obj = (SetMailsStateResult)value;
            if (obj == null) return;

            // A null id list is written as an empty array and reads back as an empty list.
            if (obj.mailIds != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("mailIds", obj.mailIds.Count);
                foreach (int id in obj.mailIds)
                {
                    ObjectType.WriteInt32(arrayWriter.Item(), id);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("mailIds", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node("retMsg"), obj.retMsg);
        }

        public static object CloneSetMailsStateResult(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                return autoNew ? new SetMailsStateResult() : null;
            }

            SetMailsStateResult src = (SetMailsStateResult)source;
            SetMailsStateResult dest = target != null ? (SetMailsStateResult)target : new SetMailsStateResult();
            // A reused target is cleared first, so it ends with exactly the source's ids, in the
            // same order.
            dest.mailIds.Clear();
            foreach (int id in src.mailIds)
            {
                dest.mailIds.Add(id);
            }
            dest.retMsg = src.retMsg;
            return dest;
        }

        public static bool ObjectEqualsSetMailsStateResult(object obj1, object obj2)
        {
            SetMailsStateResult left = (SetMailsStateResult)obj1;
            SetMailsStateResult right = (SetMailsStateResult)obj2;
            if (left == null && right == null) return true;
            if (left == null || right == null) return false;

            // Lists must match in length and element by element in order, so [1, 2] and [2, 1] are
            // unequal even with equal retMsg.
            if (left.mailIds.Count != right.mailIds.Count) return false;
            for (int i = 0; i < left.mailIds.Count; i++)
            {
                if (left.mailIds[i] != right.mailIds[i]) return false;
            }
            return left.retMsg == right.retMsg;
        }

        public static void ExchangeSetMailsStateResult(object obj, IExchange ex)
        {
            SetMailsStateResult result = (SetMailsStateResult)obj;
            if (result == null) return;

            // The list is exchanged as a whole, and the returned object must be a List<int> or the
            // cast throws.
            result.mailIds = (List<int>)ex.Exchange("mailIds", result.mailIds);
            result.retMsg = (int)ex.Exchange("retMsg", result.retMsg);
        }
    }
}
