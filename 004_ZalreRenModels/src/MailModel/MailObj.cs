/*
 * MailObj is one stored mail: its owner and id, text, sender, a list of item rewards, and reward,
 * read and timing state. UpdateAttr overwrites the content fields in one call. It also always
 * resets the read state to 0. The static Read, Write, Clone, ObjectEquals and Exchange handlers
 * are the ones MailModelFormatter registers for this type. They treat the scalar fields by name,
 * one by one. They hand each element of mailRewards to CoreModelFormatter.ItemOperatorAgrTypeInfo,
 * so that core handle must already be initialized whenever they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalreRen.Models.CoreModels;
using Melvitor;

namespace ZalreRen.Models.MailModel
{
    /// <summary>
    /// mailRewards starts as an empty list, so ReadMailObj and CloneMailObj can add to it directly.
    /// ObjectEqualsMailObj relies on it being non-null.
    /// </summary>
    public class MailObj
    {
        /// <summary>
        /// 玩家id
        /// </summary>
        public long roleId;

        /// <summary>
        /// 邮件id
        /// </summary>
        public int mailId;

        /// <summary>
        /// 邮件标题
        /// </summary>
        public string mailName;

        /// <summary>
        /// 邮件描述
        /// </summary>
        public string mailDesc;

        /// <summary>
        /// 邮件图片
        /// </summary>
        public int mailIcon;

        /// <summary>
        /// 发送者id
        /// </summary>
        public long mailSendid;

        /// <summary>
        /// 发送者名字
        /// </summary>
        public string mailSendname;

        /// <summary>
        /// 邮件道具奖励
        /// </summary>
        public List<ItemOperatorAgr> mailRewards=new List<ItemOperatorAgr>();

        /// <summary>
        /// 奖励领取状态0:未领取 1：已领取
        /// </summary>
        public int mailRewardState;

        /// <summary>
        /// 邮件阅读状态0:未阅读 1:已阅读
        /// </summary>
        public int mailState;

        /// <summary>
        /// 指定有效时间
        /// </summary>
        public int mailTime;

        /// <summary>
        /// 开始时间
        /// </summary>
        public long mailStartTime;

        /// <summary>
        /// 邮件uuid
        /// </summary>
        public string mailUuid;

        /// <summary>
        /// 更新属性
        /// </summary>
        /// <param name="mailName"></param>
        /// <param name="mailDesc"></param>
        /// <param name="mailIcon"></param>
        /// <param name="mailSendid"></param>
        /// <param name="mailSendname"></param>
        /// <param name="mailRewards"></param>
        /// <param name="mailRewardState"></param>
        /// <param name="mailTime"></param>
        /// <param name="mailStartTime"></param>
        /// <param name="mailUuid"></param>
        public void UpdateAttr(string mailName, string mailDesc, int mailIcon, long mailSendid, 
            string mailSendname, List<ItemOperatorAgr> mailRewards, int mailRewardState, int mailTime, 
            long mailStartTime, string mailUuid)
        {
            // mailRewards is formatted with its default ToString, so the log shows the list's type
            // rather than the reward items.
            Logs.LogInfo(string.Format("邮件初始化属性------------{0} {1} {2} {3} {4} {5} {6} {7} {8} {9}", mailName,
                mailDesc, mailIcon, mailSendid, mailSendname, mailRewards, mailRewardState, mailTime, mailStartTime,
                mailUuid));

            // roleId and mailId are not parameters and keep whatever values they had before the
            // call.
            this.mailName = mailName;
            this.mailDesc = mailDesc;
            this.mailIcon = mailIcon;
            this.mailSendid = mailSendid;
            this.mailSendname = mailSendname;
            // Stores the caller's list reference, so later changes to that list also change this
            // mail. Clone and ObjectEquals call Clear and Count on it without a null check, so it
            // must be non-null for them.
            this.mailRewards = mailRewards;
            this.mailRewardState = mailRewardState;
            // Read state is forced to 0 rather than taken from a parameter, so every update marks
            // the mail unread. The reward state, by contrast, comes from the caller.
            this.mailState = 0;
            this.mailTime = mailTime;
            this.mailStartTime = mailStartTime;
            this.mailUuid = mailUuid;
        }

        public MailObj()
        {
        }

        /// <summary>
        /// Builds a fresh MailObj and fills each field from the node of the same name. Rewards are
        /// appended to the constructor's empty list, so an empty array yields an empty list, never
        /// null.
        /// </summary>
        public static object ReadMailObj(IDataReader reader)
        {
            MailObj obj = new MailObj();
            obj.roleId = ObjectType.ReadInt64(reader.Node("roleId"));
            obj.mailId = ObjectType.ReadInt32(reader.Node("mailId"));
            obj.mailName = ObjectType.ReadString(reader.Node("mailName"));
            obj.mailDesc = ObjectType.ReadString(reader.Node("mailDesc"));
            obj.mailIcon = ObjectType.ReadInt32(reader.Node("mailIcon"));
            obj.mailSendid = ObjectType.ReadInt64(reader.Node("mailSendid"));
            obj.mailSendname = ObjectType.ReadString(reader.Node("mailSendname"));
            foreach (IDataReader itemReader in reader.Nodes("mailRewards"))
            {
                // Each array element is decoded by the core reward handle and cast to
                // ItemOperatorAgr.
                obj.mailRewards.Add((ItemOperatorAgr)CoreModelFormatter.ItemOperatorAgrTypeInfo.Read(itemReader));
            }
            obj.mailRewardState = ObjectType.ReadInt32(reader.Node("mailRewardState"));
            obj.mailState = ObjectType.ReadInt32(reader.Node("mailState"));
            obj.mailTime = ObjectType.ReadInt32(reader.Node("mailTime"));
            obj.mailStartTime = ObjectType.ReadInt64(reader.Node("mailStartTime"));
            obj.mailUuid = ObjectType.ReadString(reader.Node("mailUuid"));
            return obj;
        }

        public static void WriteMailObj(IDataWriter writer, object value)
        {
            MailObj obj = (MailObj)value;
            // A null value writes no nodes at all.
            if (obj == null) return;

            ObjectType.WriteInt64(writer.Node("roleId"), obj.roleId);
            ObjectType.WriteInt32(writer.Node("mailId"), obj.mailId);
            ObjectType.WriteString(writer.Node("mailName"), obj.mailName);
            ObjectType.WriteString(writer.Node("mailDesc"), obj.mailDesc);
            ObjectType.WriteInt32(writer.Node("mailIcon"), obj.mailIcon);
            ObjectType.WriteInt64(writer.Node("mailSendid"), obj.mailSendid);
            ObjectType.WriteString(writer.Node("mailSendname"), obj.mailSendname);
            // A null reward list is written as an empty array. After a write and read round trip
            // it therefore comes back as an empty list. For example, three rewards give
            // Nodes("mailRewards", 3), three Item() writes, then Finish.
            if (obj.mailRewards != null)
            {
                IDataArrayWriter arrayWriter = writer.Nodes("mailRewards", obj.mailRewards.Count);
                foreach (ItemOperatorAgr item in obj.mailRewards)
                {
                    CoreModelFormatter.ItemOperatorAgrTypeInfo.Write(arrayWriter.Item(), item);
                }
                arrayWriter.Finish();
            }
            else
            {
                writer.Nodes("mailRewards", 0).Finish();
            }
            ObjectType.WriteInt32(writer.Node("mailRewardState"), obj.mailRewardState);
            ObjectType.WriteInt32(writer.Node("mailState"), obj.mailState);
            ObjectType.WriteInt32(writer.Node("mailTime"), obj.mailTime);
            ObjectType.WriteInt64(writer.Node("mailStartTime"), obj.mailStartTime);
            ObjectType.WriteString(writer.Node("mailUuid"), obj.mailUuid);
        }

        public static object CloneMailObj(object source, object target, bool autoNew)
        {
            if (source == null)
            {
                // With a null source, autoNew decides between a new empty MailObj and null; any
                // target passed in is left untouched.
                return autoNew ? new MailObj() : null;
            }

            MailObj src = (MailObj)source;
            // When a target is given it is overwritten in place and returned, so the caller's
            // existing object changes.
            MailObj dest = target != null ? (MailObj)target : new MailObj();
            dest.roleId = src.roleId;
            dest.mailId = src.mailId;
            dest.mailName = src.mailName;
            dest.mailDesc = src.mailDesc;
            dest.mailIcon = src.mailIcon;
            dest.mailSendid = src.mailSendid;
            dest.mailSendname = src.mailSendname;
            // Clearing first stops a reused target from keeping its old rewards alongside the
            // copied ones.
            dest.mailRewards.Clear();
            foreach (ItemOperatorAgr item in src.mailRewards)
            {
                // Each reward goes through the core clone with no target. Strings above are shared
                // by reference, which is harmless because strings are immutable.
                dest.mailRewards.Add((ItemOperatorAgr)CoreModelFormatter.ItemOperatorAgrTypeInfo.Clone(item, null, autoNew));
            }
            dest.mailRewardState = src.mailRewardState;
            dest.mailState = src.mailState;
            dest.mailTime = src.mailTime;
            dest.mailStartTime = src.mailStartTime;
            dest.mailUuid = src.mailUuid;
            return dest;
        }

        public static bool ObjectEqualsMailObj(object obj1, object obj2)
        {
            MailObj left = (MailObj)obj1;
            MailObj right = (MailObj)obj2;
            // Two nulls count as equal and one null as unequal. After that, the first differing
            // field returns false.
            if (left == null && right == null) return true;
            if (left == null || right == null) return false;

            if (left.roleId != right.roleId) return false;
            if (left.mailId != right.mailId) return false;
            if (left.mailName != right.mailName) return false;
            if (left.mailDesc != right.mailDesc) return false;
            if (left.mailIcon != right.mailIcon) return false;
            if (left.mailSendid != right.mailSendid) return false;
            if (left.mailSendname != right.mailSendname) return false;
            // Rewards are compared by position, so the same items in a different order are
            // unequal; for example [A, B] against [B, A] fails at index 0.
            if (left.mailRewards.Count != right.mailRewards.Count) return false;
            for (int i = 0; i < left.mailRewards.Count; i++)
            {
                if (!CoreModelFormatter.ItemOperatorAgrTypeInfo.ObjectEquals(left.mailRewards[i], right.mailRewards[i])) return false;
            }
            if (left.mailRewardState != right.mailRewardState) return false;
            if (left.mailState != right.mailState) return false;
            if (left.mailTime != right.mailTime) return false;
            if (left.mailStartTime != right.mailStartTime) return false;
            if (left.mailUuid != right.mailUuid) return false;
            return true;
        }

        /// <summary>
        /// Each field is passed with its current value and replaced by what the exchange returns.
        /// The unboxing casts need the returned object to be of exactly that type; a boxed int
        /// returned for a long field throws InvalidCastException. Unlike Read and Write, the reward
        /// list is exchanged as one object.
        /// </summary>
        public static void ExchangeMailObj(object obj, IExchange ex)
        {
            MailObj mail = (MailObj)obj;
            if (mail == null) return;

            mail.roleId = (long)ex.Exchange("roleId", mail.roleId);
            mail.mailId = (int)ex.Exchange("mailId", mail.mailId);
            mail.mailName = (string)ex.Exchange("mailName", mail.mailName);
            mail.mailDesc = (string)ex.Exchange("mailDesc", mail.mailDesc);
            mail.mailIcon = (int)ex.Exchange("mailIcon", mail.mailIcon);
            mail.mailSendid = (long)ex.Exchange("mailSendid", mail.mailSendid);
            mail.mailSendname = (string)ex.Exchange("mailSendname", mail.mailSendname);
            mail.mailRewards = (List<ItemOperatorAgr>)ex.Exchange("mailRewards", mail.mailRewards);
            mail.mailRewardState = (int)ex.Exchange("mailRewardState", mail.mailRewardState);
            mail.mailState = (int)ex.Exchange("mailState", mail.mailState);
            mail.mailTime = (int)ex.Exchange("mailTime", mail.mailTime);
            mail.mailStartTime = (long)ex.Exchange("mailStartTime", mail.mailStartTime);
            mail.mailUuid = (string)ex.Exchange("mailUuid", mail.mailUuid);
        }
    }
}
