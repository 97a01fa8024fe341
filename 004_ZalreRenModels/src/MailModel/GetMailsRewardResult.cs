/*
 * Pairs a list of int mail ids, the array node "mailIds", with an int retMsg. Static helpers read,
 * write, clone, compare and exchange both. The list is handled element by element as Int32 values,
 * and the writer emits an empty array when the list is null.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Melvitor;

namespace ZalreRen.Models.MailModel
{
    public class GetMailsRewardResult
    {
		public List<int> mailIds = new List<int>();
		public int retMsg;

		public static object ReadGetMailsRewardResult(IDataReader reader)
		{
			GetMailsRewardResult obj = new GetMailsRewardResult();
			// Ids are appended in stored order to the list created by the field initializer, then
			// retMsg is read.
			foreach(var r1 in reader.Nodes("mailIds"))
			{
				obj.mailIds.Add(ObjectType.ReadInt32(r1));
			}
			obj.retMsg = ObjectType.ReadInt32(reader.Node("retMsg"));
			return obj;
		}

		public static void WriteGetMailsRewardResult(IDataWriter writer, object value)
		{
			GetMailsRewardResult obj = (GetMailsRewardResult)value;
			if(obj == null)
			{
				return;
			}

			// Writing a zero-length array for a null list keeps the "mailIds" node present for a
			// reader.
			if(obj.mailIds != null)
			{
				IDataArrayWriter dw1 = writer.Nodes("mailIds", obj.mailIds.Count);
				foreach(var obj1 in obj.mailIds)
				{
					ObjectType.WriteInt32(dw1.Item(), obj1);
				}
				dw1.Finish();
			}
			else
			{
				writer.Nodes("mailIds", 0).Finish();
			}
			ObjectType.WriteInt32(writer.Node("retMsg"), obj.retMsg);
        }

		public static object CloneGetMailsRewardResult(object source, object target, bool autoNew)
		{
			if(source == null)
			{
				if(autoNew)
				{
					return new GetMailsRewardResult();
				}
				else
				{
					return null;
				}
			}

			GetMailsRewardResult sourceObj = (GetMailsRewardResult)source;
			GetMailsRewardResult targetObj = (target != null) ? (GetMailsRewardResult)target : new GetMailsRewardResult();
			// Clearing first means a reused target ends with exactly the source ids. A target
			// holding [5, 6] cloned from source [9] becomes [9], and retMsg is copied after.
			targetObj.mailIds.Clear();
			foreach(var n8 in sourceObj.mailIds)
			{
				targetObj.mailIds.Add(n8);
			}
			targetObj.retMsg = sourceObj.retMsg;
			return targetObj;
        }

		public static bool ObjectEqualsGetMailsRewardResult(object obj1, object obj2)
		{
			GetMailsRewardResult realObj1 = (GetMailsRewardResult)obj1;
			GetMailsRewardResult realObj2 = (GetMailsRewardResult)obj2;

			if(realObj1 == null && realObj2 == null)
			{
				return true;
			}

			if(realObj1 == null || realObj2 == null)
			{
				return false;
			}

			// The counts must match before the index-by-index loop, which treats order as
			// significant. So [3, 4] and [4, 3] are unequal even with equal retMsg.
			if(!(realObj1.mailIds.Count == realObj2.mailIds.Count)) return false;
			for(int n4 = 0; n4 < realObj1.mailIds.Count; n4++)
			{
				if(!(realObj1.mailIds[n4] == realObj2.mailIds[n4])) return false;
			}
			if(!(realObj1.retMsg == realObj2.retMsg)) return false;
			return true;
        }

		public static void ExchangeGetMailsRewardResult(object obj, IExchange ex)
		{
			GetMailsRewardResult o = (GetMailsRewardResult)obj;
			if(o == null)
			{
				return;
			}
			// The exchange may return a different list instance, which replaces the field.
			o.mailIds = (List<int>)ex.Exchange("mailIds", o.mailIds);
			o.retMsg = (int)ex.Exchange("retMsg", o.retMsg);
        }
    }
}
